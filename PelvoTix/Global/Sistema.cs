/*
 * Keeps the users saved on the phone and logs them in against the school API. Carregar must run
 * before anything reads Usuarios, which is one shared observable collection, so pages bound to it
 * update as it changes. Logar posts the credentials with the phone's push token, puts the answer
 * in place of the entry with the same Login or appends it, then rewrites the whole JSON file
 * through Salvar.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using PelvoTix.Interfaces;
using PelvoTix.Modelo;
using Xamarin.Forms;

namespace PelvoTix.Global
{
    public static class Sistema
    {
        private static readonly HttpClient Http = new HttpClient();

        /// <summary>
        /// The Create option makes the local data folder if it is missing.
        /// </summary>
        private static string Arquivo => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "usuarios.json");

        /// <summary>
        /// Read on every access, so changing the variable redirects the next login.
        /// </summary>
        public static string UrlApi => Environment.GetEnvironmentVariable("PELVOTIX_API") ?? "https://api.school-app.example/app/";

        public static ObservableCollection<Usuario> Usuarios { get; private set; }

        /// <summary>
        /// A missing file gives an empty list.
        /// </summary>
        public static void Carregar() => Usuarios = JsonConvert.DeserializeObject<ObservableCollection<Usuario>>(File.Exists(Arquivo) ? File.ReadAllText(Arquivo) : "[]");

        public static void Salvar() => File.WriteAllText(Arquivo, JsonConvert.SerializeObject(Usuarios));

        /// <summary>Logs in with this phone's push token and stores the answer in place of the user with that login; false when refused.</summary>
        public static async Task<bool> Logar(string login, string senha)
        {
            var corpo = JsonConvert.SerializeObject(new { usuario = login, senha, token = DependencyService.Get<IPushNotification>().GetToken() });
            var resposta = await Http.PostAsync(UrlApi + "login", new StringContent(corpo, Encoding.UTF8, "application/json"));
            // Only 401 counts as a refusal; any other error status throws HttpRequestException
            // from EnsureSuccessStatusCode.
            if (resposta.StatusCode == HttpStatusCode.Unauthorized) return false;
            var usuario = JsonConvert.DeserializeObject<Usuario>(await resposta.EnsureSuccessStatusCode().Content.ReadAsStringAsync());
            // The answer does not carry the credentials, so they are set here to let the stored
            // entry log in again later.
            usuario.Login = login;
            usuario.Senha = senha;
            // With no match FirstOrDefault gives null and IndexOf gives -1, so the user is
            // appended.
            var indice = Usuarios.IndexOf(Usuarios.FirstOrDefault(u => u.Login == login));
            if (indice < 0) Usuarios.Add(usuario);
            else Usuarios[indice] = usuario;
            Salvar();
            return true;
        }
    }
}
