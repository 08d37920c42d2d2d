/*
 * Holds user, password and caller, all as plain strings.
 */
using Newtonsoft.Json;

namespace NordeZa.Models.NorneVik
{
    public class api_credentials
    {
        public string user { get; set; }
        public string password { get; set; }
        public string caller { get; set; }
    }
}
