using System;
using System.IO;

namespace EvlaVia.Helpers
{
    /// <summary>Reads values of an INI file (e.g. the Spee-Dee program's LastPkg.ini).</summary>
    public class IniReader
    {
        private readonly string path;

        public IniReader(string path)
        {
            this.path = path;
        }

        /// <summary>The value of a key in a section (given with or without brackets); empty when absent.</summary>
        public string IniReadValue(string section, string key)
        {
            section = section.Trim().TrimStart('[').TrimEnd(']');
            bool inSection = false;
            foreach (var rawLine in File.ReadAllLines(path))
            {
                var line = rawLine.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                    continue;
                }
                int equals = line.IndexOf('=');
                if (inSection && equals > 0 && string.Equals(line.Substring(0, equals).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    return line.Substring(equals + 1).Trim();
            }
            return string.Empty;
        }
    }
}
