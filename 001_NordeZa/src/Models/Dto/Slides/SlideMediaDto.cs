/*
 * Holds one media item of a slide: id, original_name, src, type and origin, all as strings.
 */
namespace NordeZa.Models.Dto.Slides
{
    public class SlideMediaDto
    {
        public string id { get; set; }
        public string original_name { get; set; }
        public string src { get; set; }
        public string type { get; set; }
        public string origin { get; set; }
    }
}
