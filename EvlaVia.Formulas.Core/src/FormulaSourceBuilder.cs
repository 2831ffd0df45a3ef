using System.Collections.Generic;
using System.Text;

namespace EvlaVia.Formulas.Core
{
    // Builds generated formula source while recording where each original part starts. The generator
    // owns wrapper code around user-editable parts; the recorded sections map diagnostics back to the
    // text the user wrote.
    public class FormulaSourceBuilder
    {
        public const string NewLine = "\r\n";

        private readonly StringBuilder text = new StringBuilder();
        private readonly List<FormulaSourceSection> sections = new List<FormulaSourceSection>();
        private int line;

        public FormulaSourceBuilder Append(string generatedCode)
        {
            if (!string.IsNullOrEmpty(generatedCode))
            {
                text.Append(generatedCode);
                line += CountNewLines(generatedCode);
            }

            return this;
        }

        public FormulaSourceBuilder AppendLine()
        {
            return Append(NewLine);
        }

        // The source offset/line identify where this generated part starts inside the original part.
        // When the original part has its leading using block hoisted, the section starts after it.
        public FormulaSourceBuilder AppendPart(FormulaPart part, string code, int sourceOffset, int sourceLine)
        {
            if (code == null)
            {
                return this;
            }

            sections.Add(new FormulaSourceSection
            {
                Key = part.Key,
                Name = part.Name,
                StartOffset = text.Length,
                StartLine = line,
                Length = code.Length,
                LineCount = CountNewLines(code) + 1,
                SourceOffset = sourceOffset,
                SourceLine = sourceLine
            });

            return Append(code);
        }

        public FormulaSourceBuilder AppendPart(FormulaPart part)
        {
            return AppendPart(part, part.Text, 0, 0);
        }

        public FormulaSource ToSource()
        {
            return new FormulaSource(text.ToString(), sections);
        }

        private static int CountNewLines(string value)
        {
            var count = 0;
            for (var i = 0; i < value.Length; i++)
            {
                if (value[i] == '\n')
                {
                    count++;
                }
            }

            return count;
        }
    }
}
