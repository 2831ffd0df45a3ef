using EvlaVia.WPF.UserControls.Editor.Enums;

namespace EvlaVia.Formulas.Core
{
    /// <summary>
    /// An error or warning produced when validating a formula, with where it happened.
    /// </summary>
    public class FormulaDiagnostic
    {
        /// <summary>Error or warning.</summary>
        public ErrorSeverity Severity { get; set; }

        /// <summary>The diagnostic code.</summary>
        public string Code { get; set; }

        /// <summary>What is wrong.</summary>
        public string Description { get; set; }

        /// <summary>Name of the item holding the code.</summary>
        public string SourceName { get; set; }

        /// <summary>Line number.</summary>
        public int Line { get; set; }

        /// <summary>"Name, line N"; empty when there is no source name.</summary>
        public string Location
        {
            get { return string.IsNullOrEmpty(SourceName) ? string.Empty : string.Format("{0}, line {1}", SourceName, Line); }
        }
    }
}
