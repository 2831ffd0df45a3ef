/*
 * Maintains the currency table that pairs ISO currency codes with ERP currency codes in the
 * configuration SQLite database. Each method opens and disposes its own ConfigContext_SQLite on
 * ConnectionString.EvlaViaDB, so calls share no state and every write is saved before the method
 * returns. Lookups match ISOCurrency without regard to case; GetERPCurrency turns a miss into an
 * empty string. UpdateAll applies ERP codes from ERPCurrencyModel items to the rows with the same
 * Id.
 */
using EvlaVia.Configuration.Entities.SQLite;
using EvlaVia.Configuration.Models;
using EvlaVia.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Configuration.Repository.SQLite
{
    public class CurrencyRepository_SQLite
    {
        public List<Currency_SQLite> GetAll()
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
                return context.Currencies.ToList();
        }

        public Currency_SQLite GetByISOCurrency(string isoCurrency)
        {
            // Both sides are lower-cased, so "eur" finds a row stored as "EUR"; the result is null
            // when nothing matches.
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
                return context.Currencies.FirstOrDefault(p=> p.ISOCurrency.ToLower() == isoCurrency.ToLower());
        }

        public long Insert(Currency_SQLite currency)
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                context.Currencies.Add(currency);
                context.SaveChanges();
                // SaveChanges sets the database-generated key on the entity, which is what gets
                // returned.
                return (currency.Id);
            }
        }

        public string GetERPCurrency(string isoCurrency)
        {
            // Stays empty when no currency matches, so a miss yields string.Empty rather than
            // null.
            string erpCurrency = string.Empty;
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                var cur = context.Currencies.FirstOrDefault(p => p.ISOCurrency.ToLower() == isoCurrency.ToLower());
                if (cur != null)
                    erpCurrency = cur.ERPCurrency;
            }
            return erpCurrency;
        }

        public void InsertAll(List<Currency_SQLite> lstCurrencies)
        {
            using(ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                context.Currencies.AddRange(lstCurrencies);
                context.SaveChanges();
            }
        }

        public void UpdateAll(List<ERPCurrencyModel> lstCurrencies)
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                foreach (ERPCurrencyModel currency in lstCurrencies)
                {
                    // Items whose Id has no stored row are skipped silently, and only ERPCurrency
                    // is copied over.
                    Currency_SQLite exCurrency = context.Currencies.FirstOrDefault(p=> p.Id == currency.Id);
                    if(exCurrency != null)
                    {
                        exCurrency.ERPCurrency = currency.ERPCurrency;
                        // Saving inside the loop commits each update on its own, so rows changed
                        // before an exception stay changed.
                        context.SaveChanges();
                    }
                }
            }
        }

        public void Delete(long id)
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                var currency = context.Currencies.FirstOrDefault(p => p.Id == id);
                // An unknown Id makes the delete a no-op.
                if (currency == null)
                    return;
                context.Currencies.Remove(currency);
                context.SaveChanges();
            }
        }

        public void DeleteAll()
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                // Loads every row and removes them all with one SaveChanges.
                context.Currencies.RemoveRange(context.Currencies.ToList());
                context.SaveChanges();
            }
        }
    }
}
