using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Models;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Configuration.Repository
{
    public class CurrencyRepository
    {
        public List<Currency> GetAll()
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
                return context.Currencies.OrderBy(p => p.ISOCurrency).ToList();
        }

        public void UpdateAll(List<ERPCurrencyModel> lstCurrencies)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                foreach (ERPCurrencyModel currency in lstCurrencies)
                {
                    Currency exCurrency = context.Currencies.FirstOrDefault(p => p.Id == currency.Id);
                    if (exCurrency != null)
                        exCurrency.ERPCurrency = currency.ERPCurrency;
                }
                context.SaveChanges();
            }
        }
    }
}
