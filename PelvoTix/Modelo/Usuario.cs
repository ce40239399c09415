/*
 * A stored user: login credentials plus the server's answer, whose JSON key foto fills
 * FullPathFoto.
 */
using Newtonsoft.Json;

namespace PelvoTix.Modelo
{
    public class Usuario
    {
        public string Login { get; set; }
        public string Senha { get; set; }
        public string Nome { get; set; }
        public string Tipo { get; set; }
        [JsonProperty("foto")]
        public string FullPathFoto { get; set; }
        public int Badge { get; set; }
    }
}
