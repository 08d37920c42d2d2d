/*
 * Identifies the user tied to a report by id, name and mail.
 */
namespace NordeZa.Models.Dto.Reports
{
    public class ReportUserDto
    {
        public string id { get; set; }
        public string name { get; set; }
        public string mail { get; set; }
    }
}
