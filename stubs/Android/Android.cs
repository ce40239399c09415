// Stand-in for the Android and AndroidX types that PelvoTix calls, and for the phone that runs its
// activities: one main loop thread, where posted actions and await continuations run.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace Android.App
{
    public class ActivityAttribute : Attribute
    {
        public string Label, Icon, Theme;
        public bool MainLauncher, NoHistory;
        public Content.PM.ConfigChanges ConfigurationChanges;
    }

    public class Activity : Content.Context
    {
        /// <summary>
        /// Does nothing here, and Dispositivo.Abrir passes a null bundle; Android's
        /// Activity.OnCreate does the activity's own setup.
        /// </summary>
        protected internal virtual void OnCreate(OS.Bundle savedInstanceState) { }

        public void SetContentView(int layoutResID) => Console.WriteLine($"[{GetType().GetCustomAttribute<ActivityAttribute>().Label}: layout 0x{layoutResID:x}]");
    }

    public static class Dispositivo
    {
        static readonly BlockingCollection<Action> fila = new BlockingCollection<Action>();

        static Dispositivo() => new Thread(() =>
        {
            SynchronizationContext.SetSynchronizationContext(new Contexto());
            foreach (var acao in fila.GetConsumingEnumerable()) acao();
        }) { IsBackground = true }.Start();

        public static void Postar(Action acao) => fila.Add(acao);

        public static Task<T> Executar<T>(Func<T> funcao)
        {
            var tarefa = new Task<T>(funcao);
            Postar(tarefa.RunSynchronously);
            return tarefa;
        }

        public static void Iniciar(Assembly app) => Abrir(app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true));

        public static void Abrir(Type activity) => Postar(() => ((Activity)Activator.CreateInstance(activity)).OnCreate(null));

        class Contexto : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => Postar(() => d(state));
        }
    }
}

namespace Android.Content
{
    public class Context
    {
        public void StartActivity(Type type) => App.Dispositivo.Abrir(type);
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges { Orientation = 128, ScreenSize = 1024 }
}

namespace Android.OS
{
    public class Bundle { }

    public class Handler
    {
        public bool PostDelayed(Action action, long delayMillis)
        {
            Task.Delay((int)delayMillis).ContinueWith(_ => App.Dispositivo.Postar(action));
            return true;
        }
    }
}

namespace Android.Runtime
{
    public class PreserveAttribute : Attribute
    {
        public bool AllMembers;
    }

    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }
}

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : Android.App.Activity { }
}

namespace Firebase.Iid
{
    public class FirebaseInstanceId
    {
        public static FirebaseInstanceId Instance { get; } = new FirebaseInstanceId();

        /// <summary>
        /// A random GUID made once per process, unlike Firebase, which issues a registration token
        /// from its servers.
        /// </summary>
        public string Token { get; } = Guid.NewGuid().ToString("N");
    }
}
