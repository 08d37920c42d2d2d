/*
 * Device info: an architecture string and a scale factor as a double.
 */
namespace NordeZa.Services.Device
{
    public interface IDeviceService
    {
        string GetArchitecture();
        double GetScale();
    }
}
