/*
 * Three input keys: Control, Spacebar and the right mouse button.
 */
namespace NordeZa.Enums
{
    public enum Key
    {
        Control,
        Spacebar,
        RightMouse
    }
}
