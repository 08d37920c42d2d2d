/*
 * Supplies a base URL string through a single Get method.
 */
namespace NordeZa.Services.BaseUrl
{
    public interface IBaseUrl
    {
        string Get();
    }
}
