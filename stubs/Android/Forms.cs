// Stand-in for Xamarin.Forms' Android platform and the phone's screen: the screen prints the page shown,
// numbers what can be tapped or typed into, and takes "N" (tap) or "N text" (type) lines.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Android.App;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        /// <summary>
        /// Every DisplayAlert is answered at once with false and the screen redrawn, where
        /// Xamarin.Forms shows a dialog and waits for the user.
        /// </summary>
        static Forms() => MessagingCenter.Subscribe<Page, AlertArguments>(typeof(Forms), Page.AlertSignalName, (pagina, alerta) =>
        {
            Console.WriteLine($"[alerta] {alerta.Title}: {alerta.Message} ({alerta.Cancel})");
            alerta.SetResult(false);
            Dispositivo.Postar(() => Tela.Entrada(""));
        });

        /// <summary>
        /// Only installs proxied platform services and system resources; Xamarin.Forms' Android
        /// Init also sets up renderers and the activity context.
        /// </summary>
        public static void Init(Android.Content.Context activity, Android.OS.Bundle bundle)
        {
            Device.PlatformServices = DispatchProxy.Create<IPlatformServices, Plataforma>();
            DependencyService.RegisterSingleton<ISystemResourcesProvider>(DispatchProxy.Create<ISystemResourcesProvider, Plataforma>());
        }

        // The platform services, system resources and image cache folder that Forms calls.
        public class Plataforma : DispatchProxy
        {
            protected override object Invoke(MethodInfo metodo, object[] args)
            {
                switch (metodo.Name)
                {
                    // Always false here, where Android reports whether the caller is off the main
                    // thread.
                    case "get_IsInvokeRequired": return false;
                    case "get_RequestedTheme": return OSAppTheme.Light;
                    case "get_RuntimePlatform": return Device.Android;
                    // Every named font size is 14 here, where Android gives different sizes per
                    // name.
                    case "GetNamedSize": return 14.0;
                    case "GetAssemblies": return AppDomain.CurrentDomain.GetAssemblies();
                    case "GetSystemResources": return new ResourceDictionary();
                    case "GetUserStoreForApplication": return Create<IIsolatedStorageFile, Plataforma>();
                }
                var pasta = Path.Combine(Path.GetTempPath(), "PelvoTix", (string)args[0]);
                if (metodo.Name == "GetDirectoryExistsAsync") return Task.FromResult(Directory.Exists(pasta));
                if (metodo.Name == "CreateDirectoryAsync") return Task.FromResult(Directory.CreateDirectory(pasta));
                throw new NotSupportedException(metodo.Name);
            }
        }
    }

    public static class Tela
    {
        static readonly List<Action<string>> acoes = new List<Action<string>>();
        static string tela;

        public static string Entrada(string linha)
        {
            var partes = (linha.Trim() + " ").Split(new[] { ' ' }, 2);
            if (int.TryParse(partes[0], out var n) && n > 0 && n <= acoes.Count)
                acoes[n - 1](partes[1].Trim());
            var app = Application.Current;
            var pagina = app?.MainPage.Navigation.ModalStack.LastOrDefault() ?? app?.MainPage;
            tela = "";
            acoes.Clear();
            if (pagina != null)
            {
                pagina.IsPlatformEnabled = true;
                Desenhar(pagina, "");
            }
            Console.Write(tela += "---\n");
            return tela;
        }

        static void Item(string recuo, string texto, Action<string> acao)
        {
            acoes.Add(acao);
            tela += $"{recuo}[{acoes.Count}] {texto}\n";
        }

        static void Desenhar(Element elemento, string recuo)
        {
            if (elemento is VisualElement visual && !visual.IsVisible) return;
            var toque = (elemento as View)?.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
            if (toque != null)
                Item(recuo, (elemento as Label)?.Text ?? ((elemento as Image)?.Source as FontImageSource)?.Glyph, _ => toque.SendTapped((View)elemento));
            else if (elemento is Entry campo)
                Item(recuo, $"{campo.Placeholder}: {campo.Text}", texto => campo.Text = texto);
            else if (elemento is Button botao)
                Item(recuo, $"({botao.Text})", _ => botao.SendClicked());
            else if (elemento is Label rotulo && rotulo.Text != "")
                tela += $"{recuo}{rotulo.Text}\n";
            if (elemento is ListView lista)
            {
                var linhas = lista.TemplatedItems.ToList();
                for (var i = 0; i < linhas.Count; i++)
                {
                    var indice = i;
                    Item(recuo, "linha:", _ => lista.NotifyRowTapped(indice, null));
                    Desenhar(((ViewCell)linhas[i]).View, recuo + "    ");
                }
            }
            else
                foreach (var filho in ((IElementController)elemento).LogicalChildren)
                    Desenhar(filho, recuo);
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : AndroidX.AppCompat.App.AppCompatActivity
    {
        protected void LoadApplication(Application application)
        {
            Application.Current = application;
            Tela.Entrada("");
        }
    }
}
