/*
 * Stores mappings between a P21CloudField and an EvlaViaField, scoped by
 * Config.License.CustomerPC.ConfigMode in the same way. GetAll filters on the scope column for
 * that mode, Insert fills that column in, and Update sets it again on the stored row. Each method
 * uses its own short-lived EvlaViaDBContext. Update and Delete find rows by Id without the scope
 * filter.
 */
using EvlaVia.Configuration.Entities;
using System.Linq;
using EvlaVia.Common.Enums;
using System.Linq.Dynamic.Core;
using System;
using System.Collections.Generic;

namespace EvlaVia.Configuration.Repository
{
    public class P21CloudUserDefinedFieldRepository
    {
        /// <summary>
        /// Returns an empty list when nothing is in scope. It returns every row when ConfigMode
        /// matches none of the four modes.
        /// </summary>
        public List<P21CloudUserDefinedField> GetAll()
        {
            using (var _context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // The identity Select gives an IQueryable, so the scope filter can be assigned
                // back to data. The query runs at ToList.
                var data = _context.P21CloudUserDefinedField.Select(item => item);
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    data = data.Where(p => p.PCId == Config.License.CustomerPC.Id);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    data = data.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    data = data.Where(p => p.CompanyId == Config.License.CompanyId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    data = data.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);
                }
                return data.ToList();
            }
        }

        /// <summary>
        /// Returns the new row's Id. It is read after SaveChanges so that a key the database
        /// generated is already on the passed object.
        /// </summary>
        public long Insert(P21CloudUserDefinedField p21UDF)
        {
            using (var _context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    p21UDF.PCId = Config.License.CustomerPC.Id;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    p21UDF.SiteId = Config.License.CustomerPC.CustomerSiteId;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    p21UDF.CompanyId = Config.License.CompanyId;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    p21UDF.GroupId = Config.License.CustomerPC.GroupId;
                }

                // One UtcNow read sets both dates, and the current PC Id is recorded as creator
                // and updater in every mode.
                p21UDF.CreatedDate = p21UDF.UpdatedDate = DateTime.UtcNow;
                p21UDF.CreatedByPC = p21UDF.UpdatedByPC = Config.License.CustomerPC.Id;
                _context.P21CloudUserDefinedField.Add(p21UDF);
                _context.SaveChanges();

                return p21UDF.Id;
            }
        }

        /// <summary>
        /// Returns without saving when the Id is not found. Otherwise it copies only the two field
        /// names from the argument and keeps the created stamps.
        /// </summary>
        public void Update(P21CloudUserDefinedField p21UDF)
        {
            using (var _context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var existing = _context.P21CloudUserDefinedField.FirstOrDefault(p => p.Id == p21UDF.Id);
                if (existing == null) return;
                existing.P21CloudField = p21UDF.P21CloudField;
                existing.EvlaViaField = p21UDF.EvlaViaField;

                // Overwrites the current mode's scope column, moving the row into the caller's
                // scope. The other scope columns stay as stored.
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    existing.PCId = Config.License.CustomerPC.Id;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    existing.SiteId = Config.License.CustomerPC.CustomerSiteId;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    existing.CompanyId = Config.License.CompanyId;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    existing.GroupId = Config.License.CustomerPC.GroupId;
                }
                existing.UpdatedByPC = Config.License.CustomerPC.Id;
                existing.UpdatedDate = DateTime.UtcNow;
                _context.SaveChanges();
            }
        }

        /// <summary>
        /// False means no row had this Id in any scope. True is returned only after the removal was
        /// saved.
        /// </summary>
        public bool Delete(long id)
        {
            using (var _context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var existingClass = _context.P21CloudUserDefinedField.FirstOrDefault(p => p.Id == id);
                if (existingClass == null) return false;

                _context.P21CloudUserDefinedField.Remove(existingClass);
                _context.SaveChanges();
            }

            return true;
        }
    }
}
