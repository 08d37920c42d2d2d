/*
 * Four supported platforms; Android is the zero value, so an unset field reads as Android.
 */
namespace NordeZa.Enums
{
    public enum Platforms
    {
        Android,
        iOS,
        UWP,
        macOS
    }
}
