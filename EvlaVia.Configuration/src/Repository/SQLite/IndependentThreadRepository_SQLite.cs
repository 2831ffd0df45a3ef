/*
 * Reads, inserts, updates and deletes independent thread rows in the SQLite configuration
 * database. Each public method opens its own context on ConnectionString.EvlaViaDB and disposes it
 * before returning. UpdateAll sends each item to Insert or Update, which in turn open their own
 * contexts and save separately. Because of this, an item saved earlier in the list stays written
 * even if a later item throws.
 */
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Entities.SQLite;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Configuration.Repository.SQLite
{    
    public class IndependentThreadRepository_SQLite
    {
        public List<IndependentThread_SQLite> GetAll()
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                return context.IndependentThreads.ToList();
            }
        }

        public List<IndependentThread_SQLite> GetScheduledTasks()
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                // Only rows with IsScheduled set to true are returned; GetNonScheduledTasks below
                // returns the rows where it is false.
                return context.IndependentThreads.Where(p => p.IsScheduled == true).ToList();
            }
        }

        public List<IndependentThread_SQLite> GetNonScheduledTasks()
        {
            using (ConfigContext_SQLite context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                return context.IndependentThreads.Where(p => p.IsScheduled == false).ToList();
            }
        }        

        /// <summary>
        /// Returns false without writing anything when no row has this Id; otherwise it removes the
        /// row and returns true.
        /// </summary>
        public bool Delete(Int64 Id)
        {
            using (var context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                IndependentThread_SQLite entity = context.IndependentThreads.FirstOrDefault(p => p.Id == Id);
                if (entity == null)
                {
                    return false;
                }

                context.IndependentThreads.Remove(entity);
                context.SaveChanges();
            }
            return true;
        }

        public void UpdateAll(List<IndependentThread_SQLite> lstIndependentThreads)
        {
            using (var context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                foreach (var item in lstIndependentThreads)
                {
                    // An Id of 0 marks an item that has no row yet, so it is inserted; any other
                    // Id goes to Update. An Update whose Id has no row is skipped without any
                    // error.
                    if (item.Id == 0)
                    {
                        this.Insert(item);
                    }
                    else
                    {
                        this.Update(item);
                    }
                }
            }
        }

        /// <summary>
        /// The Id is read only after SaveChanges, so a key that is set when the row is saved is the
        /// one returned.
        /// </summary>
        public Int64 Insert(IndependentThread_SQLite independentThread)
        {
            using (var context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                context.IndependentThreads.Add(independentThread);
                context.SaveChanges();
                return independentThread.Id;
            }
        }

        public void Update(IndependentThread_SQLite independentThread)
        {
            using (var context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                // The stored row is loaded and changed in place rather than attached from the
                // caller's object. If the Id has no row, the method returns and nothing is saved.
                IndependentThread_SQLite entity = context.IndependentThreads.FirstOrDefault(p => p.Id == independentThread.Id);
                if (entity == null)
                {
                    return;
                }
                // Only the seven fields listed here are copied; every other column of the row
                // keeps its stored value.
                entity.FormulaName = independentThread.FormulaName;
                entity.StartTime = independentThread.StartTime;
                entity.EndedTime = independentThread.EndedTime;
                entity.Interval = independentThread.Interval;                    
                entity.IntervalInHrsMins = independentThread.IntervalInHrsMins;
                entity.IsExcludeWeekend = independentThread.IsExcludeWeekend;
                entity.IsScheduled = independentThread.IsScheduled;
                context.SaveChanges();
            }
        }
    }
}
