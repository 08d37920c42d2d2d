using Newtonsoft.Json;

namespace NordeZa.Models.CyveTro
{
    /// <summary>
    /// Query filter that selects the slides of one report by its identifier.
    /// </summary>
    public class SlidesFilter
    {
        //Query para recoger slides de reporte
        public string report { get; set; }
    }
}
