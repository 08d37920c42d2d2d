/*
 * Describes one report as it appears in ReturnReportList_Rest.Result, with its permissions and
 * owning user. Counts, duration and timestamps are strings, so callers must parse them before
 * doing arithmetic.
 */
using System.Collections.Generic;

namespace NordeZa.Models.Dto.Reports
{
    public class ReportDto
    {
        public List<PermissionDto> permissions { get; set; }
        public string id { get; set; }
        public string object_key { get; set; }
        public string title { get; set; }
        public string author { get; set; }
        public string created { get; set; }
        public string modified { get; set; }
        public string duration { get; set; }
        public string slide_count { get; set; }
        public string notes { get; set; }
        public ReportUserDto user { get; set; }
        public string media_count { get; set; }
    }
}
