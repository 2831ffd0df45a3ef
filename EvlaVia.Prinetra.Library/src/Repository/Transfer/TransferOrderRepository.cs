using Dapper;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Helpers;
using EvlaVia.Prinetra.Library;
using EvlaVia.Prinetra.Library.Abstraction;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace EvlaVia.Prinetra.Library.Repository.Transfer
{
    internal partial class TransferOrderRepository : OrderRepository
    {
        internal override Order LoadByPickTicket(decimal number)
        {
            return GetByTransferNo(number);
        }

        internal Order GetByTransferNo(decimal transferNo)
        {
            Order order = new Order();
            order.ERPEntities = new List<EvlaViaEntity>();
            dynamic transfer;

            using (System.Data.SqlClient.SqlConnection conAda = new System.Data.SqlClient.SqlConnection(Config.ERP.Prinetra.GetADONetConnectionString()))
            {
                transfer = conAda.Query<dynamic>("select * from transfer_hdr where transfer_no = @transferNo", new { transferNo }, commandType: CommandType.Text, buffered: true).FirstOrDefault();
                if (transfer == null)
                    return null;

                if ((transfer.delete_flag != "N"))
                {
                    order.IsAllowShipment = false;
                    order.LoadError = "Order is cancelled/deleted.";
                    return order;
                }
                if (((transfer.complete_flag == "Y") && !Config.ERP.Prinetra.OrderOptions.OrderProcessing.ShipmentProcessing.IsAllowCompletedTransfersToShip))
                {
                    order.IsAllowShipment = false;
                    order.LoadError = "Order is completed already.";
                    return order;
                }
                var to_location_id = (decimal)transfer.to_location_id;
                dynamic customer = conAda.Query<dynamic>("select * from [address] where id = @to_location_id", new { to_location_id }, commandType: CommandType.Text, buffered: true).FirstOrDefault();
                this.PopulateCustomer(order, customer);
                this.PopulateOrderDetails(conAda, order, transfer);
                this.PopulateOrder(conAda, order, transfer);
                this.PopulateSoldAddress(conAda, order, transfer);
            }

            return order;
        }
    }
}
