namespace NordeZa.Models.Idiomas
{
    /// <summary>
    /// A language with its names in Spanish and English and its display order.
    /// </summary>
    public class Idioma
    {
        public string IdIdioma { get; set; }
        public string IdiomaES { get; set; }
        public string IdiomaEN { get; set; }
        public int Orden { get; set; }
    }
}
