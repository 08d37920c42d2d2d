using System;
using Newtonsoft.Json;

namespace NordeZa.Models.Dto.Paises
{
    /// <summary>
    /// Representation of the Pais table for insert and update operations
    /// </summary>
    public class PaisDTO
    {
        /// <summary>
        /// Se corresponde con el campo idPais de la tabla Pais
        /// </summary>
        public string idPais { get; set; }
        /// <summary>
        /// Se corresponde con el campo idioma de la tabla Pais
        /// </summary>
        public string idioma { get; set; }
        /// <summary>
        /// Se corresponde con el campo nacionalidadEn de la tabla Pais
        /// </summary>
        public string nacionalidadEn { get; set; }
        /// <summary>
        /// Se corresponde con el campo nacionalidadEs de la tabla Pais
        /// </summary>
        public string nacionalidadEs { get; set; }
        /// <summary>
        /// Se corresponde con el campo orden de la tabla Pais
        /// </summary>
        public System.Nullable<int> orden { get; set; }
        /// <summary>
        /// Se corresponde con el campo paisEn de la tabla Pais
        /// </summary>
        public string paisEn { get; set; }
        /// <summary>
        /// Se corresponde con el campo paisEs de la tabla Pais
        /// </summary>
        public string paisEs { get; set; }
    }
}
