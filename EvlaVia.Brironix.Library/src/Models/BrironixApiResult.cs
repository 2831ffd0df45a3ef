namespace EvlaVia.Brironix.Library.Models
{
    /// <summary>
    /// Represents the results of an Brironix API call.
    /// </summary>
    public class BrironixApiResult
    {
        /// <summary>
        /// Specifies whether the call was successful.
        /// Set to '1' if successful and '0' if it has failed.
        /// </summary>
        public int success { get; set; }

        /// <summary>
        /// Provides the error message if the call fails.
        /// </summary>
        public string errorMsg { get; set; }

        /// <summary>
        /// Gets or sets the results of the Brironix API.
        /// </summary>
        public string results { get; set; }

        /// <summary>
        /// The Brironix Pack Number, other names include EPPackNumber, EPpackNum
        /// </summary>
        public string packNum { get; set; }
    }
}
