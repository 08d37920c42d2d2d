/*
 * Slide types numbered 1 to 9 with no zero member, so default(TiposDiapositivas) names none of
 * them.
 */
namespace NordeZa.Enums
{
    public enum TiposDiapositivas
    {
        Accion = 1,
        Capitulo = 2,
        Equipo = 3,
        Expandida = 4,
        Imagen = 5,
        Juez = 6,
        Jugador = 7,
        Texto = 8,
        Video = 9
    }
}
