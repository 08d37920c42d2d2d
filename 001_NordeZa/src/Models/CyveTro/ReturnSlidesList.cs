/*
 * Wraps a slides reply with status and error text. The slide list sits one level down, under
 * data.slides.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using NordeZa.Models.Dto.Slides;

namespace NordeZa.Models.CyveTro
{
    public class ReturnSlidesList
    {
        public string status { get; set; }
        public string error { get; set; }
        public SlidesList data { get; set; }
        public class SlidesList
        {
            public List<SlideDto> slides { get; set; }
        }
    }
}
