namespace NordeZa.Enums
{
    /// <summary>
    /// Which keypad element is selected; None is the zero value and so the default.
    /// </summary>
    public enum KeypadSelected
    {
        None,
        Panel,
        Block,
        Button
    }
}
