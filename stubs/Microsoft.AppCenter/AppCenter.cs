// Stand-in for Microsoft.AppCenter (not served here): no analytics, crash reports or updates are collected or sent.
using System;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        // There is no App Center here to connect to.
        public static void Start(string appSecret, params Type[] services)
        {
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
    }
}

namespace Microsoft.AppCenter.Distribute
{
    public static class Distribute
    {
    }
}
