/*
 * Loads every Package row into a list in one query with no scope filtering, using a context that
 * is disposed before the list is returned.
 */
using EvlaVia.Configuration.Entities;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace EvlaVia.Configuration.Repository
{
    public class PackagesRepository
    {
        public List<Package> GetAll()
        {
            using (EvlaViaDBContext context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                return context.Packages.Select(item => item).ToList();
            }
        }
    }
}
