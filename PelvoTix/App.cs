/*
 * Loads the stored users first, because the user-selection page shown next binds to that list.
 */
using PelvoTix.Global;
using PelvoTix.View;
using Xamarin.Forms;

namespace PelvoTix
{
    public class App : Application
    {
        public App()
        {
            Sistema.Carregar();
            MainPage = new SelecionarUsuario();
        }
    }
}
