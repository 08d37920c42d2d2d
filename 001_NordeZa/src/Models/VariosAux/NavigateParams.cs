namespace NordeZa.Models.VariosAux
{
    /// <summary>
    /// Generic carrier for values passed between pages; the receiving page must know which field is
    /// filled.
    /// </summary>
    public class NavigateParams
    {
        #region Properties

        /// <summary>
        /// Valor de entrada a pasar para otra ventana
        /// </summary>
        public bool valorBool { get; set; }

        /// <summary>
        /// Valor de entrada a pasar para otra ventana
        /// </summary>
        public int valorInt { get; set; }

        /// <summary>
        /// Valor de entrada a pasar para otra ventana
        /// </summary>
        public decimal valorDecimal { get; set; }

        /// <summary>
        /// Valor de entrada a pasar para otra ventana
        /// </summary>
        public string valorString { get; set; }

        /// <summary>
        /// Clase entrada a pasar para otra ventana
        /// </summary>
        public object valorObject { get; set; }

        #endregion
    }
}
