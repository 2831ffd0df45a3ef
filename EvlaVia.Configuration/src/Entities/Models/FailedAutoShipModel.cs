using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EvlaVia.Configuration.Entities.Models
{
    /// <summary>
    /// Represents a failed auto-ship operation record.
    /// This class encapsulates details (ID, Ship Request JSON, Orders JSON, order ID, error message, error type, status, 
    /// and timestamps for creation and update) of a failed auto-ship operation.
    /// </summary>
    public class FailedAutoShipModel
    {
        /// <summary>
        /// Gets or sets the unique identifier for the failed auto-ship record.
        /// </summary>
        public long Id { get; set; }
        
        /// <summary>
        /// Gets or sets the ship request ID foreign key.
        /// </summary>
        public long? ShipRequest_Id { get; set; }
        
        /// <summary>
        /// Gets or sets the JSON string containing the ship request data.
        /// </summary>
        public string ShipRequestJson { get; set; }
        
        /// <summary>
        /// Gets or sets the JSON string containing the order data.
        /// </summary>
        public string OrdersJson { get; set; }
        
        /// <summary>
        /// Gets or sets the order ID for which the auto-ship operation was attempted.
        /// </summary>
        public string OrderId { get; set; }
        
        /// <summary>
        /// Gets or sets the error message that describes what went wrong during the failure.
        /// </summary>
        public string ErrorMessage { get; set; }
        
        /// <summary>
        /// Gets or sets the type of error that occurred.
        /// </summary>
        public string ErrorType { get; set; }
        
        /// <summary>
        /// Gets or sets the processing status.
        /// </summary>
        public string Status { get; set; }
        
        /// <summary>
        /// Gets or sets the number of attempts.
        /// </summary>
        public int? Attempts { get; set; }
        
        /// <summary>
        /// The PC name where this autoship failure was recorded.
        /// </summary>
        public string PCName { get; set; }
        
        /// <summary>
        /// The machine name of the app instance currently processing this record.
        /// </summary>
        public string ProcessingByPCName { get; set; }
        
        /// <summary>
        /// Gets or sets the date and time when the failed auto-ship record was created.
        /// </summary>
        public DateTime CreatedDate { get; set; }
        
        /// <summary>
        /// Gets or sets the date and time when the failed auto-ship record was last updated.
        /// </summary>
        public DateTime UpdatedDate { get; set; }

        /// <summary>
        /// Gets the created date converted to a string format.
        /// </summary>
        public string CreatedDateStr
        {
            get { return CreatedDate.ToString("MM/dd/yyyy HH:mm:ss"); }
            set { }
        }

        /// <summary>
        /// Gets or sets the error message (parsed from JSON if applicable).
        /// </summary>
        public string Error
        {
            get
            {
                try
                {
                    if (ErrorMessage == null)
                        return ErrorMessage;
                    var errorJson = JObject.Parse(ErrorMessage);
                    var firstMessage = errorJson["response"]?["errors"]?.First?["message"];
                    return firstMessage?.ToString() ?? ErrorMessage;
                }
                catch (JsonReaderException)
                {
                    return ErrorMessage;
                }
            }
            set
            {
                ErrorMessage = value;
            }
        }
    }
}
