/*
 * Maps a UsuarioDTO to a Usuario. It copies the identity and profile fields, turns the Disabled
 * text into a bool with the Desde_SN mode, and flattens the optional Activation object into two
 * fields. Errors are reported through ErrMsgNotify, and the object built so far is returned.
 */
using System;
using NordeZa.Utils;
using NordeZa.Models.Dto.Usuarios;
using NordeZa.Models.Usuarios;


namespace NordeZa.Mappers
{
    static class UsuarioMapper
    {
        public static Usuario MapToModel(this UsuarioDTO dtaJson)
        {
            Usuario objModel = null;

            try
            {
                objModel = new Usuario();
                objModel.IdUsuario = dtaJson.Id;

                objModel.Mail = dtaJson.Mail;
                objModel.Name = dtaJson.Name;
                objModel.Surname = dtaJson.Surname;
                objModel.Country = dtaJson.Country;
                objModel.Company = dtaJson.Company;
                objModel.Lang = dtaJson.Lang;
                objModel.LastAccess = dtaJson.LastAccess;

                // Disabled is converted, but DateDisabled is copied as is, so the two are not
                // checked against each other.
                objModel.Disabled = dtaJson.Disabled.Str2Bool(StrBoolConvert.Desde_SN);
                objModel.DateDisabled = dtaJson.DateDisabled;

                // When Activation is missing, Ac_Moment and Ac_Code keep their default values.
                if (dtaJson.Activation != null)
                {
                    objModel.Ac_Moment = dtaJson.Activation.Moment;
                    objModel.Ac_Code = dtaJson.Activation.Code;
                }
            }
            catch (Exception e)
            {
                // objModel stays as assigned, so a failure after the constructor still returns a
                // partial Usuario.
                e.ErrMsgNotify("NordeZa.UsuarioMapper.MapToModel", false, true, null);
            }


            return objModel;
        }
    }
}
