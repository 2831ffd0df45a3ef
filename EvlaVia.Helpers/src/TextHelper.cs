using System;
using System.Collections.Generic;

namespace EvlaVia.Helpers
{
    public static class TextHelper
    {
        /// <summary>Breaks a text into lines of at most <paramref name="maxChars"/> characters, at spaces where it can (ERP comment lines).</summary>
        public static List<string> SplitIntoMultipleLines(string text, int maxChars)
        {
            var lines = new List<string>();
            var rest = (text ?? string.Empty).Trim();
            while (rest.Length > maxChars)
            {
                int cut = rest.LastIndexOf(' ', maxChars);
                if (cut <= 0)
                    cut = maxChars;
                lines.Add(rest.Substring(0, cut).TrimEnd());
                rest = rest.Substring(cut).TrimStart();
            }
            if (rest.Length > 0)
                lines.Add(rest);
            return lines;
        }
    }
}
