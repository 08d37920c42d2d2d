// Stand-in for Syncfusion licensing (not served here): no licence server exists, so no key is valid and the controls run unlicensed.
using System;

namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        public static void RegisterLicense(string licenseKey)
        {
            Console.Error.WriteLine("Syncfusion licence: no valid key registered; running unlicensed");
        }
    }
}
