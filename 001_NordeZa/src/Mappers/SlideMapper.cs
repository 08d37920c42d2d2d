/*
 * Turns a SlideDto into a Slide. It copies identifiers and text, and converts timing values with
 * dvNumD, the order with dvNumI and the dates with GetDateTimeValid. Each media entry and each
 * attribute entry is wrapped with the slide id as its owner. Failures are reported through
 * ErrMsgNotify, and whatever was built up to that point is returned.
 */
using System;
using NordeZa.Models.Dto.Slides;
using NordeZa.Models.ReportSlides;
using NordeZa.Utils;

namespace NordeZa.Mappers
{
    public static class SlideMapper
    {
        public static Slide MapToModel(this SlideDto dtaJson)
        {
            Slide objModel = null;

            try
            {
                objModel = new Slide();

                objModel.IdSlide = dtaJson.id;
                // IdReport links the slide to its parent report, while the child objects below use
                // the slide's own id.
                objModel.IdReport = dtaJson.report_id;
                objModel.ObjectKey = dtaJson.object_key;
                objModel.Title = dtaJson.title;
                objModel.Comment = dtaJson.comment;
                objModel.Content = dtaJson.content;
                objModel.Type = dtaJson.type;
                objModel.Action = dtaJson.action;
                // TimeIn, TimeOut and Duration are all converted the same way, so they stay in one
                // unit and can be compared directly.
                objModel.TimeIn = dtaJson.time_in.dvNumD();
                objModel.TimeOut = dtaJson.time_out.dvNumD();
                objModel.CanvasObject = dtaJson.canvas_object;
                objModel.Duration = dtaJson.duration.dvNumD();
                objModel.Order = dtaJson.order.dvNumI();
                // The DTO field is named note, singular, while the model property is Notes.
                objModel.Notes = dtaJson.note;
                objModel.DateCreated = dtaJson.created.GetDateTimeValid();
                objModel.DateModified = dtaJson.modified.GetDateTimeValid();

                // Añadimos los ficheros multimedia
                if (dtaJson.media != null)
                {
                    // A null media array leaves ListMedia at its constructor value, whereas an
                    // empty array produces an empty list.
                    objModel.ListMedia = new System.Collections.Generic.List<SlideMedia>();
                    foreach (var objMedia in dtaJson.media)
                    {
                        objModel.ListMedia.Add(new SlideMedia(dtaJson.id, objMedia));
                    }
                }

                // Añadimos los atributos
                if (dtaJson.attributes != null)
                {
                    // Attributes follow the same rule: they are only built when the array is
                    // present, and each one is tagged with dtaJson.id.
                    objModel.ListAttributes = new System.Collections.Generic.List<SlideAttribute>();
                    foreach (var objAttrib in dtaJson.attributes)
                    {
                        objModel.ListAttributes.Add(new SlideAttribute(dtaJson.id, objAttrib));
                    }
                }
            }
            catch (Exception e)
            {
                // The catch does not clear objModel, so a null DTO or a failing child constructor
                // yields a partly filled Slide rather than null.
                e.ErrMsgNotify("NordeZa.SlideMapper.MapToModel", false, true, null);
            }

            return objModel;
        }
    }
}
