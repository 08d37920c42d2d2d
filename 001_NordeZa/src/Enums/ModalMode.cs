/*
 * Modal mode; DefaultMode is the zero value and also default(ModalMode).
 */
namespace NordeZa.Enums
{
    public enum ModalMode
    {
        DefaultMode,
        SelectionMode
    }
}
