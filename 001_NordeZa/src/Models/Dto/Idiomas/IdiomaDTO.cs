using System;
using Newtonsoft.Json;

namespace NordeZa.Models.Dto.Idiomas
{
    /// <summary>
    /// Representation of the Idioma table for insert and update operations
    /// </summary>
    public class IdiomaDTO
    {
        /// <summary>
        /// Se corresponde con el campo idIdioma de la tabla Idioma
        /// </summary>
        public string idIdioma { get; set; }
        /// <summary>
        /// Se corresponde con el campo es de la tabla Idioma
        /// </summary>
        public string es { get; set; }
        /// <summary>
        /// Se corresponde con el campo en de la tabla Idioma
        /// </summary>
        public string en { get; set; }
        /// <summary>
        /// Se corresponde con el campo orden de la tabla Idioma
        /// </summary>
        public System.Nullable<int> orden { get; set; }
    }
}
