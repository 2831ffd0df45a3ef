/*
 * Loads a transfer from the P21 Cloud API and turns it into an Order. The transfer header is
 * fetched by transfer number, then the destination address by location id, and both are mapped
 * onto the order's shipping fields. The raw header is kept as a "TransferHeader" ERP entity.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using EvlaVia.Prinetra.Library.API.Models;
using EvlaVia.Prinetra.Library.Abstraction;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvlaVia.Prinetra.Library.API.Transfer
{
    class TransferOrderApiRepository : OrderRepository
    {
        private P21CloudClient p21CloudClient = new P21CloudClient();

        /// <summary>
        /// The number is treated as a transfer number. The async lookup runs on the thread pool and
        /// the call blocks until it finishes, so any API exception reaches the caller.
        /// </summary>
        internal override Order LoadByPickTicket(decimal number)
        {
            return Task.Run(() => GetByTransferNo(number)).GetAwaiter().GetResult();
        }

        private async Task<Order> GetByTransferNo(decimal transferNo)
        {
            var transferDataObject = await p21CloudClient.GetDataObject<DataTransfer>(typeof(evmetec_view_transfer_hdr), "evmetec_view_transfer_hdr", "transfer_no", transferNo.ToString());
            var transfer = transferDataObject.Value.FirstOrDefault();
            // Returns null when the view returns no row for this transfer number.
            if (transfer == null)
            {
                return null;
            }

            var order = new Order { ERPEntities = new List<EvlaViaEntity>(), OrderDetails = new List<OrderDetail>() };
            // Any delete_flag other than "N" yields an order that cannot ship. It carries a load
            // error, and the address lookup is skipped.
            if (transfer.delete_flag != "N")
            {
                order.IsAllowShipment = false;
                order.LoadError = "Order is cancelled/deleted.";
                return order;
            }

            var addressDataObject = await p21CloudClient.GetDataObject<DataAddress>(typeof(evmetec_view_address), "evmetec_view_address", "id", transfer.to_location_id.ToString());
            // When the destination address is missing, the ship-to name becomes an empty string
            // instead of failing.
            var toLocation = addressDataObject.Value.FirstOrDefault();

            order.OrderId = transfer.transfer_no.ToString();
            order.SalesOrder = transfer.transfer_no.ToString();
            // The warehouse is the source location id of the transfer, and the ship-to is the
            // destination location.
            order.Warehouse = transfer.from_location_id.ToString();
            order.ShipCustomerName = toLocation != null ? toLocation.name : "";
            order.SpecialInstructions = transfer.instructions;
            order.ShipViaCode = transfer.carrier_id.HasValue ? transfer.carrier_id.ToString() : "";
            order.ERPEntities.Add(new EvlaViaEntity(EvlaViaEntityType.ERP) { EntityName = "TransferHeader", EntityObject = transfer });
            order.IsAllowShipment = true;
            return order;
        }
    }
}
