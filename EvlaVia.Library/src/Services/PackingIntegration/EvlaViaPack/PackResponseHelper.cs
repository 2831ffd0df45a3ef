/*
 * Records audit events for pack endpoint calls and reads order numbers and success flags out of
 * their JSON bodies. LogPackEvent builds a PackEvent through BuildPackEvent, which draws on
 * IsSuccessResponse, ExtractErrorMessage and TryExtractOrderNumber. It inserts SelectOrder and
 * ProcessCarton events inline and other types on a background task, then queues a session
 * last-activity update. BuildPackOriginContext reads back the last SelectOrder event for an order
 * in a session to report who selected it. The two repository fields are static and shared by every
 * caller and background task.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Models.Pack;
using EvlaVia.Configuration.Models.Pack.Projections;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;

namespace EvlaVia.Library.Services.PackingIntegration.EvlaViaPack
{
    public static class PackResponseHelper
    {
        /// <summary>
        /// Order numbers longer than this are cut to their first 64 characters.
        /// </summary>
        public const int MaxOrderNumberLength = 64;
        /// <summary>
        /// Error messages stored on a PackEvent are cut to their first 1024 characters.
        /// </summary>
        private const int MaxErrorMessageLength = 1024;

        /// <summary>
        /// Shared static instances, used both on the calling thread and inside tasks started by
        /// FireAndForget.
        /// </summary>
        private static readonly PackEventRepository eventRepository = new PackEventRepository();
        private static readonly PackUserSessionRepository sessionRepository = new PackUserSessionRepository();

        #region Error Response

        /// <summary>
        /// Produces the shape that IsSuccessResponse and ExtractErrorMessage read back:
        /// BuildError("No order") gives {"ErrorMessage":"No order","IsSuccess":false}.
        /// </summary>
        public static string BuildError(string message)
        {
            var response = new { ErrorMessage = message, IsSuccess = false };
            return JsonConvert.SerializeObject(response);
        }
        #endregion

        public static string TryExtractOrderNumber(string requestJson)
        {
            // Null or empty input, JSON that is not an object, and parse failures all yield null
            // instead of throwing.
            if (string.IsNullOrEmpty(requestJson)) return null;

            try
            {
                var obj = JObject.Parse(requestJson);

                // The candidates are tried in order: top-level OrderNumber,
                // PackingInfo.OrderNumber, Order.OrderNumber, OrderNo, then OrderId. The chain
                // skips only absent tokens. A present but empty or JSON-null OrderNumber stops the
                // search, and the method returns null even if OrderId holds a value.
                var token = obj["OrderNumber"]
                    ?? obj.SelectToken("PackingInfo.OrderNumber")
                    ?? obj.SelectToken("Order.OrderNumber")
                    ?? obj["OrderNo"]
                    ?? obj["OrderId"];

                // ToString gives the token's JSON text for non-strings, so a numeric 1234 becomes
                // "1234".
                var value = token?.ToString();
                if (string.IsNullOrEmpty(value)) return null;

                // A 70-character value returns its first 64 characters; shorter values are
                // returned unchanged.
                return value.Length <= MaxOrderNumberLength
                    ? value
                    : value.Substring(0, MaxOrderNumberLength);
            }
            catch
            {
                // ignore parse errors — we'll just skip the separate column
            }

            return null;
        }

        #region Pack Event Auditing

        /// <summary>
        /// Looks up the matching 'SelectOrder' event for this Order and, if found, builds a
        /// <see cref="PackOriginContext"/> describing who selected the Order and when. Returns
        /// null when nothing was found (order may have been loaded outside the audited flow)
        /// or when the lookup fails — packing must not break because the audit lookup was
        /// unavailable.
        /// </summary>
        public static PackOriginContext BuildPackOriginContext(string requestJson, long sessionId)
        {
            try
            {
                string orderNumber = TryExtractOrderNumber(requestJson);
                if (string.IsNullOrEmpty(orderNumber)) return null;

                var lookupRepository = new PackEventRepository();
                // Both lookups use order number, event type and session id. The ProcessCarton
                // result is only logged and never affects the returned context.
                var selectEvent = lookupRepository.GetLastEventForOrder(orderNumber, PackEventType.SelectOrder, sessionId);
                var processCartonEvent = lookupRepository.GetLastEventForOrder(
                    orderNumber,
                    PackEventType.ProcessCarton,
                    sessionId);
                if (selectEvent != null)
                {
                    // The elapsed time is measured against DateTime.UtcNow, so it is only
                    // meaningful if RequestAt is stored in UTC. For example, a selection at
                    // 10:00:00 read at 10:02:30 logs 150.0s.
                    TimeSpan packDuration = DateTime.UtcNow - selectEvent.RequestAt;
                    LogHelper.LogMessage(
                        $"Order '{orderNumber}' selected by {selectEvent.UserName} " +
                        $"(UserId {selectEvent.UserId}) at {selectEvent.RequestAt:o}; " +
                        $"pack duration {packDuration.TotalSeconds:F1}s.",
                        string.Empty,
                        "BuildPackOriginContext");
                }
                else
                {
                    LogHelper.LogMessage(
                        $"Order '{orderNumber}' (session {sessionId}): no SelectOrder event found.",
                        string.Empty,
                        "BuildPackOriginContext");
                }

                if (processCartonEvent != null)
                {
                    LogHelper.LogMessage(
                        $"Order '{orderNumber}' last ProcessCarton by {processCartonEvent.UserName} " +
                        $"(UserId {processCartonEvent.UserId}).",
                        string.Empty,
                        "BuildPackOriginContext");
                }
                else
                {
                    LogHelper.LogMessage(
                        $"Order '{orderNumber}' (session {sessionId}): no ProcessCarton event found.",
                        string.Empty,
                        "BuildPackOriginContext");
                }

                // A missing SelectOrder event yields null even when a ProcessCarton event was
                // found.
                if (selectEvent == null) return null;

                return new PackOriginContext
                {
                    UserId = selectEvent.UserId,
                    UserName = selectEvent.UserName,
                    PackDate = selectEvent.RequestAt
                };
            }
            catch (Exception ex)
            {
                // Any failure, whether in extraction, a repository call or logging the details,
                // ends here and yields null.
                LogHelper.LogMessage(
                    $"Failed to build pack origin context:{Environment.NewLine}{ex}",
                    string.Empty,
                    "BuildPackOriginContext");
                return null;
            }
        }

        /// <summary>
        /// Persists an audit <see cref="PackEvent"/> for one pack endpoint invocation.
        /// SelectOrder and ProcessCarton events are written synchronously; other
        /// event types are written fire-and-forget to keep response latency low. Any
        /// audit failure is logged and swallowed — it must never block or fail packing.
        /// </summary>
        public static void LogPackEvent(
            PackUserSession session,
            string command,
            string requestJson,
            string responseJson,
            DateTime requestAt,
            DateTime responseAt,
            PackEventType eventType,
            PackSubEventType? packSubEventType)
        {
            // BuildPackEvent reads session.Id, so session must not be null. A null session throws
            // here, outside any try block, and the exception reaches the caller.
            PackEvent packEvent = BuildPackEvent(
                session,
                eventType,
                packSubEventType,
                requestJson,
                responseJson,
                requestAt,
                responseAt);

            // These two types are inserted before the method returns, so a later
            // BuildPackOriginContext lookup can already see them. An insert failure is logged and
            // swallowed.
            if (eventType == PackEventType.SelectOrder || eventType == PackEventType.ProcessCarton)
            {
                try
                {
                    eventRepository.Insert(packEvent);
                }
                catch (Exception ex)
                {
                    LogHelper.LogMessage(
                        $"Failed to write PackEvent ({eventType}):{Environment.NewLine}{ex}",
                        string.Empty,
                        "LogPackEvent");
                }
            }
            else
            {
                // The lambda captures packEvent; the insert runs on a thread-pool task after this
                // method returns, and any failure only reaches the log.
                FireAndForget(
                    () => eventRepository.Insert(packEvent),
                    $"PackEvent insert ({eventType})");
            }

            // This runs in the background for every event type, so it may finish before or after
            // the event insert.
            FireAndForget(
                () => sessionRepository.UpdateLastActivity(session.Id, responseAt),
                "Session activity update");
        }

        private static PackEvent BuildPackEvent(
            PackUserSession session,
            PackEventType eventType,
            PackSubEventType? packSubEventType,
            string requestJson,
            string responseJson,
            DateTime requestAt,
            DateTime responseAt)
        {
            bool isSuccess = IsSuccessResponse(responseJson);
            string errorMessage = isSuccess ? null : ExtractErrorMessage(responseJson);
            // Negative spans clamp to 0, and the cast drops fractional milliseconds: a request at
            // 12:00:00.000 answered at 12:00:01.2505 gives 1250.
            int durationMs = (int)Math.Max(0, (responseAt - requestAt).TotalMilliseconds);

            string orderNumber = TryExtractOrderNumber(requestJson);
            // For a successful SelectOrder, the response's order number replaces the request's. If
            // the response has none, the field becomes null even when the request carried one.
            if (eventType == PackEventType.SelectOrder && isSuccess)
            {
                orderNumber = TryExtractOrderNumber(responseJson);
            }

            return new PackEvent
            {
                SessionId = session.Id,
                UserId = session.UserId,
                UserName = session.UserName,
                EventType = eventType.ToString(),
                SubEventType = packSubEventType?.ToString(),
                OrderNumber = orderNumber,
                RequestPayload = requestJson,
                ResponsePayload = responseJson,
                IsSuccess = isSuccess,
                ErrorMessage = errorMessage,
                DurationMs = durationMs,
                RequestAt = requestAt,
                ResponseAt = responseAt
            };
        }

        private static bool IsSuccessResponse(string responseJson)
        {
            // An empty body counts as success, and so does JSON with no Boolean IsSuccess or
            // Success token. Only unparsable or non-object JSON, or an explicit false, count as
            // failure. {"IsSuccess":"false"} counts as success because the string token is not
            // Boolean, and Success is then not checked.
            if (string.IsNullOrEmpty(responseJson)) return true;
            try
            {
                var obj = JObject.Parse(responseJson);
                var isSuccess = obj["IsSuccess"] ?? obj["Success"];
                if (isSuccess != null && isSuccess.Type == JTokenType.Boolean)
                    return (bool)isSuccess;
            }
            catch
            {
                return false;
            }
            return true;
        }

        private static string ExtractErrorMessage(string responseJson)
        {
            if (string.IsNullOrEmpty(responseJson)) return null;
            try
            {
                var obj = JObject.Parse(responseJson);
                // Message is read only when ErrorMessage is absent; an empty value, invalid JSON
                // or an empty body returns null.
                var message = obj["ErrorMessage"] ?? obj["Message"];
                var value = message?.ToString();
                if (string.IsNullOrEmpty(value)) return null;
                return value.Length <= MaxErrorMessageLength
                    ? value
                    : value.Substring(0, MaxErrorMessageLength);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Starts the action on a thread-pool task and returns at once. Exceptions are caught and
        /// logged inside the task, and the caller cannot wait for the work or learn its outcome.
        /// </summary>
        public static void FireAndForget(Action action, string description)
        {
            System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    LogHelper.LogMessage(
                        $"Background task failed ({description}):{Environment.NewLine}{ex}",
                        string.Empty,
                        "FireAndForget");
                }
            });
        }

        #endregion

        #region Command helpers

        public static bool Matches(string command, string expected)
        {
            // Ordinal and case-insensitive, so "selectorder" matches "SelectOrder". Two nulls
            // match; a null and a string do not.
            return string.Equals(command, expected, StringComparison.OrdinalIgnoreCase);
        }

        #endregion



    }
}
