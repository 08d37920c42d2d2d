using NordeZa.Models.Base;
using SQLite;

namespace NordeZa.Models.Informes
{
    /// <summary>
    /// A report, the parent of its slide and category relations.
    /// </summary>
    [Table("Informe")]
    public class Informe : Entity
    {
        [PrimaryKey, Column("idInforme")]
        public string IdInforme { get; set; }
    }
}
