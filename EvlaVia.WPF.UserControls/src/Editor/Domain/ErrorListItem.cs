/*
 * Read-only record of one diagnostic for an error list: severity, message, optional code and
 * location text, and start and end positions given as line and column.
 */
using EvlaVia.WPF.UserControls.Editor.Enums;

namespace EvlaVia.WPF.UserControls.Editor.Domain
{
    public class ErrorListItem
    {
        /// <summary>
        /// Code and location default to empty strings rather than null. Positions are stored
        /// exactly as passed.
        /// </summary>
        public ErrorListItem(ErrorSeverity errorSeverity, string description, int startLine, int startColumn, int endLine, int endColumn, string code = "", string location = "")
        {
            ErrorSeverity = errorSeverity;
            Description = description;
            StartLine = startLine;
            StartColumn = startColumn;
            EndLine = endLine;
            EndColumn = endColumn;
            Code = code;
            Location = location;
        }

        public ErrorSeverity ErrorSeverity { get; }
        public string Description { get; }
        public string Code { get; }
        public string Location { get; }
        public int StartLine { get; }
        public int StartColumn { get; }
        public int EndLine { get; }
        public int EndColumn { get; }
    }
}
