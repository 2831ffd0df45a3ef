/*
 * Converts between exceptions and ResourceError records in both directions. ProcessResourceError
 * builds a new record from any exception, with a fresh log id, XML-escaped text, the host name and
 * the UTC time. GetResourceError recovers an existing record, either from a ResourceException or
 * by parsing the XML body of an HTTP response on an inner WebException. A private helper does that
 * parsing and reports failure by returning false instead of throwing.
 */
#region

using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using EVMETEC.Service.Contracts.Common.Errors;

#endregion

namespace EVMETEC.Service.Contracts.Common.Exception
{
    public class ExceptionHandler
    {
        #region Public Methods


        /// <summary>
        ///     Populate ResourceError via System.Net.WebResponse
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        public static ResourceError GetResourceError(System.Exception ex)
        {
            // Stays null when the exception is neither kind, when the WebException has no HTTP
            // response, or when the body does not parse as a ResourceError.
            ResourceError resourceError = null;

            // Only the exception itself is tested for ResourceException; its inner exception is
            // tested only for WebException.
            if (ex is ResourceException)
                resourceError = (ex as ResourceException).ResourceError;
            else if (ex.InnerException is WebException)
            {
                var response = (ex.InnerException as WebException).Response as HttpWebResponse;

                if (response != null)
                {
                    // Requires the response stream to be a MemoryStream, so that its Length is
                    // known up front and the body can be read into a buffer of exactly that size.
                    MemoryStream stream = (MemoryStream)response.GetResponseStream();
                    var length = stream.Length;
                    var bytes = new byte[length];
                    stream.Read(bytes, 0, Convert.ToInt32(length));

                    // Decodes the bytes as UTF-8 and tries to parse a ResourceError; if parsing
                    // fails, resourceError is left null and nothing is thrown.
                    XmlSerializer.TryDeserialize(new UTF8Encoding().GetString(bytes), out resourceError);
                }
            }

            return resourceError;
        }

        /// <summary>
        ///     Process an exception and convert it to a ResourceError
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        public static ResourceError ProcessResourceError(System.Exception ex)
        {
            // A new GUID on every call, so processing the same exception twice yields two
            // different LogIds.
            var logId = Guid.NewGuid();

            var resourceError = new ResourceError();
            resourceError.LogId = logId.ToString();
            resourceError.ErrorType = ex.GetType().ToString();
            // SecurityElement.Escape turns <, >, &, " and ' into XML entities so the text can sit
            // inside XML; for example, "a<b" becomes "a&lt;b".
            resourceError.ErrorMessage = SecurityElement.Escape(ex.Message);
            // Exception.ToString() includes the type, message, inner exceptions and stack trace,
            // not the stack trace alone.
            resourceError.StackTrace = SecurityElement.Escape(ex.ToString());
            resourceError.HostName = Dns.GetHostName();
            // UserId is not set here and stays null.
            resourceError.DateTimeStamp = DateTime.UtcNow;

            if (ex.InnerException != null)
                resourceError.InnerException = SecurityElement.Escape(ex.InnerException.ToString());

            // The error is echoed to the console only while a debugger is attached.
            if (Debugger.IsAttached)
            {
                Console.WriteLine();
                Console.WriteLine(resourceError.ToString());
            }

            return resourceError;
        }

        #endregion

        #region Shared Classes

        /// <summary>
        /// Because it shares the framework class's name, the bare name XmlSerializer inside
        /// ExceptionHandler means this helper, so Deserialize has to spell out the framework type
        /// in full.
        /// </summary>
        private static class XmlSerializer
        {
            #region Public Methods

            /// <summary>
            /// Catches every exception from parsing, returns false and sets obj to default(T),
            /// which is null for reference types.
            /// </summary>
            public static bool TryDeserialize<T>(string xml, out T obj)
            {
                var canDeserialize = true;

                try
                {
                    obj = Deserialize<T>(xml);
                }
                catch
                {
                    obj = default(T);
                    canDeserialize = false;
                }

                return canDeserialize;
            }

            #endregion

            #region Private Methods

            private static T Deserialize<T>(string xml)
            {
                StringReader stringReader = null;

                // Builds a new framework serializer for T on each call and reads the string
                // through an XmlReader.
                var xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(T));

                try
                {
                    stringReader = new StringReader(xml);

                    return (T)xmlSerializer.Deserialize(XmlReader.Create(stringReader));
                }
                finally
                {
                    // Explicitly disposing is required to prevent memory leaks from not disposing of objects. This is a part of Microsoft's Path for Quality
                    if (stringReader != null)
                        stringReader.Dispose();
                }
            }

            #endregion
        }

        #endregion
    }
}
