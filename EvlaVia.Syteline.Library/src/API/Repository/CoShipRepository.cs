/*
 * Changes or deletes customer-order shipment rows by posting single-change requests to SLCoShips.
 * Both methods identify the row by the same five key properties, CoNum, ShipDate, CoLine,
 * CoRelease and DateSeq, each sent with Modified false. UpdateCoShip uses Action 2 and adds either
 * cleared or filled shipment columns, while DeleteCoShip uses Action 4 and sends the keys alone.
 * Outcomes are only logged, and any exception is caught, logged together with the inputs and not
 * rethrown, so callers get no signal of failure.
 */
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Syteline.Library.API.Helpers;
using EvlaVia.Syteline.Library.API.Models.Update;
using System;
using System.Collections.Generic;
using System.Dynamic;

namespace EvlaVia.Syteline.Library.API.Repository
{
    /// <summary>
    /// Not derived from OrderRepository: it handles no freight and exposes its own two operations.
    /// </summary>
    internal class CoShipRepository
    {
        /// <summary>
        /// Shared by both methods for the life of the instance.
        /// </summary>
        SytelineCloudHelper sytelineCloudHelper = new SytelineCloudHelper();
        /// <summary>
        /// Voids or fills the shipment link on one order shipment row; shipmentId and shipmentLine
        /// are read only when isVoid is false.
        /// </summary>
        public void UpdateCoShip(Order order, decimal? shipmentId, string shipmentLine, DateTime shipDate, string coLine, string coRelease, string dateSeq, bool isVoid = false)
        {
            try
            {
                RequestModel requestContent = new RequestModel();

                // Action 2 with UpdateLocking 1, the same pair CustomerOrderRepository sends for
                // its update.
                Change change = new Change
                {
                    Action = 2,
                    UpdateLocking = 1,
                    Properties = new List<Property>
                    {
                        new Property
                        {
                            // These five keys are sent unmodified to identify the row, and
                            // DeleteCoShip sends the identical set. ShipDate uses a four-digit
                            // year, a two-digit month and day, a space, then 24-hour time with
                            // seconds, so any milliseconds in shipDate are dropped.
                            Name = "CoNum",
                            Value = order.OrderId,
                            Modified = false
                        },
                        new Property
                        {
                            Name = "ShipDate",
                            Value = shipDate.ToString("yyyyMMdd HH:mm:ss"),
                            Modified = false
                        },
                        new Property
                        {
                            Name = "CoLine",
                            Value = coLine,
                            Modified = false
                        },
                        new Property
                        {
                            Name = "CoRelease",
                            Value = coRelease,
                            Modified = false
                        },
                        new Property
                        {
                            Name = "DateSeq",
                            Value = dateSeq,
                            Modified = false
                        }
                    }
                };

                // A void adds three properties, ShipmentId, QtyInvoiced and QtyShipped, each with
                // a null Value and Modified true. IsNull keeps its default of false, and
                // shipmentId and shipmentLine are ignored on this path.
                if (isVoid)
                {
                    change.Properties.Add(new Property
                    {
                        Name = "ShipmentId",
                        Value = null,
                        Modified = true
                    });

                    change.Properties.Add(new Property
                    {
                        Name = "QtyInvoiced",
                        Value = null,
                        Modified = true
                    });

                    change.Properties.Add(new Property
                    {
                        Name = "QtyShipped",
                        Value = null,
                        Modified = true
                    });
                }
                else
                {
                    // shipmentId is a nullable decimal: Nullable ToString gives an empty string
                    // when it has no value, and otherwise the decimal as current-culture text, for
                    // example 1042m becomes "1042".
                    change.Properties.Add(new Property
                    {
                        Name = "ShipmentId",
                        Value = shipmentId.ToString(),
                        Modified = true
                    });

                    change.Properties.Add(new Property
                    {
                        Name = "ShipmentLine",
                        Value = shipmentLine,
                        Modified = true
                    });

                    // ShipmentSeq takes the same shipmentLine value as ShipmentLine, so after a
                    // non-void update both columns hold the same text.
                    change.Properties.Add(new Property
                    {
                        Name = "ShipmentSeq",
                        Value = shipmentLine,
                        Modified = true
                    });

                    // ByCons is written as the literal "0" on every non-void update.
                    change.Properties.Add(new Property
                    {
                        Name = "ByCons",
                        Value = "0",
                        Modified = true
                    });
                }

                // Each request carries exactly one change, so each call touches one row.
                requestContent.Changes = new List<Change> { change };

                var result = sytelineCloudHelper.Post("SLCoShips", requestContent);

                // On a failed call the method returns without parsing; the reply is read only
                // after a successful call.
                if (!result.IsSucceeded)
                {
                    LogHelper.LogMessage($"UpdateCoShip: API Call Failed", "", "UpdateCoShip");
                    return;
                }

                var jsonResult = Newtonsoft.Json.JsonConvert.DeserializeObject<Models.Update.ResponseModel>(result.Message.ToString());

                // A null parse result and Success false both fall through to the same failure log,
                // which records no detail from the reply.
                if (jsonResult != null && jsonResult.Success)
                {
                    LogHelper.LogMessage($"UpdateCoShip: CoShip has been updated.", "", "UpdateCoShip");
                }
                else
                {
                    LogHelper.LogMessage($"UpdateCoShip Failed", "", "UpdateCoShip");
                }
            }
            catch (Exception ex)
            {
                // Catches anything thrown while building, posting or parsing. It logs a short
                // marker, then the inputs with the full exception text, and does not rethrow.
                LogHelper.LogMessage($"UpdateCoShip Exception", "", "UpdateCoShip");
                LogHelper.LogMessage($"Order: {order.OrderId}, shipmentId: {shipmentId}, shipmentLine: {shipmentLine}, shipDate: {shipDate}, coLine: {coLine}, coRelease: {coRelease}, dateSeq:{dateSeq} {Environment.NewLine}" + ex.ToString(), "", "UpdateCoShip");
            }
        }

