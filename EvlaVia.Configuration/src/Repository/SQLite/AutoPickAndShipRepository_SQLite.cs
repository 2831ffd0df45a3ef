/*
 * Reads and writes AutoPickAndShip rows in the SQLite configuration database, opening a new
 * context on EvlaViaDB for each call and disposing it when the call ends. The batch methods loop
 * over the single-row Insert and Update, so each row is saved in its own context, and a failure
 * partway through leaves the earlier rows saved.
 */
using EvlaVia.Configuration.Entities.SQLite;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Configuration.Repository.SQLite
{
    public class AutoPickAndShipRepository_SQLite
    {
        public List<AutoPickAndShip_SQLite> GetAll()
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                // The list is fully read before the context is disposed.
                return context.AutoPickAndShips.ToList();
            }
        }
        public long Insert(AutoPickAndShip_SQLite autoPickAndShip)
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                context.AutoPickAndShips.Add(autoPickAndShip);
                context.SaveChanges();
                // The Id is read from the entity after SaveChanges, which fills in a key generated
                // by the database.
                return autoPickAndShip.Id;
            }
        }
        public void InsertAll(List<AutoPickAndShip_SQLite> lstAutoPickAndShip)
        {
            using (new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                // Insert opens its own context for each item and saves it immediately.
                foreach (AutoPickAndShip_SQLite autoPickAndShip in lstAutoPickAndShip)
                {
                    Insert(autoPickAndShip);
                }
            }
        }
        public void Update(AutoPickAndShip_SQLite autoPickAndShip)
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                // An Id with no stored row returns without any change or error; only Description,
                // Weight, Length, Width and Height are copied, and all other columns keep their
                // stored values.
                AutoPickAndShip_SQLite tmpAutoPickAndShip = context.AutoPickAndShips.Where(p => p.Id == autoPickAndShip.Id).FirstOrDefault();
                if (tmpAutoPickAndShip == null)
                    return;
                tmpAutoPickAndShip.Description = autoPickAndShip.Description;
                tmpAutoPickAndShip.Weight = autoPickAndShip.Weight;
                tmpAutoPickAndShip.Length = autoPickAndShip.Length;
                tmpAutoPickAndShip.Width = autoPickAndShip.Width;
                tmpAutoPickAndShip.Height = autoPickAndShip.Height;
                context.SaveChanges();
            }
        }
        public void UpdateAll(List<AutoPickAndShip_SQLite> lstAutoPickAndShip)
        {
            using (new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                foreach (AutoPickAndShip_SQLite autoPickAndShip in lstAutoPickAndShip)
                {
                    // An Id of 0 marks a row that has not been stored yet, so it is inserted; any
                    // other Id goes to Update and is ignored if no stored row has it.
                    if (autoPickAndShip.Id == 0)
                    {
                        Insert(autoPickAndShip);
                        continue;
                    }
                    else
                    {
                        Update(autoPickAndShip);
                    }
                }
            }
        }
        public bool Delete(long Id)
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                AutoPickAndShip_SQLite autoPickAndShip = context.AutoPickAndShips.Where(p => p.Id == Id).FirstOrDefault();
                // Returns false when no row has the Id, and true after the row is removed.
                if (autoPickAndShip == null)
                    return false;
                context.AutoPickAndShips.Remove(autoPickAndShip);
                context.SaveChanges();
            }
            return true;
        }
        public void DeleteAll()
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                // Loads every row into memory, then removes them all with a single SaveChanges.
                context.AutoPickAndShips.RemoveRange(context.AutoPickAndShips.ToList());
                context.SaveChanges();
            }
        }
    }
}
