namespace EvlaVia.WPF.UserControls.Models
{
    /// <summary>
    /// A model which represents the progress of an action.
    /// </summary>
    public class ProgressReportModel
    {
        /// <summary>
        /// The progress value.
        /// </summary>
        public int Value { get; set; }

        /// <summary>
        /// The progress message.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Determines wether an error happened.
        /// </summary>
        public bool IsError { get; set; } = false;

        /// <summary>
        /// Determines wether the progress has finished.
        /// </summary>
        public bool IsDone { get; set; } = false;
    }
}
