/*
 * Copies a language DTO into an Idioma model, converting only Orden through dvNumI.
 */
using NordeZa.Models.Dto.Idiomas;
using NordeZa.Models.Idiomas;
using NordeZa.Utils;

namespace NordeZa.Mappers
{
    static class IdiomasMapper
    {
        public static Idioma MapToModel(this IdiomaDTO idioma)
        {
            // There is no try/catch here, so any exception, including one from a null DTO, reaches
            // the caller.
            return new Idioma()
            {
                IdIdioma = idioma.idIdioma,
                IdiomaES = idioma.es,
                IdiomaEN = idioma.en,
                Orden = idioma.orden.dvNumI()
            };
        }
    }
}
