namespace NordeZa.Enums
{
    /// <summary>
    /// Keypad mode; CodeMode, not DefaultMode, is the zero value and so default(KeypadMode).
    /// </summary>
    public enum KeypadMode
    {
        CodeMode,
        DefaultMode
    }
}
