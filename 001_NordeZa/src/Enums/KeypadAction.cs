namespace NordeZa.Enums
{
    /// <summary>
    /// Two keypad actions; Save is the zero value, so an unset action reads as Save.
    /// </summary>
    public enum KeypadAction
    {
        Save,
        Update
    }
}
