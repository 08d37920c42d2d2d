/*
 * Result shape with lower-case estado, mensaje, resultado, cadena and a string array c; each stays
 * null until set.
 */
namespace NordeZa.Models.ValoresRetorno
{
    public class RetornoCorteClip
    {
        #region Properties

        public string estado { get; set; }
        public string mensaje { get; set; }
        public string resultado { get; set; }
        public string cadena { get; set; }
        public string[] c { get; set; }

        #endregion
    }
}
