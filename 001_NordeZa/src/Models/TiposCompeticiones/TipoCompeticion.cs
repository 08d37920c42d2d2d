/*
 * Plain sqlite-net mapping for TiposCompeticiones, with no Entity base and no change notification.
 * Every id here is an int, unlike the string ids in TiposCategoria.
 */
using SQLite;

namespace NordeZa.Models.TiposCompeticiones
{
    [Table("TiposCompeticiones")]
    public class TipoCompeticion
    {
        #region Properties

        [PrimaryKey, Column("idTipoCompeticion"), NotNull]
        public int IdTipoCompeticion { get; set; }

        [Column("idGrupo"), NotNull]
        public int IdGrupo { get; set; }

        [Column("idCliente"), NotNull]
        public int IdCliente { get; set; }

        [Column("idSubCliente"), NotNull]
        public int IdSubCliente { get; set; }

        [Column("idServicio"), NotNull]
        public int IdServicio { get; set; }

        [Column("edadInicial"), NotNull]
        public int EdadInicial { get; set; }

        [Column("edadFinal"), NotNull]
        public int EdadFinal { get; set; }

        [Column("nombre"), NotNull]
        public string Nombre { get; set; }

        [Column("observaciones")]
        public string Observaciones { get; set; }

        /// <summary>
        /// Dates are stored as text, so their format is whatever the code writing the row supplies.
        /// </summary>
        [Column("fechaCreacion"), NotNull]
        public string FechaCreacion { get; set; }

        /// <summary>
        /// sqlite-net stores this bool as integer 0 or 1.
        /// </summary>
        [Column("activo"), NotNull]
        public bool Activo { get; set; }

        [Column("fechaActivacion"), NotNull]
        public string FechaActivacion { get; set; }

        #endregion
    }
}
