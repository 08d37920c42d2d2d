/*
 * Link table Enrollments: each row pairs one StudentId with one ClassId, joining Student and Class
 * many-to-many.
 */
using SQLite;
using SQLiteNetExtensions.Attributes;

namespace NordeZa.Models.Test
{
    [Table("Enrollments")]
    public class Enrollment
    {
        #region Properties

        [ForeignKey(typeof(Student))]
        public string StudentId { get; set; }

        [ForeignKey(typeof(Class))]
        public string ClassId { get; set; }

        #endregion
    }
}
