/*
 * Loads orders by number through the repository inherited from BasePrinetra, whose type depends on
 * the configured mode. LoadByNumber parses the text, loads by pick ticket, and runs ValidateOrder,
 * which ends with ValidateForMultiOrderShipment. LoadByOrderNumber only parses and returns what
 * the repository gives. Rejections come back as an Order with IsAllowShipment false and a
 * LoadError message instead of as exceptions.
 */
using EvlaVia.Configuration;
using System;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using EvlaVia.Prinetra.Library.Repository;
using EvlaVia.Prinetra.Library.Entities;
using System.Linq;
using EvlaVia.Configuration.Helpers;
using EvlaVia.Helpers;
using EvlaVia.Prinetra.Library.Abstraction;

namespace EvlaVia.Prinetra.Library
{
    public class PrinetraOrderManager : BasePrinetra
    {

        //OrderID Input from UI
        public Order LoadByNumber(string orderId, Order parentOrder = null)
        {
            Order order; 

            decimal pickTicketNumber;
            // Non-numeric text, including empty input, is rejected before any repository call.
            if (!decimal.TryParse(orderId, out pickTicketNumber))
            {
                return InvalidOrder("Number Entered is invalid.");
            }

            // Exceptions from the repository are not caught here and reach the caller.
            order = orderRepositoryDapper.LoadByPickTicket(pickTicketNumber);

            return ValidateOrder(order, parentOrder);
        }

        private Order ValidateOrder(Order order, Order parentOrder = null)
        {
            // A missing order is rejected in every mode, since this check runs before the mode
            // test.
            if (order == null)
            {
                return InvalidOrder("Id is not found.");
            }
            // In any mode other than PickTicket, a found order is returned without the invoice,
            // hold and multi-order checks.
            if (Config.ERP.Prinetra.Mode != EvlaVia.Common.Enums.PrinetraConfigMode.PickTicket)
            {
                return order;
            }

            // Invoiced pick tickets are refused unless the Prinetra shipment setting allows them
            // to ship.
            if (!string.IsNullOrWhiteSpace(order.InvoiceNumber) && !Config.ERP.Prinetra.OrderOptions.OrderProcessing.ShipmentProcessing.IsAllowInvoicedPickTicketsToShip)
            {
                return InvalidOrder("Order has been already invoiced.");
            }

            // Only the WarningNotAllowingShipment setting, compared by its enum name as a string,
            // rejects a held customer.
            if (Config.ERP.OrderOptions.OrderProcessing.HoldStatusNotification
                == EvlaVia.Common.Enums.HoldStatusNotification.WarningNotAllowingShipment.ToString()
                && order.IsCustomerOnHold)
            {
                return InvalidOrder("Pick Ticket can not be added because it is in Hold status.");
            }

            // Under other hold settings the order is kept, with the hold question attached to
            // LoadError.
            if (order.IsCustomerOnHold)
            {
                order.LoadError = "Pick Ticket is on hold. Would you like to continue processing shipment?";
            }

            return ValidateForMultiOrderShipment(order, parentOrder);
        }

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
            // The comparison is skipped when there is no parent or when the order already has
            // IsAllowShipment false.
            if (parentOrder == null || order.IsAllowShipment == false) { return order; }

            //CHECK FOR INVOICE NUMBER
            bool isParentOrderInvoiced = !string.IsNullOrWhiteSpace(parentOrder.InvoiceNumber);
            bool isCurrentOrderInvoiced = !string.IsNullOrWhiteSpace(order.InvoiceNumber);

            // Mixing invoiced and non-invoiced orders fails, and both messages identify the
            // parent, by invoice number or by OrderId.
            if (isParentOrderInvoiced != isCurrentOrderInvoiced)
            {
                if (isParentOrderInvoiced)
                {
                    return InvalidOrder("Shipment Type: Invoice (" + parentOrder.InvoiceNumber + ") -- Cannot combine pick tickets with invoices");

                }
                else
                {
                    return InvalidOrder("Shipment Type: Pick Ticket (" + parentOrder.OrderId.ToString() + ") -- Cannot combine invoices with pick tickets");
                }
            }

            //SH-1618
            if (Config.ERP.Prinetra.OrderOptions.OrderProcessing.MultiOrderValidation.IsShipToId
                && order.AltShipViaCode != parentOrder.AltShipViaCode)
            {
                // Reached when ship-to matching is enabled and AltShipViaCode differs between the
                // two orders.
                return InvalidOrder("Order Ship To ID doesn't match with parent order");
            }

            return order;
        }

        //OrderID Input from UI
        public Order LoadByOrderNumber(string orderId)
        {
            decimal orderNumber;
            if (!decimal.TryParse(orderId, out orderNumber))
            {
                return InvalidOrder("Number Entered is invalid.");
            }

            // The repository result is returned directly, so this path runs none of the validation
            // above.
            return orderRepositoryDapper.LoadByOrderNumber(orderNumber);
        }
    }
}
