/*
 * Writes a shipment's results back to the ERP unless the parent order already has an invoice
 * number. ReportResults stores the request and result in fields, and DoReportResults reads them
 * and picks a path from the configured Prinetra mode. In pick-ticket mode it reports order notes
 * once, then inserts detail lines and updates the pick ticket for each order; otherwise it updates
 * each transfer order. Failures are rethrown, with entity validation errors merged into one
 * message. Concurrent calls on one instance would overwrite each other's stored request and
 * result.
 */
using System;
using System.Data.Entity.Validation;
using System.Linq;
using System.Threading.Tasks;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Common;
using EvlaVia.Common.Enums;
using EvlaVia.Expressions;
using EvlaVia.Prinetra.Library.Common;
using EvlaVia.Prinetra.Library.Common.Results;
using EvlaVia.Prinetra.Library.Repository;
using EvlaVia.Prinetra.Library.Repository.PickTicket;
using EvlaVia.Prinetra.Library.Repository.Transfer;
using EVMETEC.UI.Service.Model;
using EVMETEC;

namespace EvlaVia.Prinetra.Library.Results
{
    public class PrinetraResultsReporter
    {
        public async Task ReportResults(ShipRequest shipRequest, ShipResult shipResult)
        {
            this.shipResult = shipResult;
            this.shipRequest = shipRequest;

            // An invoice number that is empty or only whitespace counts as none, so reporting
            // continues.
            if (!string.IsNullOrWhiteSpace(shipRequest.ParentOrder.InvoiceNumber))
                return;

            try
            {
                await DoReportResults();
            }
            catch(DbEntityValidationException e)
            {
                // Error messages from every failing entity are joined, one per line, into a single
                // plain Exception; with no errors listed, the inner exception is thrown if there
                // is one.
                if(e.EntityValidationErrors != null && e.EntityValidationErrors.Count() > 0)
                {
                    string message = string.Empty;

                    foreach(var entityValidationErrors in e.EntityValidationErrors)
                    {
                        foreach(var validationError in entityValidationErrors.ValidationErrors)
                        {
                            message += validationError.ErrorMessage + Environment.NewLine;
                        }
                    }

                    throw new Exception(message);
                }
                else
                {
                    throw e.InnerException ?? e;
                }
            }
            catch(Exception e)
            {
                // Throws the inner exception when there is one, otherwise the caught exception
                // itself.
                throw e.InnerException ?? e;
            }
        }

        private async Task DoReportResults()
        {
            LogHelper.LogMessage("--------------------------------- Reporting Results To Prophet 21 Started ------------------------");

            // Notes are reported once for the whole shipment, before the per-order loop.
            if (Config.ERP.Prinetra.Mode == PrinetraConfigMode.PickTicket)
                await orderNotesReporter.Report(shipRequest, shipResult);

            foreach (Order order in shipRequest.Orders)
            {
                if (Config.ERP.Prinetra.Mode == PrinetraConfigMode.PickTicket)
                {
                    // For each order, detail lines are inserted before the pick ticket is updated.
                    clipperShipReturnRepository.InsertDetailLines(order, shipRequest, shipResult);
                    pickTicketRepository.UpdateOrder(order, shipResult);
                }
                else // SO_TO Mode
                {
                    // Any mode other than PickTicket takes this branch.
                    transferOrderRepository.UpdateOrder(order, shipRequest, shipResult);
                }
            }
            LogHelper.LogMessage("--------------------------------- Reporting Results To Prophet 21 Ended ------------------------");

        }

        /// <summary>
        /// Created with the reporter and reused by every call on this instance.
        /// </summary>
        private OrderNotesReporter orderNotesReporter = new OrderNotesReporter();
        private PickTicketRepository pickTicketRepository = new PickTicketRepository();
        private ClipperShipReturnRepository clipperShipReturnRepository = new ClipperShipReturnRepository();
        private TransferOrderRepository transferOrderRepository = new TransferOrderRepository();
        /// <summary>
        /// Set by ReportResults before DoReportResults reads them.
        /// </summary>
        private ShipResult shipResult;
        private ShipRequest shipRequest;
    }
}
