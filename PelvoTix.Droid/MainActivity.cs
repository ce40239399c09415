/*
 * Starts the Android activity: after base setup it initializes Xamarin.Forms, registers
 * FirebaseNotification as the IPushNotification that Sistema.Logar fetches through
 * DependencyService, then loads App.
 */
using Android.App;
using Android.OS;
using PelvoTix.Droid.Helpers.Dependency;
using PelvoTix.Interfaces;
using Xamarin.Forms;

namespace PelvoTix.Droid
{
    [Activity(Label = "Escola São Paulo", Theme = "@style/MainTheme")]
    public class MainActivity : Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Forms.Init(this, savedInstanceState);
            DependencyService.Register<IPushNotification, FirebaseNotification>();
            LoadApplication(new App());
        }
    }
}
