/*
 * Adds a batch of LTL detail rows to the SQLite configuration database in one save, through a
 * context that is disposed when the batch is done.
 */
using EvlaVia.Configuration.Entities.SQLite;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Configuration.Repository.SQLite
{
    public class LTLDetailRepository_SQLite
    {
        public void Insert(List<LTLDetail_SQLite> lstLTLDetail)
        {
            // A null or empty list returns at once, so no context is opened and nothing is saved.
            if (lstLTLDetail == null)
            {
                return;
            }

            if (lstLTLDetail.Count < 1)
            {
                return;
            }

            using (var context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                context.LTLDetails.AddRange(lstLTLDetail);
                context.SaveChanges();
            }
        }
    }
}
