/*
 * Login screen code-behind: it shows a development-mode notice, binds the page to a
 * LoginViewModel, and opens the password-recovery page in a browser.
 */
using PelvoTix.ViewModel;
using System;
using System.Timers;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

namespace PelvoTix.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Login : ContentPage
    {
        /// <summary>
        /// Both checks below test this constant for "dev", so the host it names picks the mode.
        /// </summary>
        private const string UrlBase = "https://www.school-portal.example/app/";

        public Login()
        {
            InitializeComponent();
            // Matches "dev" anywhere in the string, not only in the host.
            if (UrlBase.Contains("dev"))
            {
                verificadorModoDev.Text = "Você está em modo de desenvolvimento!";

            }
          
            // Set after InitializeComponent, once the XAML controls exist.
            this.BindingContext = new LoginViewModel();
        }

        private async void EsqueciMinhaSenhaTapped(object sender, EventArgs e)
        {

            // Uses the same test as the constructor, so the notice and the opened host agree.
            if (UrlBase.Contains("dev"))
            {
                await Xamarin.Essentials.Browser.OpenAsync("https://dev.school-portal.example/app/portal/#!/recuperarSenha", BrowserLaunchMode.SystemPreferred);
            }
            else
            {
                await Xamarin.Essentials.Browser.OpenAsync("https://www.school-portal.example/app/portal/#!/recuperarSenha", BrowserLaunchMode.SystemPreferred);
            }
        }

    }
}
