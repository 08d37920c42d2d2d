namespace NordeZa.Models.Base
{
    /// <summary>
    /// An item of a typed list.
    /// </summary>
    public class Lista
    {
    }
}
