/*
 * Sends a shipment's results back to P21Cloud, choosing the route from configuration.
 * ReportResults stores the request and result in fields, checks the inputs and any existing
 * invoice number, then sends pick-ticket mode to ReportPickTicketResults and every other mode to
 * ReportTransferResults. The pick-ticket path first hands the shipment to the order notes
 * reporter. It then either updates the Shipping window through the Interactive API, or posts a
 * Shipping transaction whose header carries special instructions or mapped user defined fields,
 * plus a freight form. The transfer path builds one TransferShipping transaction with a header,
 * optional notes and an optional freight charge row. Every method except GetInstructions logs its
 * exceptions and rethrows them, apart from order-notes failures, which are only logged.
 */
using EvlaVia.Prinetra.Library.API.Models;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Prinetra.Library.API;
using EvlaVia.Prinetra.Library.API.InteractiveAPI;
using EvlaVia.Prinetra.Library.Common.Results;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using EvlaVia.Common.Helpers;
using EvlaVia.Configuration.Repository;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Globalization;
using EvlaVia.Expressions;

namespace EvlaVia.Prinetra.Library.API.Results
{
    /// <summary>
    /// Reports shipment results back to P21Cloud via Universal Transaction WebAPI.
    /// Supports two modes:
    /// - PickTicket mode: Updates SPECIAL_INSTRUCTIONS (or user defined fields) and FREIGHT_OUT on pick ticket via "Shipping" transaction.
    /// - Otherwise: Reports the shipment to the transfer via "TransferShipping" transaction.
    /// </summary>
    public class P21CloudResultsReporter
    {
        /// <summary>
        /// Writes order notes for the shipment before the pick-ticket fields are updated.
        /// ReportPickTicketResults logs and swallows any failure it raises, so a notes failure
        /// never stops the tracking and freight update.
        /// </summary>
        private OrderNotesReporter orderNotesReporter = new OrderNotesReporter();

        /// <summary>
        /// Both fields are set by ReportResults and read by GetInstructions and by the
        /// parameterless helpers. Those helpers use null-forgiving access, so they depend on
        /// ReportResults having stored non-null values first. Each call replaces the values from
        /// the previous call.
        /// </summary>
        private ShipResult? shipResult;
        private ShipRequest? shipRequest;

        /// <summary>
        /// Main entry point.
        /// Skips reporting if order already has an invoice number.
        /// Routes to Pick Ticket reporting in pick ticket mode, otherwise to Transfer reporting.
        /// </summary>
        public async Task ReportResults(ShipRequest shipRequest, ShipResult shipResult)
        {
            // These are stored before the null checks below, so an aborted call leaves the null
            // arguments in the fields. The helpers are reached only after both checks pass.
            this.shipResult = shipResult;
            this.shipRequest = shipRequest;

            try
            {
                // A null request or result is logged and returns quietly instead of throwing, so
                // the caller sees no error in these cases.
                if (shipRequest == null)
                {
                    LogHelper.LogMessage($"P21CloudResultsReporter.ReportResults: shipRequest is null. Aborting.", "", "ReportResults");
                    return;
                }

                if (shipResult == null)
                {
                    LogHelper.LogMessage($"P21CloudResultsReporter.ReportResults: shipResult is null. Aborting.", "", "ReportResults");
                    return;
                }

                // A null ParentOrder makes the invoice check below see null, which counts as
                // blank, so reporting continues. Any non-whitespace invoice number stops it.
                LogHelper.LogMessage($"P21CloudResultsReporter.ReportResults: Start. Mode={Config.ERP.Prinetra.Mode}, ParentOrderId={shipRequest.ParentOrder?.OrderId}, InvoiceNumber={shipRequest.ParentOrder?.InvoiceNumber}", "", "ReportResults");

                // Skip if invoice already issued
                if (!string.IsNullOrWhiteSpace(shipRequest.ParentOrder?.InvoiceNumber))
                {
                    LogHelper.LogMessage($"P21CloudResultsReporter.ReportResults: Invoice already exists on ParentOrder. Skipping results reporting.", "", "ReportResults");
                    return;
                }

                // Route to appropriate reporting based on ConfigMode
                if (Config.ERP.Prinetra.Mode == PrinetraConfigMode.PickTicket)
                {
                    LogHelper.LogMessage($"P21CloudResultsReporter.ReportResults: Routing to Pick Ticket reporting.", "", "ReportResults");
                    await ReportPickTicketResults(shipRequest, shipResult).ConfigureAwait(false);
                }
                else
                {
                    LogHelper.LogMessage($"P21CloudResultsReporter.ReportResults: Routing to Transfer reporting.", "", "ReportResults");
                    await ReportTransferResults(shipRequest, shipResult).ConfigureAwait(false);
                }

                LogHelper.LogMessage($"P21CloudResultsReporter.ReportResults: Completed.", "", "ReportResults");
            }
            catch (Exception ex)
            {
                // The exception is logged with its full text and rethrown with a bare throw, so
                // the caller gets the original stack trace. The inner methods also log before
                // rethrowing, so one failure can appear several times in the log.
                LogHelper.LogMessage($"P21CloudResultsReporter.ReportResults: Unhandled exception: {ex}", "", "ReportResults");
                throw;
            }
        }

