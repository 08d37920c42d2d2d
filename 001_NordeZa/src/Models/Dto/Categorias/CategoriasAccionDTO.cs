using System;

namespace NordeZa.Models.Dto.Categorias
{
    /// <summary>
    /// Representation of the CategoriasAccion table for insert and update operations
    /// </summary>
    public class CategoriasAccionDTO
    {
        /// <summary>
        /// Se corresponde con el campo idCategoriasAccionCliente de la tabla CategoriasAccion
        /// </summary>
        public string IdCategoriasAccionCliente { get; set; }
        /// <summary>
        /// Se corresponde con el campo idCategoriasAccion de la tabla CategoriasAccion
        /// </summary>
        public System.Nullable<int> IdCategoriasAccion { get; set; }
        /// <summary>
        /// Se corresponde con el campo idAccionCliente de la tabla CategoriasAccion
        /// </summary>
        public string IdAccionCliente { get; set; }
        /// <summary>
        /// Se corresponde con el campo idAccion de la tabla CategoriasAccion
        /// </summary>
        public System.Nullable<int> IdAccion { get; set; }
        /// <summary>
        /// Se corresponde con el campo idCategoriasListaCliente de la tabla CategoriasAccion
        /// </summary>
        public string IdCategoriasListaCliente { get; set; }
        /// <summary>
        /// Se corresponde con el campo idCategoriasLista de la tabla CategoriasAccion
        /// </summary>
        public System.Nullable<int> IdCategoriasLista { get; set; }
        /// <summary>
        /// Se corresponde con el campo archivado de la tabla CategoriasAccion
        /// </summary>
        public string Archivado { get; set; }
        /// <summary>
        /// Se corresponde con el campo fechaArchivado de la tabla CategoriasAccion
        /// </summary>
        public string FechaArchivado { get; set; }
    }
}
