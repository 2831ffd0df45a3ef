/*
 * Lists and adds AutoShipmentShipRequest rows in the SQLite configuration database, with each call
 * using its own short-lived context on EvlaViaDB.
 */
using EvlaVia.Configuration.Entities.SQLite;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Configuration.Repository.SQLite
{
    public class AutoShipmentShipRequestRepository_SQLite
    {
        public List<AutoShipmentShipRequest_SQLite> GetAll()
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                return context.AutoShipmentShipRequests.ToList();
            }
        }
        public void Insert(AutoShipmentShipRequest_SQLite autoShipmentShipRequest)
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                // Each call saves its single row at once with SaveChanges, separately from any
                // other insert.
                context.AutoShipmentShipRequests.Add(autoShipmentShipRequest);
                context.SaveChanges();
            }
        }
    }
}
