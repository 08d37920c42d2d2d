/*
 * Navigation direction, forward or back; NavigateTo is the zero value and so the default.
 */
namespace NordeZa.Enums
{
    public enum NavigationMode
    {
        NavigateTo,
        BackNavigation
    }
}
