/*
 * Groups the diagnostics for one formula or class under its id and name. The counts, the error
 * flag and the summary are worked out again from the Diagnostics list on every read, so nothing is
 * cached and they stay correct after the list changes.
 */
using EvlaVia.WPF.UserControls.Editor.Enums;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Formulas.Core
{
    /// <summary>
    /// The diagnostics found for one formula or class.
    /// </summary>
    public class FormulaDiagnosticGroup
    {
        /// <summary>
        /// Value for SourceType when the diagnostics come from a formula.
        /// </summary>
        public const string FormulaSource = "Formula";

        /// <summary>
        /// Value for SourceType when the diagnostics come from a class.
        /// </summary>
        public const string ClassSource = "Class";

        public long Id { get; set; }

        public string Name { get; set; }

        /// <summary>Formula or Class.</summary>
        public string SourceType { get; set; }

        public List<FormulaDiagnostic> Diagnostics { get; set; } = new List<FormulaDiagnostic>();

        /// <summary>
        /// Both counts scan the whole list. If Diagnostics is set to null, the LINQ call throws.
        /// </summary>
        public int ErrorCount { get { return Diagnostics.Count(p => p.Severity == ErrorSeverity.Error); } }

        public int WarningCount { get { return Diagnostics.Count(p => p.Severity == ErrorSeverity.Warning); } }

        public bool HasErrors { get { return ErrorCount > 0; } }

        /// <summary>Every error on its own line.</summary>
        public string ErrorSummary
        {
            get
            {
                IEnumerable<string> lines = Diagnostics
                    .Where(p => p.Severity == ErrorSeverity.Error)
                    .Select(p => p.Code + ": " + p.Description);

                // Warnings are left out. With no errors this gives an empty string. Two errors
                // give "E1: a" and "E2: b" on separate lines.
                return string.Join(System.Environment.NewLine, lines);
            }
        }
    }
}
