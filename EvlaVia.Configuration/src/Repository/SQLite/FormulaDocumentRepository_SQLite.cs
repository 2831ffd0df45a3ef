/*
 * Saves and loads formula document rows in the SQLite configuration database. Each method opens
 * its own context on ConnectionString.EvlaViaDB and disposes it before returning, so no state is
 * shared between calls and any entity that is returned is no longer tracked by a live context.
 */
using EvlaVia.Configuration.Entities.SQLite;
using EvlaVia.Configuration.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Configuration.Repository.SQLite
{
    public class FormulaDocumentRepository_SQLite
    {
        /// <summary>
        /// Returns the first row whose Id matches, or null when there is none.
        /// </summary>
        public FormulaDocument_SQLite GetByPK(Int64 Id)
        {
            using (var context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                return context.FormulaDocuments.FirstOrDefault(p => p.Id == Id);
            }
        }

        public void DeleteDocumentsByFormulaId(Int64 formulaId)
        {
            using (var context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                // Matching rows are loaded first because RemoveRange needs tracked entities; when
                // none match, SaveChanges has nothing to write.
                var entities = context.FormulaDocuments.Where(p => p.Formula_Id == formulaId).ToList();
                context.FormulaDocuments.RemoveRange(entities);
                context.SaveChanges();
            }
        }
        public void InsertAll(List<FormulaDocument_SQLite> formulaDocuments)
        {
            using (var context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                // All documents are added and then written with one SaveChanges call.
                context.FormulaDocuments.AddRange(formulaDocuments);
                context.SaveChanges();
            }
        }

        public void Insert(FormulaDocument_SQLite formulaDocument)
        {
            using (var context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                context.FormulaDocuments.Add(formulaDocument);
                context.SaveChanges();
            }
        }
    }
}
