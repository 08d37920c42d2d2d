/*
 * Four analysis modes; CodeMode is the zero value and so the default.
 */
namespace NordeZa.Enums
{
    public enum AnalisisMode
    {
        CodeMode,
        FiltrarMode,
        FiltrarModeEdit,
        ReportMode
    }
}
