/*
 * Loads the SQLite account rows whose Carrier equals the given value, opening a short-lived
 * context for each call.
 */
using EvlaVia.Configuration.Entities.SQLite;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Configuration.Repository.SQLite
{
    public class AccountRepository_SQLite
    {
        public  List<Account_SQLite> GetAll(string carrier)
        {
            using (ConfigContext_SQLite Context = new ConfigContext_SQLite(ConnectionString.EvlaViaDB))
            {
                // ToList runs the query before the context is disposed; a carrier with no rows
                // yields an empty list.
                return Context.Accounts.Where(p => p.Carrier == carrier).ToList();
            }
        }
    }

}
