/*
 * Describes one mapped span: where a part's text lies in the generated source (offset, line,
 * length, line count) and where that text begins inside the part.
 */
namespace EvlaVia.Formulas.Core
{
    public class FormulaSourceSection
    {
        public string Key { get; set; }
        public string Name { get; set; }
        public int StartOffset { get; set; }
        public int StartLine { get; set; }
        public int Length { get; set; }
        public int LineCount { get; set; }
        public int SourceOffset { get; set; }
        public int SourceLine { get; set; }
    }
}
