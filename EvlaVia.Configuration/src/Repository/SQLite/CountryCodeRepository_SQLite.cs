/*
 * Reads and writes country records in the configuration SQLite database, plus a table that maps
 * ERP country names onto those records. Every method opens its own ConfigContext_SQLite on
 * ConnectionString.EvlaViaDB and disposes it before returning, so calls share no state and each
 * write is committed by its own SaveChanges. Lookups return null when nothing matches, while the
 * continent helpers turn a miss into false or an empty string. For a full reload, DeleteAll
 * followed by ReseedIdentity empties the table and clears its autoincrement counter before the
 * insert methods add new rows.
 */
using EvlaVia.Configuration.Entities.SQLite;
using EvlaVia.Configuration.Models;
using EvlaVia.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace EvlaVia.Configuration.Repository.SQLite
{
    public class CountryCodeRepository_SQLite
    {
        public List<CountryCode_SQLite> GetAll()
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
                return context.CountryCodes.OrderBy(p => p.CountryName).ToList();
        }

        /// <summary>
        /// Only rows flagged IsEvlaViaCountry are returned, sorted by CountryName in the query, as
        /// GetAll does for all rows.
        /// </summary>
        public List<CountryCode_SQLite> GetEvlaViaCountries()
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
                return context.CountryCodes.Where(p => p.IsEvlaViaCountry).OrderBy(p => p.CountryName).ToList();
        }

        public CountryCode_SQLite GetByPK(long id)
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
                return context.CountryCodes.FirstOrDefault(p => p.Id == id);
        }

        /// <summary>
        /// Matches the name exactly as stored, case included; GetByCountryName is the variant that
        /// ignores case.
        /// </summary>
        public CountryCode_SQLite GetCountryCode(string countryName)
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
                return context.CountryCodes.FirstOrDefault(p => p.CountryName == countryName);
        }

        public long Insert(CountryCode_SQLite countryCode)
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                context.CountryCodes.Add(countryCode);
                context.SaveChanges();
                // SaveChanges fills in the key the database generated, so the returned Id is the
                // new row's.
                return (countryCode.Id);
            }
        }

        public void DeleteAll()
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                // Loads every row and marks each one for removal, so a single SaveChanges empties
                // the table.
                context.CountryCodes.RemoveRange(context.CountryCodes.ToList());
                context.SaveChanges();
            }
        }

        public void ReseedIdentity()
        {
            // Removing the sequence entry named here resets SQLite's AUTOINCREMENT counter for
            // that table: once the table is empty, the next insert gets Id 1 again. Called before
            // DeleteAll, new ids simply continue after the largest Id still present.
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
                context.Database.ExecuteSqlCommand("DELETE FROM SQLITE_SEQUENCE WHERE NAME = 'CountryCode_SQLite'");
        }

        public void InsertCountryCodes(List<CountryCode_SQLite> lstCountryCodes)
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                // The whole list is added and saved in one SaveChanges call.
                context.CountryCodes.AddRange(lstCountryCodes);
                context.SaveChanges();
            }
        }

        public CountryCode_SQLite GetByERPCountry(string erpCountryName)
        {
            // Null or blank input becomes an empty string, and the rest is lower-cased so every
            // comparison below ignores case.
            erpCountryName = string.IsNullOrWhiteSpace(erpCountryName) ? "" : erpCountryName.ToLower();
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                // An explicit ERP-name mapping takes priority over matching the country table
                // directly.
                var erpCountryCode = context.ERPCountryCodes.FirstOrDefault(p => p.ERPCountryName.ToLower() == erpCountryName);
                if (erpCountryCode != null)
                {
                    // If the mapping points at an Id with no country row, the result is null and
                    // the fallback below is not tried.
                    return context.CountryCodes.FirstOrDefault(p => p.Id == erpCountryCode.CountryCode_Id);
                }
                // Fallback: the input may itself be an ISO code or a country name, e.g. "Germany"
                // becomes "germany" and matches a stored CountryName of "Germany".
                return context.CountryCodes.FirstOrDefault(p => p.CountryCodeISO.ToLower() == erpCountryName || p.CountryName.ToLower() == erpCountryName);
            }
        }

        public CountryCode_SQLite GetByCountryName(string countryName)
        {
            countryName = string.IsNullOrWhiteSpace(countryName) ? "" : countryName.ToLower();
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
                return context.CountryCodes.FirstOrDefault(p => p.CountryName.ToLower() == countryName);
        }

        public void InsertCountryCodeServices(List<CountryCode_SQLite> CountryCodeList)
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                // Works like InsertCountryCodes: one AddRange and one SaveChanges for the whole
                // list.
                context.CountryCodes.AddRange(CountryCodeList);
                context.SaveChanges();
            }
        }

        public bool IsEuropeanContinent(string countryCodeIso)
        {
            countryCodeIso = string.IsNullOrWhiteSpace(countryCodeIso) ? "" : countryCodeIso.ToLower();
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                var cntCountry = context.CountryCodes.FirstOrDefault(p => p.CountryCodeISO.ToLower() == countryCodeIso);
                if (cntCountry == null)
                {
                    return false;
                }
                // The comparison is exact, so a continent stored as "eu" or with extra spaces
                // yields false.
                return cntCountry.Continent1 == "EU";
            }
        }

        public string GetContinent(string countryCodeIso)
        {
            countryCodeIso = string.IsNullOrWhiteSpace(countryCodeIso) ? "" : countryCodeIso.ToLower();
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                var cntCountry = context.CountryCodes.FirstOrDefault(p => p.CountryCodeISO.ToLower() == countryCodeIso);
                if (cntCountry == null)
                {
                    // An unknown or blank ISO code gives an empty string rather than null; a found
                    // row returns Continent1 as stored.
                    return "";
                }
                return cntCountry.Continent1;
            }
        }
    }
}
