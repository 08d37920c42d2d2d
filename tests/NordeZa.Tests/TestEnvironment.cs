using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace NordeZa.Tests
{
    internal static class TestEnvironment
    {
        // Every run gets an app data folder of its own, as a newly installed app does.
        [ModuleInitializer]
        internal static void Init()
        {
            var folder = Path.Combine(Path.GetTempPath(), "nordeza-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("APP_DATA_DIRECTORY", folder);
        }
    }
}
