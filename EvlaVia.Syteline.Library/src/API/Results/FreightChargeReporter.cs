using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Entity.Dynamic;
using EvlaVia.Helpers;
using EvlaVia.Syteline.Library.API.Repository;
using System;

namespace EvlaVia.Syteline.Library.API.Results;

public class FreightChargeReporter
{
    private ShipResult shipResult;

    private ShipRequest shipRequest;

    private OrderRepository orderRepository;

    public void Report(ShipRequest shipRequest, ShipResult shipResult, OrderRepository orderRepository)
    {
        foreach (var order in shipRequest.Orders)
        {
            Report(order, shipRequest, shipResult, orderRepository);
        }
    }

    private void Report(Order order, ShipRequest shipRequest, ShipResult shipResult, OrderRepository orderRepository)
    {
        try
        {
            LogHelper.LogMessage($"-- Reporting Freight charges to Syteline --");

            this.shipResult = shipResult;
            this.shipRequest = shipRequest;
            this.orderRepository = orderRepository;

            UpdateFreight(order);
        }
        catch (Exception ex)
        {
            LogHelper.LogMessage("Error in FreightChargeReporter: " + ex.ToString());
        }
    }

    private void UpdateFreight(Order order)
    {
        var freightCost = GetFreightCost(order, shipRequest);

        var freightCharge = GetFreightCharges(order, shipRequest);

        orderRepository.UpdateFreight(order.OrderId, (decimal)freightCost, (decimal)freightCharge, shipResult);
    }


    public void UpdateFreight(string orderId, decimal freightCost, decimal freightCharge, OrderRepository orderRepository)
    {
        orderRepository.UpdateFreight(orderId, freightCost, freightCharge, null);
    }

    public double GetFreightCost(Order order, ShipRequest shipRequest)
    {
        var freightCost = order.ErpFreightCost;
        if (order.IsParent)
        {
            if (Config.ERP.FreightCharges.MultiOrderShipmentsAndLineTypes.SpreadChargesType == SpreadChargesType.FreightChargesToParentOrder.ToString())
            {
                freightCost = shipRequest.ParentOrder.ErpFreightCost;
            }
        }
        return freightCost;
    }
    public double GetFreightCharges(Order order, ShipRequest shipRequest)
    {
        var freightCharge = order.ErpFreightCharge;

        if (order.IsParent)
        {
            if (Config.ERP.FreightCharges.MultiOrderShipmentsAndLineTypes.SpreadChargesType == SpreadChargesType.FreightChargesToParentOrder.ToString())
            {
                freightCharge = shipRequest.ParentOrder.ErpFreightCharge;

            }
        }

        return freightCharge;


    }
}
