/*
 * Manages sender addresses scoped to the current site taken from Config.License.CustomerPC. Rows
 * are split by IsPrimary: GetPrimaryAddress returns the site's first primary row, while
 * GetAllFromAddress lists only the non-primary ones. Inserts and updates stamp the site id, the
 * UTC time and the PC id. UpdateAll sends each item to Insert or Update depending on whether its
 * Id is 0.
 */
using EvlaVia.Configuration.Entities;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace EvlaVia.Configuration.Repository
{
    public class FromAddressRepository
    {
        /// <summary>
        /// Return primary fromaddress
        /// </summary>
        public FromAddress GetPrimaryAddress()
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // If several primary rows exist for the site, whichever the database returns first
                // is used; null when none exists.
                return context
                        .FromAddresses
                        .Where(fromAddress => fromAddress.IsPrimary == true)
                        .Where(p=> p.SiteId == Config.License.CustomerPC.CustomerSiteId)
                        .FirstOrDefault();
            }
        }

        public List<FromAddress> GetAllFromAddress()
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                return context
                    .FromAddresses
                    .Where(fromAddress => fromAddress.IsPrimary == false)
                    .Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId)
                    .ToList();
            }
        }

        /// <summary>
        /// Insert fromAddress row
        /// </summary> 
        public long Insert(FromAddress FromAddress)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Stamps values onto the caller's object itself, so after the call the argument
                // carries the site, audit fields and new Id.
                FromAddress.SiteId = Config.License.CustomerPC.CustomerSiteId;
                FromAddress.CreatedDate = FromAddress.UpdatedDate = DateTime.UtcNow;
                FromAddress.CreatedByPC = FromAddress.UpdatedByPC = Config.License.CustomerPC.Id;
                context.FromAddresses.Add(FromAddress);
                context.SaveChanges();
                return FromAddress.Id;
            }
        }

        public bool Delete(long Id)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Looks up by Id alone with no site filter; returns false when no row has that Id.
                FromAddress FromAddress = context.FromAddresses.FirstOrDefault(p => p.Id == Id);
                if (FromAddress == null)
                {
                    return false;
                }
                context.FromAddresses.Remove(FromAddress);
                context.SaveChanges();
            }
            return true;
        }

        public void Update(FromAddress FromAddress)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                FromAddress FromAddressEntity = context.FromAddresses.FirstOrDefault(p => p.Id == FromAddress.Id);
                if (FromAddressEntity == null)
                {
                    return;
                }
                // Contact fields and IsPrimary are copied, but CreatedDate and CreatedByPC stay as
                // stored.
                FromAddressEntity.Contact = FromAddress.Contact;
                FromAddressEntity.CompanyName = FromAddress.CompanyName;
                FromAddressEntity.Address1 = FromAddress.Address1;
                FromAddressEntity.Address2 = FromAddress.Address2;
                FromAddressEntity.City = FromAddress.City;
                FromAddressEntity.State = FromAddress.State;
                FromAddressEntity.PostalCode = FromAddress.PostalCode;
                FromAddressEntity.Email = FromAddress.Email;
                FromAddressEntity.TaxId = FromAddress.TaxId;
                FromAddressEntity.Phone = FromAddress.Phone;
                FromAddressEntity.Ext = FromAddress.Ext;
                FromAddressEntity.IsPrimary = FromAddress.IsPrimary;
                // The check reads IsPrimary after it has been copied, so CountryName is updated
                // only when the incoming address is non-primary.
                if (!FromAddressEntity.IsPrimary) //Not Home/Primary Address also use for search in countryName
                    FromAddressEntity.CountryName = FromAddress.CountryName;
                // The row is moved to the current site even if it was stored under another one,
                // because the lookup above does not filter by site.
                FromAddressEntity.SiteId = Config.License.CustomerPC.CustomerSiteId;
                FromAddressEntity.UpdatedDate = DateTime.UtcNow;
                FromAddressEntity.UpdatedByPC = Config.License.CustomerPC.Id;

                context.SaveChanges();
            }

        }

        public void UpdateAll(List<FromAddress> lstFromAddress)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Each item saves in its own context through Insert or Update, so items are
                // committed one at a time and a failure leaves earlier items saved.
                foreach (var FromAddress in lstFromAddress)
                {
                    if (FromAddress.Id == 0)
                    {
                        this.Insert(FromAddress);
                    }
                    else
                    {
                        Update(FromAddress);
                    }
                }
            }
        }

        public void DeleteAllPrimaryAddress()
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Removes every primary address for the current site in one save; non-primary rows
                // and other sites' rows remain.
                context.FromAddresses.RemoveRange(context.FromAddresses.Where(p => p.IsPrimary == true && p.SiteId == Config.License.CustomerPC.CustomerSiteId).ToList());
                context.SaveChanges();
            }
        }
    }
}