        /// <summary>
        /// Reports results to Pick Ticket via SPECIAL_INSTRUCTIONS and FREIGHT_OUT fields.
        /// </summary>
        private async Task ReportPickTicketResults(ShipRequest shipRequest, ShipResult shipResult)
        {
            try
            {
                LogHelper.LogMessage($"P21CloudResultsReporter.ReportPickTicketResults: Start. ParentOrderId={shipRequest.ParentOrder?.OrderId}, Parcels={shipResult?.Parcels?.Count ?? 0}", "", "ReportPickTicketResults");

                // Report order notes first
                try
                {
                    LogHelper.LogMessage($"P21CloudResultsReporter.ReportPickTicketResults: Reporting order notes...", "", "ReportPickTicketResults");
                    // This runs first and in its own try block, so a notes failure is only logged
                    // and the field update below still runs.
                    await orderNotesReporter.Report(shipRequest, shipResult).ConfigureAwait(false);
                    LogHelper.LogMessage($"P21CloudResultsReporter.ReportPickTicketResults: Order notes reported.", "", "ReportPickTicketResults");
                }
                catch (Exception exNotes)
                {
                    LogHelper.LogMessage($"P21CloudResultsReporter.ReportPickTicketResults: Error reporting order notes: {exNotes}", "", "ReportPickTicketResults");
                }

                // This is true when any detail line of any order has a discounted price of exactly
                // zero. Example: detail prices 4.50 and 0 give true. All non-zero prices, or no
                // orders at all, give false.
                bool isUnPricedItems = shipRequest.Orders.Any(p => p.OrderDetails.Any(o => o.ItemDiscPrice == 0));
                bool isUseInteractiveAPIExclusively = Config.ERP.P21Cloud.IsUseInteractiveAPIExclusively;

                LogHelper.LogMessage($"P21CloudResultsReporter.ReportPickTicketResults: IsInteractiveAPI={Config.ERP.P21Cloud.IsInteractiveAPI}, IsUseInteractiveAPIExclusively={isUseInteractiveAPIExclusively}, IsUnPricedItems={isUnPricedItems}", "", "ReportPickTicketResults");

                // The Interactive API is used only when it is enabled and either some items are
                // unpriced or it is configured as the only path. Example: IsInteractiveAPI true,
                // exclusive false and one zero-price line take the Interactive path.
                // IsInteractiveAPI false always takes the Transaction API, whatever the other two
                // flags say.
                if (Config.ERP.P21Cloud.IsInteractiveAPI && (isUnPricedItems || isUseInteractiveAPIExclusively))
                {
                    LogHelper.LogMessage($"P21CloudResultsReporter.ReportPickTicketResults: Using Interactive API to report results.", "", "ReportPickTicketResults");
                    // This call is synchronous, and it reads the stored fields rather than the
                    // parameters. ReportResults set both to the same objects.
                    DoReportPickTicketResultsByInteractiveAPI();
                }
                else
                {
                    LogHelper.LogMessage($"P21CloudResultsReporter.ReportPickTicketResults: Using Transaction API to report results.", "", "ReportPickTicketResults");
                    await DoReportPickTicketResults().ConfigureAwait(false);
                }

                LogHelper.LogMessage($"P21CloudResultsReporter.ReportPickTicketResults: Completed.", "", "ReportPickTicketResults");
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage($"P21CloudResultsReporter.ReportPickTicketResults: Unhandled exception: {ex}", "", "ReportPickTicketResults");
                throw;
            }
        }

