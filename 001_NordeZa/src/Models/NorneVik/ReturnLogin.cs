/*
 * Models a login reply: status, status_id, error and message strings, with the user object nested
 * under data.user.
 */
using Newtonsoft.Json;
using NordeZa.Models.Dto.Usuarios;

namespace NordeZa.Models.NorneVik
{
    public class ReturnLogin
    {
        public string status { get; set; }
        public string status_id { get; set; }
        public string error { get; set; }
        public string message { get; set; }
        public LoginData data { get; set; }
    }

    public class LoginData
    {
        public UsuarioDTO user { get; set; }
    }
}
