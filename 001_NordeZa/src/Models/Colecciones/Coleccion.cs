/*
 * Plain data holder with three string properties and no table mapping.
 */
namespace NordeZa.Models.Colecciones
{
    public class Coleccion
    {
        public string idColeccion { get; set; }
        public string colName { get; set; }
        public string Titulo { get; set; }
    }
}
