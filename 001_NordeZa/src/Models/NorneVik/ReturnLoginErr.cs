/*
 * Has the same status, status_id, error and message fields as ReturnLogin, but holds line instead
 * of a data object.
 */
using Newtonsoft.Json;

namespace NordeZa.Models.NorneVik
{
    public class ReturnLoginErr
    {
        public string status { get; set; }
        public string status_id { get; set; }
        public string error { get; set; }
        public string message { get; set; }
        public string line { get; set; }
    }
}
