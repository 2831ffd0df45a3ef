/*
 * Builds a currency list holding, for each currency header, the newest exchange line that converts
 * into that currency. Headers with no such line are left out of the result.
 */
using EvlaVia.Configuration;
using EvlaVia.Prinetra.Library.Entities;
using EvlaVia.Prinetra.Library.Models;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Prinetra.Library.Repository
{
    internal class CurrencyRepository
    {
        internal List<CurrencyModel> GetCurrencyList()
        {
            var currencyModels = new List<CurrencyModel>();

            using (var entities = new PrinetraEntities(Config.ERP.Prinetra.GetConnectionString()))
            {
                // Headers are read into a list with ToList before the loop, so each per-header
                // query below runs after that read has finished.
                var currencyHdrs = entities.currency_hdr.ToList();
                {
                    foreach (var currencyHdr in currencyHdrs)
                    {
                        // Newest means the latest exchange_date, with date_last_modified breaking
                        // ties. This query runs once per header on the same context.
                        var currencyLines = entities.currency_line
                            .Where(p => p.to_currency_id == currencyHdr.currency_id)
                            .OrderByDescending(p => p.exchange_date)
                            .ThenByDescending(p => p.date_last_modified).FirstOrDefault();
                        if (currencyLines == null) { continue; }
                        var currency = new CurrencyModel();
                        // Both Currency and Description take currency_desc. The exchange rate and
                        // cost are converted to double.
                        currency.Currency = currencyHdr.currency_desc;
                        currency.Description = currencyHdr.currency_desc;
                        currency.ExchangeRate = (double)currencyLines.exchange_rate;
                        currency.ExchangeCost = (double)currencyLines.exchange_cost;
                        currency.ExchangeDate = currencyLines.exchange_date;
                        currency.DateLastModified = currencyLines.date_last_modified;

                        currencyModels.Add(currency);
                    }
                }
            }

            return currencyModels;
        }
    }
}
