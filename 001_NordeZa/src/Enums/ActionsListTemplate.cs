/*
 * Selects between two action-list templates; DetalleTemplate is the zero value and so the default.
 */
namespace NordeZa.Enums
{
    public enum ActionsListTemplate
    {
        DetalleTemplate,
        CompactaTemplate
    }
}
