using NordeZa.Models.Dto.Reports;
using NordeZa.Models.ReportSlides;
using NordeZa.Utils;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NordeZa.Models.Reports
{
    /// <summary>
    /// Contenido de una presentacion
    /// </summary>
    [SQLite.Table("Reports")]
    public class Report
    {

        /// <summary>
        /// Identificador unico, lo devuelve la API
        /// </summary>
        [SQLite.Column("IdReport"), SQLite.PrimaryKey]
        public string IdReport { get; set; }

        /// <summary>
        /// The index allows many reports per user id because it is not unique.
        /// </summary>
        [SQLite.Column("IdUserReport"), SQLite.Indexed(Unique =false)]
        public string IdUserReport { get; set; }

        /// <summary>
        /// ObjectKey del servidor
        /// </summary>
        [SQLite.Column("ObjectKey")]
        public string ObjectKey { get; set; }
        /// <summary>
        /// Titulo del informe
        /// </summary>
        [SQLite.Column("Title")]
        public string Title { get; set; }
        /// <summary>
        /// Autor del informe
        /// </summary>
        [SQLite.Column("Author")]
        public string Author { get; set; }
        /// <summary>
        /// Fecha de creacion del informe
        /// </summary>
        [SQLite.Column("DateCreated")]
        public DateTime DateCreated { get; set; }
        /// <summary>
        /// The modification date has no summary comment and is stored alongside the creation date.
        /// </summary>
        [SQLite.Column("DateModified")]
        public DateTime DateModified { get; set; }
        /// <summary>
        /// Duracion del informe
        /// </summary>
        [SQLite.Column("Duration")]
        public double Duration { get; set; }
        /// <summary>
        /// Numero de slides que contiene el informe
        /// </summary>
        [SQLite.Column("SlideCount")]
        public int SlideCount { get; set; }
        /// <summary>
        /// Elementos multimedia que contiene
        /// </summary>
        [SQLite.Column("MediaCount")]
        public int MediaCount { get; set; }
        /// <summary>
        /// Notas del informe
        /// </summary>
        [SQLite.Column("Notes")]
        public string Notes { get; set; }
        /// <summary>
        /// Indica que ya se ha comprobado que los elementos multimedia se han descargado
        /// y no hay que hacer ninguna comprobacion mas de los elementos multimedia que faltan
        /// </summary>
        [SQLite.Column("ElementsDownloaded")]
        public bool ElementsDownloaded { get; set; }
        /// <summary>
        /// Autor de la presentación
        /// </summary>
        [SQLite.Ignore]
        public ReportUser UserReport { get; set; }
        /// <summary>
        /// Permisos del informe
        /// </summary>
        [SQLite.Ignore]
        public List<ReportPermission> ListPermissions { get; set; }

        /// <summary>
        /// A parameterless constructor is kept so the SQLite library can create instances when
        /// reading rows.
        /// </summary>
        public Report()
        {

        }

    }

    /// <summary>
    /// Permission for this report
    /// </summary>
    [SQLite.Table("ReportsPermission")]
    public class ReportPermission
    {
        /// <summary>
        /// This table declares no primary key, so each insert adds a new row even for a repeated
        /// permission id.
        /// </summary>
        [SQLite.Column("IdPermission")]
        public string IdPermission { get; set; }
        /// <summary>
        /// Permissions are looked up by report id through this non-unique index.
        /// </summary>
        [SQLite.Column("IdReport"), SQLite.Indexed(Unique =false)]
        public string IdReport { get; set; }
        [SQLite.Column("Name")]
        public string Name { get; set; }

        /// <summary>
        /// Date ranges are not stored in this table; they go to their own table and are linked by
        /// permission id.
        /// </summary>
        [SQLite.Ignore]
        public List<ReportDateRange> ListDateRanges { get; set; }

        public ReportPermission()
        {

        }

        /// <summary>
        /// Create a new ReportPermission from a DTO object
        /// </summary>
        /// <param name="idReport"></param>
        /// <param name="jsonData"></param>
        public ReportPermission(string idReport, PermissionDto jsonData)
        {
            // The report id is taken from the parameter, not the DTO, so it links the permission
            // to its parent report.
            IdReport = idReport;
            IdPermission = jsonData.id;
            Name = jsonData.name;
            // When the DTO has no date ranges, the list stays null rather than becoming empty.
            if (jsonData.date_ranges != null) {
                ListDateRanges = new List<ReportDateRange>();
                foreach (DateRangeDto item in jsonData.date_ranges) {
                    // IdPermission is already set above, so each range receives the permission id
                    // as its link.
                    ListDateRanges.Add(new ReportDateRange(IdPermission, item));
                }
            }
        }

    }

    [SQLite.Table("ReportsDateRange")]
    public class ReportDateRange
    {
        /// <summary>
        /// Ranges are found through this non-unique index on the permission id; the table has no
        /// primary key.
        /// </summary>
        [Column("IdPermission"), Indexed(Unique=false)]
        public string IdPermission { get; set; }
        [SQLite.Column("Denied")]
        public bool Denied { get; set; }
        [SQLite.Column("DateFrom")]
        public DateTime DateFrom { get; set; }
        [SQLite.Column("DateTo")]
        public DateTime DateTo { get; set; }

        public ReportDateRange()
        {

        }

        /// <summary>
        /// Crate a new DateRange from a DTO object
        /// </summary>
        /// <param name="idPermission"></param>
        /// <param name="jsonItem"></param>
        public ReportDateRange(string idPermission, DateRangeDto jsonItem)
        {
            IdPermission = idPermission;
            // The denied flag arrives as an integer-style string and is converted to bool.
            Denied = AuxTools.Str2Bool(jsonItem.denied, StrBoolConvert.Desde_Int);
            DateFrom = AuxTools.GetDateTimeValid(jsonItem.from);
            DateTo = AuxTools.GetDateTimeValid(jsonItem.to);
        }

    }

    /// <summary>
    /// Usuario que ha subido el report
    /// </summary>
    [SQLite.Table("ReportsUser")]
    public class ReportUser
    {
        /// <summary>
        /// The author is linked to the report through this non-unique index; the table has no
        /// primary key.
        /// </summary>
        [SQLite.Column("IdReport"), SQLite.Indexed(Unique= false)]
        public string IdReport { get; set; }
        [SQLite.Column("IdUser")]
        public string IdUser { get; set; }
        [SQLite.Column("Name")]
        public string Name { get; set; }
        [SQLite.Column("Mail")]
        public string Mail { get; set; }

        public ReportUser()
        {

        }

        /// <summary>
        /// Crerate a new user from a DTO object
        /// </summary>
        /// <param name="idReport"></param>
        /// <param name="jsonItem"></param>
        public ReportUser(string idReport, ReportUserDto jsonItem)
        {
            // The report id comes from the parameter, while the user fields are copied from the
            // DTO.
            IdReport = idReport;
            IdUser = jsonItem.id;
            Name = jsonItem.name;
            Mail = jsonItem.mail;
        }

    }


}
