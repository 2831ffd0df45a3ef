/*
 * A Brironix workstation window that sets its own label texts and overrides order validation.
 * Validation passes when every order detail's OrderRel entity shares the same warehouse, ship-to
 * and ship-via. Otherwise the OrderLineItemsWindow dialog decides the result.
 */
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers.Library;
using EvlaVia.UI.Controls.Configuration.ERP.Brironix;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.UI.Windows.Workstation;

public partial class BrironixWorkstationWindow : BaseWorkstationWindow
{
    public BrironixWorkstationWindow()
    {
        InitializeWorkstationScreen();
    }

    protected override void ActivateERPScreen()
    {
    }

    protected override void InitializeWorkstationScreen()
    {
        lblOrderNumberHeading.Content = "Order Number";
        chkMultipleOrders.Content = "Multiple Release Shipments";
        lblErpDBValue.Content = "Brironix Database Value";
    }

    protected override bool ValidateOrderDetails()
    {
        List<Tuple<string, string, string>> orderList = new List<Tuple<string, string, string>>();
        foreach (Order order in shipRequest.Orders)
        {
            foreach (OrderDetail orderdetail in order.OrderDetails)
            {
                // Each order detail must carry an entity named OrderRel, because its EntityObject
                // is read without a null check.
                dynamic orderRelObject = orderdetail.ERPEntities.FirstOrDefault((EvlaViaEntity p) => p.EntityName == "OrderRel").EntityObject;
                string warehouse = SLLib.GetDynamicFieldValue(orderRelObject, "WarehouseCode");
                string shipTo = SLLib.GetDynamicFieldValue(orderRelObject, "ShipToNum");
                string shipVia = SLLib.GetDynamicFieldValue(orderRelObject, "ShipViaCode");
                orderList.Add(Tuple.Create(warehouse, shipTo, shipVia));
            }
        }
        // Zero or one line has nothing to conflict with, so it is accepted.
        if (orderList.Count <= 1)
        {
            return true;
        }
        string firstWarehouse = orderList.First().Item1;
        string firstShipTo = orderList.First().Item2;
        string firstShipVia = orderList.First().Item3;
        // Every line is compared against the first. For example, (W1,S1,V1) and (W1,S1,V2) differ
        // in ship-via, which makes isShipVia false and opens the dialog.
        bool isWarehouse = orderList.All((Tuple<string, string, string> x) => x.Item1 == firstWarehouse);
        bool isShipTo = orderList.All((Tuple<string, string, string> x) => x.Item2 == firstShipTo);
        bool isShipVia = orderList.All((Tuple<string, string, string> x) => x.Item3 == firstShipVia);
        if (isWarehouse && isShipTo && isShipVia)
        {
            return true;
        }
        OrderLineItemsWindow window = new OrderLineItemsWindow(shipRequest);
        // The dialog's result becomes the validation result, read through .Value.
        return window.ShowDialog().Value;
    }
}
