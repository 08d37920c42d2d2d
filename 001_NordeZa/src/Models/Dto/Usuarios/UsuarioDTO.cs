/*
 * Maps a user record read from JSON. JsonProperty attributes bind the PascalCase properties to
 * lower-case and snake_case keys, so renaming a property does not change which key it reads. The
 * nested activation object becomes an Activation with its moment and code. Disabled and the dates
 * stay strings for the caller to interpret.
 */
using Newtonsoft.Json;

namespace NordeZa.Models.Dto.Usuarios
{
    public class Activation
    {
        [JsonProperty("moment")]
        public string Moment { get; set; }
        [JsonProperty("code")]
        public string Code { get; set; }
    }

    public class UsuarioDTO
    {
        [JsonProperty("id")]
        public string Id { get; set; }
        [JsonProperty("mail")]
        public string Mail { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("surname")]
        public string Surname { get; set; }
        [JsonProperty("country")]
        public string Country { get; set; }
        [JsonProperty("company")]
        public string Company { get; set; }
        [JsonProperty("lang")]
        public string Lang { get; set; }
        /// <summary>
        /// The key uses snake_case. Without this attribute, Newtonsoft would not match last_access
        /// to LastAccess, and the property would stay null.
        /// </summary>
        [JsonProperty("last_access")]
        public string LastAccess { get; set; }
        [JsonProperty("activation")]
        public Activation Activation { get; set; }
        [JsonProperty("disabled")]
        public string Disabled { get; set; }
        [JsonProperty("date_disabled")]
        public string DateDisabled { get; set; }
    }
}
