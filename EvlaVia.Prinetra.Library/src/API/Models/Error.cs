using Newtonsoft.Json;
using System;

namespace EvlaVia.Prinetra.Library.API.Models
{
    public static class Error
    {
        /// <summary>
        /// Converts an EVMETEC/Infor website api json raw response string error message to a clean InnerExeptionMessage
        /// </summary>
        /// <param name="errorString"></param>
        /// <returns></returns>
        public static string getErrorMessage(string errorString)
        {
            string errorMessage = errorString;
            try
            {
                ApiError apiError = JsonConvert.DeserializeObject<ApiError>(errorString);
                if (!(apiError is null || String.IsNullOrWhiteSpace(apiError.ErrorMessage)))
                {
                    errorMessage = apiError.ErrorMessage;
                }
            }
            catch (JsonException)
            {
                /// Some Json errors can not be parsed
                /// If this happens just return the raw json string
                /// the raw json string can be quite long and may
                /// contain escaped characters (\) 
                return errorMessage;
            }
            return errorMessage;
        }

    }
    /// <summary>
    /// Object representing the ApiWebSite "Error" response (JSON).
    /// </summary>
    public class ApiError
    {

        [JsonProperty("DateTimeStamp")]
        public string DateTimeStamp { get; set; }
        /// <summary>
        /// User friendly message which explains the error
        /// </summary>
        [JsonProperty("ErrorMessage")]
        public string ErrorMessage { get; set; }
        /// <summary>
        /// The class name of the error.
        /// </summary>
        [JsonProperty("ErrorType")]
        public string ErrorType { get; set; }
        [JsonProperty("HostName")]
        public string HostName { get; set; }
        [JsonProperty("InnerException")]
        public string InnerException { get; set; }
        [JsonProperty("LogId")]
        public Guid LogId { get; set; }
        [JsonProperty("StackTrace")]
        public string StackTrace { get; set; }
        [JsonProperty("UserId")]
        public object UserId { get; set; }

    }
}
