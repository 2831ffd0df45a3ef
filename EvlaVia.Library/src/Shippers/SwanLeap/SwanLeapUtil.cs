/*
 * Builds the pick ticket number for a SwanLeap shipment so that repeated carrier submissions for
 * one order get different numbers.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Common.Models.SwanLeap;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Expressions;
using static EvlaVia.Helpers.ApiClient;

namespace EvlaVia.Library.Shippers.SwanLeap
{
    public static class SwanLeapUtil
    {
        public static string GetUniquePickTicketNumber( ShipRequest shipRequest)
        {
            var repository = new ShipRequestRepository();
            // The count of existing carrier ship requests for this order picks the suffix. With 0
            // the bare OrderId is returned; with 2, order "A100" becomes "A100_3".
            var count = repository.GetCarrierShipRequestCount(shipRequest.ParentOrder.OrderId);
            if ( count > 0)
            {
                count++;
                return shipRequest.ParentOrder.OrderId + "_" + count;
            }
            else
                return  shipRequest.ParentOrder.OrderId;
        }
    }
}
