/*
 * Turns a sports discipline DTO into a DisciplinaDeportiva model. Numeric fields go through
 * dvNumI, and text and date fields are copied as they are. The three flag fields become true for
 * any value except exactly "N". If any step throws, for example because the DTO itself is null,
 * the message is written to the console and the method returns null, so callers must check the
 * result.
 */
using System;
using NordeZa.Models.DisciplinasDeportivas;
using NordeZa.Models.Dto.DisciplinasDeportivas;
using NordeZa.Utils;

namespace NordeZa.Mappers
{
    static class DisciplinasDeportivasMapper
    {
        public static DisciplinaDeportiva MapToModel(this DisciplinaDeportivaDTO disciplina)
        {
            DisciplinaDeportiva objModel;

            try
            {
                objModel = new DisciplinaDeportiva
                {
                    IdDisciplinaDeportiva = disciplina.idDisciplinaDeportiva.dvNumI(),
                    Nombre = disciplina.nombre,
                    IdLiteral = disciplina.idLiteral,
                    IdFichero = disciplina.idFichero,
                    JugadoresConvocados = disciplina.jugadoresConvocados.dvNumI(),
                    JugadoresCampo = disciplina.jugadoresCampo.dvNumI(),
                    NumeroPeriodos = disciplina.numeroPeriodos.dvNumI(),
                    NumeroProrrogas = disciplina.numeroProrrogas.dvNumI(),
                    DuracionPeriodo = disciplina.duracionPeriodo,
                    DuracionProrroga = disciplina.duracionProrroga,
                    HayPortero = disciplina.hayPortero != "N",
                    AutoProrroga = disciplina.autoProrroga != "N",
                    Activo = disciplina.activo != "N",
                    FechaActivacion = disciplina.fechaActivacion,
                    Observaciones = disciplina.observaciones,
                    Image = disciplina.imagen
                };
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                // Returning null here, rather than a partly built object, means the caller gets
                // either a full model or nothing.
                objModel = null;
            }

            return objModel;
        }
    }
}
