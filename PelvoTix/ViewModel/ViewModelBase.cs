using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using PelvoTix.Global;
using Xamarin.Forms;

namespace PelvoTix.ViewModel
{
    /// <summary>
    /// Base for the view models: the IsLogando flag with IsHiddenInputs as its inverse, and the
    /// login step both pages use. Navegacao and Pagina are looked up from Application.Current on
    /// each call, so they follow what is shown now.
    /// </summary>
    public class ViewModelBase : BindableObject
    {
        private bool isLogando;

        public bool IsLogando
        {
            get => isLogando;
            set
            {
                isLogando = value;
                OnPropertyChanged();
                // IsHiddenInputs is computed, so bindings to it update only through this
                // notification.
                OnPropertyChanged(nameof(IsHiddenInputs));
            }
        }

        public bool IsHiddenInputs => !IsLogando;

        protected static INavigation Navegacao => Application.Current.MainPage.Navigation;

        /// <summary>
        /// The top modal page, so alerts appear over the login page when it is open.
        /// </summary>
        protected static Page Pagina => Navegacao.ModalStack.LastOrDefault() ?? Application.Current.MainPage;

        /// <summary>Logs the user in while IsLogando; a refusal or an unreachable server shows an alert.</summary>
        protected async Task<bool> Entrar(string login, string senha)
        {
            IsLogando = true;
            // A non-401 error status also throws HttpRequestException, so it shows the connection
            // alert too; other exceptions propagate after finally.
            try
            {
                if (await Sistema.Logar(login, senha)) return true;
                await Pagina.DisplayAlert("Login", "Usuário ou senha inválidos.", "OK");
            }
            catch (HttpRequestException)
            {
                await Pagina.DisplayAlert("Login", "Não foi possível conectar ao servidor.", "OK");
            }
            finally
            {
                // Runs on every path, so the inputs reappear even when an exception escapes.
                IsLogando = false;
            }
            return false;
        }
    }
}