        /// <summary>
        /// Reports shipment details to the EVMETEC transfer using the TransferShipping transaction.
        /// </summary>
        private async Task ReportTransferResults(ShipRequest shipRequest, ShipResult shipResult)
        {
            try
            {
                // These input checks run before any repository lookup or API call, so bad input
                // fails without anything being posted.
                if (shipRequest.ParentOrder == null || string.IsNullOrWhiteSpace(shipRequest.ParentOrder.OrderId))
                {
                    throw new InvalidOperationException("A transfer number is required to report transfer shipment results.");
                }

                // The parent order id serves as the transfer number and must parse as a positive
                // decimal under the current culture. Example: "1005" passes, while "0", "-3" or
                // "T1005" throw.
                if (!decimal.TryParse(shipRequest.ParentOrder.OrderId, out decimal transferNo) || transferNo <= 0)
                {
                    throw new InvalidOperationException("The transfer number must be a positive EVMETEC transfer number.");
                }

                if (shipResult.ShipmentInformation == null)
                {
                    throw new InvalidOperationException("Shipment information is required to report transfer shipment results.");
                }

                LogHelper.LogMessage($"P21CloudResultsReporter.ReportTransferResults: Start. TransferNo={shipRequest.ParentOrder.OrderId}, Tracking={shipResult.ShipmentInformation.MasterTrackingNumber}", "", "ReportTransferResults");

                // The ship date defaults to today when none is given. A non-blank value that fails
                // to parse throws, instead of posting the default DateTime that TryParse leaves
                // behind.
                DateTime shippingDate = DateTime.Today;
                if (!string.IsNullOrWhiteSpace(shipResult.ShipmentInformation.ShipDate) && !DateTime.TryParse(shipResult.ShipmentInformation.ShipDate, out shippingDate))
                {
                    throw new InvalidOperationException("The transfer shipment ship date is invalid.");
                }

                // Matches are looked up by the shipment's service name and carrier. A match equal
                // to the order's ship-via code wins, then the first match, then the ship-via code
                // itself. Example: matches 12 and 34 with ship-via 34 give 34. Ship-via 99 gives
                // 12. With no matches, ship-via 99 is used.
                List<EvlaVia.Configuration.Models.CarrierMatchModel> carrierMatches = new CarrierMatchesRepository().GetByCarrierServiceName(shipResult.ShipmentInformation.ServiceName, shipResult.ShipmentInformation.Carrier);
                string p21CarrierId = carrierMatches.FirstOrDefault(p => p.Match == shipRequest.ParentOrder.ShipViaCode)?.Match
                    ?? carrierMatches.FirstOrDefault()?.Match
                    ?? shipRequest.ParentOrder.ShipViaCode;

                // The chosen id is sent as carrier_id, so it must parse as a positive number. A
                // non-numeric ship-via code with no carrier matches fails here.
                if (!decimal.TryParse(p21CarrierId, out decimal carrierId) || carrierId <= 0)
                {
                    throw new InvalidOperationException("A valid EVMETEC carrier ID or carrier service match is required for transfer shipping.");
                }

                // One TransferShipping transaction holds up to three data elements: the header
                // form, an optional notes list and an optional freight list.
                var transferRequest = new TransactionRequest
                {
                    Name = "TransferShipping"
                };
                var transferTransaction = new Transaction();
                transferRequest.Transactions.Add(transferTransaction);

                // The header form is keyed by transfer_shipment_no and carries only the edits
                // added to the row below.
                var header = new DataElement
                {
                    Name = "TABPAGE_1.tp_1_dw_1",
                    Type = "Form",
                    Keys = new List<string> { "transfer_shipment_no" }
                };
                var headerRow = new Row();
                // Numbers and dates are written with the invariant culture, so the text sent does
                // not depend on the host locale. Period is the ship month and year_for_period is
                // its year; a ship date in March gives period 3.
                headerRow.Edits.Add(new Edit { Name = "transfer_no", Value = transferNo.ToString(CultureInfo.InvariantCulture) });
                headerRow.Edits.Add(new Edit { Name = "carrier_id", Value = carrierId.ToString(CultureInfo.InvariantCulture) });
                // A missing tracking number is sent as an empty string, not null.
                headerRow.Edits.Add(new Edit { Name = "carrier_tracking_no", Value = shipResult.ShipmentInformation.MasterTrackingNumber ?? "" });
                headerRow.Edits.Add(new Edit { Name = "shipping_date", Value = shippingDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) });
                headerRow.Edits.Add(new Edit { Name = "period", Value = shippingDate.Month.ToString(CultureInfo.InvariantCulture) });
                headerRow.Edits.Add(new Edit { Name = "year_for_period", Value = shippingDate.Year.ToString(CultureInfo.InvariantCulture) });

                // Transfer header user defined fields are taken from the configured field mappings.
                P21CloudUserDefinedFieldRepository userDefinedFieldRepository = new();
                foreach (P21CloudUserDefinedField userDefinedField in userDefinedFieldRepository.GetAll())
                {
                    // Only mappings whose P21Cloud field starts with ufc_transfer_hdr_ud_, in any
                    // letter case, belong on the transfer header. All other mappings, and blank
                    // field names, are skipped.
                    if (string.IsNullOrWhiteSpace(userDefinedField.P21CloudField) || !userDefinedField.P21CloudField.StartsWith("ufc_transfer_hdr_ud_", StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    // The mapped EvlaVia field is evaluated as a formula against the request and
                    // the result. A blank result adds no edit, so that field is not sent.
                    string udfValue = FormulaHelper.GetStringResult(userDefinedField.EvlaViaField, shipRequest, shipResult);
                    if (!string.IsNullOrWhiteSpace(udfValue))
                    {
                        headerRow.Edits.Add(new Edit { Name = userDefinedField.P21CloudField, Value = udfValue });
                    }
                }

                // The row is added after the loop so it carries every edit, including the user
                // defined fields.
                header.Rows.Add(headerRow);
                transferTransaction.DataElements.Add(header);

                // Notes are added only when shipment data reporting is configured as Instructions.
                // The check compares against the enum member's name as a case-sensitive string.
                if (Config.ERP.P21Cloud.OrderOptions.OrderProcessing.ShipmentDataReporting.Type == ShipmentDataReportingType.Instructions.ToString())
                {
                    var notes = new DataElement
                    {
                        Name = "TABPAGE_3.tp_3_dw_3",
                        Type = "List",
                        Keys = new List<string> { "note_id" }
                    };
                    var noteRow = new Row();
                    noteRow.Edits.Add(new Edit { Name = "topic", Value = "Shipment Tracking" });
                    // The note text is the GetInstructions summary followed by a tracking line and
                    // a freight line. A null tracking number leaves the Tracking line empty,
                    // because string concatenation treats null as empty.
                    noteRow.Edits.Add(new Edit { Name = "note", Value = GetInstructions() + Environment.NewLine + "Tracking: " + shipResult.ShipmentInformation.MasterTrackingNumber + Environment.NewLine + "Freight: " + Convert.ToString(shipResult.ShipmentInformation.ErpFreightCharge, CultureInfo.InvariantCulture) });
                    notes.Rows.Add(noteRow);
                    transferTransaction.DataElements.Add(notes);
                }

                // Freight charge is reported only when a charge item id is configured.
                string freightChargeItemId = Config.ERP.P21Cloud.TransferFreightChargeItemId;
                // A blank item id skips the freight list entirely and logs that freight is not
                // reported.
                if (!string.IsNullOrWhiteSpace(freightChargeItemId))
                {
                    var freight = new DataElement
                    {
                        Name = "TABPAGE_2.tp_2_dw_2",
                        Type = "List"
                    };
                    var freightRow = new Row();
                    freightRow.Edits.Add(new Edit { Name = "charge_item_id", Value = freightChargeItemId });
                    // The amount is formatted with the invariant culture, so it always uses a
                    // period as the decimal separator.
                    freightRow.Edits.Add(new Edit { Name = "charge_amount", Value = Convert.ToString(shipResult.ShipmentInformation.ErpFreightCharge, CultureInfo.InvariantCulture) });
                    freight.Rows.Add(freightRow);
                    transferTransaction.DataElements.Add(freight);
                }
                else
                {
                    LogHelper.LogMessage($"P21CloudResultsReporter.ReportTransferResults: Freight charge reporting disabled; configure P21CloudTransferFreightChargeItemId to enable it.", "", "ReportTransferResults");
                }

                var client = new P21CloudClient();
                LogHelper.LogMessage($"P21CloudResultsReporter.ReportTransferResults: Posting transaction to P21Cloud API (TransferShipping)...", "", "ReportTransferResults");
                TransactionResult? transferResult = null;
                // Transport errors are logged here and rethrown, and the outer catch logs them a
                // second time.
                try
                {
                    transferResult = await client.PostTransactionApi<TransactionRequest, TransactionResult>("uiserver0/api/v2/transaction", transferRequest, true).ConfigureAwait(false);
                }
                catch (Exception apiEx)
                {
                    LogHelper.LogMessage($"P21CloudResultsReporter.ReportTransferResults: API call failed: {apiEx}", "", "ReportTransferResults");
                    throw;
                }

                // A null response counts as a failure.
                if (transferResult == null)
                {
                    throw new InvalidOperationException("TransferShipping returned no transaction result.");
                }

                LogHelper.LogMessage($"P21CloudResultsReporter.ReportTransferResults: API result - Succeeded={transferResult.Summary?.Succeeded}, Failed={transferResult.Summary?.Failed}", "", "ReportTransferResults");

                // Success needs a summary with no failures and at least one success. Example:
                // Succeeded=1, Failed=0 passes. Succeeded=0, Failed=0, or a missing summary,
                // throws with the server messages joined by newlines.
                if (transferResult.Summary == null || transferResult.Summary.Failed > 0 || transferResult.Summary.Succeeded == 0)
                {
                    throw new InvalidOperationException("TransferShipping did not succeed: " + string.Join(Environment.NewLine, transferResult.Messages ?? new List<string>()));
                }

                LogHelper.LogMessage($"P21CloudResultsReporter.ReportTransferResults: Completed.", "", "ReportTransferResults");
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage($"P21CloudResultsReporter.ReportTransferResults: Unhandled exception: {ex}", "", "ReportTransferResults");
                throw;
            }
        }

        /// <summary>
        /// Reports tracking and freight to Pick Ticket using P21Cloud Interactive Windows API.
        /// </summary>
        private void DoReportPickTicketResultsByInteractiveAPI()
        {
            try
            {
                // The window targets the Shipping window's Shipment tab and uses the stored parent
                // order id as the pick ticket number. It reads the stored fields, so it works only
                // after ReportResults has set them.
                var window = new InteractiveWindow
                {
                    WindowName = "Shipping",
                    KeyFieldName = "pick_ticket_no",
                    KeyFieldValue = shipRequest!.ShipmentInformation!.ParentOrderId,
                    TabName = "Shipment"
                };

                var instructions = GetInstructions();
                // There are four changes: the tracking number, the instructions, the
                // create-invoice flag and the freight out value on the Out Freight tab. The
                // instructions are appended to the existing value rather than replacing it. The
                // flag is sent as lowercase true or false.
                window.Changes = new List<ChangeData>
                {
                    new ChangeData { TabName = "Shipment", FieldName = "tracking_no", FieldValue = shipResult!.ShipmentInformation!.MasterTrackingNumber },
                    new ChangeData { TabName = "Shipment", FieldName = "instructions", FieldValue = instructions, IsAppendValue = true },
                    new ChangeData { TabName = "Shipment", FieldName = "create_invoice", FieldValue = Config.ERP.P21Cloud.IsCreateInvoice.ToString().ToLower()},
                    new ChangeData { TabName = "Out Freight", FieldName = "freight_out", FieldValue = shipResult.ShipmentInformation.ErpFreightCharge.ToString() }
                };

                string interactiveApiPassword = Config.ERP.P21Cloud.InteractiveAPIPassword;
                // A password stored with an enc_ prefix is decrypted after that text is removed;
                // any other value is used as is. Replace removes every occurrence of enc_, not
                // only the leading one.
                if (!string.IsNullOrWhiteSpace(interactiveApiPassword) && interactiveApiPassword.StartsWith("enc_"))
                {
                    try
                    {
                        interactiveApiPassword = EncryptionHelper.Decrypt(interactiveApiPassword.Replace("enc_", ""));
                    }
                    catch (Exception exDecrypt)
                    {
                        // A decryption failure is logged with its own message and rethrown, so no
                        // window update is attempted.
                        LogHelper.LogMessage($"P21CloudResultsReporter.DoReportPickTicketResultsByInteractiveAPI: Password decryption failed: {exDecrypt}", "", "DoReportPickTicketResultsByInteractiveAPI");
                        throw;
                    }
                }

                LogHelper.LogMessage($"P21CloudResultsReporter.DoReportPickTicketResultsByInteractiveAPI: Updating Interactive Window. ParentOrderId={shipRequest!.ShipmentInformation!.ParentOrderId}, Tracking={shipResult!.ShipmentInformation!.MasterTrackingNumber}, CreateInvoice={Config.ERP.P21Cloud.IsCreateInvoice}, FreightOut={shipResult.ShipmentInformation.ErpFreightCharge}", "", "DoReportPickTicketResultsByInteractiveAPI");

                // This call runs synchronously, and any error it raises is logged by the catch
                // below and rethrown.
                InteractiveApiHelper.UpdateWindow(Config.ERP.P21Cloud.P21URL, Config.ERP.P21Cloud.InteractiveAPIUsername, interactiveApiPassword, window);

                LogHelper.LogMessage($"P21CloudResultsReporter.DoReportPickTicketResultsByInteractiveAPI: Update completed.", "", "DoReportPickTicketResultsByInteractiveAPI");
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage($"P21CloudResultsReporter.DoReportPickTicketResultsByInteractiveAPI: Unhandled exception: {ex}", "", "DoReportPickTicketResultsByInteractiveAPI");
                throw;
            }
        }

        /// <summary>
        /// Reports tracking and freight to Pick Ticket using P21Cloud Transaction API.
        /// Choice of SpecialInstructions or UserDefinedFields based on config.
        /// </summary>
        private async Task DoReportPickTicketResults()
        {
            // This is declared outside the try so the catch can name which reporting path failed.
            // It stays empty if the failure happens before a branch is chosen.
            string messagingType = "";
            try
            {
                string reportingType = Config.ERP.P21Cloud.OrderOptions.OrderProcessing.ShipmentDataReporting.Type;
                LogHelper.LogMessage($"P21CloudResultsReporter.DoReportPickTicketResults: Start. Configured Type={reportingType}", "", "DoReportPickTicketResults");

                // Only the Instructions value selects the special-instructions transaction. Every
                // other configured value, including blank or unknown ones, falls through to user
                // defined fields.
                if (reportingType == ShipmentDataReportingType.Instructions.ToString())
                {
                    messagingType = "ReportSpecialInstructions";
                    LogHelper.LogMessage($"P21CloudResultsReporter.DoReportPickTicketResults: Using Special Instructions reporting.", "", "DoReportPickTicketResults");
                    await ReportPickTicketSpecialInstructions().ConfigureAwait(false);
                }
                else
                {
                    messagingType = "ReportUserDefinedFields";
                    LogHelper.LogMessage($"P21CloudResultsReporter.DoReportPickTicketResults: Using User Defined Fields reporting.", "", "DoReportPickTicketResults");
                    await ReportPickTicketUserDefinedFields().ConfigureAwait(false);
                }

                LogHelper.LogMessage($"P21CloudResultsReporter.DoReportPickTicketResults: Completed.", "", "DoReportPickTicketResults");
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage($"P21CloudResultsReporter.DoReportPickTicketResults: Error in {messagingType}: {ex}", "", "DoReportPickTicketResults");
                throw;
            }
        }

        /// <summary>
        /// Builds the multi-line shipment summary used as the pick ticket instructions and as the
        /// transfer note. The ship date is the result's own text when present, otherwise today in
        /// the current culture's short date format. Example: three parcels weighing 10, 12.5 and
        /// 7.5 give Qty: 3 and a weight total of 30 lb.
        /// </summary>
        private string GetInstructions()
        {
            string shipDate = DateTime.Now.ToShortDateString();
            if (!string.IsNullOrWhiteSpace(shipResult!.ShipmentInformation!.ShipDate))
            {
                shipDate = shipResult.ShipmentInformation.ShipDate;
            }

            string instructions = $"Ship Date: {shipDate}   Qty: {shipResult.Parcels.Count}   Weight: {shipResult.Parcels.Sum(p => p.ParActualWeight)} lb";
            instructions += Environment.NewLine + $"Carrier Service: {shipResult.ShipmentInformation.Carrier} {shipResult.ShipmentInformation.ServiceName}";

            // A Multi-PT line is added only when more than one order shipped together, listing
            // their ids separated by slashes. Example: orders A1 and B2 give Multi-PT: A1/B2.
            if (shipRequest!.Orders.Count > 1)
            {
                instructions += Environment.NewLine + "Multi-PT: " + string.Join("/", shipRequest.Orders.Select(p => p.OrderId).ToArray());
            }

            return instructions;
        }

        /// <summary>
        /// Reports to Pick Ticket.SPECIAL_INSTRUCTIONS and Pick Ticket.FREIGHT_OUT.
        /// </summary>
        private async Task ReportPickTicketSpecialInstructions()
        {
            try
            {
                var instructions = GetInstructions();

                LogHelper.LogMessage($"P21CloudResultsReporter.ReportPickTicketSpecialInstructions: Start. PickTicketNo={shipRequest!.ParentOrder?.OrderId}, Tracking={shipResult!.ShipmentInformation?.MasterTrackingNumber}", "", "ReportPickTicketSpecialInstructions");

                // One Shipping transaction holds two forms, each keyed by pick_ticket_no. The
                // header form carries the instructions and tracking number, and the freight tab
                // form carries freight_out.
                var transactionRequest = new TransactionRequest
                {
                    Name = "Shipping"
                };
                var transaction = new Transaction();
                transactionRequest.Transactions.Add(transaction);

                var dataElement1 = new DataElement
                {
                    Name = "TABPAGE_1.tp_1_dw_1",
                    Type = "Form",
                    Keys = new List<string> { "pick_ticket_no" }
                };
                var row = new Row();
                // Null ids, instructions and tracking numbers are sent as empty strings.
                row.Edits.Add(new Edit { Name = "pick_ticket_no", Value = shipRequest!.ParentOrder!.OrderId ?? "" });
                row.Edits.Add(new Edit { Name = "instructions", Value = instructions ?? "" });
                row.Edits.Add(new Edit { Name = "tracking_no", Value = shipResult!.ShipmentInformation!.MasterTrackingNumber ?? "" });
                dataElement1.Rows.Add(row);
                transaction.DataElements.Add(dataElement1);

                var dataElement2 = new DataElement
                {
                    Name = "TABPAGE_FREIGHT.tabpage_freight",
                    Type = "Form",
                    Keys = new List<string> { "pick_ticket_no" }
                };
                var row2 = new Row();
                // The freight goes in its own form on the freight tab and is formatted with the
                // invariant culture.
                row2.Edits.Add(new Edit { Name = "freight_out", Value = Convert.ToString(shipResult.ShipmentInformation.ErpFreightCharge, CultureInfo.InvariantCulture) });
                dataElement2.Rows.Add(row2);
                transaction.DataElements.Add(dataElement2);

                var client = new P21CloudClient();
                LogHelper.LogMessage($"P21CloudResultsReporter.ReportPickTicketSpecialInstructions: Posting transaction to P21Cloud API (Shipping)...", "", "ReportPickTicketSpecialInstructions");

                TransactionResult? postRes = null;
                try
                {
                    postRes = await client.PostTransactionApi<TransactionRequest, TransactionResult>("uiserver0/api/v2/transaction", transactionRequest, true).ConfigureAwait(false);
                }
                catch (Exception apiEx)
                {
                    LogHelper.LogMessage($"P21CloudResultsReporter.ReportPickTicketSpecialInstructions: API call failed: {apiEx}", "", "ReportPickTicketSpecialInstructions");
                    throw;
                }

                // A null response throws. Otherwise only a summary with Failed above zero raises.
                // In that case the first server message is logged and all of them go into the
                // exception text.
                if (postRes == null)
                {
                    LogHelper.LogMessage($"P21CloudResultsReporter.ReportPickTicketSpecialInstructions: API returned null result.", "", "ReportPickTicketSpecialInstructions");
                    throw new InvalidOperationException("Shipping returned no transaction result.");
                }
                else
                {
                    LogHelper.LogMessage($"P21CloudResultsReporter.ReportPickTicketSpecialInstructions: API result - Succeeded={postRes.Summary?.Succeeded}, Failed={postRes.Summary?.Failed}", "", "ReportPickTicketSpecialInstructions");
                    if (postRes.Summary != null && postRes.Summary.Failed > 0)
                    {
                        LogHelper.LogMessage($"P21CloudResultsReporter.ReportPickTicketSpecialInstructions: Failure message: {postRes.Messages?.FirstOrDefault() ?? string.Empty}", "", "ReportPickTicketSpecialInstructions");
                        throw new InvalidOperationException("Shipping did not succeed: " + string.Join(Environment.NewLine, postRes.Messages ?? new List<string>()));
                    }
                }

                LogHelper.LogMessage($"P21CloudResultsReporter.ReportPickTicketSpecialInstructions: Completed.", "", "ReportPickTicketSpecialInstructions");
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage($"P21CloudResultsReporter.ReportPickTicketSpecialInstructions: Unhandled exception: {ex}", "", "ReportPickTicketSpecialInstructions");
                throw;
            }
        }

        /// <summary>
        /// Reports using P21Cloud User Defined Fields. Uses a mapping table (P21CloudUserDefinedFields) to map
        /// P21Cloud UDF names to EvlaVia expression names. If an expression yields no value,
        /// that UDF update is skipped.
        /// </summary>
        private async Task ReportPickTicketUserDefinedFields()
        {
            try
            {
                LogHelper.LogMessage($"P21CloudResultsReporter.ReportPickTicketUserDefinedFields: Start. PickTicketNo={shipRequest!.ParentOrder?.OrderId}, Tracking={shipResult!.ShipmentInformation?.MasterTrackingNumber}", "", "ReportPickTicketUserDefinedFields");

                var transactionRequest = new TransactionRequest
                {
                    Name = "Shipping"
                };
                var transaction = new Transaction();
                transactionRequest.Transactions.Add(transaction);

                var dataElement1 = new DataElement
                {
                    Name = "TABPAGE_1.tp_1_dw_1",
                    Type = "Form",
                    Keys = new List<string> { "pick_ticket_no" }
                };
                var row = new Row();
                row.Edits.Add(new Edit { Name = "pick_ticket_no", Value = shipRequest!.ParentOrder!.OrderId ?? "" });
                row.Edits.Add(new Edit { Name = "tracking_no", Value = shipResult!.ShipmentInformation!.MasterTrackingNumber ?? "" });

                // Unlike the transfer path, every mapping is applied here; there is no field-name
                // prefix filter.
                P21CloudUserDefinedFieldRepository repo = new P21CloudUserDefinedFieldRepository();
                List<P21CloudUserDefinedField> udfSettings = repo.GetAll();

                int appliedUdfCount = 0;
                foreach (P21CloudUserDefinedField field in udfSettings)
                {
                    string evlaviaField = field.EvlaViaField;
                    // Each mapping's EvlaVia field is evaluated as a formula, and only non-blank
                    // results add an edit and are counted. The log therefore shows how many fields
                    // were actually sent. Example: three mappings with one blank result log
                    // Applied 2.
                    string value = FormulaHelper.GetStringResult(evlaviaField, shipRequest, shipResult);

                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        row.Edits.Add(new Edit { Name = field.P21CloudField ?? "", Value = value ?? "" });
                        appliedUdfCount += 1;
                    }
                }

                LogHelper.LogMessage($"P21CloudResultsReporter.ReportPickTicketUserDefinedFields: Applied {appliedUdfCount} user-defined fields.", "", "ReportPickTicketUserDefinedFields");

                // The row is attached only after the loop so it carries every mapped field.
                dataElement1.Rows.Add(row);
                transaction.DataElements.Add(dataElement1);

                var dataElement2 = new DataElement
                {
                    Name = "TABPAGE_FREIGHT.tabpage_freight",
                    Type = "Form",
                    Keys = new List<string> { "pick_ticket_no" }
                };
                var row2 = new Row();
                // The freight is sent the same way as in the special-instructions transaction: its
                // own freight-tab form, formatted with the invariant culture.
                row2.Edits.Add(new Edit { Name = "freight_out", Value = Convert.ToString(shipResult.ShipmentInformation.ErpFreightCharge, CultureInfo.InvariantCulture) });
                dataElement2.Rows.Add(row2);
                transaction.DataElements.Add(dataElement2);

                var client = new P21CloudClient();
                LogHelper.LogMessage($"P21CloudResultsReporter.ReportPickTicketUserDefinedFields: Posting transaction to P21Cloud API (Shipping)...", "", "ReportPickTicketUserDefinedFields");

                TransactionResult? udfRes = null;
                try
                {
                    udfRes = await client.PostTransactionApi<TransactionRequest, TransactionResult>("uiserver0/api/v2/transaction", transactionRequest, true).ConfigureAwait(false);
                }
                catch (Exception apiEx)
                {
                    LogHelper.LogMessage($"P21CloudResultsReporter.ReportPickTicketUserDefinedFields: API call failed: {apiEx}", "", "ReportPickTicketUserDefinedFields");
                    throw;
                }

                // This raises only when the summary reports failures, joining the server messages
                // into the exception text.
                if (udfRes?.Summary != null && udfRes.Summary.Failed > 0)
                {
                    throw new InvalidOperationException("Shipping did not succeed: " + string.Join(Environment.NewLine, udfRes.Messages ?? new List<string>()));
                }

                LogHelper.LogMessage($"P21CloudResultsReporter.ReportPickTicketUserDefinedFields: Completed.", "", "ReportPickTicketUserDefinedFields");
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage($"P21CloudResultsReporter.ReportPickTicketUserDefinedFields: Unhandled exception: {ex}", "", "ReportPickTicketUserDefinedFields");
                throw;
            }
        }
    }
}
