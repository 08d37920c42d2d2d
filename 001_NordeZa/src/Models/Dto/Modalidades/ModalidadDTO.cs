using System;
using Newtonsoft.Json;

namespace NordeZa.Models.Dto.Modalidades
{
    /// <summary>
    /// Representation of the Modalidad table for insert and update operations
    /// </summary>
    public class ModalidadDTO
    {
        /// <summary>
        /// Se corresponde con el campo idModalidad de la tabla Modalidad
        /// </summary>
        public System.Nullable<int> IdModalidad { get; set; }
        /// <summary>
        /// Se corresponde con el campo idGrupo de la tabla Modalidad
        /// </summary>
        public System.Nullable<int> idGrupo { get; set; }
        /// <summary>
        /// Se corresponde con el campo idCliente de la tabla Modalidad
        /// </summary>
        public System.Nullable<int> idCliente { get; set; }
        /// <summary>
        /// Se corresponde con el campo idSubCliente de la tabla Modalidad
        /// </summary>
        public System.Nullable<int> idSubCliente { get; set; }
        /// <summary>
        /// Se corresponde con el campo idServicio de la tabla Modalidad
        /// </summary>
        public System.Nullable<int> idServicio { get; set; }
        /// <summary>
        /// Se corresponde con el campo activo de la tabla Modalidad
        /// </summary>
        public string activo { get; set; }
        /// <summary>
        /// Se corresponde con el campo fechaActivacion de la tabla Modalidad
        /// </summary>
        public string fechaActivacion { get; set; }
        /// <summary>
        /// Se corresponde con el campo nombre de la tabla Modalidad
        /// </summary>
        public string nombre { get; set; }
        /// <summary>
        /// Se corresponde con el campo fechaCreacion de la tabla Modalidad
        /// </summary>
        public string fechaCreacion { get; set; }
    }
}
