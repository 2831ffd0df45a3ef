/*
 * Serializable record of a failure: log id, exception type and message, user, timestamp, host,
 * stack trace and inner exception text. ExceptionHandler.ProcessResourceError fills it from an
 * exception, and ExceptionHandler.GetResourceError recovers it from a ResourceException or from an
 * XML error response body. ToString renders every property as its own labelled line for logs or
 * the console.
 */
#region

using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Text;

#endregion

namespace EVMETEC.Service.Contracts.Common.Errors
{
    /// <summary>
    /// An empty contract namespace means the serialized elements carry no namespace URI.
    /// </summary>
    [DataContract(Namespace = "")]
    public class ResourceError
    {
        #region Fields

        /// <summary>
        /// Backing fields for the properties below; the setters add no checks, so any value,
        /// including null, is stored as given.
        /// </summary>
        private string logIdField;

        private string errorTypeField;

        private string errorMessageField;

        private string userIdField;

        /// <summary>
        /// DateTime is a value type, so a new instance holds DateTime.MinValue until the stamp is
        /// set.
        /// </summary>
        private DateTime dateTimeStampField;

        private string hostNameField;

        private string stackTraceField;

        /// <summary>
        /// Holds the inner exception as text, not as an object; ProcessResourceError leaves it null
        /// when the exception has no inner exception.
        /// </summary>
        private string innerExceptionField;

        #endregion

        #region Property Getters/Setters

        [DataMember]
        public string LogId
        {
            get
            {
                return this.logIdField;
            }
            set
            {
                this.logIdField = value;
            }
        }

        [DataMember]
        public string ErrorType
        {
            get
            {
                return this.errorTypeField;
            }
            set
            {
                this.errorTypeField = value;
            }
        }

        [DataMember]
        public string ErrorMessage
        {
            get
            {
                return this.errorMessageField;
            }
            set
            {
                this.errorMessageField = value;
            }
        }

        [DataMember]
        public string UserId
        {
            get
            {
                return this.userIdField;
            }
            set
            {
                this.userIdField = value;
            }
        }

        [DataMember]
        public DateTime DateTimeStamp
        {
            get
            {
                return this.dateTimeStampField;
            }
            set
            {
                this.dateTimeStampField = value;
            }
        }

        [DataMember]
        public string HostName
        {
            get
            {
                return this.hostNameField;
            }
            set
            {
                this.hostNameField = value;
            }
        }

        [DataMember]
        public string StackTrace
        {
            get
            {
                return this.stackTraceField;
            }
            set
            {
                this.stackTraceField = value;
            }
        }

        [DataMember]
        public string InnerException
        {
            get
            {
                return this.innerExceptionField;
            }
            set
            {
                this.innerExceptionField = value;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Starts with a header line and then writes one two-space-indented "Label: value" line per
        /// property, putting StackTrace last because it can span many lines. A null property shows
        /// as an empty value after its label, since string concatenation treats null as empty.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "This routine will not return null")]
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine("ResourceError occurred:");
            sb.AppendLine("  LogId: " + this.LogId);
            sb.AppendLine("  ErrorType: " + this.ErrorType);
            sb.AppendLine("  ErrorMessage: " + this.ErrorMessage);
            sb.AppendLine("  UserId: " + this.UserId);
            // Concatenation formats the timestamp with the current culture's default date and time
            // pattern.
            sb.AppendLine("  DateTimeStamp: " + this.DateTimeStamp);
            sb.AppendLine("  HostName: " + this.HostName);
            sb.AppendLine("  InnerException: " + this.InnerException);
            sb.AppendLine("  StackTrace: " + this.StackTrace);
            return sb.ToString();
        }

        #endregion
    }
}
