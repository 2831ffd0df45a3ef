/*
 * Loads every row of the AdmUsaTax table through Dapper as dynamic rows, then maps each row into
 * an AdmUSATaxModel with its text fields trimmed and upper-cased. The connection string comes from
 * the Syspro ERP configuration, and the connection is closed before mapping begins.
 */
using Dapper;
using System.Data.SqlClient;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Helpers;
using EvlaVia.Syspro.Library.Models;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Linq;

namespace EvlaVia.Syspro.Library.Repository
{
    public class AdmUSATaxRepositoryDapper
    {
        internal List<AdmUSATaxModel> GetAll()
        {
            List<dynamic> result = new();
            List<AdmUSATaxModel> returnResult = new();

            using (IDbConnection con = new SqlConnection((Config.ERP.Syspro as DbHelper).GetADONetConnectionString()))
            {
                string sql = "Select * From AdmUsaTax";
                // ToList buffers all rows inside the using block, so the mapping loop below works
                // without an open connection.
                result = con.Query<dynamic>(sql).ToList();
            }

            foreach (var item in result)
            {
                AdmUSATaxModel customer = new();

                // Null, empty or whitespace values become "", so these model fields are never
                // null; " tx " becomes "TX".
                customer.City = string.IsNullOrWhiteSpace(item.City) ? "" : item.City.Trim().ToUpper();
                customer.State = string.IsNullOrWhiteSpace(item.State) ? "" : item.State.Trim().ToUpper();
                // The CountyZip column fills the CountryZip property.
                customer.CountryZip = string.IsNullOrWhiteSpace(item.CountyZip) ? "" : item.CountyZip.Trim().ToUpper();
                customer.FreightTaxable = string.IsNullOrWhiteSpace(item.FreightTaxable) ? "" : item.FreightTaxable.Trim().ToUpper();

                returnResult.Add(customer);
            }

            return returnResult;
        }
    }
}
