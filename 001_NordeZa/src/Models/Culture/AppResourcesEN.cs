/*
 * Adds nothing; sqlite-net maps it to its own table named after the class.
 */
namespace NordeZa.Models.Culture
{
    public class AppResourcesEN : AppResources
    {
    }
}
