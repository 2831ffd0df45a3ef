/*
 * Reads and writes the CountryCode table, using ERPCountryCode as a name mapping, and opens a
 * fresh EvlaViaDBContext per call, so entities come back detached from any context. Lookups by
 * name or ISO code lowercase both sides so matching ignores case, with null or blank input turned
 * into "". The bulk reload path is meant to run as DeleteAllIgnoringForeignKeys, then
 * ReseedIdentity, then InsertCountryCodes, then ReenableForeignKeys.
 */
using EvlaVia.Configuration.Entities;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Configuration.Repository
{
    public class CountryCodeRepository
    {
        public List<CountryCode> GetAll()
        {
            using (var ctx = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                return ctx.CountryCodes.OrderBy(p => p.CountryName).ToList();
            }
        }

        public List<CountryCode> GetEvlaViaCountries()
        {
            using (var ctx = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                return ctx.CountryCodes.Where(p=>p.IsEvlaViaCountry).OrderBy(p => p.CountryName).ToList();
            }
        }

        public CountryCode GetByPK(long id)
        {
            using (var ctx = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                return ctx.CountryCodes.FirstOrDefault(p => p.Id == id);
            }
        }

        public CountryCode GetCountryCode(string countryName)
        {
            using (var ctx = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                return ctx.CountryCodes.FirstOrDefault(p => p.CountryName == countryName);
            }
        }

        public long Insert(CountryCode countryCode)
        {
            using (var ctx = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                ctx.CountryCodes.Add(countryCode);
                ctx.SaveChanges();

                // SaveChanges fills in the database-generated Id on the tracked entity, which is
                // why it is read only after saving.
                return countryCode.Id;
            }
        }

        public void DeleteAll()
        {
            using (var ctx = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Every row is materialised first because RemoveRange needs tracked entities;
                // SaveChanges then issues one DELETE per row.
                ctx.CountryCodes.RemoveRange(ctx.CountryCodes.ToList());
                ctx.SaveChanges();
            }
        }

        public void DeleteAllIgnoringForeignKeys()
        {
            using (var ctx = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // NOCHECK stops the ERPCountryCode foreign key from blocking the DELETE, leaving
                // ERPCountryCode rows pointing at ids that no longer exist until the table is
                // refilled.
                ctx.Database.ExecuteSqlCommand(@"
        ALTER TABLE ERPCountryCode NOCHECK CONSTRAINT FK_ERPCountryCode_CountryCode;
        DELETE FROM CountryCode;");
            }
        }

        public void ReenableForeignKeys()
        {
            using (var ctx = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // WITH CHECK revalidates existing ERPCountryCode rows, so this fails unless every
                // referenced CountryCode_Id exists again after the reload.
                ctx.Database.ExecuteSqlCommand(@" ALTER TABLE ERPCountryCode WITH CHECK CHECK CONSTRAINT FK_ERPCountryCode_CountryCode;");
            }
        }

        public void ReseedIdentity()
        {
            using (var ctx = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Reseeding to 0 makes the next inserted row get Id 1 in a table that has held
                // rows, so reinserted countries can reuse the ids ERPCountryCode still references.
                ctx.Database.ExecuteSqlCommand("DBCC CHECKIDENT ('CountryCode', RESEED, 0)");
            }
        }

        public void InsertCountryCodes(List<CountryCode> lstCountryCodes)
        {
            using (var ctx = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                ctx.CountryCodes.AddRange(lstCountryCodes);
                ctx.SaveChanges();
            }
        }

        public CountryCode GetByERPCountry(string erpCountryName)
        {
            // Input such as "Germany" becomes "germany"; null or whitespace becomes "", which
            // matches only rows whose lowered value is empty.
            erpCountryName = string.IsNullOrWhiteSpace(erpCountryName) ? "" : erpCountryName.ToLower();
            using (var ctx = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var erpCountryCode = ctx.ERPCountryCodes.FirstOrDefault(p => p.ERPCountryName.ToLower() == erpCountryName);
                // When an ERP mapping exists its target is returned even if that CountryCode row
                // is missing, giving null with no fallback to direct matching.
                if (erpCountryCode != null)
                {
                    return ctx.CountryCodes
                        .FirstOrDefault(p => p.Id == erpCountryCode.CountryCode_Id);
                }

                // Without a mapping, the value is tried as either an ISO code or a country name,
                // so "de" and "germany" can both resolve.
                return ctx.CountryCodes.FirstOrDefault(p => p.CountryCodeISO.ToLower() == erpCountryName ||
                    p.CountryName.ToLower() == erpCountryName);
            }
        }

        public CountryCode GetByCountryName(string countryName)
        {
            countryName = string.IsNullOrWhiteSpace(countryName) ? "" : countryName.ToLower();
            using (var ctx = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                return ctx.CountryCodes.FirstOrDefault(p => p.CountryName.ToLower() == countryName);
            }
        }

        public void InsertCountryCodeServices(List<CountryCode> CountryCodeList)
        {
            using (var ctx = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                ctx.CountryCodes.AddRange(CountryCodeList);
                ctx.SaveChanges();
            }
        }

        public bool IsEuropeanContinent(string countryCodeIso)
        {
            countryCodeIso = string.IsNullOrWhiteSpace(countryCodeIso) ? "" : countryCodeIso.ToLower();
            using (var ctx = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var countryCode = ctx.CountryCodes.FirstOrDefault(p => p.CountryCodeISO.ToLower() == countryCodeIso);
                if (countryCode == null)
                    return false;

                // This comparison runs in memory after loading, so it is case-sensitive: only
                // exactly "EU" counts as European.
                return countryCode.Continent1 == "EU";
            }
        }

        public string GetContinent(string countryCodeIso)
        {
            countryCodeIso = string.IsNullOrWhiteSpace(countryCodeIso) ? "" : countryCodeIso.ToLower();
            using (var ctx = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var countryCode = ctx.CountryCodes.FirstOrDefault(p => p.CountryCodeISO.ToLower() == countryCodeIso);
                // An unknown code yields "", while a found country can still return null if its
                // Continent1 is null.
                if (countryCode == null)
                    return "";

                return countryCode.Continent1;
            }
        }
    }
}
