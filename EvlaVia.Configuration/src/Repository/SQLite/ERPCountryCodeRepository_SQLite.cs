/*
 * Maps ERP country names to country code ids in the SQLite configuration database. Each row holds
 * a CountryCode_Id, an ERPCountryName and a nullable IsEvlavia flag. Rows are added either as
 * entity lists or as ERPCountryCodeModel lists, which are copied into new entities. Rows are
 * removed in several ways: by name and id pair, by a model list, by IsEvlavia being true or null,
 * or when their CountryCode_Id no longer appears in CountryCodes. Every method opens and disposes
 * its own ConfigContext_SQLite.
 */
using EvlaVia.Configuration.Entities.SQLite;
using System.Collections.Generic;
using System.Linq;
using EvlaVia.Configuration.Models;

namespace EvlaVia.Configuration.Repository.SQLite
{
    public class ERPCountryCodeRepository_SQLite
    {
        public List<ERPCountryCode_SQLite> GetAll()
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
                return context.ERPCountryCodes.ToList();
        }

        public ERPCountryCode_SQLite GetByERPCountryName(string name)
        {
            // Both sides are lowercased, so "Germany" matches "GERMANY". The first match is
            // returned, or null when there is none.
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
                return context.ERPCountryCodes.FirstOrDefault(p => p.ERPCountryName.ToLower() == name.ToLower());
        }

        public List<ERPCountryCode_SQLite> GetByCountryCodeId(long id)
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                var erpCountryCodes = (from erpCountryCode in context.ERPCountryCodes select erpCountryCode);
                // An id of -1 means no filter. GetByCountryCodeId(-1) returns every row, while
                // GetByCountryCodeId(3) returns only rows with CountryCode_Id 3, both ordered by
                // CountryCode_Id.
                if (id != -1)
                    erpCountryCodes = erpCountryCodes.Where(p => p.CountryCode_Id == id);
                return erpCountryCodes.OrderBy(p => p.CountryCode_Id).ToList();
            }
        }

        public void Insert(ERPCountryCode_SQLite countryCode)
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                context.ERPCountryCodes.Add(countryCode);
                context.SaveChanges();
            }
        }

        public void InsertERPCountryCodes(List<ERPCountryCode_SQLite> lstERPCountryCodes)
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                // The whole list is added and then written with a single SaveChanges.
                context.ERPCountryCodes.AddRange(lstERPCountryCodes);
                context.SaveChanges();
            }
        }

        public void Update(ERPCountryCode_SQLite countryCode)
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                context.SaveChanges();
            }
        }

        public void InsertCountryCodes(List<ERPCountryCodeModel> lstCountryCodes)
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                foreach (var item in lstCountryCodes)
                {
                    // Only CountryCode_Id, ERPCountryName and IsEvlavia are copied from each model
                    // into a new entity.
                    context.ERPCountryCodes.Add(new ERPCountryCode_SQLite
                    {
                        CountryCode_Id = item.CountryCode_Id,
                        ERPCountryName = item.ERPCountryName,
                        IsEvlavia = item.IsEvlavia
                    });
                }
                // One SaveChanges writes all the added rows together.
                context.SaveChanges();
            }
        }

        public bool Delete(long countryCodeId, string erpCountryName)
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                // Unlike GetByERPCountryName, the name is compared without lowercasing, and it
                // must match together with CountryCode_Id.
                var countryCode = context.ERPCountryCodes.FirstOrDefault(p => p.CountryCode_Id == countryCodeId && p.ERPCountryName == erpCountryName);

                // Returns false when no row has this id and name pair, and true after removing the
                // first row that does.
                if (countryCode == null)
                    return false;

                context.ERPCountryCodes.Remove(countryCode);
                context.SaveChanges();
            }
            return true;
        }

        public void DeleteAll(List<ERPCountryCodeModel> lstCountryCodes)
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                // Each pair is deleted through Delete in its own context. Pairs with no stored row
                // are passed over, because the false result is ignored.
                foreach (var item in lstCountryCodes)
                    Delete(item.CountryCode_Id, item.ERPCountryName);
            }
        }

        public void DeleteAll()
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                // Removes rows whose IsEvlavia is true or null, so only rows explicitly set to
                // false survive.
                context.ERPCountryCodes.RemoveRange(context.ERPCountryCodes.Where(p => p.IsEvlavia == null || p.IsEvlavia == true).ToList());
                context.SaveChanges();
            }
        }

        public void DeleteUnRelevantERPCountryCodes()
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                // All CountryCodes ids are loaded into a list first. ERP rows whose CountryCode_Id
                // is not in that list are removed: with ids {1, 2}, a row pointing to 7 is
                // deleted. If CountryCodes is empty, every ERP row is removed.
                var lstCountryCodesId = context.CountryCodes.Select(p => p.Id).ToList();
                context.ERPCountryCodes.RemoveRange(context.ERPCountryCodes.Where(p => lstCountryCodesId.Contains(p.CountryCode_Id) == false).ToList());
                context.SaveChanges();
            }
        }
    }
}
