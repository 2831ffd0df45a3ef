/*
 * Persists two operator-edited string lists, packages and sources, as numbered keys such as
 * FormulaPackage#0 and FormulaPackage#1. Reads go through Config.GetSharedValue and writes through
 * Config.SetValue. GetList stops at the first blank slot, and SaveList writes a blank slot after
 * the last entry; together these mark where a list ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Configuration.SystemSetup
{
    public static class FormulaPackagesConfig
    {
        private const string PackageKeyPrefix = "FormulaPackage#";
        private const string SourceKeyPrefix = "FormulaPackageSource#";
        /// <summary>
        /// The upper bound on entries for both reading and saving. With 500 saved entries no
        /// terminator is written, and GetList still stops because its loop ends at index 499.
        /// </summary>
        private const int MaxCount = 500;

        /// <summary>The operator's catalogue of available packages.</summary>
        public static List<string> GetPackages()
        {
            return GetList(PackageKeyPrefix);
        }

        public static void SavePackages(IEnumerable<string> packages)
        {
            SaveList(PackageKeyPrefix, packages);
        }

        /// <summary>The operator's catalogue of carrier sources.</summary>
        public static List<string> GetSources()
        {
            return GetList(SourceKeyPrefix);
        }

        public static void SaveSources(IEnumerable<string> sources)
        {
            SaveList(SourceKeyPrefix, sources);
        }

        private static List<string> GetList(string keyPrefix)
        {
            var result = new List<string>();
            for (var i = 0; i < MaxCount; i++)
            {
                var value = Config.GetSharedValue(keyPrefix + i, string.Empty);
                if (string.IsNullOrWhiteSpace(value)) break;
                result.Add(value.Trim());
            }

            return result;
        }

        private static void SaveList(string keyPrefix, IEnumerable<string> values)
        {
            // Null input becomes an empty list, which blanks slot 0 so GetList returns nothing.
            // Otherwise blank items are dropped and the rest trimmed: [" a ", "", "b"] is stored
            // as a at #0, b at #1 and an empty string at #2.
            var list = values == null
                ? new List<string>()
                : values.Where(p => !string.IsNullOrWhiteSpace(p))
                        .Select(p => p.Trim())
                        .Take(MaxCount)
                        .ToList();

            for (var i = 0; i < list.Count; i++)
                Config.SetValue(keyPrefix + i, list[i]);

            // Terminate the list so a stale tail from a larger earlier save
            // is not mistaken for more entries.
            if (list.Count < MaxCount)
                Config.SetValue(keyPrefix + list.Count, string.Empty);
        }
    }
}
