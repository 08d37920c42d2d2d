/*
 * Holds per-service settings from the "ParametrosServicio" table as plain auto-properties, keyed
 * by an integer service id. Unlike the Entity models, it derives from nothing and raises no change
 * notifications.
 */
using SQLite;

namespace NordeZa.Models.ParametrosServicio
{
    [Table("ParametrosServicio")]
    public class ParametrosServicio
    {
        #region Propiedades

        [PrimaryKey, NotNull, Column("idServicioCliente")]
        public   int IdServicioCliente { get; set; }

        /// <summary>
        /// Every value here is a NotNull int or bool. A new object inserts 0 or false for any
        /// property left unset.
        /// </summary>
        [NotNull, Column("segundosAntes")]
        public   int segundosAntes { get; set; }

        [NotNull, Column("segundosDespues")]
        public   int segundosDespues { get; set; }

        [NotNull, Column("nPlantillas")]
        public   int nPlantillas { get; set; }

        [NotNull, Column("nPaneles")]
        public   int nPaneles { get; set; }

        [NotNull, Column("nBloques")]
        public   int nBloques { get; set; }

        [NotNull, Column("nBotones")]
        public   int nBotones { get; set; }

        [NotNull, Column("nAnalisis")]
        public   int nAnalisis { get; set; }

        /// <summary>
        /// Lower-case property names are kept as they are, and each maps to the column named beside
        /// it.
        /// </summary>
        [NotNull, Column("campoJuego")]
        public   bool campoJuego { get; set; }

        [NotNull, Column("verOrganigrama")]
        public   bool VerOrganigrama { get; set; }

        [NotNull, Column("bloquearCompeticiones")]
        public   bool BloquearCompeticiones { get; set; }

        [NotNull, Column("soloDispositivo")]
        public   bool SoloDispositivo { get; set; }

        #endregion
    }
}
