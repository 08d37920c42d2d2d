/*
 * SQLite row holding one text in a default form and in es, en and ca columns, keyed by a
 * caller-assigned int id.
 */
using SQLite;

namespace NordeZa.Models.Literales
{
    [Table("Literales")]
    public class Literal
    {
        [PrimaryKey, Column("idLiteral"), NotNull]
        public int IdLiteral { get; set; }

        [Column("defecto")]
        public string Defecto { get; set; }

        [Column("es")]
        public string Es { get; set; }

        [Column("en")]
        public string En { get; set; }

        [Column("ca")]
        public string Ca { get; set; }
    }
}
