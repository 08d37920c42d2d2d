/*
 * Turns a ReportDto from JSON into a Report. Scalar fields are converted through dvNumD, dvNumI
 * and GetDateTimeValid. The nested user and each permission entry are wrapped in ReportUser and
 * ReportPermission, and each of these receives the report id as its parent key. Errors go to
 * ErrMsgNotify.
 */
using System;
using NordeZa.Models.Dto.Reports;
using NordeZa.Models.Reports;
using NordeZa.Utils;

namespace NordeZa.Mappers
{
    public static class ReportMapper
    {
        public static Report MapToModel(this ReportDto dtaJson)
        {
            Report objModel = null;

            try
            {
                objModel = new Report();

                objModel.IdReport = dtaJson.id;
                objModel.ObjectKey = dtaJson.object_key;
                objModel.Title = dtaJson.title;
                objModel.Author = dtaJson.author;
                objModel.Duration = dtaJson.duration.dvNumD();
                var nSlides = dtaJson.slide_count.dvNumI();
                // Negative counts are clamped, so a slide_count that converts to -3 is stored as
                // 0, while 5 stays 5.
                objModel.SlideCount = (nSlides > 0) ? nSlides : 0;
                objModel.MediaCount = dtaJson.media_count.dvNumI();
                objModel.Notes = dtaJson.notes;
                // A freshly mapped report always starts as not downloaded, whatever the DTO holds.
                objModel.ElementsDownloaded = false;

                objModel.DateCreated = dtaJson.created.GetDateTimeValid();
                objModel.DateModified = dtaJson.modified.GetDateTimeValid();

                // Añadimos el usuario
                if (dtaJson.user != null)
                {
                    // When the DTO has no user, UserReport keeps whatever value the Report
                    // constructor gives it.
                    objModel.UserReport = new ReportUser(dtaJson.id, dtaJson.user);
                }

                // Añadimos las regacciones con los permisos
                if (dtaJson.permissions != null)
                {
                    // The list is only created when permissions are present, so with no
                    // permissions ListPermissions keeps its constructor value.
                    objModel.ListPermissions = new System.Collections.Generic.List<ReportPermission>();
                    foreach (var objRepPerm in dtaJson.permissions)
                    {
                        objModel.ListPermissions.Add(new ReportPermission(dtaJson.id, objRepPerm));
                    }
                }
            }
            catch (Exception e)
            {
                // objModel is not reset here, so after a failure past the constructor the caller
                // receives the partly filled Report, including when dtaJson is null.
                e.ErrMsgNotify("NordeZa.ReportMapper.MapToModel", false, true, null);
            }

            return objModel;
        }
    }
}
