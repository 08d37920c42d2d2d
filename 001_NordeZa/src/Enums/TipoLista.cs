/*
 * List type codes numbered 1 to 14, with no zero member, so default(TipoLista) names no member.
 * Plantilla, Convocados, Alineados and NoConvocables each pair with an Ext variant at the next
 * number, for example Alineados 5 and AlineadosExt 6.
 */
namespace NordeZa.Enums
{
    public enum TipoLista
    {
        Plantilla=1,
        PlantillaExt = 2,
        Convocados = 3,
        ConvocadosExt = 4,
        Alineados = 5,
        AlineadosExt = 6,
        NoConvocables = 7,
        NoConvocablesExt = 8,
        ListaTipoCategoriaZonasFutbol = 9,
        ListaTipoCategoriaPeriodosFutbol = 10,
        ListaTipoCategoriaEquipos = 11,
        ListaTipoCategoriaJugadores = 12,
        ListaTipoCategoriaArbitros = 13,
        ListaTipoCategoriaPosiciones = 14
    }
}
