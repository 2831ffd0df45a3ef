/*
 * Reads and writes DocumentParameter rows through EvlaViaDBContext, scoping them to the licence's
 * configuration mode (PC, Site, Company or Group). Each public method opens and disposes its own
 * context. Reads and bulk deletes filter on the scope field for the current mode, and writes stamp
 * that same field. UpdateAll sends each row to Insert or Update, and each of those saves on its
 * own.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Configuration.Repository
{
    public class DocumentParameterRepository
    {
        public List<DocumentParameter> GetByDocumentId(long documentId)
        {
            using (EvlaViaDBContext _context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Query on DocumentParameter table
                var query = _context.DocumentParameters.Select(item => item);

                // Filter by Configuration Level and Mode
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                    query = query.Where(p => p.PCId == Config.License.CustomerPC.Id);
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                    query = query.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                    query = query.Where(p => p.CompanyId == Config.License.CompanyId);
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                    query = query.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);

                // The filters build up into one query that runs at ToList, inside the using block
                // while the context is still open.
                query = query.Where(p => p.CustomerReporting_Id == documentId);

                return query.ToList();
            }
        }

        public long Insert(DocumentParameter documentParameter)
        {

            using (EvlaViaDBContext _context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Only the scope field for the current mode is set. Other scope fields keep
                // whatever the caller put in them.
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                    documentParameter.PCId = Config.License.CustomerPC.Id;
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                    documentParameter.SiteId = Config.License.CustomerPC.CustomerSiteId;
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                    documentParameter.CompanyId = Config.License.CompanyId;
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                    documentParameter.GroupId = Config.License.CustomerPC.GroupId;

                // Created and Updated get the same UTC instant. Both "by" fields take the licence
                // PC Id whatever the mode.
                documentParameter.CreatedDate = documentParameter.UpdatedDate = DateTime.UtcNow;
                documentParameter.CreatedByPC = documentParameter.UpdatedByPC = Config.License.CustomerPC.Id;

                _context.DocumentParameters.Add(documentParameter);
                _context.SaveChanges();

                // Id is read after SaveChanges, so a key assigned during the save is the value
                // returned.
                return documentParameter.Id;
            }
        }
        public void UpdateAll(List<DocumentParameter> lstDocumentParameters)
        {
            using (EvlaViaDBContext _context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                foreach (var docParam in lstDocumentParameters)
                {
                    // Id 0 marks a row not yet stored. Since every Insert or Update saves
                    // separately, a failure partway leaves the earlier rows committed.
                    if (docParam.Id==0)
                    {
                        Insert(docParam);   
                    }
                    else
                    {
                        Update(docParam);
                    }
                   
                }
            }
        }

        public void Update(DocumentParameter documentParameter)
        {
            using (EvlaViaDBContext _context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var documentParamDB = _context.DocumentParameters.FirstOrDefault(p => p.Id == documentParameter.Id);

                // If the Id is not found, nothing is written and the caller is not told.
                if (documentParamDB == null)
                    return;

                // Only these four content fields are copied. The Created fields stay as stored.
                documentParamDB.CustomerReporting_Id = documentParameter.CustomerReporting_Id;
                documentParamDB.ParameterName = documentParameter.ParameterName;
                documentParamDB.ParameterValue = documentParameter.ParameterValue;
                documentParamDB.MappedFieldName = documentParameter.MappedFieldName;

                // This re-stamps the scope field for the current mode. Scope fields for other
                // modes keep their stored values.
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                    documentParamDB.PCId = Config.License.CustomerPC.Id;
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                    documentParamDB.SiteId = Config.License.CustomerPC.CustomerSiteId;
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                    documentParamDB.CompanyId = Config.License.CompanyId;
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                    documentParamDB.GroupId = Config.License.CustomerPC.GroupId;

                documentParamDB.UpdatedByPC = Config.License.CustomerPC.Id;
                documentParamDB.UpdatedDate = DateTime.UtcNow;

                _context.SaveChanges();
            }
        }

        public bool Delete(long Id)
        {
            using (EvlaViaDBContext _context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // The lookup is by Id alone, with no mode filter. It returns false only when no
                // row has that Id.
                var documentParameter = _context.DocumentParameters.FirstOrDefault(p => p.Id == Id);
                if (documentParameter == null)
                    return false;
                else
                {
                    _context.DocumentParameters.Remove(documentParameter);
                    _context.SaveChanges();
                }

            }
            return true;
        }

        public void DeleteAllByCustomerReportingId(long customerReportingId)
        {
            using (EvlaViaDBContext _context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // The rows are scoped exactly as in GetByDocumentId, so this deletes the same set
                // that method would return for the id.
                var query = _context.DocumentParameters.Select(item => item);

                // Filter by Configuration Level and Mode
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                    query = query.Where(p => p.PCId == Config.License.CustomerPC.Id);
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                    query = query.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                    query = query.Where(p => p.CompanyId == Config.License.CompanyId);
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                    query = query.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);

                // Matching rows are loaded and removed in one SaveChanges. With no match, the list
                // is empty and nothing is deleted.
                _context.DocumentParameters.RemoveRange(query.Where(p => p.CustomerReporting_Id == customerReportingId).ToList());
                _context.SaveChanges();
            }
        }
    }
}
