using System;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Syteline.Library.Repository;

namespace EvlaVia.Syteline.Library.Results
{
    public class FreightChargeReporter
    {
        private ShipResult shipResult;
        private ShipRequest shipRequest;
        private OrderRepositoryDapper orderRepositoryDapper;
        internal void Report(Order order, ShipRequest shipRequest, ShipResult shipResult,
            OrderRepositoryDapper orderRepositoryDapper)
        {
            try
            {
                LogHelper.LogMessage("-- Reporting Freight charges to Syteline --", "", "Report");

                this.shipResult = shipResult;
                this.shipRequest = shipRequest;
                this.orderRepositoryDapper = orderRepositoryDapper;

                UpdateFreight(order);
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("Error in FreightChargeReporter: " + ex.ToString(), "", "Report");
            }
        }

        private void UpdateFreight(Order order)
        {
            var freightCost = GetFreightCost(order, this.shipRequest);
            var freightCharges = GetFreightCharges(order, this.shipRequest);

            orderRepositoryDapper.UpdateFreight(order.OrderId, (decimal)freightCost, (decimal)freightCharges, shipResult);
        }

        public double GetFreightCost(Order order, ShipRequest shipRequest)
        {
            var cost = order.ErpFreightCost;
            if (order.IsParent)
            {
                if (Config.ERP.FreightCharges.MultiOrderShipmentsAndLineTypes.SpreadChargesType == SpreadChargesType.FreightChargesToParentOrder.ToString())
                {
                    cost = shipRequest.ParentOrder.ErpFreightCost;
                }
            }
            return cost;
        }
        public double GetFreightCharges(Order order, ShipRequest shipRequest)
        {
            var charges = order.ErpFreightCharge;
            if (order.IsParent)
            {
                if (Config.ERP.FreightCharges.MultiOrderShipmentsAndLineTypes.SpreadChargesType == SpreadChargesType.FreightChargesToParentOrder.ToString())
                {
                    charges = shipRequest.ParentOrder.ErpFreightCharge;
                }
            }
            return charges;
        }
    }
}
