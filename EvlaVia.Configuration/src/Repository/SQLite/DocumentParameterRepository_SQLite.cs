/*
 * Reads and writes document parameter rows in the SQLite configuration database, with rows grouped
 * by CustomerReporting_Id. Every method opens its own ConfigContext_SQLite on
 * ConnectionString.EvlaViaDB, does one query or change, saves, and disposes the context before
 * returning. InsertAll and UpdateAll do no database work of their own. They hand each item to
 * Insert or Update, so each item is saved in a separate context.
 */
using EvlaVia.Configuration.Entities.SQLite;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Configuration.Repository.SQLite
{
    public class DocumentParameterRepository_SQLite
    {
        public List<DocumentParameter_SQLite> GetAll()
        {
            // ToList runs the query while the context is still open, so the returned list stays
            // usable after the using block disposes it.
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
                return context.DocumentParameters.ToList();
        }

        /// <summary>
        /// The document id is matched against CustomerReporting_Id, and no match gives an empty
        /// list.
        /// </summary>
        public List<DocumentParameter_SQLite> GetByDocumentId(long documentId)
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
                return context.DocumentParameters.Where(p => p.CustomerReporting_Id == documentId).ToList();
        }

        /// <summary>
        /// Id is read only after SaveChanges, so the caller gets the key recorded for the saved
        /// row.
        /// </summary>
        public long Insert(DocumentParameter_SQLite documentParameter)
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                context.DocumentParameters.Add(documentParameter);
                context.SaveChanges();
                return documentParameter.Id;
            }
        }

        public void InsertAll(List<DocumentParameter_SQLite> lstDocumentParameters)
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                // Each item goes through Insert, which saves it on its own, so items saved before
                // a failing one stay in the database.
                foreach (var item in lstDocumentParameters)
                    Insert(item);
            }
        }

        public void UpdateAll(List<DocumentParameter_SQLite> lstDocumentParameters)
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                foreach (var item in lstDocumentParameters)
                {
                    // An Id of 0 marks a row not yet stored; for example, items with Ids 0 and 5
                    // give one insert and one update.
                    if (item.Id == 0)
                        Insert(item);
                    else
                        Update(item);
                }
            }
        }

        public void Update(DocumentParameter_SQLite documentParameter)
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                var documentParameterModel = context.DocumentParameters.FirstOrDefault(p => p.Id == documentParameter.Id);

                // When no row has the given Id, nothing is changed and no error is raised.
                if (documentParameterModel == null)
                    return;

                // Only these four columns are copied onto the loaded row, and Id stays as found.
                documentParameterModel.CustomerReporting_Id = documentParameter.CustomerReporting_Id;
                documentParameterModel.ParameterName = documentParameter.ParameterName;
                documentParameterModel.ParameterValue = documentParameter.ParameterValue;
                documentParameterModel.MappedFieldName = documentParameter.MappedFieldName;

                context.SaveChanges();
            }
        }

        public bool Delete(long Id)
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                var documentParameter = context.DocumentParameters.FirstOrDefault(p => p.Id == Id);

                // The result reports whether a row was found and removed: false when none matched,
                // true after removal.
                if (documentParameter == null)
                    return false;

                context.DocumentParameters.Remove(documentParameter);
                context.SaveChanges();
            }
            return true;
        }

        public void DeleteAllByCustomerReportingId(long customerReportingId)
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                // Matching rows are loaded before RemoveRange, so no match leads to a save with
                // nothing to delete.
                context.DocumentParameters.RemoveRange(context.DocumentParameters.Where(p => p.CustomerReporting_Id == customerReportingId).ToList());
                context.SaveChanges();
            }
        }

        public void DeleteAll()
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                // Removes every document parameter row, whatever its CustomerReporting_Id.
                context.DocumentParameters.RemoveRange(context.DocumentParameters.ToList());
                context.SaveChanges();
            }
        }
    }
}
