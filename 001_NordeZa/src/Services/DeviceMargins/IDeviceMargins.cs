/*
 * Returns device margins as a Thickness, with island flag, width and height all optional.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace NordeZa.Services.DeviceMargins
{
    public interface IDeviceMargins
    {
        Task<Thickness> GetDeviceMargins(bool hasIsland = false, double width = 0, double height = 0);
    }
}
