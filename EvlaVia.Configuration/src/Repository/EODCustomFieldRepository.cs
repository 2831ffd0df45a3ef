/*
 * Reads and writes EODCustomField rows, opening a new EvlaViaDBContext for each call and limiting
 * every query or write to the current license's configuration mode. Each method builds the same
 * four-way scope: PC mode matches PCId to the customer PC's Id, Site mode matches SiteId, Company
 * mode matches CompanyId and Group mode matches GroupId, while any other mode string applies no
 * filter at all. The IsShipmentPackage flag splits rows into two sets, handled by separate read
 * and delete methods. Writes set the active scope column, plus UpdatedByPC and a UTC UpdatedDate,
 * before calling SaveChanges.
 */
using Microsoft.Extensions.Logging.Abstractions;
using EvlaVia.Configuration.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Configuration.Repository
{
    /// <summary>
    /// Holds no fields, so each call reads Config.License and ConnectionString as they stand at
    /// that moment, and the scope follows whichever license is loaded then.
    /// </summary>
    public class EODCustomFieldRepository
    {
        /// <summary>
        /// Returns every in-scope row, whether or not it is a shipment package. The mode checks are
        /// exact string comparisons against the enum names, so a ConfigMode that matches none of
        /// the four names skips every filter and returns the whole table.
        /// </summary>
        public List<EODCustomField> GetAll()
        {
            using (EvlaViaDBContext ent = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // The identity Select turns the DbSet into an IQueryable, so the Where calls below
                // can be assigned back to qry and the filter is added before the query runs.
                var qry = ent.EODCustomFields.Select(item => item);
                if (Config.License.CustomerPC.ConfigMode == EvlaVia.Common.Enums.ConfigMode.PC.ToString())
                {
                    //PC Mode
                    qry = qry.Where(p => p.PCId == Config.License.CustomerPC.Id);
                }
                else if (Config.License.CustomerPC.ConfigMode == EvlaVia.Common.Enums.ConfigMode.Site.ToString())
                {
                    //Site Mode
                    qry = qry.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);
                }
                else if (Config.License.CustomerPC.ConfigMode == EvlaVia.Common.Enums.ConfigMode.Company.ToString())
                {
                    //Company Mode
                    qry = qry.Where(p => p.CompanyId == Config.License.CompanyId);
                }
                else if (Config.License.CustomerPC.ConfigMode == EvlaVia.Common.Enums.ConfigMode.Group.ToString())
                {
                    //Group Mode
                    qry = qry.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);
                }
                // ToList runs the query while the context is still open; the entities are no
                // longer tracked once the using block disposes it.
                return qry.ToList();
            }
        }

        /// <summary>
        /// Loads the in-scope rows, changes the table name prefix to match
        /// Config.ERP.EvlaViaCentral.IsNewSLC, sets the scope and audit fields again, and saves
        /// everything in one call.
        /// </summary>
        public void ConvertCustomFields()
        {
            using (EvlaViaDBContext ent = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var qry = ent.EODCustomFields.Select(item => item);
                if (Config.License.CustomerPC.ConfigMode == EvlaVia.Common.Enums.ConfigMode.PC.ToString())
                {
                    //PC Mode
                    qry = qry.Where(p => p.PCId == Config.License.CustomerPC.Id);
                }
                else if (Config.License.CustomerPC.ConfigMode == EvlaVia.Common.Enums.ConfigMode.Site.ToString())
                {
                    //Site Mode
                    qry = qry.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);
                }
                else if (Config.License.CustomerPC.ConfigMode == EvlaVia.Common.Enums.ConfigMode.Company.ToString())
                {
                    //Company Mode
                    qry = qry.Where(p => p.CompanyId == Config.License.CompanyId);
                }
                else if (Config.License.CustomerPC.ConfigMode == EvlaVia.Common.Enums.ConfigMode.Group.ToString())
                {
                    //Group Mode
                    qry = qry.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);
                }
                // The rows are loaded into a list so that ent tracks them, and the changes made in
                // the loop are written by SaveChanges.
                var lstEODCustomFields = qry.ToList();

                foreach (EODCustomField eodCustomField in lstEODCustomFields)
                {
                    // String.Replace changes every occurrence, not just a prefix: with IsNewSLC
                    // true, "EODShipment" becomes "SLCShipment" and "EODEOD" becomes "SLCSLC";
                    // with it false, the reverse happens. A null TableName throws
                    // NullReferenceException here.
                    if (Config.ERP.EvlaViaCentral.IsNewSLC)
                    {
                        eodCustomField.TableName = eodCustomField.TableName.Replace("EOD", "SLC");
                    }
                    else
                    {
                        eodCustomField.TableName = eodCustomField.TableName.Replace("SLC", "EOD");
                    }

                    // Sets only the column for the active mode, the same column the load filter
                    // matched on, and leaves the other three scope columns as stored.
                    if (Config.License.CustomerPC.ConfigMode == EvlaVia.Common.Enums.ConfigMode.PC.ToString())
                    {
                        //PC Mode
                        eodCustomField.PCId = Config.License.CustomerPC.Id;
                    }
                    else if (Config.License.CustomerPC.ConfigMode == EvlaVia.Common.Enums.ConfigMode.Site.ToString())
                    {
                        //Site Mode
                        eodCustomField.SiteId = Config.License.CustomerPC.CustomerSiteId;
                    }
                    else if (Config.License.CustomerPC.ConfigMode == EvlaVia.Common.Enums.ConfigMode.Company.ToString())
                    {
                        //Company Mode
                        eodCustomField.CompanyId = Config.License.CompanyId;
                    }
                    else if (Config.License.CustomerPC.ConfigMode == EvlaVia.Common.Enums.ConfigMode.Group.ToString())
                    {
                        //Group Mode
                        eodCustomField.GroupId = Config.License.CustomerPC.GroupId;
                    }
                    // UpdatedByPC is always the customer PC's Id, whatever the mode.
                    eodCustomField.UpdatedByPC = Config.License.CustomerPC.Id;
                    eodCustomField.UpdatedDate = DateTime.UtcNow;
                }
                // When no rows were loaded, the save call is skipped.
                if (lstEODCustomFields.Count > 0)
                    ent.SaveChanges();
            }
        }

        /// <summary>
        /// Finds the row by Id alone, without the mode filter, so a row outside the current scope
        /// can be updated and then gets the current scope value. If no row has that Id, the method
        /// returns without saving and without reporting anything.
        /// </summary>
        public void Update(EODCustomField eodCustomField)
        {
            using (EvlaViaDBContext ent = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var model = ent.EODCustomFields.FirstOrDefault(p => p.Id == eodCustomField.Id);
                if (model == null)
                    return;
                // Only TableName, FieldName and FieldValue come from the argument;
                // IsShipmentPackage and any scope columns outside the active mode keep their
                // stored values.
                model.TableName = eodCustomField.TableName;
                model.FieldName = eodCustomField.FieldName;
                model.FieldValue = eodCustomField.FieldValue;
                if (Config.License.CustomerPC.ConfigMode == EvlaVia.Common.Enums.ConfigMode.PC.ToString())
                {
                    //PC Mode
                    model.PCId = Config.License.CustomerPC.Id;
                }
                else if (Config.License.CustomerPC.ConfigMode == EvlaVia.Common.Enums.ConfigMode.Site.ToString())
                {
                    //Site Mode
                    model.SiteId = Config.License.CustomerPC.CustomerSiteId;
                }
                else if (Config.License.CustomerPC.ConfigMode == EvlaVia.Common.Enums.ConfigMode.Company.ToString())
                {
                    //Company Mode
                    model.CompanyId = Config.License.CompanyId;
                }
                else if (Config.License.CustomerPC.ConfigMode == EvlaVia.Common.Enums.ConfigMode.Group.ToString())
                {
                    //Group Mode
                    model.GroupId = Config.License.CustomerPC.GroupId;
                }
                model.UpdatedByPC = Config.License.CustomerPC.Id;
                model.UpdatedDate = DateTime.UtcNow;
                
                ent.SaveChanges();
            }
        }

        /// <summary>
        /// Returns in-scope rows whose IsShipmentPackage is true; rows where it is null or false
        /// are left out.
        /// </summary>
        public List<EODCustomField> GetShipmetnPackageCustomFields()
        {
            using (EvlaViaDBContext ent = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var qry = ent.EODCustomFields.Select(item => item);
                if (Config.License.CustomerPC.ConfigMode == EvlaVia.Common.Enums.ConfigMode.PC.ToString())
                {
                    //PC Mode
                    qry = qry.Where(p => p.PCId == Config.License.CustomerPC.Id);
                }
                else if (Config.License.CustomerPC.ConfigMode == EvlaVia.Common.Enums.ConfigMode.Site.ToString())
                {
                    //Site Mode
                    qry = qry.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);
                }
                else if (Config.License.CustomerPC.ConfigMode == EvlaVia.Common.Enums.ConfigMode.Company.ToString())
                {
                    //Company Mode
                    qry = qry.Where(p => p.CompanyId == Config.License.CompanyId);
                }
                else if (Config.License.CustomerPC.ConfigMode == EvlaVia.Common.Enums.ConfigMode.Group.ToString())
                {
                    //Group Mode
                    qry = qry.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);
                }
                // The extra Where is added to the scoped query, so all filtering happens in one
                // database query.
                return qry.Where(p=>p.IsShipmentPackage==true).ToList();
            }
        }

        /// <summary>
        /// Changes the caller's objects in place, setting the scope column and audit fields, then
        /// adds them all and saves them with one SaveChanges call. An empty list leads to a save
        /// with nothing to write.
        /// </summary>
        public void InsertAll(List<EODCustomField> lstEODCustomFields)
        {
            using (EvlaViaDBContext ent = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                foreach (var eodCustomField in lstEODCustomFields)
                {
                    if (Config.License.CustomerPC.ConfigMode == EvlaVia.Common.Enums.ConfigMode.PC.ToString())
                    {
                        //PC Mode
                        eodCustomField.PCId = Config.License.CustomerPC.Id;
                    }
                    else if (Config.License.CustomerPC.ConfigMode == EvlaVia.Common.Enums.ConfigMode.Site.ToString())
                    {
                        //Site Mode
                        eodCustomField.SiteId = Config.License.CustomerPC.CustomerSiteId;
                    }
                    else if (Config.License.CustomerPC.ConfigMode == EvlaVia.Common.Enums.ConfigMode.Company.ToString())
                    {
                        //Company Mode
                        eodCustomField.CompanyId = Config.License.CompanyId;
                    }
                    else if (Config.License.CustomerPC.ConfigMode == EvlaVia.Common.Enums.ConfigMode.Group.ToString())
                    {
                        //Group Mode
                        eodCustomField.GroupId = Config.License.CustomerPC.GroupId;
                    }
                    // Every object in the list gets the same audit values; a UtcNow timestamp is
                    // read for each item, so the times can differ slightly across a large batch.
                    eodCustomField.UpdatedByPC = Config.License.CustomerPC.Id;
                    eodCustomField.UpdatedDate = DateTime.UtcNow;
                    
                    // Objects added here are tracked by ent only until the using block disposes
                    // it.
                    ent.EODCustomFields.Add(eodCustomField);
                }
                ent.SaveChanges();
            }
        }

        /// <summary>
        /// Removes the in-scope rows that are not shipment packages and leaves shipment-package
        /// rows untouched. This matches DeleteShipmentPackagesAll, which removes the other set.
        /// </summary>
        public void DeleteAll()
        {
            using (EvlaViaDBContext ent = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var qry = ent.EODCustomFields.Select(item => item);
                if (Config.License.CustomerPC.ConfigMode == EvlaVia.Common.Enums.ConfigMode.PC.ToString())
                {
                    //PC Mode
                    qry = qry.Where(p => p.PCId == Config.License.CustomerPC.Id);
                }
                else if (Config.License.CustomerPC.ConfigMode == EvlaVia.Common.Enums.ConfigMode.Site.ToString())
                {
                    //Site Mode
                    qry = qry.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);
                }
                else if (Config.License.CustomerPC.ConfigMode == EvlaVia.Common.Enums.ConfigMode.Company.ToString())
                {
                    //Company Mode
                    qry = qry.Where(p => p.CompanyId == Config.License.CompanyId);
                }
                else if (Config.License.CustomerPC.ConfigMode == EvlaVia.Common.Enums.ConfigMode.Group.ToString())
                {
                    //Group Mode
                    qry = qry.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);
                }

                // Null is tested explicitly because a nullable bool compared with false does not
                // match null, and null-flag rows would otherwise stay. The rows are loaded first
                // because RemoveRange takes entities, and the deletes are sent at SaveChanges.
                ent.EODCustomFields.RemoveRange(qry.Where(p => p.IsShipmentPackage == null || p.IsShipmentPackage==false).ToList());

                ent.SaveChanges();
            }
        }

        /// <summary>
        /// Removes only in-scope rows whose IsShipmentPackage is true; rows where it is null stay,
        /// because DeleteAll handles those.
        /// </summary>
        public void DeleteShipmentPackagesAll()
        {
            using (EvlaViaDBContext ent = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var qry = ent.EODCustomFields.Select(item => item);
                if (Config.License.CustomerPC.ConfigMode == EvlaVia.Common.Enums.ConfigMode.PC.ToString())
                {
                    //PC Mode
                    qry = qry.Where(p => p.PCId == Config.License.CustomerPC.Id);
                }
                else if (Config.License.CustomerPC.ConfigMode == EvlaVia.Common.Enums.ConfigMode.Site.ToString())
                {
                    //Site Mode
                    qry = qry.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);
                }
                else if (Config.License.CustomerPC.ConfigMode == EvlaVia.Common.Enums.ConfigMode.Company.ToString())
                {
                    //Company Mode
                    qry = qry.Where(p => p.CompanyId == Config.License.CompanyId);
                }
                else if (Config.License.CustomerPC.ConfigMode == EvlaVia.Common.Enums.ConfigMode.Group.ToString())
                {
                    //Group Mode
                    qry = qry.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);
                }

                // Uses the same scope filter as GetShipmetnPackageCustomFields, so this removes
                // exactly the rows that method would return.
                ent.EODCustomFields.RemoveRange(qry.Where(p => p.IsShipmentPackage == true).ToList());

                ent.SaveChanges();
            }
        }

        /// <summary>
        /// Returns the FieldValue of an in-scope row whose TableName and FieldName both match
        /// exactly, searching shipment-package and other rows alike. When nothing matches, the
        /// result is the initial empty string; when a matching row stores a null FieldValue, null
        /// is returned.
        /// </summary>
        public string GetCustomFieldValue(string tableName, string fieldName)
        {
            string val = "";
            using (EvlaViaDBContext ent = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var qry = ent.EODCustomFields.Select(item => item);
                if (Config.License.CustomerPC.ConfigMode == EvlaVia.Common.Enums.ConfigMode.PC.ToString())
                {
                    //PC Mode
                    qry = qry.Where(p => p.PCId == Config.License.CustomerPC.Id);
                }
                else if (Config.License.CustomerPC.ConfigMode == EvlaVia.Common.Enums.ConfigMode.Site.ToString())
                {
                    //Site Mode
                    qry = qry.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);
                }
                else if (Config.License.CustomerPC.ConfigMode == EvlaVia.Common.Enums.ConfigMode.Company.ToString())
                {
                    //Company Mode
                    qry = qry.Where(p => p.CompanyId == Config.License.CompanyId);
                }
                else if (Config.License.CustomerPC.ConfigMode == EvlaVia.Common.Enums.ConfigMode.Group.ToString())
                {
                    //Group Mode
                    qry = qry.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);
                }

                // FirstOrDefault has no ordering here, so if several rows share the same table and
                // field name, which row's value comes back is not defined.
                var customField = qry.FirstOrDefault(p => p.TableName == tableName && p.FieldName == fieldName);
                if (customField != null)
                {
                    val = customField.FieldValue;
                }
            }
            return val;
        }
    }
}