        /// <summary>
        /// Removes one order shipment row, identified by the same five keys UpdateCoShip uses; no
        /// other columns are sent.
        /// </summary>
        public void DeleteCoShip(Order order, DateTime shipDate, string coLine, string coRelease, string dateSeq)
        {
            try
            {
                RequestModel requestContent = new RequestModel();

                // Action 4 marks the change as a delete, the same value
                // ShipmentRepository.DeleteShipment uses.
                Change change = new Change
                {
                    Action = 4,
                    UpdateLocking = 1,
                    Properties = new List<Property>
                    {
                        new Property
                        {
                            Name = "CoNum",
                            Value = order.OrderId,
                            Modified = false
                        },
                        new Property
                        {
                            Name = "ShipDate",
                            Value = shipDate.ToString("yyyyMMdd HH:mm:ss"),
                            Modified = false
                        },
                        new Property
                        {
                            Name = "CoLine",
                            Value = coLine,
                            Modified = false
                        },
                        new Property
                        {
                            Name = "CoRelease",
                            Value = coRelease,
                            Modified = false
                        },
                        new Property
                        {
                            Name = "DateSeq",
                            Value = dateSeq,
                            Modified = false
                        }
                    }
                };

                requestContent.Changes = new List<Change> { change };

                // Posts to the same SLCoShips target as UpdateCoShip.
                var result = sytelineCloudHelper.Post("SLCoShips", requestContent);

                if (!result.IsSucceeded)
                {
                    LogHelper.LogMessage($"DeleteCoShip: API Call Failed", "", "DeleteCoShip");
                    return;
                }

                var jsonResult = Newtonsoft.Json.JsonConvert.DeserializeObject<Models.Update.ResponseModel>(result.Message.ToString());

                if (jsonResult != null && jsonResult.Success)
                {
                    LogHelper.LogMessage($"DeleteCoShip: CoShip has been deleted.", "", "DeleteCoShip");
                }
                else
                {
                    LogHelper.LogMessage($"DeleteCoShip Failed", "", "DeleteCoShip");
                }
            }
            catch (Exception ex)
            {
                // Handled the same way as in UpdateCoShip: logged with the inputs and never
                // rethrown.
                LogHelper.LogMessage($"DeleteCoShip Exception", "", "DeleteCoShip");
                LogHelper.LogMessage($"Order: {order.OrderId}, shipDate: {shipDate}, coLine: {coLine}, coRelease: {coRelease}, dateSeq:{dateSeq} {Environment.NewLine}" + ex.ToString(), "", "DeleteCoShip");
            }
        }
    }
}
