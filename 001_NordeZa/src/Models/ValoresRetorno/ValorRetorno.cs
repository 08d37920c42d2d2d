/*
 * Generic return value: resultado carries the outcome and one typed slot the payload. valorstring
 * starts empty rather than null.
 */
namespace NordeZa.Models.ValoresRetorno
{
    public class ValorRetorno
    {
        #region Properties

        /// <summary>
        /// 0 --> Mal | 1 --> Bien
        /// </summary>
        public int resultado { get; set; }
        public bool valorBool { get; set; }
        public decimal valorDecimal { get; set; }
        public int valorInt { get; set; }
        public object valorObject { get; set; }
        public string valorstring { get; set; } = "";

        #endregion
    }
}
