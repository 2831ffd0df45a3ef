using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace EvlaVia.Helpers
{
    public static class RegExHelper
    {
        /// <summary>The distinct texts found between a start and an end marker (e.g. the #parameters# of a formula), less the excluded one.</summary>
        public static List<string> ExtractStringsBetweenStrings(string start, string end, string text, string exclude)
        {
            var pattern = Regex.Escape(start) + "(.*?)" + Regex.Escape(end);
            return Regex.Matches(text ?? string.Empty, pattern, RegexOptions.Singleline).Cast<Match>()
                .Select(m => m.Groups[1].Value)
                .Where(v => v.Length > 0 && v != exclude)
                .Distinct()
                .ToList();
        }
    }
}
