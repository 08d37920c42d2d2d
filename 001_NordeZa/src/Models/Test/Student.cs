/*
 * SQLite table Students keyed by StudentId; Classes mirrors Class.Students, both resolved from the
 * same Enrollment rows by SQLiteNetExtensions.
 */
using System.Collections.Generic;
using SQLite;
using SQLiteNetExtensions.Attributes;

namespace NordeZa.Models.Test
{
    [Table("Students")]
    public class Student
    {
        #region Properties

        [PrimaryKey]
        public string StudentId { get; set; }
        public string LastName { get; set; }
        public string FirstName { get; set; }

        [ManyToMany(typeof(Enrollment))]
        public List<Class> Classes { get; set; }

        #endregion
    }
}
