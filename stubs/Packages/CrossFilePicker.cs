// Stand-in for Plugin.FilePicker (not served here): the phone's picker "picks" the file that the setting
// FINALCUTPRO_PICK_FILE names, or none (the user cancelled) when it is not set.
using System;
using System.IO;
using System.Threading.Tasks;
using Plugin.FilePicker.Abstractions;

namespace Plugin.FilePicker
{
    public static class CrossFilePicker
    {
        public static FilePickerStandIn Current { get; } = new FilePickerStandIn();
    }

    public class FilePickerStandIn
    {
        public Task<FileData> PickFile()
        {
            var path = Environment.GetEnvironmentVariable("FINALCUTPRO_PICK_FILE");
            return Task.FromResult(string.IsNullOrEmpty(path) ? null : new FileData { FileName = Path.GetFileName(path), DataArray = File.ReadAllBytes(path) });
        }
    }
}

namespace Plugin.FilePicker.Abstractions
{
    public class FileData
    {
        public string FileName { get; set; }
        public byte[] DataArray { get; set; }
    }
}
