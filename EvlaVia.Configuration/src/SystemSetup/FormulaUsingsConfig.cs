using System;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Configuration.SystemSetup
{
    public static class FormulaUsingsConfig
    {
        private const string KeyPrefix = "FormulaUsing#";
        private const string ConfiguredKey = "FormulaUsingsConfigured";
        private const int MaxCount = 500;

        /// <summary>
        /// True once the operator has ever configured the using list (even to
        /// empty), so the built-in defaults are not applied on top of an
        /// intentionally empty list.
        /// </summary>
        public static bool IsConfigured()
        {
            return !string.IsNullOrWhiteSpace(Config.GetSharedValue(ConfiguredKey, string.Empty));
        }

        public static List<string> Get()
        {
            var result = new List<string>();
            for (var i = 0; i < MaxCount; i++)
            {
                var value = Config.GetSharedValue(KeyPrefix + i, string.Empty);
                if (string.IsNullOrWhiteSpace(value)) break;
                result.Add(value.Trim());
            }

            return result;
        }

        public static void Save(IEnumerable<string> namespaces)
        {
            var list = namespaces == null
                ? new List<string>()
                : namespaces.Where(p => !string.IsNullOrWhiteSpace(p))
                            .Select(p => p.Trim())
                            .Take(MaxCount)
                            .ToList();

            for (var i = 0; i < list.Count; i++)
                Config.SetValue(KeyPrefix + i, list[i]);

            // Terminate the list so a stale tail from a larger earlier save
            // is not mistaken for more entries.
            if (list.Count < MaxCount)
                Config.SetValue(KeyPrefix + list.Count, string.Empty);

            Config.SetValue(ConfiguredKey, "1");
        }

        /// <summary>Reset to unconfigured, so the defaults apply again.</summary>
        public static void Clear()
        {
            Config.SetValue(KeyPrefix + 0, string.Empty);
            Config.SetValue(ConfiguredKey, string.Empty);
        }
    }
}
