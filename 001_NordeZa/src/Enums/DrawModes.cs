/*
 * Drawing tool modes with NoDibujar as the zero default, plus two shape kinds numbered from 1, so
 * neither shape is zero.
 */
namespace NordeZa.Enums
{
    public enum DrawModes
    {
        NoDibujar,
        Linea,
        Rect,
        Circulo,
        Texto,
        Mover,
        Guardar,
        Deshacer,
        Borrar
    }

    public enum DrawShapes
    {
        Recuadro = 1,
        Ovalo = 2
    }
}
