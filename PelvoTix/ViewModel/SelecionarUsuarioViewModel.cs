/*
 * Backs the start page that lists users saved on the phone. The list is Sistema.Usuarios itself,
 * so changes there show at once; tapping a row logs in again with its stored login and password,
 * the new-login command opens the login page modally, and deleting removes the user and rewrites
 * the file.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using PelvoTix.Global;
using PelvoTix.Modelo;
using PelvoTix.View;
using Xamarin.Forms;

namespace PelvoTix.ViewModel
{
    public class SelecionarUsuarioViewModel : ViewModelBase
    {
        public SelecionarUsuarioViewModel()
        {
            FazerLoginCommand = new Command<Usuario>(async usuario => await Entrar(usuario.Login, usuario.Senha));
        }

        public ObservableCollection<Usuario> ListaUsuariosCadastrados => Sistema.Usuarios;
        public ICommand NovoLoginCommand { get; } = new Command(async () => await Navegacao.PushModalAsync(new Login()));
        public ICommand FazerLoginCommand { get; }
        public ICommand ApagarUsuarioCommand { get; } = new Command<Usuario>(usuario =>
        {
            Sistema.Usuarios.Remove(usuario);
            Sistema.Salvar();
        });
    }
}
