/*
 * Two add modes: EventoWithAnalisis, which is the zero default, and OnlyAnalisis.
 */
namespace NordeZa.Enums
{
    public enum AddEventoMode
    {
        EventoWithAnalisis,
        OnlyAnalisis
    }
}
