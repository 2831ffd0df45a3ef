/*
 * Holds a status code, a message and a stack trace as plain strings; ToString joins the non-blank
 * parts into one bracketed line.
 */
namespace EVMETEC.FormsAndReporting.Model.Server
{
    public class ResponseStatus
    {
        public string StatusCode { get; set; }
        public string Message { get; set; }
        public string StackTrace { get; set; }

        /// <summary>
        /// Each part is added only when it is not null or whitespace. Code "404" with message "Not
        /// found" gives "Response Status: [Code: 404   'Not found'   ]", and all-blank fields give
        /// "Response Status: []".
        /// </summary>
        public override string ToString()
        {
            var statusMessage = "Response Status: [";

            if (!string.IsNullOrWhiteSpace(this.StatusCode))
                statusMessage += $"Code: {this.StatusCode}   ";

            if (!string.IsNullOrWhiteSpace(this.Message))
                statusMessage += $"'{this.Message}'   ";

            if (!string.IsNullOrWhiteSpace(this.StackTrace))
                statusMessage += $"Stack Trace: {this.StackTrace}";

            statusMessage += "]";
            return statusMessage;
        }
    }
}
