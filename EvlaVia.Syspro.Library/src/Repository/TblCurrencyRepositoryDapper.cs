using Dapper;
using EvlaVia.Configuration;
using EvlaVia.Syspro.Library.Models;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Security.Cryptography;

namespace EvlaVia.Syspro.Library.Repository
{
    public class TblCurrencyRepositoryDapper
    {
        internal List<CurrencyModel> GetCurrencyList()
        {
            List<CurrencyModel> result = new List<CurrencyModel>();

            using (var dbconnection = new SqlConnection(Config.ERP.Syspro.GetADONetConnectionString()))
            {
                string sql = "Select * From TblCurrency";

                result = dbconnection.Query<CurrencyModel>(sql).ToList();
            }

            return result;
        }
    }
}
