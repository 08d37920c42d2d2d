/*
 * Describes a named permission on a report together with a list of date ranges. Each range keeps
 * denied, from and to as raw strings.
 */
using System.Collections.Generic;

namespace NordeZa.Models.Dto.Reports
{
    public class PermissionDto
    {
        public string id { get; set; }
        public string name { get; set; }
        public List<DateRangeDto> date_ranges { get; set; }
    }

    public class DateRangeDto
    {
        public string denied { get; set; }
        public string from { get; set; }
        public string to { get; set; }
    }
}
