using System;

namespace NordeZa.Models.Dto.Roles
{
    /// <summary>
    /// Se corresponde con la tabla Roles
    /// </summary>
    public class Rol
    {
        /// <summary>
        /// Se corresponde con el campo idRol de la tabla Roles
        /// </summary>
        public System.Nullable<int> IdRol { get; set; }
        /// <summary>
        /// Se corresponde con el campo nombre de la tabla Roles
        /// </summary>
        public string Nombre { get; set; }
        /// <summary>
        /// Se corresponde con el campo categoria de la tabla Roles
        /// </summary>
        public string Categoria { get; set; }
    }
}
