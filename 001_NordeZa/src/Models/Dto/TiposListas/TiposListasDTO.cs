using System;
using Newtonsoft.Json;

namespace NordeZa.Models.Dto.TiposListas
{
    /// <summary>
    /// Representation of the TipoListaJugadores table for insert and update operations
    /// </summary>
    public class TiposListasDTO
    {
        /// <summary>
        /// Se corresponde con el campo idTipoListaJugadores de la tabla TipoListaJugadores
        /// </summary>
        public System.Nullable<int> IdTipoListaJugadores { get; set; }
        /// <summary>
        /// Se corresponde con el campo descripcion de la tabla TipoListaJugadores
        /// </summary>
        public string Descripcion { get; set; }
        /// <summary>
        /// Se corresponde con el campo idDisciplinaDeportiva de la tabla TipoListaJugadores
        /// </summary>
        public System.Nullable<int> IdDisciplinaDeportiva { get; set; }
        /// <summary>
        /// Se corresponde con el campo idServicio de la tabla TipoListaJugadores
        /// </summary>
        public System.Nullable<int> IdServicio { get; set; }
        /// <summary>
        /// Se corresponde con el campo valorTipoLista de la tabla TipoListaJugadores
        /// </summary>
        public string ValorTipoLista { get; set; }
        /// <summary>
        /// Se corresponde con el campo idTipoCategoria de la tabla TipoListaJugadores
        /// </summary>
        public System.Nullable<int> IdTipoCategoria { get; set; }
        /// <summary>
        /// Se corresponde con el campo activo de la tabla TipoListaJugadores
        /// </summary>
        public string Activo { get; set; }
    }
}
