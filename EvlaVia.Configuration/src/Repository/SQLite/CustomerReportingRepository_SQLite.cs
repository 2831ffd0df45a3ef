/*
 * Stores customer reporting definitions, each tying a report to a reporting type and a trigger
 * event, with fields for printer, folder, email address, copies and a processing formula. Each
 * method creates and disposes its own ConfigContext_SQLite on ConnectionString.EvlaViaDB, so there
 * is no shared state between calls and each save stands alone. Reads filter by Id, reporting type
 * or trigger event, and one query selects the sign-capture documents used by the log viewer.
 * Update copies the editable fields onto the stored row, and Delete reports through a bool whether
 * a row was found.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities.SQLite;
using EvlaVia.Helpers;
using EvlaViaDynaChangeRules.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace EvlaVia.Configuration.Repository.SQLite
{
    public class CustomerReportingRepository_SQLite
    {
        #region GET DATA
        /// <summary>
        /// Despite the parameter name, this matches the row's primary key Id and returns null if
        /// absent.
        /// </summary>
        public CustomerReporting_SQLite GetByPK(long documentId)
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
                return context.CustomerReportings.FirstOrDefault(f => f.Id == documentId);
        }

        public List<CustomerReporting_SQLite> GetAll()
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
                return context.CustomerReportings.ToList();
        }

        /// <summary>
        /// Exact match against the stored ReportingType string.
        /// </summary>
        public List<CustomerReporting_SQLite> GetByType(string type)
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
                return context.CustomerReportings.Where(f => f.ReportingType == type).ToList();
        }

        public List<CustomerReporting_SQLite> GetByTriggerEvent(string triggerEvent)
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
                return context.CustomerReportings.Where(f => f.TriggerEvent == triggerEvent).ToList();
        }

        public List<CustomerReporting_SQLite> GetLogViewerDocuments()
        {
            // Enum values are compared through ToString, so stored ReportingType and TriggerEvent
            // strings must equal the member names. A SignCapture row qualifies if it fires on
            // Transaction, or on ProcessDocument with IsAllowReprint set; a ProcessDocument row
            // without reprint is left out.
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
                return context.CustomerReportings.Where(c => c.ReportingType == SLCDocumentType.SignCapture.ToString() &&
                                                            (c.TriggerEvent == TriggerEvent.Transaction.ToString() || (c.TriggerEvent == TriggerEvent.ProcessDocument.ToString() &&  c.IsAllowReprint))).ToList();
        }
        #endregion

        #region INSERT
        public long Insert(CustomerReporting_SQLite customerReporting)
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                context.CustomerReportings.Add(customerReporting);
                context.SaveChanges();
                // SaveChanges fills in the generated key, which becomes the return value.
                return (customerReporting.Id);
            }
        }

        public void InsertAll(List<CustomerReporting_SQLite> lstCustomerReportings)
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                // Each record goes through Insert, which opens its own context and saves it
                // separately, so records saved before a failure remain and nothing is rolled back.
                foreach (CustomerReporting_SQLite customerReporting in lstCustomerReportings)
                {
                    Insert(customerReporting);
                }
            }
        }


        #endregion

        #region UPDATE
        public void Update(CustomerReporting_SQLite customerReporting)
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                // A missing Id makes the update a silent no-op.
                CustomerReporting_SQLite exCustomerReporting = context.CustomerReportings.FirstOrDefault(c => c.Id == customerReporting.Id);
                if (exCustomerReporting == null)
                    return;
                // Copies the sixteen fields listed below; Id is never touched, and any field not
                // listed keeps its stored value.
                exCustomerReporting.ReportName = customerReporting.ReportName;
                exCustomerReporting.Output = customerReporting.Output;
                exCustomerReporting.Type = customerReporting.Type;
                exCustomerReporting.ReportPath = customerReporting.ReportPath;
                exCustomerReporting.DocumentIf = customerReporting.DocumentIf;
                exCustomerReporting.TargetPrinter = customerReporting.TargetPrinter;
                exCustomerReporting.TargetFolder = customerReporting.TargetFolder;
                exCustomerReporting.TriggerEvent = customerReporting.TriggerEvent;
                exCustomerReporting.OrderMethod = customerReporting.OrderMethod;
                exCustomerReporting.ReportingType = customerReporting.ReportingType;
                exCustomerReporting.EmailTemplateId = customerReporting.EmailTemplateId;
                exCustomerReporting.NoOfCopies = customerReporting.NoOfCopies;
                exCustomerReporting.EmailAddress = customerReporting.EmailAddress;
                exCustomerReporting.IsProcessingFormula = customerReporting.IsProcessingFormula;
                exCustomerReporting.ProcessingFormula = customerReporting.ProcessingFormula;
                exCustomerReporting.IsAllowReprint = customerReporting.IsAllowReprint;
                context.SaveChanges();
            }
        }
        #endregion

        #region DELETE
        public bool Delete(long Id)
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                CustomerReporting_SQLite exCustomerReporting = context.CustomerReportings.FirstOrDefault(p => p.Id == Id);
                // False means no row had this Id; true is returned only after the removal has been
                // saved.
                if (exCustomerReporting == null)
                    return false;
                context.CustomerReportings.Remove(exCustomerReporting);
                context.SaveChanges();
            }
            return true;
        }

        public void DeleteAll()
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                // Loads every row and removes them all with one SaveChanges.
                context.CustomerReportings.RemoveRange(context.CustomerReportings.ToList());
                context.SaveChanges();
            }
        }
        #endregion
    }
}
