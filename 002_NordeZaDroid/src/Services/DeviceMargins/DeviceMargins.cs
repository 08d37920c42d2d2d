/*
 * Android implementation of the device-margins service: whatever the island flag and screen size,
 * it returns a margin of 0 horizontally and 10 vertically.
 */
using NordeZa.Services.DeviceMargins;
using System.Threading.Tasks;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(NordeZa.Droid.Services.DeviceMargins.DeviceMargins))]

namespace NordeZa.Droid.Services.DeviceMargins
{
    public class DeviceMargins : IDeviceMargins
    {
        public async Task<Thickness> GetDeviceMargins(bool hasIsland, double width, double height)
        {
            return new Thickness(0, 10);
        }
    }
}
