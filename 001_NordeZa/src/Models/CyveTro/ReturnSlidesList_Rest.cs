/*
 * Has the same shape as ReturnReportList_Rest, but Result holds SlideDto items. The completion
 * flags, Id, CreationOptions and AsyncState use the same names as the public properties of
 * Task<T>.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using NordeZa.Models.Dto.Slides;

namespace NordeZa.Models.CyveTro
{
    public class ReturnSlidesList_Rest
    {
        public int Id { get; set; }
        public object Exception { get; set; }
        public bool IsCancelled { get; set; }
        public bool IsCompleted { get; set; }
        public bool IsCompletedSuccessfully { get; set; }
        public int CreationOptions { get; set; }
        public object AsyncState { get; set; }
        public bool IsFaulted { get; set; }
        public List<SlideDto> Result { get; set; }
    }
}
