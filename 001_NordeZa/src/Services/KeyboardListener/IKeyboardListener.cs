namespace NordeZa.Services.KeyboardListener
{
    /// <summary>
    /// Sender of the "KeyboardListener" messages about the on-screen keyboard.
    /// </summary>
    public interface IKeyboardListener
    {
    }
}
