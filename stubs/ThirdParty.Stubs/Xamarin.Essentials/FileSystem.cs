// Stand-in for Xamarin.Essentials FileSystem: the app's data folder is the one named by the
// environment variable MELDENO_DATA, or a MeldeNo folder under the temp folder.
using System;
using System.IO;

namespace Xamarin.Essentials
{
    public static class FileSystem
    {
        public static string AppDataDirectory
        {
            get
            {
                var folder = Environment.GetEnvironmentVariable("MELDENO_DATA");
                if (string.IsNullOrEmpty(folder))
                    folder = Path.Combine(Path.GetTempPath(), "MeldeNo");
                Directory.CreateDirectory(folder);
                return folder;
            }
        }
    }
}
