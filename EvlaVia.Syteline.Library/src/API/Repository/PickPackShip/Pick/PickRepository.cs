/*
 * Handles freight for a pick order. It takes the customer order number from the second
 * dash-separated segment of orderId and hands it, with both freight amounts, to
 * CustomerOrderRepository.UpdateFreight; shipResult is not passed on.
 */
using EvlaVia.Configuration.Entities;
using EvlaVia.Syteline.Library.API.Helpers;
using EvlaVia.Syteline.Library.API.Models.Update;
using EvlaVia.Syteline.Library.API.Repository.CO;
using EvlaVia.Syteline.Library.Repository.PickPackShip.Pack;
using System;

namespace EvlaVia.Syteline.Library.API.Repository.PickPackShip.Pick
{
    internal class PickRepository : OrderRepository
    {
        internal override void UpdateFreight(string orderId, decimal freightCost, decimal freightCharge, ShipResult shipResult = null)
        {
            var refNum = GetRefNum(orderId);

            CustomerOrderRepository repository = new CustomerOrderRepository();
            repository.UpdateFreight(refNum, freightCost, freightCharge);
        }

        private string GetRefNum(string orderId)
        {
            // For example, "PK-1001-3" splits into three parts and returns "1001", while "1001"
            // alone gives one part and returns an empty string, which is then sent as the order
            // key.
            var array = orderId.Split('-');

            if (array.Length < 2)
            {
                return string.Empty;
            }
            else
            {
                return array[1];
            }
        }
    }
}
