// Stand-in for the phone's app data folder: the setting FINALCUTPRO_DEVICE_FOLDER names it.
using System;
using System.IO;

namespace Stubs
{
    public static class DeviceFolder
    {
        public static string Path
        {
            get
            {
                var path = Environment.GetEnvironmentVariable("FINALCUTPRO_DEVICE_FOLDER") ?? System.IO.Path.Combine(Environment.CurrentDirectory, "device");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string File(string name) => System.IO.Path.Combine(Path, name);
    }
}
