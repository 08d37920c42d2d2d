/*
 * Copies a country DTO into a Pais model, with the Spanish and English names and nationalities
 * side by side.
 */
using NordeZa.Models.Dto.Paises;
using NordeZa.Models.Paises;
using NordeZa.Utils;

namespace NordeZa.Mappers
{
    static class PaisMapper
    {
        public static Pais MapToModel(this PaisDTO pais)
        {
            // There is no exception handling here, so a failure reaches the caller instead of
            // producing null.
            return new Pais()
            {
                IdPais = pais.idPais,
                Idioma = pais.idioma,
                PaisES = pais.paisEs,
                PaisEN = pais.paisEn,
                NacionalidadES = pais.nacionalidadEs,
                NacionalidadEN = pais.nacionalidadEn,
                Orden = pais.orden.dvNumI()
            };
        }
    }
}
