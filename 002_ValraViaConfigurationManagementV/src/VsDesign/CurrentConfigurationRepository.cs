/*
 * Keeps the configuration file as an ordered, in-memory list of sections and their key/value
 * pairs, loaded lazily by the Sections property. Every public method goes through Section, which
 * finds a section by name or adds an empty one. So even a read can add a section that SaveStore
 * later writes as an empty header. The cached list is tied to the path it came from: when the
 * ConfigurationFile setting names another file, the next access rereads from that file and drops
 * changes not yet saved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ValraVia.Configuration.Management.Framework.Utilities;

namespace ValraVia.VsDesign.Framework.Configuration
    {
    /// <summary>
    /// The ValraVia configuration file (setting ConfigurationFile, default ValraVia.ini beside the
    /// program): "[Section]" lines, each followed by its "key=value" lines. Read on first use (and
    /// again when the setting names another file), changed in memory, and written only by
    /// SaveStore. A missing value reads as an empty string.
    /// </summary>
    public static class CurrentConfigurationRepository
        {
        /// <summary>
        /// Lists of pairs, rather than dictionaries, keep file order and allow repeated names;
        /// lookups use the first match.
        /// </summary>
        private static List<KeyValuePair<string, List<KeyValuePair<string, string>>>> s_Sections;
        private static string s_Path;

        private static string FilePath
            {
            get { return SharedKernels.GetSetting("ConfigurationFile") ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ValraVia.ini"); }
            }

        /// <summary>
        /// The keys of the section, in file order.
        /// </summary>
        public static ICollection<string> GetConfigurationValuesList(string section)
            {
            return Section(section).Select(kv => kv.Key).ToList();
            }

        public static string GetConfigurationValue(string section, string key)
            {
            // The key match is case sensitive. A missing key and a key stored with an empty value
            // both give an empty string.
            return Section(section).Where(kv => kv.Key == key).Select(kv => kv.Value).FirstOrDefault() ?? string.Empty;
            }

        /// <summary>
        /// Replaces the key's value, or adds the key at the end of the section.
        /// </summary>
        public static void SetConfigurationValueInList(string section, string key, string value)
            {
            var entries = Section(section);
            var index = entries.FindIndex(kv => kv.Key == key);
            var entry = new KeyValuePair<string, string>(key, value ?? string.Empty);
            if (index < 0)
                entries.Add(entry);
            else
                entries[index] = entry;
            }

        public static void RemoveKeyFromList(string section, string key)
            {
            // This removes every entry with that key, duplicates included.
            Section(section).RemoveAll(kv => kv.Key == key);
            }

        /// <summary>
        /// Writes every section to the file.
        /// </summary>
        public static void SaveStore()
            {
            var lines = new List<string>();
            foreach (var section in Sections)
                {
                lines.Add("[" + section.Key + "]");
                lines.AddRange(section.Value.Select(kv => kv.Key + "=" + kv.Value));
                }
            File.WriteAllLines(FilePath, lines);
            }

        private static List<KeyValuePair<string, List<KeyValuePair<string, string>>>> Sections
            {
            get
                {
                if (s_Sections == null || s_Path != FilePath)
                    {
                    s_Path = FilePath;
                    s_Sections = Read(s_Path);
                    }
                return s_Sections;
                }
            }

        private static List<KeyValuePair<string, string>> Section(string name)
            {
            // A missing section gives a default pair whose Value is null, which is how its absence
            // is detected.
            var section = Sections.FirstOrDefault(s => s.Key == name);
            if (section.Value == null)
                {
                section = new KeyValuePair<string, List<KeyValuePair<string, string>>>(name, new List<KeyValuePair<string, string>>());
                Sections.Add(section);
                }
            return section.Value;
            }

        private static List<KeyValuePair<string, List<KeyValuePair<string, string>>>> Read(string path)
            {
            var sections = new List<KeyValuePair<string, List<KeyValuePair<string, string>>>>();
            if (!File.Exists(path))
                return sections;

            List<KeyValuePair<string, string>> current = null;
            foreach (var line in File.ReadAllLines(path).Select(l => l.Trim()).Where(l => l.Length > 0))
                {
                // The section name is taken from between the brackets with no further trimming, so
                // a line [ A ] gives a name with a space on each side.
                if (line.StartsWith("[") && line.EndsWith("]"))
                    {
                    current = new List<KeyValuePair<string, string>>();
                    sections.Add(new KeyValuePair<string, List<KeyValuePair<string, string>>>(line.Substring(1, line.Length - 2), current));
                    }
                else if (current != null && line.Contains("="))
                    {
                    // The line splits at the first =, keeping any later ones in the value: a=b=c
                    // gives key a and value b=c. Spaces around = stay, so k = v gives a key ending
                    // in a space and a value starting with one.
                    var separator = line.IndexOf('=');
                    current.Add(new KeyValuePair<string, string>(line.Substring(0, separator), line.Substring(separator + 1)));
                    }
                }
            return sections;
            }
        }
    }
