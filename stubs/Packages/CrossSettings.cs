// Stand-in for Plugin.Settings (not served here): values kept in settings.json in the device folder.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Stubs;

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        public static SettingsStore Current { get; } = new SettingsStore();
    }

    public class SettingsStore
    {
        /// <summary>
        /// Values are read again from settings.json on each call, unlike the real plugin, which
        /// uses the platform's preference store.
        /// </summary>
        Dictionary<string, string> Read()
        {
            var file = DeviceFolder.File("settings.json");
            return File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
        }

        public string GetValueOrDefault(string key, string defaultValue) => Read().TryGetValue(key, out var value) ? value : defaultValue;

        public int GetValueOrDefault(string key, int defaultValue) => int.Parse(GetValueOrDefault(key, defaultValue.ToString()));

        public bool AddOrUpdateValue(string key, int value)
        {
            var values = Read();
            values[key] = value.ToString();
            File.WriteAllText(DeviceFolder.File("settings.json"), JsonSerializer.Serialize(values));
            return true;
        }
    }
}
