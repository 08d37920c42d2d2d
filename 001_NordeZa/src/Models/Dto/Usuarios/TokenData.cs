/*
 * Pairs a NumSerie value with a Token string.
 */
using Newtonsoft.Json;

namespace NordeZa.Models.Dto.Usuarios
{
    public class TokenData
    {
        public string NumSerie { get; set; }
        public string Token { get; set; }
    }
}
