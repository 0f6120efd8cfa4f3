// Stand-in for Xam.Plugins.Settings (not served here): only the members the app calls. Values are
// kept as "key=value" lines in settings.txt beside the program, so a saved value outlives a restart.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        double GetValueOrDefault(string key, double defaultValue);
        bool AddOrUpdateValue(string key, double value);
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        public static ISettings Current { get; } = new FileSettings(Path.Combine(AppContext.BaseDirectory, "settings.txt"));
    }

    class FileSettings : ISettings
    {
        readonly string path;
        readonly object gate = new object();

        public FileSettings(string path)
        {
            this.path = path;
        }

        public double GetValueOrDefault(string key, double defaultValue)
        {
            lock (gate)
            {
                return Read().TryGetValue(key, out var value) ? double.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
            }
        }

        public bool AddOrUpdateValue(string key, double value)
        {
            lock (gate)
            {
                var values = Read();
                values[key] = value.ToString("R", CultureInfo.InvariantCulture);
                File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
                return true;
            }
        }

        Dictionary<string, string> Read()
        {
            if (!File.Exists(path))
            {
                return new Dictionary<string, string>();
            }
            return File.ReadAllLines(path)
                .Select(line => line.Split(new[] { '=' }, 2))
                .Where(parts => parts.Length == 2)
                .ToDictionary(parts => parts[0], parts => parts[1]);
        }
    }
}
