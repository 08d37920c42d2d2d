/*
 * Paired forward and backward time shifts by a frame, by a second, and by Tres and Diez amounts.
 */
namespace NordeZa.Enums
{
    public enum TimeShift
    {
        FrameAdelante,
        FrameAtras,
        SegundoAdelante,
        SegundoAtras,
        TresAdelante,
        TresAtras,
        DiezAdelante,
        DiezAtras
    }
}
