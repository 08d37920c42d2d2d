/*
 * Report orderings by name or date in either direction; None is the zero value.
 */
namespace NordeZa.Enums
{
    public enum InformesOrder
    {
        None,
        NameDescendingOrder,
        NameAscendingOrder,
        DateDescendingOrder,
        DateAscendingOrder,
    }
}
