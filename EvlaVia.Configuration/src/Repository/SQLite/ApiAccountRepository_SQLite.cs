/*
 * Loads the SQLite API account rows whose Carrier equals the given value, opening a short-lived
 * context for each call.
 */
using EvlaVia.Configuration.Entities.SQLite;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace EvlaVia.Configuration.Repository.SQLite
{
    public class ApiAccountRepository_SQLite
    {
        public List<ApiAccount_SQLite> GetAll(string carrier)
        {
            using (ConfigContext_SQLite Context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                // ToList runs the query before the context is disposed; a carrier with no rows
                // yields an empty list, not null.
                return Context.ApiAccounts.Where(p => p.Carrier ==  carrier).ToList();
            }
        }
    }

}
