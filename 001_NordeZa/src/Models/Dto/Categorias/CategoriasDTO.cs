using System;
using Newtonsoft.Json;

namespace NordeZa.Models.Dto.Categorias
{
    /// <summary>
    /// Representation of the Categorias table for insert and update operations
    /// </summary>
    public class CategoriasDTO
    {
        /// <summary>
        /// Se corresponde con el campo idCategoria de la tabla Categorias
        /// </summary>
        public System.Nullable<int> IdCategoria { get; set; }
        /// <summary>
        /// Se corresponde con el campo activo de la tabla Categorias
        /// </summary>
        public string Activo { get; set; }
        /// <summary>
        /// Se corresponde con el campo fechaActivacion de la tabla Categorias
        /// </summary>
        public string FechaActivacion { get; set; }
        /// <summary>
        /// Se corresponde con el campo idDisciplinaDeportiva de la tabla Categorias
        /// </summary>
        public System.Nullable<int> IdDisciplinaDeportiva { get; set; }
        /// <summary>
        /// Se corresponde con el campo idLiteral de la tabla Categorias
        /// </summary>
        public System.Nullable<int> IdLiteral { get; set; }
        /// <summary>
        /// Se corresponde con el campo idTipoCategoria de la tabla Categorias
        /// </summary>
        public System.Nullable<int> IdTipoCategoria { get; set; }
        /// <summary>
        /// Se corresponde con el campo local de la tabla Categorias
        /// </summary>
        public string Local { get; set; }
    }
}
