/*
 * Describes one slide of a report, linked to it through report_id, with its text, type, action,
 * media list and attribute list. Timing and ordering fields are strings. Sorting by order
 * therefore compares text unless it is parsed first, so "10" sorts before "9".
 */
using System.Collections.Generic;

namespace NordeZa.Models.Dto.Slides
{
    public class SlideDto
    {
        public string id { get; set; }
        public string report_id { get; set; }
        public string object_key { get; set; }
        public string title { get; set; }
        public string comment { get; set; }
        public string content { get; set; }
        public string type { get; set; }
        public string action { get; set; }
        public List<SlideMediaDto> media { get; set; }
        public string time_in { get; set; }
        public string time_out { get; set; }
        public string canvas_object { get; set; }
        public string duration { get; set; }
        public string order { get; set; }
        public string created { get; set; }
        public string modified { get; set; }
        public string note { get; set; }
        public List<SlideAttributeDto> attributes { get; set; }
    }
}
