/*
 * Works out exchange-rate multipliers from the currency rows returned by
 * tblCurrencyRepositoryDapper, which is inherited from BaseSyspro. Each method returns 1 when an
 * input is blank, when the two currencies being converted are the same, or when a row it needs is
 * missing. A row's BuyMulDiv flag decides whether its BuyExchangeRate is used as stored or
 * inverted. The goods and charges rates use opposite directions, and a cross rate is the product
 * of the two per-currency factors.
 */
using EvlaVia.Helpers;
using EvlaVia.Syspro.Library.Models;
using EvlaVia.Syspro.Library.Repository;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Syspro.Library.Helpers
{
    public class SysproCurrencyHelper : BaseSyspro
    {
        /// <summary>
        /// Factor between OrderCurrency and TargetCurrency. When the order is in the base currency,
        /// a target row flagged D with rate 1.35 gives 1.35, and one flagged M gives 1/1.35 ≈
        /// 0.7407.
        /// </summary>
        public double GetGoodsExchangeRate(string BaseCurrency, string OrderCurrency, string TargetCurrency)
        {
            LogHelper.LogMessage($"GoodsExchangeRate, Base Currency:[{BaseCurrency}], OrderCurrency:[{OrderCurrency}], TargetCurrency:[{TargetCurrency}]", "", "GetGoodsExchangeRate");

            var rate = 1d;
            CurrencyModel OrderCurrencyRate, TargetCurrencyRate;

            var rates = new List<CurrencyModel>();
            // Blank codes return before any database read.
            if (string.IsNullOrWhiteSpace(BaseCurrency) || string.IsNullOrWhiteSpace(OrderCurrency) || string.IsNullOrWhiteSpace(TargetCurrency)) return rate;
            // string.Equals here is ordinal and case-sensitive. Only the table side is trimmed in
            // the matches below, so codes passed in with padding are not found and give 1.
            if (OrderCurrency.Equals(TargetCurrency)) return rate;

            rates = tblCurrencyRepositoryDapper.GetCurrencyList();

            if (BaseCurrency == OrderCurrency)
            {
                // SingleOrDefault throws if more than one row's trimmed code matches.
                TargetCurrencyRate = rates.Where(p => p.Currency.Trim() == TargetCurrency).SingleOrDefault();
                if (TargetCurrencyRate == null) return rate;

                if (TargetCurrencyRate.BuyMulDiv == "D")
                {
                    rate = TargetCurrencyRate.BuyExchangeRate;
                }
                else
                {
                    rate = 1 / TargetCurrencyRate.BuyExchangeRate;
                }
            }
            else
            {
                var orderRate = 0d;
                var targetRate = 0d;

                // Cross rate through the base currency: an order row M 0.8 and a target row D 1.25
                // give 0.8 × 1.25 = 1.0.
                OrderCurrencyRate = rates.Where(p => p.Currency.Trim() == OrderCurrency).SingleOrDefault();
                TargetCurrencyRate = rates.Where(p => p.Currency.Trim() == TargetCurrency).SingleOrDefault();

                // If either row is missing, the whole rate falls back to 1 and neither side is
                // converted.
                if (OrderCurrencyRate == null || TargetCurrencyRate == null) return rate;

                if (OrderCurrencyRate.BuyMulDiv == "D")
                {
                    orderRate = 1 / OrderCurrencyRate.BuyExchangeRate;
                }
                else
                {
                    orderRate = OrderCurrencyRate.BuyExchangeRate;
                }

                //target rate
                if (TargetCurrencyRate.BuyMulDiv == "D")
                {
                    targetRate = TargetCurrencyRate.BuyExchangeRate;
                }
                else
                {
                    targetRate = 1 / TargetCurrencyRate.BuyExchangeRate;
                }

                rate = orderRate * targetRate;
            }
            return rate;
        }

        /// <summary>
        /// Same shape as the goods rate, between OrderCurrency and CarrierCurrency, but with each
        /// flag's direction reversed.
        /// </summary>
        public double GetChargesExchangeRate(string BaseCurrency, string OrderCurrency, string CarrierCurrency)
        {
            var rate = 1d;
            CurrencyModel CarrierCurrencyRate, OrderCurrencyRate;

            var rates = new List<CurrencyModel>();
            if (string.IsNullOrWhiteSpace(BaseCurrency) || string.IsNullOrWhiteSpace(OrderCurrency) || string.IsNullOrWhiteSpace(CarrierCurrency)) return rate;
            if (OrderCurrency.Equals(CarrierCurrency)) return rate;

            rates = tblCurrencyRepositoryDapper.GetCurrencyList();

            if (BaseCurrency == OrderCurrency)
            {
                CarrierCurrencyRate = rates.Where(p => p.Currency.Trim() == CarrierCurrency).SingleOrDefault();
                if (CarrierCurrencyRate == null) return rate;

                // When the order is in the base currency, a carrier row D 1.35 gives 1/1.35 ≈
                // 0.7407, and M 1.35 gives 1.35.
                if (CarrierCurrencyRate.BuyMulDiv == "D")
                {
                    rate = 1 / CarrierCurrencyRate.BuyExchangeRate;
                }
                else
                {
                    rate = CarrierCurrencyRate.BuyExchangeRate;
                }
            }
            else
            {
                var carrierRate = 0d;
                var orderRate = 0d;

                OrderCurrencyRate = rates.Where(p => p.Currency.Trim() == OrderCurrency).SingleOrDefault();
                CarrierCurrencyRate = rates.Where(p => p.Currency.Trim() == CarrierCurrency).SingleOrDefault();

                if (OrderCurrencyRate == null || CarrierCurrencyRate == null) return rate;

                // Cross case: a carrier row M 2 and an order row M 4 give 2 × (1/4) = 0.5.
                if (CarrierCurrencyRate.BuyMulDiv == "D")
                {
                    carrierRate = 1 / CarrierCurrencyRate.BuyExchangeRate;
                }
                else
                {
                    carrierRate = CarrierCurrencyRate.BuyExchangeRate;
                }

                if (OrderCurrencyRate.BuyMulDiv == "D")
                {
                    orderRate = OrderCurrencyRate.BuyExchangeRate;
                }
                else
                {
                    orderRate = 1 / OrderCurrencyRate.BuyExchangeRate;
                }

                rate = carrierRate * orderRate;
            }
            return rate;
        }

        /// <summary>
        /// Factor between CarrierCurrency and the base currency, using only the carrier row; D
        /// inverts the stored rate and M uses it as stored.
        /// </summary>
        public double GetCostExchangeRate(string BaseCurrency, string CarrierCurrency)
        {
            var rate = 1d;
            CurrencyModel CarrierCurrencyRate;

            var rates = new List<CurrencyModel>();
            if (string.IsNullOrWhiteSpace(BaseCurrency) || string.IsNullOrWhiteSpace(CarrierCurrency)) return rate;
            // Here the shortcut compares the base currency with the carrier currency, not the
            // order currency.
            if (BaseCurrency.Equals(CarrierCurrency)) return rate;

            rates = tblCurrencyRepositoryDapper.GetCurrencyList();

            var carrierRate = 0d;

            CarrierCurrencyRate = rates.Where(p => p.Currency.Trim() == CarrierCurrency).SingleOrDefault();

            if (CarrierCurrencyRate == null) return rate;

            if (CarrierCurrencyRate.BuyMulDiv == "D")
            {
                carrierRate = 1 / CarrierCurrencyRate.BuyExchangeRate;
            }
            else
            {
                carrierRate = CarrierCurrencyRate.BuyExchangeRate;
            }

            rate = carrierRate;
            return rate;
        }

    }
}
