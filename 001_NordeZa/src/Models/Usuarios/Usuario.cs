/*
 * sqlite-net mapping of the Usuarios table, keyed by the string IdUsuario, with plain
 * auto-properties and no change notification. Times such as LastAccess and DateDisabled are kept
 * as strings, so their format depends on the writer.
 */
using NordeZa.Enums;
using SQLite;

namespace NordeZa.Models.Usuarios
{
    [Table("Usuarios")]
    public class Usuario
    {
        #region Properties

        /// <summary>
        /// IdUsuario 
        /// </summary>
        [PrimaryKey, Column("idUsuario"), NotNull]
        public string IdUsuario { get; set; }
        
        [Column("mail")]
        public string Mail { get; set; }

        /// <summary>
        /// The property name is lower case while the rest are Pascal case; the Column attribute
        /// fixes the stored name either way.
        /// </summary>
        [Column("password")]
        public string password { get; set; }

        [Column("name")]
        public string Name { get; set; }
        
        [Column("surname")]
        public string Surname { get; set; }
        
        [Column("country")]
        public string Country { get; set; }
        
        [Column("company")]
        public string Company { get; set; }

        [Column("lang")]
        public string Lang { get; set; }

        [Column("last_access")]
        public string LastAccess { get; set; }

        [Column("ac_Moment")]
        public string Ac_Moment { get; set; }

        [Column("ac_Code")]
        public string Ac_Code { get; set; }

        /// <summary>
        /// Disabled and DateDisabled are separate columns, and nothing here keeps them in step.
        /// </summary>
        [Column("disabled")]
        public bool Disabled { get; set; }

        [Column("dateDisabled")]
        public string DateDisabled { get; set; }

        [Column("isOnline")]
        public bool IsOnline { get; set; }

        [Column("recordar")]
        public bool Recordar { get; set; }

        /// <summary>
        /// New objects start as ViewItemsMode.Lista; sqlite-net stores the enum as its integer
        /// value by default.
        /// </summary>
        [Column("modoVistaItems")]
        public ViewItemsMode ModoVistaItems { get; set; } = ViewItemsMode.Lista;

        #endregion
    }
}
