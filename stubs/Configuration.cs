// Stand-in for BepInEx.Configuration: a plain settings file of "[Section]", "# description" and
// "Key = value" lines, values in the invariant culture.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace BepInEx.Configuration
{
    public record ConfigDefinition(string Section, string Key);

    public record ConfigDescription(string Description);

    /// <summary>
    /// Value is fixed when the entry is made in this stub, unlike BepInEx, where ConfigEntry.Value
    /// can be set later and raises SettingChanged.
    /// </summary>
    public record ConfigEntry<T>(T Value);

    public class ConfigFile
    {
        private readonly string path;
        private readonly bool saveOnInit;
        private readonly Dictionary<ConfigDefinition, string> values = new();
        private readonly List<string> bound = new();
        private string boundSection;

        /// <summary>
        /// BepInEx writes a missing file here when saveOnInit is true; this stub writes only in
        /// Bind.
        /// </summary>
        public ConfigFile(string path, bool saveOnInit)
        {
            this.path = path;
            this.saveOnInit = saveOnInit;
            string section = "";
            foreach (string line in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
            {
                string[] parts = line.Split('=', 2);
                if (line.StartsWith("["))
                {
                    section = line.Trim('[', ']', ' ');
                }
                else if (parts.Length == 2 && !line.StartsWith("#"))
                {
                    values[new ConfigDefinition(section, parts[0].Trim())] = parts[1].Trim();
                }
            }
        }

        public ConfigEntry<T> Bind<T>(ConfigDefinition definition, T defaultValue, ConfigDescription description)
        {
            T value = defaultValue;
            try
            {
                value = (T)Convert.ChangeType(values[definition], typeof(T), CultureInfo.InvariantCulture);
            }
            catch (Exception e) when (e is KeyNotFoundException || e is FormatException)
            {
                values[definition] = Convert.ToString(defaultValue, CultureInfo.InvariantCulture);
            }

            if (definition.Section != boundSection)
            {
                boundSection = definition.Section;
                bound.Add($"[{boundSection}]");
            }

            bound.Add($"# {description.Description}");
            bound.Add($"{definition.Key} = {values[definition]}");
            if (saveOnInit)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllLines(path, bound);
            }

            return new ConfigEntry<T>(value);
        }
    }
}
