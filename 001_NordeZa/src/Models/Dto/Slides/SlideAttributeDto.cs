/*
 * Holds one attribute of a slide: the slide, category and value ids, with the attribute's name and
 * value, all as strings.
 */
namespace NordeZa.Models.Dto.Slides
{
    public class SlideAttributeDto
    {
        public string attribute_slide_id { get; set; }
        public string attribute_category_id { get; set; }
        public string attribute_name { get; set; }
        public string attribute_value_id { get; set; }
        public string attribute_value { get; set; }
    }
}
