/*
 * Reads and writes sender address rows in the SQLite configuration database, where the IsPrimary
 * flag divides them into one primary group and a non-primary group. Every method opens its own
 * context and disposes it before returning, so returned entities are no longer tracked and later
 * changes to them are not saved unless passed back to Update. Writes are saved at once per call.
 * UpdateAll reuses Insert and Update, so each item in a batch goes through its own context and
 * save rather than one shared save.
 */
using Microsoft.Extensions.Logging.Abstractions;
using Newtonsoft.Json;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Entities.SQLite;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Configuration.Repository.SQLite
{
    public class FromAddressRepository_SQLite
    {
        /// <summary>
        /// Returns the first row flagged primary, or null if none exists; with no ordering applied,
        /// which row counts as first is whatever order the database returns.
        /// </summary>
        public FromAddress_SQLite GetPrimaryAddress()
        {
            using (ConfigContext_SQLite Context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                return Context.FromAddresses.FirstOrDefault(p => p.IsPrimary == true);
            }
        }
        /// <summary>
        /// Returns the first non-primary row, or null when every row is primary or the table is
        /// empty.
        /// </summary>
        public FromAddress_SQLite GetDefaultAddress()
        {
            using (ConfigContext_SQLite Context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                return Context.FromAddresses.FirstOrDefault(p => p.IsPrimary == false);
            }
        }
        /// <summary>
        /// Only non-primary rows are listed, so the primary address never appears here;
        /// GetPrimaryAddress is the way to read it.
        /// </summary>
        public List<FromAddress_SQLite> GetAllFromAddress()
        {
            using (ConfigContext_SQLite Context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                return Context.FromAddresses.Where(p => p.IsPrimary == false).ToList();
            }
        }

        /// <summary>
        /// Adds the row and saves it in one step, then returns its Id as it stands after
        /// SaveChanges, so a key assigned by the database is what the caller receives.
        /// </summary>
        public long Insert(FromAddress_SQLite FromAddress_SQLite)
        {
            using (ConfigContext_SQLite Context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                Context.FromAddresses.Add(FromAddress_SQLite);
                Context.SaveChanges();
                return FromAddress_SQLite.Id;
            }
        }

        public bool Delete(long Id)
        {
            using (ConfigContext_SQLite Context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                var fromAddress = Context.FromAddresses.FirstOrDefault(p => p.Id == Id);
                // An Id with no matching row is reported as false instead of throwing.
                if (fromAddress == null)
                {
                    return false;
                }
                Context.FromAddresses.Remove(fromAddress);
                Context.SaveChanges();
                return true;
            }
        }

        /// <summary>
        /// Copies the editable fields from the given object onto the stored row with the same Id;
        /// if no such row exists the call does nothing and reports nothing.
        /// </summary>
        public void Update(FromAddress_SQLite FromAddress_SQLite)
        {
            using (ConfigContext_SQLite Context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                var fromAddress = Context.FromAddresses.FirstOrDefault(p => p.Id == FromAddress_SQLite.Id);
                if (fromAddress == null)
                {
                    return;
                }
                fromAddress.Contact = FromAddress_SQLite.Contact;
                fromAddress.CompanyName = FromAddress_SQLite.CompanyName;
                fromAddress.Address1 = FromAddress_SQLite.Address1;
                fromAddress.Address2 = FromAddress_SQLite.Address2;
                fromAddress.City = FromAddress_SQLite.City;
                fromAddress.State = FromAddress_SQLite.State;
                fromAddress.PostalCode = FromAddress_SQLite.PostalCode;
                fromAddress.Email = FromAddress_SQLite.Email;
                fromAddress.TaxId = FromAddress_SQLite.TaxId;
                fromAddress.Phone = FromAddress_SQLite.Phone;
                fromAddress.Ext = FromAddress_SQLite.Ext;
                // IsPrimary is copied first because the check below reads the new value.
                fromAddress.IsPrimary = FromAddress_SQLite.IsPrimary;
                // CountryName is copied only when the updated row is non-primary; on a primary row
                // the stored country name is left as it was.
                if (!fromAddress.IsPrimary)
                {
                    fromAddress.CountryName = FromAddress_SQLite.CountryName;
                }



                Context.SaveChanges();
            }
        }

        /// <summary>
        /// All rows are added to one context and written by a single SaveChanges.
        /// </summary>
        public void InsertAll(List<FromAddress_SQLite> lstFromAddress)
        {
            using (ConfigContext_SQLite Context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                Context.FromAddresses.AddRange(lstFromAddress);
                Context.SaveChanges();
            }
        }
        public void UpdateAll(List<FromAddress_SQLite> lstFromAddress)
        {
            using (ConfigContext_SQLite Context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                foreach (var FromAddress_SQLite in lstFromAddress)
                {
                    // An Id of 0 marks a row not yet stored, so it is inserted; any other Id goes
                    // to Update, which skips it silently if the row is gone. Each item opens its
                    // own context and saves separately, so a failure partway through leaves
                    // earlier items already written.
                    if (FromAddress_SQLite.Id == 0)
                    {
                        Insert(FromAddress_SQLite);
                    }else
                    {
                        Update(FromAddress_SQLite);
                    }
                }
            }
        }

        public void DeleteAllFromAddress()
        {
            using (ConfigContext_SQLite Context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                // Removes every non-primary row; the primary address is kept.
                Context.FromAddresses.RemoveRange(Context.FromAddresses.Where(p => p.IsPrimary == false).ToList());
                Context.SaveChanges();
            }
        }

        public void DeleteAllPrimaryAddress()
        {
            using (ConfigContext_SQLite Context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                // Removes every primary row, leaving the non-primary addresses untouched.
                Context.FromAddresses.RemoveRange(Context.FromAddresses.Where(p => p.IsPrimary == true ).ToList());
                Context.SaveChanges();
            }
        }

    }
}
