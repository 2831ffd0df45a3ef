/*
 * Reads and writes AutoShipment rows in the SQLite configuration database, with each method
 * opening and disposing its own context on EvlaViaDB.
 */
using EvlaVia.Configuration.Entities.SQLite;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Configuration.Repository.SQLite
{
    public class AutoShipmentRepository_SQLite
    {
        public List<AutoShipment_SQLite> GetAll()
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                return context.AutoShipments.ToList();
            }
        }
        public AutoShipment_SQLite GetLastAutoShipment()
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                // Returns the AutoShipment with the highest Id whose IsRunning is false, or null
                // when there is none, so entries still running are passed over.
                return context.AutoShipments.Where(p => p.IsRunning == false).OrderByDescending(p => p.Id).FirstOrDefault();
            }
        }
        public void Insert(AutoShipment_SQLite autoShipment)
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                context.AutoShipments.Add(autoShipment);
                context.SaveChanges();
            }
        }
        public void Update(AutoShipment_SQLite autoShipment)
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                // Only EndedAt and IsRunning are copied onto the stored row, and an Id with no
                // stored row is ignored.
                AutoShipment_SQLite tmpAutoShipment = context.AutoShipments.Where(p => p.Id == autoShipment.Id).FirstOrDefault();
                if (tmpAutoShipment == null)
                    return;
                tmpAutoShipment.EndedAt = autoShipment.EndedAt;
                tmpAutoShipment.IsRunning = autoShipment.IsRunning;
                context.SaveChanges();
            }
        }
    }
}
