/*
 * Computes multipliers for converting amounts between currencies, using the rate list from
 * CurrencyRepository and treating each ExchangeRate as units of that currency per one unit of
 * BaseCurrency. GetGoodsExchangeRate converts from the order currency into a target currency.
 * GetChargesExchangeRate converts from a carrier currency back into the order currency. Both
 * return 1 when any code is blank, when the two currencies match, or when a needed rate is not
 * listed.
 */
using EvlaVia.Prinetra.Library.Models;
using EvlaVia.Prinetra.Library.Repository;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Prinetra Currency Helper.
/// </summary>
namespace EvlaVia.Prinetra.Library.Helpers
{
    /// <summary>
    /// PrinetraCurrencyHelper <br />
    /// Use this class to get currency exchange rates.
    /// </summary>
    public class PrinetraCurrencyHelper
    {
        /// <summary>
        /// Currency Repository.
        /// </summary>
        readonly CurrencyRepository currencyRepository = new CurrencyRepository();

        /// <summary>
        /// Gets Goods Currency Exchange Rate.
        /// </summary>
        public double GetGoodsExchangeRate(string BaseCurrency, string OrderCurrency, string TargetCurrency)
        {
            // 1 is the neutral multiplier, so every early return leaves amounts unchanged.
            double dReturn = 1;
            List<CurrencyModel> list = new List<CurrencyModel>();

            if (string.IsNullOrWhiteSpace(BaseCurrency) || string.IsNullOrWhiteSpace(OrderCurrency) || string.IsNullOrWhiteSpace(TargetCurrency))
            {
                return dReturn;
            }
            // Equals here and == below are ordinal and case-sensitive, so "usd" and "USD" are
            // treated as different codes.
            if (OrderCurrency.Equals(TargetCurrency))
            {
                return dReturn;
            }

            // The rate list is fetched on every call, and only after the cheap early exits have
            // passed.
            list = currencyRepository.GetCurrencyList();
            if (BaseCurrency == OrderCurrency)
            {
                // SingleOrDefault returns null when the code is absent but throws if the list
                // holds that code more than once.
                var TargetModel = list.Where(p => p.Currency == TargetCurrency)?.SingleOrDefault();
                if (TargetModel == null)
                {
                    return dReturn;
                }
                dReturn = TargetModel.ExchangeRate;
            }
            else
            {
                double dOrderExchange = 0;
                double dTargetExchange = 0;

                var OrderModel = list.Where(p => p.Currency == OrderCurrency)?.SingleOrDefault();
                var TargetModel = list.Where(p => p.Currency == TargetCurrency)?.SingleOrDefault();

                if (OrderModel == null || TargetModel == null)
                {
                    return dReturn;
                }

                // The order amount is first converted into base units and then into the target.
                // For example, order rate 0.5 and target rate 2 give (1/0.5)*2 = 4.
                dOrderExchange = 1 / OrderModel.ExchangeRate;
                dTargetExchange = TargetModel.ExchangeRate;

                dReturn = dOrderExchange * dTargetExchange;
            }

            return dReturn;
        }

        /// <summary>
        /// Gets Charges Currency Exchange Rate.
        /// </summary>
        public double GetChargesExchangeRate(string BaseCurrency, string OrderCurrency, string CarrierCurrency)
        {
            double dReturn = 1;
            List<CurrencyModel> list = new List<CurrencyModel>();

            if (string.IsNullOrWhiteSpace(BaseCurrency) || string.IsNullOrWhiteSpace(OrderCurrency) || string.IsNullOrWhiteSpace(CarrierCurrency))
            {
                return dReturn;
            }
            if (OrderCurrency.Equals(CarrierCurrency))
            {
                return dReturn;
            }

            list = currencyRepository.GetCurrencyList();
            if (BaseCurrency == OrderCurrency)
            {
                var CarrierModel = list.Where(p => p.Currency == CarrierCurrency)?.SingleOrDefault();
                if (CarrierModel == null)
                {
                    return dReturn;
                }
                // The reciprocal converts carrier units back into base units, which here are also
                // the order units.
                dReturn = 1 / CarrierModel.ExchangeRate;
            }
            else
            {
                double dOrderExchange = 0;
                double dCarrierExchange = 0;

                var OrderModel = list.Where(p => p.Currency == OrderCurrency)?.SingleOrDefault();
                var CarrierModel = list.Where(p => p.Currency == CarrierCurrency)?.SingleOrDefault();

                if (OrderModel == null || CarrierModel == null)
                {
                    return dReturn;
                }

                // This is the inverse of the goods formula. For example, carrier rate 2 and order
                // rate 0.5 give (1/2)*0.5 = 0.25.
                dCarrierExchange = 1 / CarrierModel.ExchangeRate;
                dOrderExchange = OrderModel.ExchangeRate;

                dReturn = dCarrierExchange * dOrderExchange;
            }

            return dReturn;
        }
    }

}
