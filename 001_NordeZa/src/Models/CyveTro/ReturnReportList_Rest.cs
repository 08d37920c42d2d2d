/*
 * Receives a list of reports in Result as ReportDto items. The other properties use the names and
 * types of the public properties of Task<T>, such as IsFaulted and AsyncState, and are read beside
 * the list.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using NordeZa.Models.Dto.Reports;

namespace NordeZa.Models.CyveTro
{
    public class ReturnReportList_Rest
    {
        public int Id { get; set; }
        public object Exception { get; set; }
        public bool IsCancelled { get; set; }
        public bool IsCompleted { get; set; }
        public bool IsCompletedSuccessfully { get; set; }
        public int CreationOptions { get; set; }
        public object AsyncState { get; set; }
        public bool IsFaulted { get; set; }
        public List<ReportDto> Result { get; set; }
    }
}
