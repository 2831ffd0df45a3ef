/*
 * Writes and removes FormulaDocument rows under the license scope selected by the ConfigMode
 * string. Deletion first narrows to the current PC, site, company or group and then matches the
 * formula id. Both insert paths stamp the scope column plus the creation and update fields before
 * adding. InsertAll writes a whole list with one SaveChanges, while Insert saves a single
 * document.
 */
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Configuration.Repository
{
    public class FormulaDocumentRepository
    {

        /// <summary>
        /// Removes every document of the given formula that lies in the current scope; documents of
        /// that formula stamped for another scope remain. The matching rows are read into memory
        /// first and then deleted together in one SaveChanges. When nothing matches, nothing is
        /// deleted.
        /// </summary>
        public void DeleteDocumentsByFormulaId(long formulaId)
        {
            using (var _dbContext = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var q = from formulaDocument in _dbContext.FormulaDocuments select formulaDocument;

                if (Configuration.Config.License.CustomerPC.ConfigMode == Common.Enums.ConfigMode.PC.ToString())
                {
                    q = q.Where(p => p.PCId == Configuration.Config.License.CustomerPC.Id);
                }
                else if (Configuration.Config.License.CustomerPC.ConfigMode == Common.Enums.ConfigMode.Site.ToString())
                {
                    q = q.Where(p => p.SiteId == Configuration.Config.License.CustomerPC.CustomerSiteId);
                }
                else if (Configuration.Config.License.CustomerPC.ConfigMode == Common.Enums.ConfigMode.Company.ToString())
                {
                    q = q.Where(p => p.CompanyId == Configuration.Config.License.CompanyId);
                }
                else if (Configuration.Config.License.CustomerPC.ConfigMode == Common.Enums.ConfigMode.Group.ToString())
                {
                    q = q.Where(p => p.GroupId == Configuration.Config.License.CustomerPC.GroupId);
                }

                _dbContext.FormulaDocuments.RemoveRange(q.Where(p => p.Formula_Id == formulaId).ToList());
                _dbContext.SaveChanges();
            }
        }

        /// <summary>
        /// All documents are added to one context and written by a single SaveChanges, so a failure
        /// there stores none of them. An empty list saves nothing.
        /// </summary>
        public void InsertAll(List<FormulaDocument> formulaDocuments)
        {
            using (var _dbContext = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                foreach (var f in formulaDocuments)
                {
                    // ConfigMode is checked for each document, so every document gets the same
                    // scope column set. The other scope columns keep the caller's values.
                    if (Configuration.Config.License.CustomerPC.ConfigMode == Common.Enums.ConfigMode.PC.ToString())
                    {
                        f.PCId = Configuration.Config.License.CustomerPC.Id;
                    }
                    else if (Configuration.Config.License.CustomerPC.ConfigMode == Common.Enums.ConfigMode.Site.ToString())
                    {
                        f.SiteId = Configuration.Config.License.CustomerPC.CustomerSiteId;
                    }
                    else if (Configuration.Config.License.CustomerPC.ConfigMode == Common.Enums.ConfigMode.Company.ToString())
                    {
                        f.CompanyId = Configuration.Config.License.CompanyId;
                    }
                    else if (Configuration.Config.License.CustomerPC.ConfigMode == Common.Enums.ConfigMode.Group.ToString())
                    {
                        f.GroupId = Configuration.Config.License.CustomerPC.GroupId;
                    }

                    // UtcNow is read once per document, so the timestamps within one batch can
                    // differ slightly from each other.
                    f.CreatedDate = f.UpdatedDate = DateTime.UtcNow;
                    f.CreatedByPC = f.UpdatedByPC = Config.License.CustomerPC.Id;
                    _dbContext.FormulaDocuments.Add(f);
                }
                _dbContext.SaveChanges();
            }
        }

        /// <summary>
        /// Applies the same scope and audit stamping as InsertAll to a single document and saves it
        /// at once.
        /// </summary>
        public void Insert(FormulaDocument formulaDocument)
        {
            using (var _dbContext = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                if (Configuration.Config.License.CustomerPC.ConfigMode == Common.Enums.ConfigMode.PC.ToString())
                {
                    formulaDocument.PCId = Configuration.Config.License.CustomerPC.Id;
                }
                else if (Configuration.Config.License.CustomerPC.ConfigMode == Common.Enums.ConfigMode.Site.ToString())
                {
                    formulaDocument.SiteId = Configuration.Config.License.CustomerPC.CustomerSiteId;
                }
                else if (Configuration.Config.License.CustomerPC.ConfigMode == Common.Enums.ConfigMode.Company.ToString())
                {
                    formulaDocument.CompanyId = Configuration.Config.License.CompanyId;
                }
                else if (Configuration.Config.License.CustomerPC.ConfigMode == Common.Enums.ConfigMode.Group.ToString())
                {
                    formulaDocument.GroupId = Configuration.Config.License.CustomerPC.GroupId;
                }

                formulaDocument.CreatedDate = formulaDocument.UpdatedDate = DateTime.UtcNow;
                formulaDocument.CreatedByPC = formulaDocument.UpdatedByPC = Config.License.CustomerPC.Id;
                _dbContext.FormulaDocuments.Add(formulaDocument);
                _dbContext.SaveChanges();
            }
        }
    }
}
