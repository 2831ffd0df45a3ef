/*
 * Keeps the generated formula text together with its sections and translates positions in both
 * directions. A generated line is mapped to the section that covers it and then to a line within
 * the user's part, and a part key plus an offset in that part is mapped to an offset in the
 * generated text. A null section list is treated as empty.
 */
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Formulas.Core
{
    // Generated formula source plus enough information to map compiler positions back to the
    // originating formula part.
    public class FormulaSource
    {
        private readonly List<FormulaSourceSection> sections;

        public FormulaSource(string text, List<FormulaSourceSection> sections)
        {
            Text = text;
            this.sections = sections ?? new List<FormulaSourceSection>();
        }

        public string Text { get; private set; }
        public IList<FormulaSourceSection> Sections { get { return sections; } }

        public FormulaSourceSection FindByGeneratedLine(int generatedLine)
        {
            return sections.FirstOrDefault(delegate (FormulaSourceSection p)
            {
                // StartLine is inclusive and the end is exclusive; the first section in the list
                // that covers the line wins.
                return generatedLine >= p.StartLine && generatedLine < p.StartLine + p.LineCount;
            });
        }

        public int ToSourceLine(FormulaSourceSection section, int generatedLine)
        {
            return generatedLine - section.StartLine + section.SourceLine + 1;
        }

        public int ToGeneratedOffset(string key, int sourceOffset)
        {
            // A part can have two sections, its hoisted directives at SourceOffset 0 and its body
            // at a later SourceOffset. Taking the largest SourceOffset not past the given offset
            // picks the body for offsets inside it.
            var section = sections
                .Where(delegate (FormulaSourceSection p) { return p.Key == key && p.SourceOffset <= sourceOffset; })
                .OrderBy(delegate (FormulaSourceSection p) { return p.SourceOffset; })
                .LastOrDefault();
            if (section == null)
            {
                // -1 means no section of this key starts at or before the offset.
                return -1;
            }

            var offset = sourceOffset - section.SourceOffset;
            // Offsets past the section's end are clamped to its last position.
            if (offset > section.Length)
            {
                offset = section.Length;
            }

            return section.StartOffset + offset;
        }
    }
}
