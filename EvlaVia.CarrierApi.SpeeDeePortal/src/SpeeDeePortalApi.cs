/*
 * Wraps a carrier portal's REST API for quotes, order creation, waits for tracking numbers and
 * routing, order lookup, labels, status and cancellation. Every call goes through Send, which
 * builds a fresh basic-auth client, logs the request and the response, and turns a thrown
 * exception or a failed answer into an error list. ReadBody then deserializes only successful
 * bodies. CreateOrder sorts each attempt into Created, Refused or Unknown from the failure type,
 * the status code and the body, so a caller can tell whether a retry might duplicate an order. The
 * two wait methods poll with an injectable sleep until barcodes, or ROUTE and SORTCODE, appear or
 * a time window ends.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using EvlaVia.CarrierApi.Common.Enums;
using EvlaVia.CarrierApi.Common.Helpers;
using EvlaVia.CarrierApi.Common.Models;
using EvlaVia.CarrierApi.SpeeDeePortal.Models;
using EvlaVia.Common.Helpers.Http;
using EvlaVia.Common.Models;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Threading;

namespace EvlaVia.CarrierApi.SpeeDeePortal
{
    // Client for the SpeeDee portal integration API. One instance uses one account's credentials.
    public class SpeeDeePortalApi
    {
        /// <summary>
        /// Null credentials become empty strings in the constructor, so CreateClient is never
        /// handed a null name or password.
        /// </summary>
        private readonly string userName;
        private readonly string password;

        public string BaseUrl { get; private set; }

        /// <summary>
        /// One helper per instance; every message goes through Log, which adds a fixed prefix.
        /// </summary>
        private readonly LogHelper logHelper = new LogHelper();

        // The appSettings keys SpeeDeePortal_* point the client at another host (a local stand-in), read once; the portal's hosts are the defaults.
        private static readonly string LiveHost = ConfigurationManager.AppSettings["SpeeDeePortal_BaseUrlLive"] ?? SpeeDeePortalEndpoints.LiveBaseUrl;
        private static readonly string TestHost = ConfigurationManager.AppSettings["SpeeDeePortal_BaseUrlTest"] ?? SpeeDeePortalEndpoints.TestBaseUrl;

        /// <summary>
        /// A non-blank testBaseUrl wins over mode; otherwise Mode.Live picks LiveHost and any other
        /// mode picks TestHost.
        /// </summary>
        public SpeeDeePortalApi(string userName, string password, Mode mode, string testBaseUrl = "")
        {
            this.userName = userName ?? "";
            this.password = password ?? "";

            if (!string.IsNullOrWhiteSpace(testBaseUrl))
            {
                BaseUrl = testBaseUrl.Trim().TrimEnd('/');
            }
            else
            {
                BaseUrl = mode == Mode.Live ? LiveHost : TestHost;
            }
        }

        // The portal root, without the API path, for "open in SpeeDee portal" links.
        public string PortalUrl
        {
            get
            {
                return BaseUrl.EndsWith("/integration", StringComparison.OrdinalIgnoreCase)
                    ? BaseUrl.Substring(0, BaseUrl.Length - "/integration".Length)
                    : BaseUrl;
            }
        }

        // Checks the username and password with a harmless, read-only call.
        // Any 2xx means SpeeDee answered; 401 means the credentials are wrong.
        public bool ValidateCredentials(out string message)
        {
            // The userfields GET serves as the probe. errors is filled by Send when the network
            // fails or the answer is not a success.
            var response = Get("api/v1/account/userfields", out var errors);

            if (response != null && response.IsSucceeded)
            {
                message = "Connection successful.";
                return true;
            }

            // A 401 gets its own message naming the credentials, instead of echoing the parsed
            // error text.
            if (response != null && response.StatusCode == HttpStatusCode.Unauthorized)
            {
                message = "SpeeDee rejected the username or password.";
                return false;
            }

            // For any other failure, the descriptions from the parser or the NETWORK error from
            // Send are joined one per line. errors is never null here because Send always assigns
            // a list.
            message = string.Join(Environment.NewLine, errors.Select(e => e.Description));

            // Fallback for when no collected description had any text.
            if (string.IsNullOrWhiteSpace(message))
            {
                message = "SpeeDee connection failed.";
            }

            return false;
        }

        /// <summary>
        /// Rounds the request in place, posts it to the quote endpoint and copies charges and total
        /// from a readable body. On failure IsSuccess is not set, and the result carries the errors
        /// from Send or ReadBody.
        /// </summary>
        public SpeeDeePortalQuoteResult GetQuote(SpeeDeePortalOrderRequest request)
        {
            var result = new SpeeDeePortalQuoteResult();
            // RoundValues changes the caller's request object, so the rounded values are the ones
            // both logged and sent.
            RoundValues(request);

            var response = Post("api/v1/orders/quote", request, out var errors);
            var body = ReadBody<SpeeDeePortalOrderResponse>(response, errors);

            if (body == null)
            {
                result.Errors = errors;
                return result;
            }

            result.IsSuccess = true;
            // A missing charges list becomes an empty list, so callers can enumerate it without a
            // null check.
            result.Charges = body.Charges ?? new List<SpeeDeePortalCharge>();
            result.Total = body.Total;

            // Validation messages on a successful quote become warnings, not errors.
            AddWarnings(result, body.ValidationErrors);

            return result;
        }

        // Creates the order. Always returns a classified result: the caller must know
        // whether SpeeDee might already hold an order, because a rerun from the
        // original request must not create a duplicate.
        //
        //   Created    SpeeDee returned an order id. The only success signal.
        //   Refused    A 4xx HTTP status (408 aside), a request that never left this
        //              process, or a 200 the account rules refused. SpeeDee created nothing.
        //   Unknown    The request may have reached SpeeDee: a network failure after
        //              the bytes left this process, a timeout, a reset, or an HTTP
        //              status that says processing stopped (500, 502, 503, 504).
        public SpeeDeePortalCreateResult CreateOrder(SpeeDeePortalOrderRequest request)
        {
            // Created before the try so that the catch block can read SentAt and return this same
            // object.
            var result = new SpeeDeePortalCreateResult();

            try
            {
                // Rounding and serializing happen before the send lambda runs. A throw here leaves
                // SentAt empty, so the catch classifies it as Refused.
                RoundValues(request);
                // This JSON is used only for the request log line in Send; the lambda posts the
                // request object itself.
                var requestJson = JsonConvert.SerializeObject(request);

                // This overload of Send also returns the caught exception as failure, which
                // IsNotSent inspects below.
                var response = Send("POST", "api/v1/orders", requestJson, true, out var errors, out var failure,
                    (client, url) =>
                    {
                        // Everything before the request is ours; everything after it
                        // is SpeeDee's. This is the whole distinction.
                        result.SentAt = DateTime.Now;
                        return client.PostJson(BaseUrl, "api/v1/orders", request);
                    });

                // failure stays null whenever the call returned a response, so Exception is set
                // here only for transport failures.
                result.Exception = failure;

                if (response == null)
                {
                    // Either the bytes never left this process (connection refused,
                    // DNS failure, TLS failure) or we cannot tell (timeout,
                    // dropped connection after the send).
                    result.Errors = errors;
                    // Example: a WebException with status ConnectFailure gives Refused; a
                    // TaskCanceledException from a timeout gives Unknown.
                    result.Outcome = IsNotSent(failure)
                        ? SpeeDeePortalCreateOutcome.Refused
                        : SpeeDeePortalCreateOutcome.Unknown;
                    return Finish(result);
                }

                var statusCode = (int)response.StatusCode;

                if (!response.IsSucceeded)
                {
                    // Send has already parsed the failure body into errors. The generated message,
                    // such as "SpeeDee answered 503.", is used only when that parse yielded
                    // nothing.
                    result.Errors = errors.Count > 0
                        ? errors
                        : new List<ErrorModel> { new ErrorModel { Code = "SpeeDee", Description = "SpeeDee answered " + statusCode + "." } };
                    // Example: 400, 401 or 422 give Refused. 408, 500 or 503 give Unknown, and so
                    // does any other failed status outside 400 to 499.
                    result.Outcome = statusCode >= 400 && statusCode < 500 && statusCode != 408
                        ? SpeeDeePortalCreateOutcome.Refused
                        : SpeeDeePortalCreateOutcome.Unknown;
                    return Finish(result);
                }

                // A successful status whose body cannot be deserialized is Unknown: the portal
                // accepted the request, but no order id could be read.
                var body = ReadBody<SpeeDeePortalCreateOrderResponse>(response, errors);

                if (body == null)
                {
                    result.Errors = errors;
                    result.Outcome = SpeeDeePortalCreateOutcome.Unknown;
                    return Finish(result);
                }

                // Only a non-blank OrderId counts as Created. It is trimmed so that later path
                // building uses the bare id.
                if (!string.IsNullOrWhiteSpace(body.OrderId))
                {
                    result.IsSuccess = true;
                    result.Outcome = SpeeDeePortalCreateOutcome.Created;
                    result.OrderId = body.OrderId.Trim();
                    // Validation messages that come with a created order are kept as warnings and
                    // do not change the outcome. This path returns without calling Finish, so only
                    // outcomes other than Created get the outcome log line.
                    AddWarnings(result, body.ValidationErrors);
                    return result;
                }

                // HTTP 200 but no order id: an account rule refused it. SpeeDee
                // created nothing, and the reasons are safe to show.
                if (body.ValidationErrors != null)
                {
                    // Blank messages are skipped, so a list holding only whitespace strings counts
                    // as no reason at all.
                    foreach (var message in body.ValidationErrors.Where(v => !string.IsNullOrWhiteSpace(v)))
                    {
                        result.Errors.Add(new ErrorModel { Code = "SpeeDee", Description = message.Trim() });
                    }
                }

                // With at least one reason the outcome is Refused. With none, the code cannot tell
                // what happened and reports Unknown.
                if (result.Errors.Count > 0)
                {
                    result.Outcome = SpeeDeePortalCreateOutcome.Refused;
                }
                else
                {
                    result.Errors.Add(new ErrorModel { Code = "SpeeDee", Description = "SpeeDee answered without an order id or a reason." });
                    result.Outcome = SpeeDeePortalCreateOutcome.Unknown;
                }

                return Finish(result);
            }
            catch (Exception exception)
            {
                // Anything thrown before the send is ours: the bytes cannot have left.
                result.IsSuccess = false;
                // The id is cleared so that a result reaching this catch never carries an id next
                // to a failure outcome.
                result.OrderId = null;
                result.Exception = exception;
                // SentAt is set only inside the send lambda. A throw after that point therefore
                // gives Unknown, while a throw before it gives Refused.
                result.Outcome = result.SentAt.HasValue
                    ? SpeeDeePortalCreateOutcome.Unknown
                    : SpeeDeePortalCreateOutcome.Refused;
                // Any errors collected earlier are replaced by the exception message alone.
                result.Errors = new List<ErrorModel> { new ErrorModel { Code = "ERROR", Description = exception.Message } };
                return Finish(result);
            }
        }

        // Logs the final classification. Never throws.
        private SpeeDeePortalCreateResult Finish(SpeeDeePortalCreateResult result)
        {
            // The log line names the outcome and, when an exception is attached, its cause chain,
            // e.g. "Create outcome: Unknown (WebException(Timeout))". Exceptions from logging are
            // swallowed below.
            try
            {
                Log("Create outcome: " + result.Outcome + (result.Exception == null ? "" : " (" + DescribeFailure(result.Exception) + ")"));
            }
            catch (Exception)
            {
                // A failure while recording the failure is never allowed to change the answer.
            }

            return result;
        }

        // True only when the failure proves the request never left this machine: the
        // connection was refused, the name did not resolve, or the TLS handshake or
        // certificate check failed.
        //
        // A timeout, or anything we do not recognise, is no such proof: the bytes may
        // have gone.
        public static bool IsNotSent(Exception exception)
        {
            // A missing exception proves nothing, so it counts as possibly sent.
            if (exception == null)
            {
                return false;
            }

            // Flatten walks inner and aggregate exceptions, so a WebException buried inside an
            // AggregateException is still found.
            var flattened = Flatten(exception);

            // A deadline is never proof: we stop listening, the server keeps going.
            if (flattened.Any(e => e is System.Threading.Tasks.TaskCanceledException
                || e is OperationCanceledException
                || e is TimeoutException))
            {
                return false;
            }

            // This loop runs only after the timeout check, so a chain holding both a timeout and a
            // ConnectFailure counts as possibly sent. Otherwise the first recognised proof
            // anywhere in the chain returns true.
            foreach (var e in flattened)
            {
                // DNS, connection refusal and TLS surface as WebException with one of
                // these statuses. Any other status can happen after the send.
                if (e is WebException webException)
                {
                    // Statuses such as ReceiveFailure, ConnectionClosed or Timeout fall through
                    // the switch. They leave the answer false unless another exception in the
                    // chain matches.
                    switch (webException.Status)
                    {
                        case WebExceptionStatus.ConnectFailure:          // socket connect failed: refused, unreachable network
                        case WebExceptionStatus.TrustFailure:            // certificate rejected before the request was sent
                        case WebExceptionStatus.NameResolutionFailure:   // DNS
                        case WebExceptionStatus.SecureChannelFailure:    // TLS: alert before the request could be read
                        case WebExceptionStatus.ProxyNameResolutionFailure:
                            return true;
                    }
                }

                if (e is SocketException socketException)
                {
                    // The same rule applied to raw socket errors. ConnectionReset, for example, is
                    // not listed, so a reset leaves the answer false.
                    switch (socketException.SocketErrorCode)
                    {
                        case SocketError.NetworkUnreachable:
                        case SocketError.ConnectionRefused:
                        case SocketError.HostUnreachable:
                        case SocketError.HostNotFound:
                        case SocketError.NoData:
                            return true;
                    }
                }

                // AuthenticationException comes from System.Security.Authentication and is raised
                // by the TLS layer.
                if (e is AuthenticationException)
                {
                    // Certificate problem: SpeeDee never read a request.
                    return true;
                }
            }

            // Anything unrecognised falls through to false, which makes CreateOrder report
            // Unknown.
            return false;
        }

        // The whole cause chain of a failure, for logs.
        public static string DescribeFailure(Exception exception)
        {
            // Joins each exception's type name, in Flatten's order, adding the WebException status
            // or socket error code in parentheses. Example: "WebException(ConnectFailure) >
            // SocketException(ConnectionRefused)".
            return string.Join(" > ", Flatten(exception)
                .Select(e =>
                {
                    var web = e as WebException;
                    var socket = e as SocketException;

                    return e.GetType().Name
                        + (web != null ? "(" + web.Status + ")" :
                           socket != null ? "(" + socket.SocketErrorCode + ")" : "");
                }));
        }

        /// <summary>
        /// A depth-first walk from the outer exception inward, capped at 50 entries so a very wide
        /// aggregate cannot grow the list without bound. A null input gives an empty list.
        /// </summary>
        private static List<Exception> Flatten(Exception exception)
        {
            var result = new List<Exception>();
            var pending = new Stack<Exception>();

            if (exception != null)
            {
                pending.Push(exception);
            }

            while (pending.Count > 0 && result.Count < 50)
            {
                var current = pending.Pop();
                result.Add(current);

                // An AggregateException's own InnerException is not followed separately, since
                // .NET makes it the first of InnerExceptions.
                if (current is AggregateException aggregate)
                {
                    // Inner exceptions are pushed in reverse so that they pop in their original
                    // order.
                    foreach (var inner in aggregate.InnerExceptions.Reverse())
                    {
                        pending.Push(inner);
                    }
                }
                else if (current.InnerException != null)
                {
                    pending.Push(current.InnerException);
                }
            }

            return result;
        }

        /// <summary>
        /// Drops the errors and the response; returns null when the call or the deserialization
        /// failed.
        /// </summary>
        public List<SpeeDeePortalOrderItem> GetOrderItems(string orderId)
        {
            return GetOrderItems(orderId, out _, out _);
        }

        // SpeeDee assigns parcel numbers right after the request completes, but not
        // always before we read the response. Polls until every item has a real
        // barcode.
        public SpeeDeePortalItemsResult WaitForTrackingNumbers(
            string orderId,
            int expectedCount,
            int timeoutSeconds = 30,
            int pollMilliseconds = 1000,
            System.Action<int> sleep = null)
        {
            // Success needs exactly expectedCount items and no placeholder barcode among them.
            // Every other readable answer leads to another poll.
            var result = new SpeeDeePortalItemsResult();
            var stopwatch = Stopwatch.StartNew();
            var lastErrors = new List<ErrorModel>();

            if (sleep == null)
            {
                // A caller can pass its own sleep; otherwise Thread.Sleep blocks the calling
                // thread.
                sleep = Thread.Sleep;
            }

            // Give SpeeDee a moment before the first poll.
            sleep(300);

            while (true)
            {
                var items = GetOrderItems(orderId, out var errors, out var pollResponse);

                if (items != null)
                {
                    // A readable answer clears errors from earlier failed polls, so the timeout
                    // reports only failures after the last good read.
                    lastErrors.Clear();

                    // Example: with expectedCount 2, barcodes "1" and "ABC123456" keep polling
                    // because "1" is a placeholder. A third item would also keep polling, since
                    // the count must match exactly.
                    if (items.Count == expectedCount && !items.Any(i => IsTemporaryBarcode(i.Barcode)))
                    {
                        result.IsSuccess = true;
                        // The items are returned sorted by ItemNumber.
                        result.Items = items.OrderBy(i => i.ItemNumber).ToList();

                        Log("Order " + orderId + ": " + items.Count + " tracking number(s) assigned after " + stopwatch.ElapsedMilliseconds + " ms.");
                        return result;
                    }
                }
                else
                {
                    // items is null here, so the call failed or the body was unreadable; the
                    // errors are kept for the timeout report.
                    lastErrors = errors;

                    // A 4xx will not clear by waiting, so stop now. Network failures
                    // and 5xx answers keep polling until the timeout.
                    if (pollResponse != null && (int)pollResponse.StatusCode < 500)
                    {
                        // Example: a 404 for an unknown order returns at once with its parsed
                        // errors, while a network failure or a 502 keeps polling. A successful
                        // status with an unreadable body is also below 500 and stops here.
                        result.Errors = errors;
                        return result;
                    }
                }

                // Checked after each poll, so at least one poll always runs. The elapsed time
                // includes the first 300 ms pause and the time each poll takes.
                if (stopwatch.Elapsed.TotalSeconds >= timeoutSeconds)
                {
                    // SpeeDee still had nothing assigned after the full window.
                    result.Errors.Add(new ErrorModel { Code = "TRACKING_TIMEOUT", Description = "SpeeDee did not assign tracking numbers within " + timeoutSeconds + " seconds." });
                    result.Errors.AddRange(lastErrors);

                    // On timeout the last readable items are still returned, placeholder barcodes
                    // included. items is null when the last poll failed.
                    if (items != null)
                    {
                        result.Items = items;
                    }

                    Log("Order " + orderId + ": tracking numbers not assigned within " + timeoutSeconds + " s.");
                    return result;
                }

                sleep(pollMilliseconds);
            }
        }

        // SpeeDee assembles a contract order asynchronously after the create
        // completes. Poll the order's user fields until ROUTE and SORTCODE are set.
        // Successful poll bodies are not logged per poll; the last one is logged on timeout.
        public SpeeDeePortalResult WaitForOrderReady(
            string orderId,
            DateTime createdAtUtc,
            int minimumWaitSeconds = 5,
            int timeoutSeconds = 30,
            int pollMilliseconds = 1000,
            System.Action<int> sleep = null)
        {
            // Built once and reused by every poll the closure makes.
            var userFieldsPath = SpeeDeePortalEndpoints.OrderUserFields(orderId);

            Func<Tuple<ServiceResponse, List<ErrorModel>>> poll = () =>
            {
                // false keeps successful poll bodies out of the log. Failed bodies are still
                // logged, because Send logs every answer that is not a success.
                var response = Send("GET", userFieldsPath, null, false, out var errors, (client, url) =>
                    client.GetServiceResponse(BaseUrl, userFieldsPath));

                return Tuple.Create(response, errors);
            };

            // The real clock, the sleep and the HTTP poll are passed as delegates to the static
            // method, which holds all the timing logic.
            return PollUntilOrderReady(
                orderId, createdAtUtc, minimumWaitSeconds, timeoutSeconds, pollMilliseconds,
                sleep ?? Thread.Sleep,
                () => DateTime.UtcNow,
                poll,
                Log);
        }

        /// <summary>
        /// Both the minimum wait and the deadline count from createdAtUtc, not from this call, and
        /// createdAtUtc must be a UTC value like utcNow. Example: with 5 and 30 seconds, a call
        /// made 2 s after create first sleeps 3000 ms, then polls until 30 s after create.
        /// </summary>
        private static SpeeDeePortalResult PollUntilOrderReady(
            string orderId,
            DateTime createdAtUtc,
            int minimumWaitSeconds,
            int timeoutSeconds,
            int pollMilliseconds,
            System.Action<int> sleep,
            Func<DateTime> utcNow,
            Func<Tuple<ServiceResponse, List<ErrorModel>>> poll,
            Action<string> log)
        {
            var result = new SpeeDeePortalResult();

            var minimumReadyAt = createdAtUtc.AddSeconds(minimumWaitSeconds);
            var deadline = createdAtUtc.AddSeconds(timeoutSeconds);
            var lastErrors = new List<ErrorModel>();
            string lastResponse = null;
            var pollCount = 0;

            // First observation waits until the minimum delay has elapsed since create.
            var initialWait = minimumReadyAt - utcNow();
            if (initialWait > TimeSpan.Zero)
            {
                // Ceiling rounds up so the first poll never lands before the minimum; 2999.2 ms of
                // remaining wait sleeps 3000 ms.
                sleep((int)Math.Ceiling(initialWait.TotalMilliseconds));
            }

            while (true)
            {
                // The deadline is checked before each poll. A call that arrives after the deadline
                // therefore polls zero times and logs "(none)" as the last response.
                if (utcNow() >= deadline)
                {
                    result.Errors.Add(new ErrorModel { Code = "ROUTING_TIMEOUT", Description = "SpeeDee did not finish the order within " + timeoutSeconds + " seconds." });
                    result.Errors.AddRange(lastErrors);
                    log("Order " + orderId + ": not finished within " + timeoutSeconds + " s (" + pollCount + " poll(s)); last response: " + (lastResponse ?? "(none)"));
                    return result;
                }

                pollCount++;
                var polled = poll();
                var pollResponse = polled.Item1;

                if (pollResponse == null)
                {
                    // A null response means a transport failure; its errors are kept and polling
                    // continues.
                    lastErrors = polled.Item2 ?? new List<ErrorModel>();
                }
                else
                {
                    // The raw body is kept for the timeout log, the ready check and the error
                    // parser.
                    lastResponse = pollResponse.Message == null ? "" : pollResponse.Message.ToString();

                    if (!pollResponse.IsSucceeded)
                    {
                        // A failed body goes through the same parser that Send uses.
                        lastErrors = SpeeDeePortalErrorParser.Parse(pollResponse.StatusCode, lastResponse);

                        // Example: a 404 or 401 stops at once, while a 500 or 503 keeps polling
                        // until the deadline with these errors kept.
                        if ((int)pollResponse.StatusCode < 500)
                        {
                            result.Errors = lastErrors;
                            log("Order " + orderId + ": ready check stopped on HTTP " + (int)pollResponse.StatusCode + ".");
                            return result;
                        }
                    }
                    else
                    {
                        // Readiness is judged only from the body text, through IsOrderReady.
                        if (IsOrderReady(lastResponse))
                        {
                            result.IsSuccess = true;
                            log("Order " + orderId + ": finished (ROUTE and SORTCODE set) at poll " + pollCount + ", " + (int)(utcNow() - createdAtUtc).TotalMilliseconds + " ms after create.");
                            return result;
                        }

                        // A good answer that is not ready yet clears earlier errors, so a later
                        // timeout carries ROUTING_TIMEOUT plus only failures that came after it.
                        lastErrors = new List<ErrorModel>();
                    }
                }

                sleep(pollMilliseconds);
            }
        }

        // True when GET /api/v1/orders/{id}/userfields reports non-empty values for
        // both ROUTE and SORTCODE. Missing fields, empty values, or unreadable JSON
        // all mean the order is not assembled yet.
        public static bool IsOrderReady(string userFieldsJson)
        {
            if (string.IsNullOrWhiteSpace(userFieldsJson))
            {
                return false;
            }

            JArray fields;

            try
            {
                // Any parse failure, including a JSON object where an array is expected, returns
                // false.
                fields = JArray.Parse(userFieldsJson);
            }
            catch (Exception)
            {
                return false;
            }

            string route = null;
            string sortCode = null;

            // Entries that are not objects are skipped. Ids match case-insensitively, and a later
            // entry with the same id overwrites an earlier one.
            foreach (var field in fields)
            {
                var id = field.Type == JTokenType.Object ? (string)field["userFieldId"] : null;
                var valueToken = field.Type == JTokenType.Object ? field["value"] : null;
                // A non-string value is turned into its text, so a number 42 reads as "42" and
                // counts as set.
                var value = valueToken == null || valueToken.Type == JTokenType.Null ? null : valueToken.ToString();

                if (string.Equals(id, "ROUTE", StringComparison.OrdinalIgnoreCase))
                {
                    route = value;
                }
                else if (string.Equals(id, "SORTCODE", StringComparison.OrdinalIgnoreCase))
                {
                    sortCode = value;
                }
            }

            // Example: ROUTE "12" with SORTCODE " " gives false; with SORTCODE "A1" it gives true.
            return !string.IsNullOrWhiteSpace(route) && !string.IsNullOrWhiteSpace(sortCode);
        }

        /// <summary>
        /// Follows the GetQuote pattern and also returns the whole deserialized order. Validation
        /// messages are not copied.
        /// </summary>
        public SpeeDeePortalOrderResult GetOrder(string orderId)
        {
            var result = new SpeeDeePortalOrderResult();

            var response = Get(SpeeDeePortalEndpoints.Order(orderId), out var errors);
            var body = ReadBody<SpeeDeePortalOrderResponse>(response, errors);

            if (body == null)
            {
                result.Errors = errors;
                return result;
            }

            result.IsSuccess = true;
            result.Order = body;
            result.Charges = body.Charges ?? new List<SpeeDeePortalCharge>();
            result.Total = body.Total;

            return result;
        }

        public SpeeDeePortalLabelsResult GetLabels(string orderId)
        {
            var result = new SpeeDeePortalLabelsResult();

            // Calls Send directly with logResponseBody false, so base64 label data stays out of
            // the log when the call succeeds.
            var response = Send("GET", SpeeDeePortalEndpoints.OrderLabels(orderId), null, false, out var errors, (client, url) =>
                client.GetServiceResponse(BaseUrl, SpeeDeePortalEndpoints.OrderLabels(orderId)));

            var body = ReadBody<SpeeDeePortalLabelsResponse>(response, errors);

            if (body == null)
            {
                result.Errors = errors;
                return result;
            }

            // A missing labels list is treated as no labels.
            foreach (var label in body.Labels ?? new List<SpeeDeePortalLabel>())
            {
                try
                {
                    // A null EncodedLabel decodes to an empty array and is then reported as an
                    // empty label, not an unreadable one.
                    label.LabelBytes = System.Convert.FromBase64String(label.EncodedLabel ?? "");
                }
                catch (FormatException)
                {
                    result.Errors.Add(new ErrorModel { Code = "LABEL", Description = "SpeeDee returned an unreadable label for " + label.ItemBarcode + "." });
                    continue;
                }

                // An empty label is rejected explicitly.
                if (label.LabelBytes.Length == 0)
                {
                    result.Errors.Add(new ErrorModel { Code = "LABEL", Description = "SpeeDee returned an empty label for " + label.ItemBarcode + "." });
                    continue;
                }

                // Only decoded, non-empty labels are returned; a bad label adds an error without
                // stopping the others.
                result.Labels.Add(label);
            }

            Log("Order " + orderId + ": " + result.Labels.Count + " label(s), sizes " + string.Join(", ", result.Labels.Select(l => l.LabelBytes.Length + " bytes")) + ".");

            // With no labels and no decode errors, an explicit error is added so that an empty
            // answer is not a success.
            if (result.Labels.Count == 0 && result.Errors.Count == 0)
            {
                result.Errors.Add(new ErrorModel { Code = "LABEL", Description = "SpeeDee returned no labels for order " + orderId + "." });
            }

            // One bad label among good ones makes IsSuccess false, even though the good labels are
            // still returned.
            result.IsSuccess = result.Errors.Count == 0;
            return result;
        }

        public string GetStatus(string orderId)
        {
            // Returns null on any failure, including a body that is not a JSON object. It returns
            // "" when the body has no status property, and the token's text otherwise.
            var response = Get(SpeeDeePortalEndpoints.OrderStatus(orderId), out var errors);
            var body = ReadBody<JObject>(response, errors);

            if (body == null)
            {
                return null;
            }

            return body["status"] != null ? body["status"].ToString() : "";
        }

        // Deletes the order at SpeeDee.
        public VoidResponseModel CancelOrder(string orderId)
        {
            // The list is assigned first so that the early return below has something to add to.
            var result = new VoidResponseModel();
            result.Errors = new List<ErrorModel>();

            if (string.IsNullOrWhiteSpace(orderId))
            {
                result.Errors.Add(new ErrorModel { Code = "SpeeDee", Description = "No SpeeDee order id to cancel." });
                return result;
            }

            // The id is trimmed before the path is built.
            var path = SpeeDeePortalEndpoints.Order(orderId.Trim());
            var response = Send("DELETE", path, null, true, out var errors, (client, url) =>
                client.Delete<object>(BaseUrl, path, null));

            // Any successful status counts as cancelled; the body is not read.
            result.IsSuccess = response != null && response.IsSucceeded;

            if (!result.IsSuccess)
            {
                result.Errors = errors;
                // Here Exception holds text: the error descriptions joined one per line.
                result.Exception = string.Join(Environment.NewLine, errors.Select(e => e.Description));
            }

            return result;
        }

        // Missing, very short, or all-digit barcodes are placeholders, not tracking numbers.
        public static bool IsTemporaryBarcode(string barcode)
        {
            // The checks run on the trimmed value. Examples: null, "  ", "AB", " 12 " and
            // "123456789" are placeholders, while "1Z9X" is not.
            return string.IsNullOrWhiteSpace(barcode) || barcode.Trim().Length <= 3 || barcode.Trim().All(char.IsDigit);
        }

        // A ready time of 8 AM on the ship date, only for a future ship date.
        // Same-day or past dates: no ready time. Uses the local clock, not UTC.
        public static DateTimeOffset? GetReadyAt(DateTime shipDate)
        {
            var today = DateTime.Today;

            // Only dates are compared. A ship date of tomorrow at 00:30 gives tomorrow at 08:00
            // local, while any time today gives null.
            if (shipDate.Date <= today)
            {
                return null;
            }

            var eightAm = shipDate.Date.AddHours(8);
            // A DateTimeOffset built from a local DateTime takes the machine's UTC offset for that
            // moment.
            return new DateTimeOffset(DateTime.SpecifyKind(eightAm, DateTimeKind.Local));
        }

        /// <summary>
        /// Shared by the public overload and WaitForTrackingNumbers. The response is returned so
        /// the poller can check its status code.
        /// </summary>
        private List<SpeeDeePortalOrderItem> GetOrderItems(string orderId, out List<ErrorModel> errors, out ServiceResponse response)
        {
            response = Get(SpeeDeePortalEndpoints.OrderItems(orderId), out errors);
            return ReadBody<List<SpeeDeePortalOrderItem>>(response, errors);
        }

        /// <summary>
        /// Rounds each item's four measures to two decimals in place. Math.Round without a mode
        /// rounds a midpoint to even, so 2.125 becomes 2.12. A null request or a null item list is
        /// left alone.
        /// </summary>
        private static void RoundValues(SpeeDeePortalOrderRequest request)
        {
            if (request == null)
            {
                return;
            }

            if (request.Items != null)
            {
                foreach (var item in request.Items)
                {
                    item.Weight = Math.Round(item.Weight, 2);
                    item.Length = Math.Round(item.Length, 2);
                    item.Width = Math.Round(item.Width, 2);
                    item.Height = Math.Round(item.Height, 2);
                }
            }
        }

        /// <summary>
        /// Blank messages are dropped and the rest trimmed; a null list adds nothing.
        /// </summary>
        private static void AddWarnings(SpeeDeePortalResult result, List<string> validationErrors)
        {
            if (validationErrors == null)
            {
                return;
            }

            result.Warnings.AddRange(validationErrors.Where(v => !string.IsNullOrWhiteSpace(v)).Select(v => v.Trim()));
        }

        private HttpClient CreateClient()
        {
            // The |= adds TLS 1.2 to the process-wide ServicePointManager setting without removing
            // protocols already enabled, so it affects every connection in the process.
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;

            // A new client is built for every call, carrying basic authentication with this
            // instance's credentials.
            return new HttpClient
            {
                Options =
                {
                    Authorization = HttpClientAuthorization.Basic,
                    UserName = userName,
                    Password = password
                }
            };
        }

        private ServiceResponse Get(string path, out List<ErrorModel> errors)
        {
            // Get always passes true, so its response bodies are logged in full.
            return Send("GET", path, null, true, out errors, (client, url) => client.GetServiceResponse(BaseUrl, path));
        }

        private ServiceResponse Post<TRequest>(string path, TRequest request, out List<ErrorModel> errors) where TRequest : class
        {
            // The JSON is used only for the log line; the lambda posts the request object itself.
            var requestJson = JsonConvert.SerializeObject(request);

            return Send("POST", path, requestJson, true, out errors, (client, url) => client.PostJson(BaseUrl, path, request));
        }

        /// <summary>
        /// Returns null without reading JSON when the call failed, adding a generic error only if
        /// Send left none. A body that deserializes to null, such as "null" or an empty string,
        /// also produces the "Unexpected response" error.
        /// </summary>
        private T ReadBody<T>(ServiceResponse response, List<ErrorModel> errors) where T : class
        {
            if (response == null || !response.IsSucceeded)
            {
                if (errors.Count == 0)
                {
                    errors.Add(new ErrorModel { Code = "SpeeDee", Description = "SpeeDee call failed." });
                }

                return null;
            }

            var json = response.Message == null ? "" : response.Message.ToString();

            try
            {
                var body = JsonConvert.DeserializeObject<T>(json);

                if (body != null)
                {
                    return body;
                }
            }
            catch (Exception exception)
            {
                // The exception text reaches the log only; the caller sees the generic error added
                // below.
                Log("Unexpected response body (" + typeof(T).Name + "): " + exception.Message);
            }

            errors.Add(new ErrorModel { Code = "SpeeDee", Description = "Unexpected response from SpeeDee." });
            return null;
        }

        private ServiceResponse Send(
            string method,
            string path,
            string requestJson,
            bool logResponseBody,
            out List<ErrorModel> errors,
            Func<HttpClient, string, ServiceResponse> call)
        {
            // For callers that do not need the caught exception.
            return Send(method, path, requestJson, logResponseBody, out errors, out _, call);
        }

        private ServiceResponse Send(
            string method,
            string path,
            string requestJson,
            bool logResponseBody,
            out List<ErrorModel> errors,
            out Exception failure,
            Func<HttpClient, string, ServiceResponse> call)
        {
            // Both outputs are reset on entry, so callers can read them even when nothing went
            // wrong.
            errors = new List<ErrorModel>();
            failure = null;
            // url is the form that gets logged. The call lambdas receive it, but those in this
            // class build their requests from BaseUrl and path.
            var url = BaseUrl + "/" + path;
            var stopwatch = Stopwatch.StartNew();

            Log(method + " " + url + (string.IsNullOrEmpty(requestJson) ? "" : " request: " + requestJson));

            ServiceResponse response;

            try
            {
                // Only exceptions thrown by the call are caught here. They become a null response,
                // a NETWORK error and the exception in failure.
                response = call(CreateClient(), url);
            }
            catch (Exception exception)
            {
                failure = exception;
                var detail = GetInnermostMessage(exception);
                Log(method + " " + url + " failed after " + stopwatch.ElapsedMilliseconds + " ms: " + detail + " [" + DescribeFailure(exception) + "]");
                errors.Add(new ErrorModel { Code = "NETWORK", Description = "Could not reach SpeeDee: " + detail });
                return null;
            }

            var responseBody = response.Message == null ? "" : response.Message.ToString();
            // The body is logged when logResponseBody is true or when the answer failed; otherwise
            // only its length, e.g. "(5120 chars, not logged)".
            Log(method + " " + url + " -> " + (int)response.StatusCode + " in " + stopwatch.ElapsedMilliseconds + " ms; response: " + (logResponseBody || !response.IsSucceeded ? responseBody : "(" + responseBody.Length + " chars, not logged)"));

            if (!response.IsSucceeded)
            {
                // On failure the list is replaced by the parser's output, so callers see the
                // portal's own reasons.
                errors = SpeeDeePortalErrorParser.Parse(response.StatusCode, responseBody);
            }

            return response;
        }

        private void Log(string message)
        {
            logHelper.CarrierApiLogMessage("[SpeeDeePortal] " + message);
        }

        /// <summary>
        /// Follows InnerException to the end of the chain. For an AggregateException this means
        /// following the chain of its first inner exception only.
        /// </summary>
        private static string GetInnermostMessage(Exception ex)
        {
            // Never return the WebException wrapper alone: it hides the real failure (DNS, reset, SSL).
            while (ex.InnerException != null)
            {
                ex = ex.InnerException;
            }

            return ex.Message;
        }
    }
}
