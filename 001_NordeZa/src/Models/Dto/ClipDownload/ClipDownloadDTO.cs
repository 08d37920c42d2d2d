/*
 * Carries a clip download reply: estado and mensaje text, the boolean resultado, cadena and the
 * string array c.
 */
using Newtonsoft.Json;

namespace NordeZa.Models.Dto.ClipDownload
{
    public class ClipDownloadDTO
    {
        public string estado { get; set; }
        public string mensaje { get; set; }
        public bool resultado { get; set; }
        public string cadena { get; set; }
        public string[] c { get; set; }
    }
}
