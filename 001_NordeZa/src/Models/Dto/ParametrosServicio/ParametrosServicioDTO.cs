using System;
using Newtonsoft.Json;

namespace NordeZa.Models.Dto.ParametrosServicio
{
    /// <summary>
    /// Representation of the ParametrosServicio table for insert and update operations
    /// </summary>
    public class ParametrosServicioDTO
    {
        /// <summary>
        /// Se corresponde con el campo idServicioCliente de la tabla ParametrosServicio
        /// </summary>
        public System.Nullable<int> idServicioCliente { get; set; }
        /// <summary>
        /// Se corresponde con el campo segundosAntes de la tabla ParametrosServicio
        /// </summary>
        public System.Nullable<int> segundosAntes { get; set; }
        /// <summary>
        /// Se corresponde con el campo segundosDespues de la tabla ParametrosServicio
        /// </summary>
        public System.Nullable<int> segundosDespues { get; set; }
        /// <summary>
        /// Se corresponde con el campo nPlantillas de la tabla ParametrosServicio
        /// </summary>
        public System.Nullable<int> nPlantillas { get; set; }
        /// <summary>
        /// Se corresponde con el campo nPaneles de la tabla ParametrosServicio
        /// </summary>
        public System.Nullable<int> nPaneles { get; set; }
        /// <summary>
        /// Se corresponde con el campo nBloques de la tabla ParametrosServicio
        /// </summary>
        public System.Nullable<int> nBloques { get; set; }
        /// <summary>
        /// Se corresponde con el campo nBotones de la tabla ParametrosServicio
        /// </summary>
        public System.Nullable<int> nBotones { get; set; }
        /// <summary>
        /// Se corresponde con el campo nAnalisis de la tabla ParametrosServicio
        /// </summary>
        public System.Nullable<int> nAnalisis { get; set; }
        /// <summary>
        /// Se corresponde con el campo campoJuego de la tabla ParametrosServicio
        /// </summary>
        public string campoJuego { get; set; }
        /// <summary>
        /// Se corresponde con el campo organigrama de la tabla ParametrosServicio
        /// </summary>
        public string organigrama { get; set; }
        /// <summary>
        /// Se corresponde con el campo bloquearCompeticiones de la tabla ParametrosServicio
        /// </summary>
        public string bloquearCompeticiones { get; set; }
        /// <summary>
        /// Se corresponde con el campo soloDispositivo de la tabla ParametrosServicio
        /// </summary>
        public string soloDispositivo { get; set; }
    }
}
