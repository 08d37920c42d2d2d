/*
 * Builds a ParametrosServicio model from its DTO. The numeric counters and second offsets are
 * converted through dvNumI. The four flags are read through Str2Bool with the Desde_SN mode. Every
 * assignment runs inside one try block, so the first failure stops the mapping, the error is
 * passed to ErrMsgNotify, and null is returned.
 */
using System;
using NordeZa.Utils;
using NordeZa.Models.Dto.ParametrosServicio;
using NordeZa.Models.ParametrosServicio;


namespace NordeZa.Mappers
{
    static class ParametrosServicioMapper
    {
        public static ParametrosServicio MapToModel(this ParametrosServicioDTO objDTO)
        {
            ParametrosServicio objModel;

            try
            {
                // The model is created before the fields are filled, so a throw partway through
                // still leaves a half-built object, and the catch block drops it.
                objModel = new ParametrosServicio();
                objModel.IdServicioCliente = objDTO.idServicioCliente.dvNumI();
                objModel.segundosDespues = objDTO.segundosDespues.dvNumI();
                objModel.segundosAntes = objDTO.segundosAntes.dvNumI();
                objModel.nPlantillas = objDTO.nPlantillas.dvNumI();
                objModel.nPaneles = objDTO.nPaneles.dvNumI();
                objModel.nBloques = objDTO.nBloques.dvNumI();
                objModel.nBotones = objDTO.nBotones.dvNumI();
                objModel.nAnalisis = objDTO.nAnalisis.dvNumI();
                // The same Desde_SN conversion is used for all four flag fields, so they share one
                // string convention.
                objModel.campoJuego = objDTO.campoJuego.Str2Bool(StrBoolConvert.Desde_SN);
                objModel.VerOrganigrama = objDTO.organigrama.Str2Bool(StrBoolConvert.Desde_SN);
                objModel.SoloDispositivo = objDTO.soloDispositivo.Str2Bool(StrBoolConvert.Desde_SN);
                objModel.BloquearCompeticiones = objDTO.bloquearCompeticiones.Str2Bool(StrBoolConvert.Desde_SN);
            }
            catch (Exception e)
            {
                e.ErrMsgNotify("NordeZa.ParametrosServicioMapper.MapToModel", false, true, null);
                // Callers get null, not a partial model, whenever any field conversion throws.
                objModel = null;
            }


            return objModel;
        }
    }
}
