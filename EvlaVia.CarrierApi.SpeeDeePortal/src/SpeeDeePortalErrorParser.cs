using System;
using System.Collections.Generic;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using EvlaVia.CarrierApi.Common.Models;

namespace EvlaVia.CarrierApi.SpeeDeePortal
{
    /// <summary>
    /// Parses SpeeDee Portal error bodies into a list of ErrorModel objects.
    /// An object body is read as keyed on the offending field, for example
    ///   { "items": ["item #0, dimmensions - height: required"]
    ///   , "dropoffAddress":    ["required field"] }
    /// Any other body is kept as plain text.
    /// Some responses arrive wrapped a second time - a JSON string whose
    /// content is itself the JSON - which is unwrapped before parsing.
    /// </summary>
    public static class SpeeDeePortalErrorParser
    {
        public static List<ErrorModel> Parse(HttpStatusCode status, string body)
        {
            List<ErrorModel> errors = new List<ErrorModel>();
            string httpCode = ((int)status).ToString();

            if (string.IsNullOrWhiteSpace(body))
            {
                errors.Add(new ErrorModel { Code = httpCode, Description = GetStatusMessage(status) });
                return errors;
            }

            string content = body.Trim();

            // Second layer of encoding: the body is a JSON string whose
            // content is JSON - unwrap it first.
            if (content.Length >= 2 && content.StartsWith("\"") && content.EndsWith("\""))
            {
                try
                {
                    string unwrapped = JToken.Parse(content).ToString();
                    if (!string.IsNullOrWhiteSpace(unwrapped))
                        content = unwrapped.Trim();
                }
                catch (Exception)
                {
                    // Keep the original content.
                }
            }

            // Only attempt structured parsing when the body actually looks
            // structured, so plain text bodies are kept as they are.
            if (content.StartsWith("{") || content.StartsWith("["))
            {
                try
                {
                    JToken token = JToken.Parse(content);

                    if (token.Type == JTokenType.Object)
                    {
                        // An "error" key is reported under the "SpeeDee" code.
                        foreach (JProperty prop in ((JObject)token).Properties())
                        {
                            string code = prop.Name.Equals("error", StringComparison.OrdinalIgnoreCase)
                                ? "SpeeDee"
                                : prop.Name;
                            AddMessages(errors, code, prop.Value);
                        }
                    }
                    else if (token.Type == JTokenType.Array)
                    {
                        // An array as the whole body.
                        AddMessages(errors, httpCode, token);
                    }
                }
                catch (Exception)
                {
                    // Fall back to the raw body.
                    errors.Clear();
                }

                if (errors.Count > 0)
                    return errors;
            }

            errors.Add(new ErrorModel { Code = httpCode, Description = content });
            return errors;
        }

        /// <summary>
        /// Human-readable line for a status with no usable body.
        /// </summary>
        public static string GetStatusMessage(HttpStatusCode status)
        {
            int code = (int)status;

            if (status == HttpStatusCode.Unauthorized)
                return "SpeeDee rejected the username or password.";
            if (status == HttpStatusCode.NotFound)
                return "Not found at SpeeDee.";
            if (code >= 500)
                return "SpeeDee service error (HTTP " + code + ").";

            return "HTTP " + code;
        }

        private static void AddMessages(List<ErrorModel> errors, string code, JToken value)
        {
            if (value == null || value.Type == JTokenType.Null)
                return;

            if (value.Type == JTokenType.Array)
            {
                // One entry per array element.
                foreach (JToken element in (JArray)value)
                {
                    string text = element.Type == JTokenType.String
                        ? (string)element
                        : element.ToString(Formatting.None);

                    if (!string.IsNullOrWhiteSpace(text))
                        errors.Add(new ErrorModel { Code = code, Description = text.Trim() });
                }
            }
            else
            {
                string text = value.Type == JTokenType.String
                    ? (string)value
                    : value.ToString(Formatting.None);

                if (!string.IsNullOrWhiteSpace(text))
                    errors.Add(new ErrorModel { Code = code, Description = text.Trim() });
            }
        }
    }
}
