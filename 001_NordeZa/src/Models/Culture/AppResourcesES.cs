/*
 * Empty subclass; sqlite-net gives it a separate table named after the class.
 */
namespace NordeZa.Models.Culture
{
    public class AppResourcesES : AppResources
    {
    }
}
