/*
 * Holds an image's idFichero, BASE64 content and Ruta, all as strings.
 */
using Newtonsoft.Json;

namespace NordeZa.Models.Dto
{
    public class ImageRoot
    {
        public string idFichero { get; set; }
        public string BASE64 { get; set; }
        public string Ruta { get; set; }
    }
}
