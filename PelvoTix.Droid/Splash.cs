/*
 * Shows the splash layout at launch, then opens MainActivity after one second.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using AndroidX.AppCompat.App;

namespace PelvoTix.Droid
{
    /// <summary>
    /// NoHistory keeps this activity off the back stack, so pressing Back in MainActivity does not
    /// return to the splash.
    /// </summary>
    [Activity(Label = "Escola São Paulo",
        Icon = "@drawable/ic_launcher",
        Theme = "@style/Theme.Splash",
        MainLauncher = true,
        NoHistory = true,
        ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]

    [Preserve(AllMembers = true)]
    public class Splash : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.splash);

            // The Handler runs the callback on this thread's looper once 1000 milliseconds have
            // passed.
            new Handler().PostDelayed(() =>
            {
                StartActivity(typeof(MainActivity));
            }, 1000);
        }
    }
}
