/*
 * Builds a nested login payload. login_info groups loginUser (mail, lang), loginCredentials
 * (password, pin) and loginOptions. The activated flag in loginOptions is an int rather than a
 * bool, so it serializes as a number.
 */
using Newtonsoft.Json;

namespace NordeZa.Models.NorneVik
{
    public class login_info
    {
        public loginUser user { get; set; }
        public loginCredentials credentials { get; set; }
        public loginOptions options { get; set; }
    }

    public class loginUser
    {
        public string mail { get; set; }
        public string lang { get; set; }
    }

    public class loginCredentials
    {
        public string password { get; set; }
        public string pin { get; set; }
    }

    public class loginOptions
    {
        public int activated { get; set; }
    }
}
