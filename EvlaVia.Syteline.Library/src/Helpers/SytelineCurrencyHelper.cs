/*
 * Works out the exchange rates for goods and for charges on a shipment, using the rate stored on
 * the parent customer order. Both public methods return 1.0 when any currency code is blank or
 * when order and target currency match, and query the database only otherwise.
 */
using EvlaVia.Configuration.Entities;
using EvlaVia.Syteline.Library.Repository.CO;
using System;

namespace EvlaVia.Syteline.Library.Helpers
{
    public class SytelineCurrencyHelper
    {
        private CustomerOrderRepositoryDapper customerOrderRepository = new CustomerOrderRepositoryDapper();

        public double GetGoodsExchangeRate(string BaseCurrency, string OrderCurrency, string TargetCurrency, ShipRequest shipRequest)
        {
            if (string.IsNullOrWhiteSpace(BaseCurrency) ||
                string.IsNullOrWhiteSpace(OrderCurrency) ||
                string.IsNullOrWhiteSpace(TargetCurrency))
            {
                return 1.0;
            }

            // The comparison is ordinal and case-sensitive, so "usd" and "USD" count as different
            // and lead to a lookup.
            if (OrderCurrency.Equals(TargetCurrency))
            {
                return 1.0;
            }

            return GetGoodsExchangeRate(shipRequest.ParentOrder.OrderId);
        }

        public double GetChargesExchangeRate(string BaseCurrency, string OrderCurrency, string TargetCurrency, ShipRequest shipRequest)
        {
            if (string.IsNullOrWhiteSpace(BaseCurrency) ||
                string.IsNullOrWhiteSpace(OrderCurrency) ||
                string.IsNullOrWhiteSpace(TargetCurrency))
            {
                return 1.0;
            }

            if (OrderCurrency.Equals(TargetCurrency))
            {
                return 1.0;
            }

            var goodsExchangeRate = GetGoodsExchangeRate(shipRequest.ParentOrder.OrderId);

            // Charges use the reciprocal of the order's rate, so an exch_rate of 0.8 gives 1.25
            // here.
            return 1.0 / goodsExchangeRate;
        }

        private double GetGoodsExchangeRate(string orderId)
        {
            dynamic co = customerOrderRepository.GetCOByOrderId(orderId);
            // When no order is found for the id, the rate is a neutral 1.0.
            if (co != null)
            {
                return (double)co.exch_rate;
            }

            return 1.0;
        }
    }
}
