// Working replacement of the school's API server: POST {prefix}login answers 200 with the user's data
// when usuarios.json holds that usuario with that senha, else 401; it prints each login with its token.
using System;
using System.IO;
using System.Net;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

public static class Servidor
{
    public static void Main(string[] args)
    {
        Iniciar(args.Length > 0 ? args[0] : "http://127.0.0.1:5080/app/");
        Thread.Sleep(-1);
    }

    public static void Iniciar(string prefixo)
    {
        var usuarios = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "usuarios.json")));
        var servidor = new HttpListener();
        servidor.Prefixes.Add(prefixo + "login/");
        servidor.Start();
        Task.Run(async () =>
        {
            while (true)
            {
                var contexto = await servidor.GetContextAsync();
                var pedido = JsonNode.Parse(contexto.Request.InputStream);
                var usuario = usuarios[(string)pedido["usuario"]];
                var aceito = usuario != null && (string)usuario["senha"] == (string)pedido["senha"];
                Console.WriteLine($"[SchoolApi] login {pedido["usuario"]}: {(aceito ? 200 : 401)}, token {pedido["token"]}");
                contexto.Response.StatusCode = aceito ? 200 : 401;
                if (aceito) contexto.Response.OutputStream.Write(System.Text.Encoding.UTF8.GetBytes(usuario["dados"].ToJsonString()));
                contexto.Response.Close();
            }
        });
    }
}
