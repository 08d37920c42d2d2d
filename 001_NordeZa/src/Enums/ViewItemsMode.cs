/*
 * Item view mode; Indefinido is the zero default, Lista is 1 and Mosaico is 2.
 */
namespace NordeZa.Enums
{
    public enum ViewItemsMode
    {
        Indefinido = 0,
        Lista = 1,
        Mosaico = 2
    }
}
