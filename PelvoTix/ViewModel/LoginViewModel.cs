/*
 * Backs the login page: CmdLogar first checks that both fields are filled, then logs in through
 * Entrar and closes the modal page only on success. CmdFechar just closes it; on failure the page
 * stays open with Entrar's alert.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace PelvoTix.ViewModel
{
    public class LoginViewModel : ViewModelBase
    {
        public LoginViewModel()
        {
            CmdLogar = new Command(async () =>
            {
                // IsNullOrEmpty lets a whitespace-only value through to the server.
                if (string.IsNullOrEmpty(Usuario) || string.IsNullOrEmpty(Senha))
                    await Pagina.DisplayAlert("Login", "Informe o usuário e a senha.", "OK");
                else if (await Entrar(Usuario, Senha))
                    await Navegacao.PopModalAsync();
            });
        }

        public string Usuario { get; set; }
        public string Senha { get; set; }
        public ICommand CmdLogar { get; }
        public ICommand CmdFechar { get; } = new Command(async () => await Navegacao.PopModalAsync());
    }
}
