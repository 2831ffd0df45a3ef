/*
 * Runs automated shipping on a timer. Each tick checks the enable flag, the daily time window and
 * the weekend rule, then ships every qualifying order group in parallel and records the results.
 * StartAutoShipping checks the site-wide AutoShipping setting and arms a one-shot timer.
 * PerformAutoShipping stops that timer, runs ShipOrders and re-arms it in its finally, so the
 * interval is measured from the end of one pass to the next tick. ShipOrders merges order groups
 * from the qualification formula and the 'UIShipping' cache into work items, writes one
 * AutoShipment row per pass and hands each item to ExecuteShipment, which loads the orders into
 * one ShipRequest, ships it and writes its outcome rows. The window, cancel event and cancellation
 * source are shared instance state that StopAndDispose tears down after cancelling and waiting for
 * a running pass.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Threading;
using Newtonsoft.Json;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Models;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Helpers;
using EvlaVia.Configuration.Repository;
using EvlaVia.Expressions;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Reports;
using EvlaVia.Helpers.Serialization;
using EvlaVia.SLC.Library.Helpers;
using EvlaVia.SLC.Library.Repository;
using EvlaVia.UI.Windows.Workstation;


namespace EvlaVia.UI.AppCode.Managers
{
    /// <summary>
    /// One instance owns one timer; ShipOrder and EvlaViaPackAutoShipping use the same shipment
    /// path as a timed pass, outside the timer.
    /// </summary>
    public class AutoShippingManager
    {
        /// <summary>
        /// Held for the whole of ShipOrders inside PerformAutoShipping, so timed passes on this
        /// instance run one at a time.
        /// </summary>
        private readonly object locker = new object();
        private readonly AutoShipmentRepository autoShipmentRepository = new AutoShipmentRepository();
        private readonly ShipRequestRepository shipRequestRepository = new ShipRequestRepository();
        /// <summary>
        /// Row of the current or most recent pass; ShipOrders replaces it at the start of each
        /// pass, and its Id goes on every shipment result of that pass.
        /// </summary>
        public AutoShipment autoShipment = new AutoShipment();
        /// <summary>
        /// One value per thread: ExecuteShipment stores the manager it used on the running thread,
        /// so GetShipResult called later on that same thread sees that shipment and not a
        /// concurrent one.
        /// </summary>
        private readonly ThreadLocal<ShippingManager> lastShippingManager =
            new ThreadLocal<ShippingManager>();

        public System.Timers.Timer timer; // Timer for invoking work on interval
        /// <summary>
        /// Passed to ShippingManager.Ship and refreshed after each pass; set by StartAutoShipping
        /// and EvlaViaPackAutoShipping, and may be null.
        /// </summary>
        private BaseWorkstationWindow workstationWindow;
        /// <summary>
        /// Handed to ShippingManager.Ship on every shipment; StopAndDispose sets and then disposes
        /// it.
        /// </summary>
        private AutoResetEvent cancelEvent;
        /// <summary>
        /// Set by StopTimer and cleared by StartAutoShipping; while true, the finally of
        /// PerformAutoShipping does not re-arm the timer.
        /// </summary>
        private bool isTimerForcefullyStopped;
        /// <summary>
        /// Source of the pass currently inside ShipOrders and null otherwise; StopAndDispose
        /// cancels it to stop queued shipments.
        /// </summary>
        private CancellationTokenSource runCancellation;
        private int isRunning; // non-reentrancy guard; 1 while a shipping pass runs

        /// <summary>
        /// Value 1, also used as the lower bound of the parallelism values below.
        /// </summary>
        private const int MinimumIntervalSeconds = 1;
        private const int DefaultMaxDegreeOfParallelism = 8;

        /// <summary>
        /// Used when the configured maximum degree of parallelism is 0 (Auto): scales with the cores of this PC,
        /// capped at 8.
        /// </summary>
        public static int AutomaticMaxDegreeOfParallelism
        {
            get
            {
                // Example: 4 cores gives 4, 16 cores gives 8, and the result is never below 1.
                return Math.Max(MinimumIntervalSeconds, Math.Min(Environment.ProcessorCount, DefaultMaxDegreeOfParallelism));
            }
        }

        // Start the auto shipping timer with the configured interval
        public void StartAutoShipping(BaseWorkstationWindow window, AutoResetEvent autoReset)
        {
            // Only the first customer site of the license is compared with the shared setting.
            var site = Config.License.CustomerSites.FirstOrDefault();

            if (site == null)
            {
                LogHelper.LogMessage("AutoShipping cannot start: the license has no customer site.", "", "StartAutoShipping");
                return;
            }

            // The shared setting holds one JSON AutoShippingModel naming the PC that has auto
            // shipping on for a site; a missing value deserializes to null and lets this PC start.
            var currentAutoShipping = JsonConvert.DeserializeObject<AutoShippingModel>(
                            SettingsHelper.GetFieldValue(SLCFieldNames.AutoShipping.ToString()));

            // Another PC already runs auto shipping for this site, so this PC turns its own flag
            // off, writes a disabled model naming itself into the setting and returns without
            // arming the timer.
            if (currentAutoShipping != null && currentAutoShipping.IsEnabled && currentAutoShipping.SiteId == site.CustomerSiteId
                && currentAutoShipping.PCId != Config.License.CustomerPC.Id)
            {
                LogHelper.LogMessage($"AutoShipping is already ON in another PC:{currentAutoShipping.PCName}.", "", "StartAutoShipping");

                Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.IsEnabled = false;

                currentAutoShipping = new AutoShippingModel();
                currentAutoShipping.IsEnabled = false;
                currentAutoShipping.SiteId = site.CustomerSiteId;
                currentAutoShipping.PCId = Config.License.CustomerPC.Id;
                currentAutoShipping.PCName = Config.License.CustomerPC.PCName;

                var settingValue = JsonConvert.SerializeObject(currentAutoShipping);
                SettingsHelper.SetFieldValue(SLCFieldNames.AutoShipping.ToString(), settingValue);
                return;
            }

            workstationWindow = window;
            cancelEvent = autoReset;
            CarrierRateLimitApplier.Apply();

            // The timer and its handler are created once, so a repeated StartAutoShipping only
            // changes the interval and restarts it without a second Elapsed subscription.
            if (timer == null)
            {
                timer = new System.Timers.Timer();
                timer.Elapsed += PerformAutoShipping; // Set the elapsed event of the handler
                // One-shot: each Start fires Elapsed once, and PerformAutoShipping re-arms it when
                // a pass ends, so ticks never pile up behind a long pass.
                timer.AutoReset = false;
            }

            double intervalSeconds = ResolveIntervalSeconds();

            // Timer interval is in milliseconds, so convert the interval seconds to milliseconds
            timer.Interval = intervalSeconds * 1000;
            timer.Start();
            timer.Enabled = true;
            // Clears an earlier StopTimer so finished passes re-arm the timer again.
            isTimerForcefullyStopped = false;

            LogHelper.LogMessage(
                $"AutoShipping started. Interval: {intervalSeconds}s, " +
                $"window: {Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.StartTime} - {Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.EndTime}, " +
                $"max concurrent shipments: {ResolveMaxDegreeOfParallelism()}.", "", "StartAutoShipping");
        }

        /// <summary>
        /// Converts the configured interval to seconds: "Hours" multiplies by 3600, "Mins" by 60,
        /// and any other unit keeps the number as seconds. An unparsable number becomes 0 and the
        /// result is raised to at least 1, e.g. "1.5" with "Mins" gives 90 and "abc" gives 1.
        /// </summary>
        private double ResolveIntervalSeconds()
        {
            double.TryParse(Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.IntervalInHrsMins, out double intervalSeconds);

            if (Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.Interval == "Hours")
                intervalSeconds = intervalSeconds * 60 * 60;
            else if (Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.Interval == "Mins")
                intervalSeconds = intervalSeconds * 60;

            return Math.Max(intervalSeconds, MinimumIntervalSeconds);
        }

        /// <summary>
        /// A configured value above 0 is used as is; 0 or a negative value falls back to
        /// AutomaticMaxDegreeOfParallelism.
        /// </summary>
        private static int ResolveMaxDegreeOfParallelism()
        {
            int configured = Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.MaxDegreeOfParallelism;

            return configured > 0 ? configured : AutomaticMaxDegreeOfParallelism;
        }

        // Called on every timer tick. Performs the auto shipping pass.
        public void PerformAutoShipping(object sender, ElapsedEventArgs e)
        {
            // Atomically sets isRunning from 0 to 1; a result of 1 means another pass holds it.
            // This return comes before the try, so the running pass still clears isRunning and
            // re-arms the timer itself.
            if (Interlocked.CompareExchange(ref isRunning, 1, 0) == 1)
            {
                // The previous pass is still going (a shipment ran longer than the timer interval).
                // Starting another pass now would ship the same orders twice, so skip this tick.
                LogHelper.LogMessage("Auto Shipping tick skipped - the previous pass is still running.", "", "PerformAutoShipping");

                return;
            }

            bool passRan = false;

            try
            {
                // Stops the timer for the whole pass; the finally re-arms it, also after the early
                // returns below.
                StopTimerInternal();

                DateTime now = DateTime.Now;
                bool isWeekend = now.DayOfWeek == DayOfWeek.Saturday || now.DayOfWeek == DayOfWeek.Sunday;
                // The window is today's date joined to the configured start and end times; a value
                // that fails to parse stays DateTime.MinValue.
                string autoShippingStart = now.ToShortDateString() + " " + Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.StartTime;
                string autoShippingEnd = now.ToShortDateString() + " " + Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.EndTime;

                _ = DateTime.TryParse(autoShippingStart, out DateTime startTime);
                _ = DateTime.TryParse(autoShippingEnd, out DateTime endTimeDay);

                if (!Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.IsEnabled)
                {
                    LogHelper.LogMessage("Auto Shipping is disabled in configuration; skipping this tick.", "", "PerformAutoShipping");

                    return;
                }

                // An end before the start means the window spans midnight: with 22:00 to 06:00 the
                // end becomes 06:00 tomorrow, so 23:00 falls inside.
                if (endTimeDay < startTime)
                    endTimeDay = endTimeDay.AddDays(1); // Midnight case

                if (now < startTime || endTimeDay < now)
                {
                    LogHelper.LogMessage("Auto Shipping is not in the scheduled time range.", "", "PerformAutoShipping");

                    return;
                }
                else if (Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.IsExcludeWeekend && isWeekend)
                {
                    LogHelper.LogMessage("Auto Shipping is configured to exclude weekends; skipping this tick.", "", "PerformAutoShipping");

                    return;
                }

                // Marks that every check passed, so the finally refreshes the summary; skipped
                // ticks leave it false.
                passRan = true;
                LogHelper.LogMessage("Disable the Auto Shipping Service Timer to perform auto shipping action", "", "PerformAutoShipping");

                lock (locker) // Serializes passes as a second line of defense after the Interlocked guard.
                {
                    ShipOrders();
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, so one faulty pass does not stop later
                // ticks; the finally still runs.
                LogHelper.LogMessage($"Auto Shipping pass failed: {ex}", "", "PerformAutoShipping");
            }
            finally
            {
                // Cleared before the timer is re-armed, so the next tick is not mistaken for an
                // overlapping pass.
                Interlocked.Exchange(ref isRunning, 0);

                // The timer is not re-armed after StopTimer, and a timer already disposed by
                // StopAndDispose is ignored.
                if (!isTimerForcefullyStopped && timer != null)
                {
                    try
                    {
                        timer.Start();
                        timer.Enabled = true;
                    }
                    catch (ObjectDisposedException)
                    {
                        // The timer was disposed during shutdown; there is nothing to resume.
                    }
                }

                if (workstationWindow != null && passRan)
                {
                    try
                    {
                        // Called with false here, while ShipOrders calls it with true just before
                        // its shipments start; a refresh failure is only logged.
                        workstationWindow.LoadAutoShipmentSummary(false);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogMessage($"Could not refresh the Auto Shipment summary: {ex.Message}", "", "PerformAutoShipping");
                    }
                }
            }
        }

        /// <summary>
        /// Runs one pass synchronously: reads both sources, writes the AutoShipment row, ships the
        /// work items in parallel, then closes the row and logs the totals. When both sources are
        /// empty it returns before writing any row.
        /// </summary>
        public void ShipOrders()
        {
            var stopwatch = Stopwatch.StartNew();

            var dictionaryOrders = ReadShipmentsFromFormula();

            var dictionaryOrdersAutoGeneric = ReadGenericShipmentsFromCache();

            if (dictionaryOrders.Count == 0 && dictionaryOrdersAutoGeneric.Count == 0)
            {
                LogHelper.LogMessage("No Orders found for Auto Shipping", "", "ShipOrders");

                return;
            }

            // Entries with no order numbers are dropped here, so a pass can still end up with zero
            // work items and a row recording 0 shipments.
            var workItems = BuildWorkItems(dictionaryOrders, dictionaryOrdersAutoGeneric);

            // The pass is persisted as one AutoShipment row;
            // each shipment writes its own AutoShipmentShipRequest row when it finishes.
            autoShipment = new AutoShipment();
            autoShipment.FormulaName = Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.OrderListQualification;
            autoShipment.NoOfShipments = workItems.Count;
            autoShipment.NoOfOrders = workItems.Sum(item => item.OrderIds.Count);
            autoShipment.StartedAt = DateTime.Now;
            autoShipment.IsRunning = true;
            // Inserted before any shipment starts, so autoShipment.Id can go on each shipment's
            // result row.
            autoShipmentRepository.Insert(autoShipment);

            // Let the summary buttons render the pass that is about to run, not the last one.
            workstationWindow?.LoadAutoShipmentSummary(true);

            using (var cancellation = new CancellationTokenSource())
            {
                // Published so StopAndDispose on another thread can cancel this pass; the finally
                // below clears it before the using disposes the source.
                runCancellation = cancellation;

                // The resolved limit is capped at the number of work items and floored at 1, e.g.
                // a limit of 8 with 3 items gives 3, and 0 items gives 1.
                int maxDegreeOfParallelism = Math.Min(
                    ResolveMaxDegreeOfParallelism(),
                    Math.Max(MinimumIntervalSeconds, workItems.Count));

                LogHelper.LogMessage(
                    $"Auto Shipping pass #{autoShipment.Id} starting: {workItems.Count} shipment(s), " +
                    $"{autoShipment.NoOfOrders} order(s), up to {maxDegreeOfParallelism} at a time.", "", "ShipOrders");

                // Updated with Interlocked because iterations run concurrently; items that never
                // started count in neither total.
                int succeeded = 0;
                int failed = 0;
                var faults = new ConcurrentBag<string>();

                var parallelOptions = new ParallelOptions
                {
                    MaxDegreeOfParallelism = maxDegreeOfParallelism,
                    CancellationToken = cancellation.Token
                };

                try
                {
                    Parallel.ForEach(workItems, parallelOptions, workItem =>
                    {
                        // An item picked up after cancellation is skipped and counted in neither
                        // total.
                        if (cancellation.IsCancellationRequested) return;

                        // ShipWorkItem returns false instead of throwing, so one failed shipment
                        // does not stop the others.
                        if (ShipWorkItem(workItem, autoShipment.Id, cancellation.Token, faults))
                            Interlocked.Increment(ref succeeded);
                        else
                            Interlocked.Increment(ref failed);
                    });
                }
                catch (OperationCanceledException)
                {
                    // Parallel.ForEach throws this once the token is cancelled; items it had not
                    // started appear as "not processed" in the totals below.
                    LogHelper.LogMessage(
                        $"Auto Shipping pass #{autoShipment.Id} was cancelled; {succeeded + failed} of {workItems.Count} shipment(s) had been processed.", "", "ShipOrders");
                }
                finally
                {
                    runCancellation = null;
                }

                stopwatch.Stop();

                // The row is closed even after a cancelled pass.
                autoShipment.IsRunning = false;
                autoShipment.EndedAt = DateTime.Now;
                autoShipmentRepository.Update(autoShipment);

                LogHelper.LogMessage(
                    $"Auto Shipping pass #{autoShipment.Id} finished in {stopwatch.Elapsed.TotalSeconds:F1}s - " +
                    $"succeeded: {succeeded}, failed: {failed}, not processed: {workItems.Count - succeeded - failed}. " +
                    $"Document queue - completed: {DocumentJobQueue.Instance.CompletedCount}, " +
                    $"failed: {DocumentJobQueue.Instance.FailedCount}, timed out: {DocumentJobQueue.Instance.TimedOutCount}.", "", "ShipOrders");

                // Faults collected from the workers are logged after the summary line.
                foreach (var fault in faults)
                   LogHelper.LogMessage($"Auto Shipping fault: {fault}", "", "ShipOrders");
            }
        }

        /// <summary>
        /// Reads the pass's shipment list from the order list qualification formula on every pass, so a long run
        /// picks up changes to the formula's output.
        /// </summary>
        private Dictionary<string, List<string>> ReadShipmentsFromFormula()
        {
            string formula = Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.OrderListQualification;

            try
            {
                // A null result, any result that is not a Dictionary<string, List<string>>, or an
                // exception all yield an empty dictionary, so a broken formula ships nothing from
                // this source while cache entries still ship.
                object qualification = FormulaHelper.GetDynamicResult(formula, null, null);

                if (qualification == null) return new Dictionary<string, List<string>>();

                if (qualification is Dictionary<string, List<string>> dictionary) return dictionary;

                LogHelper.LogMessage(
                    $"Auto Shipping qualification formula '{formula}' did not return Dictionary<string, List<string>>; no orders will be shipped this pass.",
                    "", "ReadShipmentsFromFormula");

                return new Dictionary<string, List<string>>();
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage($"Auto Shipping qualification formula '{formula}' failed: {ex}", "", "ReadShipmentsFromFormula");

                return new Dictionary<string, List<string>>();
            }
        }

        /// <summary>
        /// Reads the 'UIShipping' cache entry (Dictionary&lt;string, List&lt;string&gt;&gt;) for Generic auto-management shipments.
        /// </summary>
        private Dictionary<string, List<string>> ReadGenericShipmentsFromCache()
        {
            var cacheKeyValue = Config.EvlaViaCache.GetKey("UIShipping");

            if (cacheKeyValue == null) return new Dictionary<string, List<string>>();

            // The cache's own dictionary is returned; AddWorkItems copies each order list, so the
            // workers do not share the cached lists.
            if (cacheKeyValue.Value is Dictionary<string, List<string>> dictionary) return dictionary;

            LogHelper.LogMessage(
                "The 'UIShipping' cache entry is not a Dictionary<string, List<string>>; generic auto shipments are skipped.", "", "ReadGenericShipmentsFromCache");

            return new Dictionary<string, List<string>>();
        }

        /// <summary>
        /// Flattens the two shipment groups into an ordered work list, normal shipments first, then generic ones.
        /// </summary>
        private static List<AutoShipmentWorkItem> BuildWorkItems(
            Dictionary<string, List<string>> dictionaryOrders,
            Dictionary<string, List<string>> dictionaryOrdersAutoGeneric)
        {
            // Within each group the order follows dictionary enumeration, and Parallel.ForEach
            // does not keep the list order when it runs the items.
            var workItems = new List<AutoShipmentWorkItem>(dictionaryOrders.Count + dictionaryOrdersAutoGeneric.Count);

            AddWorkItems(workItems, dictionaryOrders, isAutoGeneric: false);
            AddWorkItems(workItems, dictionaryOrdersAutoGeneric, isAutoGeneric: true);

            return workItems;
        }

        /// <summary>
        /// Adds one work item per entry, so all order numbers under one key ship together as one
        /// ShipRequest. Null or empty lists are skipped with a log line, so every work item has at
        /// least one order.
        /// </summary>
        private static void AddWorkItems(
            List<AutoShipmentWorkItem> workItems, Dictionary<string, List<string>> source, bool isAutoGeneric)
        {
            foreach (var keyValue in source)
            {
                if (keyValue.Value == null || keyValue.Value.Count == 0)
                {
                    LogHelper.LogMessage($"Auto Shipping entry '{keyValue.Key}' has no order numbers and was skipped.", "", "AddWorkItems");
                    continue;
                }

                // The list is copied, so later changes to the source dictionary do not reach a
                // running shipment.
                workItems.Add(
                    new AutoShipmentWorkItem(keyValue.Key, new List<string>(keyValue.Value), isAutoGeneric));
            }
        }

        /// <summary>
        /// Runs one work item on a worker thread with a fresh ShipRequest and returns true only
        /// when ExecuteShipment reports the orders shipped.
        /// </summary>
        private bool ShipWorkItem(AutoShipmentWorkItem workItem, int autoShipmentId, CancellationToken cancellationToken, ConcurrentBag<string> faults)
        {
            try
            {
                var shipRequest = new ShipRequest();

                return ExecuteShipment(shipRequest, workItem.OrderIds, autoShipmentId, workItem.IsAutoGeneric, cancellationToken);
            }
            catch (Exception ex)
            {
                // ExecuteShipment records the outcome in its own finally; this only covers what escaped
                // it entirely, so the work item is never lost silently.
                string orderIds = string.Join(",", workItem.OrderIds);

                faults.Add($"shipment '{workItem.Key}' (orders {orderIds}): {ex.GetType().Name}: {ex.Message}");
                LogHelper.LogMessage($"Unhandled failure shipping orders {orderIds}: {ex}", "", "ShipWorkItem");

                return false;
            }
        }

        /// <summary>
        /// Ships one group of orders outside a timed pass with no cancellation; its result is
        /// recorded against the given pass id like any pass shipment.
        /// </summary>
        public bool ShipOrder(List<string> orderIds, int autoShipmentId, bool isAutoGeneric = false)
        {
            var shipRequest = new ShipRequest();

            return ExecuteShipment(shipRequest, orderIds, autoShipmentId, isAutoGeneric, CancellationToken.None);
        }

        /// <summary>
        /// Loads every order into the one ShipRequest, ships it through a new ShippingManager and
        /// returns whether it shipped. Every return path, including failure and cancellation, goes
        /// through the finally, which records the outcome for the pass; isShipped stays false
        /// unless Ship ran and succeeded.
        /// </summary>
        private bool ExecuteShipment(ShipRequest shipRequest, List<string> orderIds, int autoShipmentId, bool isAutoGeneric, CancellationToken cancellationToken)
        {
            bool isShipped = false;
            string orderIdList = string.Join(",", orderIds);
            var stopwatch = Stopwatch.StartNew();

            var shippingManager = new ShippingManager();
            // Stored for this thread, so GetShipResult called on the same thread afterwards reads
            // this shipment's result.
            lastShippingManager.Value = shippingManager;

            try
            {
                LogHelper.LogMessage(
                    $"ShipOrder() started - {orderIds.Count} order(s) [{orderIdList}]" +
                    (orderIds.Count > 1 ? " (multi-order shipment)" : string.Empty) +
                    (isAutoGeneric ? " (generic)" : string.Empty) + ".", "", "ExecuteShipment");

                shipRequest.IsAutomatedShipping = true;
                shipRequest.IsAutomatedShippingGeneric = isAutoGeneric;
                shipRequest.NumberOfParcels = 1;

                // All orders are loaded into the same ShipRequest: the first order becomes the parent,
                // the following ones are loaded against it.
                var orderManager = new OrderManager();

                foreach (string orderId in orderIds)
                {
                    // Cancellation is checked before each order load and once more before Ship;
                    // once Ship starts, the shipment runs to the end.
                    cancellationToken.ThrowIfCancellationRequested();

                    // The first order is loaded with no parent, and each later order is loaded
                    // against shipRequest.ParentOrder.
                    var order = shipRequest.Orders.Count == 0
                        ? orderManager.GetOrderByOrderId(orderId, null, false, true)
                        : orderManager.GetOrderByOrderId(orderId, shipRequest.ParentOrder, false, true);

                    // A null order ends the shipment with an error, and the finally still writes
                    // the failed result.
                    if (order == null)
                    {
                        shipRequest.ErrorMessage = $"Order {orderId} could not be loaded (the order load was cancelled by a formula).";
                        LogHelper.LogMessage($"ShipOrder() - {shipRequest.ErrorMessage}", "", "ExecuteShipment");

                        return false;
                    }

                    if (!orderManager.IsOrderLoaded)
                    {
                        // A failed order load marks the whole ShipRequest as errored instead of
                        // continuing with a partially-loaded order.
                        shipRequest.ErrorMessage = string.IsNullOrWhiteSpace(order.LoadError)
                            ? $"Order {orderId} could not be loaded." : order.LoadError;
                        LogHelper.LogMessage($"ShipOrder() - order {orderId} not loaded: {shipRequest.ErrorMessage}", "", "ExecuteShipment");

                        return false;
                    }

                    // Only the first order added becomes the parent: orders A, B, C give A as
                    // parent and B, C as children, and IsMultiOrder becomes true.
                    order.IsParent = shipRequest.Orders.Count == 0;
                    shipRequest.Orders.Add(order);
                }

                shipRequest.IsMultiOrder = shipRequest.Orders.Count > 1;

                cancellationToken.ThrowIfCancellationRequested();

                // workstationWindow and cancelEvent are instance fields shared by every parallel
                // shipment; with no window, the dispatcher passed is null.
                isShipped = shippingManager.Ship(shipRequest, cancelEvent, workstationWindow,
                    workstationWindow?.Dispatcher);

                LogHelper.LogMessage(
                    $"ShipOrder() - orders [{orderIdList}] shipped: {isShipped}" +
                    (isShipped ? string.Empty : $", reason: {shipRequest.ErrorMessage ?? "(none recorded)"}") + ".", "", "ExecuteShipment");

                return isShipped;
            }
            catch (OperationCanceledException)
            {
                shipRequest.ErrorMessage = "Auto shipping was stopped before this shipment ran.";
                LogHelper.LogMessage($"ShipOrder() - orders [{orderIdList}] cancelled before shipping.", "", "ExecuteShipment");

                return false;
            }
            catch (Exception ex)
            {
                // The full exception text is kept as the error, so it reaches the result row and
                // the failed-shipment record.
                shipRequest.ErrorMessage = "Exception in Ship order:" + ex;
                LogHelper.LogMessage($"Exception in Ship order for orders [{orderIdList}]: {ex}", "", "ExecuteShipment");

                return false;
            }
            finally
            {
                stopwatch.Stop();

                // Recording errors are caught here so an exception in the finally cannot replace
                // the method's return value.
                try
                {
                    RecordShipmentOutcome(shipRequest, orderIds, autoShipmentId, isShipped);
                }
                catch (Exception ex)
                {
                    LogHelper.LogMessage($"Could not record the auto shipment result for orders [{orderIdList}]: {ex}", "", "ExecuteShipment");
                }

                LogHelper.LogMessage(
                    $"ShipOrder() ended for orders [{orderIdList}] in {stopwatch.Elapsed.TotalSeconds:F1}s.", "", "ExecuteShipment");
            }
        }

        /// <summary>
        /// Saves the final ShipRequest state, then one AutoShipmentShipRequest row linking it to
        /// the pass; a failure also writes a FailedAutoShip record so the shipment can be shipped
        /// again elsewhere.
        /// </summary>
        private void RecordShipmentOutcome(ShipRequest shipRequest, List<string> orderIds, int autoShipmentId, bool isShipped)
        {
            shipRequestRepository.UpdateShipRequest(shipRequest);

            var autoShipmentShipRequestRepository = new AutoShipmentShipRequestRepository();

            var autoShipmentShipRequest = new AutoShipmentShipRequest();
            autoShipmentShipRequest.ShipRequest_Id = shipRequest.Id;
            autoShipmentShipRequest.AutoShipment_Id = autoShipmentId;
            autoShipmentShipRequest.IsSucceeded = isShipped;

            // The error is stored only for failed shipments.
            if (!isShipped) autoShipmentShipRequest.Error = shipRequest.ErrorMessage;

            autoShipmentShipRequest.NoOfOrders = orderIds.Count;
            // Order numbers are stored comma-joined, e.g. ["A1","A2"] becomes "A1,A2".
            autoShipmentShipRequest.OrderIds = string.Join(",", orderIds);

            autoShipmentShipRequestRepository.Insert(autoShipmentShipRequest);

            // A failed shipment goes to EvlaViaCentral, where a manual-shipping PC lists it (FailedAutoShipWindow) and ships it again.
            if (!isShipped)
            {
                // With no primary from-address, ProcessingByPCName becomes just ", ".
                var fromAddress = new FromAddressRepository().GetPrimaryAddress();
                // OrderId keeps only the first order number. Work items always have one, but a
                // failed ShipOrder call with an empty list throws here, and ExecuteShipment's
                // finally logs it.
                new FailedAutoShipRepository().Insert(new FailedAutoShip
                {
                    ShipRequestJson = JsonSerializationHelper.SerializeExpandoObject(shipRequest),
                    OrdersJson = JsonSerializationHelper.SerializeExpandoObject(shipRequest.Orders),
                    OrderId = orderIds[0],
                    ErrorMessage = shipRequest.ErrorMessage,
                    ErrorType = shipRequest.Source,
                    Status = AutoShipmentStatus.Failed.ToString(),
                    Attempts = 1,
                    PCName = Config.License.City + ", " + Config.License.State,
                    ProcessingByPCName = fromAddress?.City + ", " + fromAddress?.State,
                    CreatedDate = DateTime.Now
                });
            }
        }

        /// <summary>
        /// Stops the timer and sets the flag that keeps a running pass from re-arming it; a pass
        /// already in progress carries on.
        /// </summary>
        public void StopTimer()
        {
            if (timer == null) return;

            StopTimerInternal();
            isTimerForcefullyStopped = true;
            LogHelper.LogMessage("AutoShipping timer stopped by request.", "", "StopTimer");
        }

        /// <summary>
        /// Stops the timer without setting the flag, so PerformAutoShipping can pause it during a
        /// pass and resume it afterwards.
        /// </summary>
        private void StopTimerInternal()
        {
            if (timer == null) return;

            try
            {
                timer.Stop();
                timer.Enabled = false;
            }
            catch (ObjectDisposedException)
            {
                // The timer was disposed during shutdown; there is nothing to stop.
            }
        }

        /// <summary>
        /// Ships one group with a ShipRequest supplied by the caller, who can read its state
        /// afterwards. It overwrites the shared window and cancel-event fields that every later
        /// shipment on this instance uses.
        /// </summary>
        internal bool EvlaViaPackAutoShipping(ShipRequest shipRequest, List<string> lstOrderId, int autoShipmentId,
            BaseWorkstationWindow baseWorkstationWindow, Dispatcher dispatcher, AutoResetEvent autoReset)
        {
            workstationWindow = baseWorkstationWindow;
            cancelEvent = autoReset;

            return ExecuteShipment(shipRequest, lstOrderId, autoShipmentId, false, CancellationToken.None);
        }

        /// <summary>
        /// Returns the ShipResult produced by the most recent auto shipment attempted on the CALLING thread, or null when
        /// there is none. Each parallel iteration above runs on its own thread, so there is no instance shared across
        /// concurrent iterations.
        /// </summary>
        public ShipResult GetShipResult()
        {
            // IsValueCreated is false on a thread that never ran ExecuteShipment, which gives null
            // without creating a value for that thread.
            var shippingManager = lastShippingManager.IsValueCreated ? lastShippingManager.Value : null;

            // Also null while the manager has no shipper.
            return shippingManager?.shipper?.ShipResult;
        }

        /// <summary>
        /// Stops the timer, cancels the still-queued shipments of a running pass and waits for it to finish,
        /// then releases the timer and the shared cancellation signal. Shipments already sent to a carrier are never undone.
        /// </summary>
        public void StopAndDispose()
        {
            StopTimer();

            // Copied to a local because ShipOrders can set the field to null at any moment.
            var runCancellation = this.runCancellation;

            if (runCancellation != null)
            {
                try
                {
                    // Stops work items not yet started; ExecuteShipment also checks the token
                    // between order loads and before Ship.
                    runCancellation.Cancel();
                }
                catch (ObjectDisposedException)
                {
                    // The pass finished and cleared the source concurrently; nothing left to cancel.
                }
            }

            // Gives a running pass up to 30 seconds to finish before the timer and the cancel
            // event are released.
            WaitForPassToFinish(TimeSpan.FromSeconds(30));

            if (timer != null)
            {
                // Detached and disposed only after the wait; a pass finishing later still skips
                // re-arming because StopTimer set the flag.
                timer.Elapsed -= PerformAutoShipping;
                timer.Dispose();
                timer = null;
            }

            if (cancelEvent != null)
            {
                // Set before disposal so a thread waiting on it is released.
                cancelEvent.Set();
                cancelEvent.Dispose();
                cancelEvent = null;
            }

            LogHelper.LogMessage("AutoShipping has been stopped.", "", "StopAndDispose");
        }

        /// <summary>
        /// Polls isRunning until it reads 0 or the timeout passes. On a thread with a dispatcher,
        /// such as the UI thread, it pumps queued dispatcher work between checks, because workers
        /// that invoke onto that dispatcher would otherwise wait on a thread blocked here.
        /// </summary>
        private void WaitForPassToFinish(TimeSpan timeout)
        {
            // Null on a thread without a dispatcher, where a plain 50 ms sleep is used instead.
            var dispatcher = Dispatcher.FromThread(Thread.CurrentThread);
            var stopwatch = Stopwatch.StartNew();

            while (Volatile.Read(ref isRunning) == 1 && stopwatch.Elapsed < timeout)
            {
                if (dispatcher == null)
                {
                    Thread.Sleep(50);
                    continue;
                }

                // Pump the dispatcher queue so calls posted by the workers can run.
                var frame = new DispatcherFrame();

                // Background priority queues this exit request behind work posted at higher
                // priorities, so PushFrame runs that work and then returns.
                dispatcher.BeginInvoke(
                    DispatcherPriority.Background,
                    new Action(() => frame.Continue = false));

                Dispatcher.PushFrame(frame);

                // Let workers continue between flushes.
                Thread.Sleep(25);
            }

            // After a timeout, shutdown goes on while the pass may still be running.
            if (Volatile.Read(ref isRunning) == 1)
            {
                LogHelper.LogMessage(
                    $"AutoShipping did not finish within {timeout.TotalSeconds:F0}s of the stop request; " +
                    $"shutting down anyway. Shipments already sent to a carrier are unaffected.", "", "WaitForPassToFinish");
            }
        }

        /// <summary>
        /// Immutable unit of work: one ShipRequest's order numbers, the source key used in fault
        /// messages, and whether the group came from the generic cache.
        /// </summary>
        private sealed class AutoShipmentWorkItem
        {
            public AutoShipmentWorkItem(string key, List<string> orderIds, bool isAutoGeneric)
            {
                Key = key;
                OrderIds = orderIds;
                IsAutoGeneric = isAutoGeneric;
            }

            public string Key { get; }

            public List<string> OrderIds { get; }

            public bool IsAutoGeneric { get; }
        }
    }
}
