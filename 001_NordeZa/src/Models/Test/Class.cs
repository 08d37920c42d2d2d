/*
 * SQLite table Classes keyed by ClassId; Students is no column but a many-to-many list
 * SQLiteNetExtensions resolves through Enrollment rows.
 */
using System.Collections.Generic;
using SQLite;
using SQLiteNetExtensions.Attributes;

namespace NordeZa.Models.Test
{
    [Table("Classes")]
    public class Class
    {
        #region Properties

        [PrimaryKey]
        public string ClassId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }

        [ManyToMany(typeof(Enrollment))]
        public List<Student> Students { get; set; }

        #endregion
    }
}
