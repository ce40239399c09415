using System;
using System.IO;
using System.Threading;
using Android.App;
using Firebase.Iid;
using PelvoTix.View;
using Xamarin.Forms;
using Xunit;

public class PelvoTixTests
{
    static readonly StringWriter Saida = new StringWriter();
    readonly string arquivo = Path.Combine(Directory.CreateTempSubdirectory().FullName, "usuarios.json");

    static PelvoTixTests()
    {
        Console.SetOut(TextWriter.Synchronized(Saida));
        Servidor.Iniciar("http://127.0.0.1:5081/app/");
    }

    // Starts the app as the launcher does, with two users stored on the phone (rm2041's password is outdated).
    public PelvoTixTests()
    {
        Environment.SetEnvironmentVariable("PELVOTIX_API", "http://127.0.0.1:5081/app/");
        // .NET on Linux takes LocalApplicationData from XDG_DATA_HOME, so the app's usuarios.json
        // is this test's file.
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.GetDirectoryName(arquivo));
        // Newtonsoft.Json accepts the single quotes and unquoted names.
        File.WriteAllText(arquivo, "[{Login:'ana',Senha:'ana123',Nome:'Ana',Tipo:'Aluno',Badge:1},{Login:'rm2041',Senha:'velha',Nome:'Bruno'}]");
        Saida.GetStringBuilder().Clear();
        // Cleared so Esperar waits for the new App and not the previous test's.
        Application.Current = null;
        Dispositivo.Iniciar(typeof(PelvoTix.App).Assembly);
        Esperar(() => Application.Current?.MainPage is SelecionarUsuario);
    }

    // Acts on the screen as it is now.
    static string Tela(string linha) => Dispositivo.Executar(() =>
    {
        // Redraws first so the numbers in the line match the screen as it is now.
        Xamarin.Forms.Tela.Entrada("");
        return Xamarin.Forms.Tela.Entrada(linha);
    }).Result;

    static void Esperar(Func<bool> condicao)
    {
        // Polls 200 times at 50 ms, about ten seconds, then asserts once more so a timeout fails
        // the test.
        for (var i = 0; i < 200 && !condicao(); i++) Thread.Sleep(50);
        Assert.True(condicao());
    }

    static void EsperarSaida(string texto) => Esperar(() => Saida.ToString().Contains(texto));

    [Fact]
    public void InicioListaUsuariosGuardados() => Assert.Contains("[2] linha:\n    Ana\n    Aluno\n    1\n    [3] Delete\n[4] linha:\n    Bruno", Tela(""));

    [Fact]
    public void LoginGuardaUsuarioComTokenEFecha()
    {
        // Opens the new-login page, types login and password, then taps Entrar.
        Tela("1"); Tela("1 rm2041"); Tela("2 bruno"); Tela("3");
        Esperar(() => Tela("").Contains("[4] linha:\n    Bruno Lima"));
        Assert.Contains("Bruno Lima", File.ReadAllText(arquivo));
        EsperarSaida("login rm2041: 200, token " + FirebaseInstanceId.Instance.Token);
    }

    [Fact]
    public void LoginRecusadoMostraAlertaENaoGuarda()
    {
        Tela("1"); Tela("1 ana"); Tela("3");
        EsperarSaida("Informe o usuário e a senha");
        Tela("2 errada"); Tela("3");
        EsperarSaida("Usuário ou senha inválidos");
        // Nothing answers on port 9, so the request throws and the connection alert shows.
        Environment.SetEnvironmentVariable("PELVOTIX_API", "http://127.0.0.1:9/app/");
        Tela("3");
        EsperarSaida("Não foi possível conectar");
        Assert.Contains("(Entrar)", Tela(""));
        Assert.DoesNotContain("Souza", File.ReadAllText(arquivo));
    }

    [Fact]
    public void CancelarFechaLogin()
    {
        Tela("1");
        Assert.StartsWith("[1] (Entrar com outro usuário)", Tela("4"));
    }

    [Fact]
    public void ToqueNaLinhaEntraDeNovo()
    {
        // Item 2 is Ana's row, which logs in again with her stored password.
        Tela("2");
        Esperar(() => Tela("").Contains("Ana Souza\n    Aluno\n    3"));
        Assert.Contains("Ana Souza", File.ReadAllText(arquivo));
        // Item 4 is Bruno's row, whose stored password is outdated, so the server answers 401.
        Tela("4");
        EsperarSaida("login rm2041: 401");
        EsperarSaida("Usuário ou senha inválidos");
    }

    [Fact]
    public void ApagarRemoveDaListaEDoArquivo()
    {
        // Item 3 is Ana's Delete icon.
        Assert.DoesNotContain("Ana", Tela("3"));
        Assert.DoesNotContain("ana", File.ReadAllText(arquivo));
    }

    [Fact]
    public void EsqueceuSenhaAbreRecuperacao()
    {
        Tela("1"); Tela("5");
        EsperarSaida("[navegador] https://www.school-portal.example/app/portal/#!/recuperarSenha");
    }
}
