/*
 * Loads an order from a pick-ticket number typed as text and decides whether it may ship, alone or
 * together with a parent order already in the shipment. LoadByPickTicket parses the text, asks the
 * inherited orderRepository, then passes the result through ValidateOrder, which ends with
 * ValidateForMultiOrderShipment. Rejections are not thrown. They come back as an Order with
 * IsAllowShipment false and LoadError set, and any exception from loading or validating is logged
 * and turned into such an order as well.
 */
using Newtonsoft.Json;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Helpers;
using EvlaVia.Helpers;
using EvlaVia.Prinetra.Library.API;
using System;

namespace EvlaVia.P21Cloud.Library.API
{
    public class P21CloudOrderManager: BaseP21CloudOrderManager
    {
        public Order LoadByPickTicket(string orderId, Order parentOrder = null)
        {
            Order order;

            decimal pickTicketNumber;
            // Text that is not a number, such as an empty box, is rejected before any repository
            // call.
            if (!decimal.TryParse(orderId, out pickTicketNumber))
            {
                return InvalidOrder("Number Entered is invalid.");
            }

            try
            {
                order = orderRepository.LoadByPickTicket(pickTicketNumber);
                
                return ValidateOrder(order, parentOrder);
            }
            catch(Exception ex)
            {
                // The full exception text goes to the log, while the caller only sees the message
                // inside the returned order.
                LogHelper.LogMessage(ex.ToString(), "", nameof(LoadByPickTicket));

                return InvalidOrder(ex.Message);
            }
        }

        private Order ValidateOrder(Order order, Order parentOrder = null)
        {
            // Outside PickTicket mode the order is returned exactly as loaded, even when it is
            // null. All checks below apply to pick tickets only.
            if(Config.ERP.Prinetra.Mode != Common.Enums.PrinetraConfigMode.PickTicket)
            {
                return order;

            }

            if (order == null)
            {
                return InvalidOrder("Pick Ticket is not found.");
            }

            // An invoiced pick ticket is refused unless the P21Cloud shipment setting allows
            // invoiced tickets to ship.
            if (!string.IsNullOrWhiteSpace(order.InvoiceNumber) &&  !Config.ERP.P21Cloud.OrderOptions.OrderProcessing.ShipmentProcessing.IsAllowInvoicedPickTicketsToShip)
            {
                return InvalidOrder("Order has been already invoiced.");
            }

            // HoldStatusNotification is compared with the enum value's name as a string. Only the
            // WarningNotAllowingShipment setting blocks a held customer outright.
            if (Config.ERP.OrderOptions.OrderProcessing.HoldStatusNotification
                == Common.Enums.HoldStatusNotification.WarningNotAllowingShipment.ToString() 
                && order.IsCustomerOnHold)
            {
                return InvalidOrder("Pick Ticket can not be added because it is in Hold status.");
            }

            // Under any other hold setting the order is still returned, carrying the hold question
            // in LoadError for the caller.
            if (order.IsCustomerOnHold)
            {
                order.LoadError = "Pick Ticket is on hold. Would you like to continue processing shipment?";
            }

            return ValidateForMultiOrderShipment(order, parentOrder);

        }

        /// <summary>
        /// Builds the rejection result: a new Order whose only set fields are the blocked flag and
        /// the message.
        /// </summary>
        private Order InvalidOrder(string exceptionMessage)
        {
            return new Order()
            {
                IsAllowShipment = false,
                LoadError = exceptionMessage
            };
        }

        private Order ValidateForMultiOrderShipment(Order order, Order parentOrder)
        {
            // With no parent there is nothing to combine, so the order passes unchanged.
            if (parentOrder == null) {return order;}

            //CHECK FOR INVOICE NUMBER
            bool isParentOrderInvoiced = !string.IsNullOrWhiteSpace(parentOrder.InvoiceNumber);
            bool isCurrentOrderInvoiced = !string.IsNullOrWhiteSpace(order.InvoiceNumber);

            // Invoiced and non-invoiced orders cannot be combined. A parent with an invoice number
            // and a current order without one fails with the parent's invoice number in the
            // message, and the reverse case names the current order's OrderId.
            if (isParentOrderInvoiced != isCurrentOrderInvoiced)
            {
                if (isParentOrderInvoiced)
                {
                    return InvalidOrder("Shipment Type: Invoice (" + parentOrder.InvoiceNumber + ") -- Cannot combine pick tickets with invoices");

                }
                else
                {
                    return InvalidOrder("Shipment Type: Pick Ticket (" + order.OrderId.ToString() + ") -- Cannot combine invoices with pick tickets");
                }
            }

            //SH-1618
            if (Config.ERP.P21Cloud.OrderOptions.OrderProcessing.MultiOrderValidation.IsShipToId
                && order.AltShipViaCode != parentOrder.AltShipViaCode)
            {
                // Reached only when ship-to matching is switched on and the two orders'
                // AltShipViaCode values differ.
                return InvalidOrder("Order Ship To ID doesn't match with parent order");
            }

            return order;
        }
    }
}
