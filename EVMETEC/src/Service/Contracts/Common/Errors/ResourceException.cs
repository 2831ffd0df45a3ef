/*
 * Exception that carries an HTTP status code together with a ResourceError, so
 * ExceptionHandler.GetResourceError can return that error directly without parsing a response.
 */
#region

using System.Net;

#endregion

namespace EVMETEC.Service.Contracts.Common.Errors
{
    /// <summary>
    ///     Capture exceptions caught from hosted resources
    /// </summary>
    public class ResourceException : System.Exception
    {
        #region Property Getters/Setters

        public HttpStatusCode HttpStatusCode { get; set; }
        public ResourceError ResourceError { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// The base Exception gets no message, so Message holds the default text and the details
        /// live in ResourceError.
        /// </summary>
        public ResourceException(HttpStatusCode httpStatusCode, ResourceError resourceError)
        {
            this.HttpStatusCode = httpStatusCode;
            this.ResourceError = resourceError;
        }

        #endregion
    }
}
