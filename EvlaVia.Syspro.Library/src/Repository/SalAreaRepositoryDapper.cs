using Dapper;
using EvlaVia.Configuration;
using EvlaVia.Syspro.Library.Models;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace EvlaVia.Syspro.Library.Repository
{
    public class SalAreaRepositoryDapper
    {
        internal List<SalAreaModel> GetAll()
        {
            List<SalAreaModel> result = new List<SalAreaModel>();

            using (var dbconnection = new SqlConnection(Config.ERP.Syspro.GetADONetConnectionString()))
            {
                string sql = "Select * From SalArea";

                result = dbconnection.Query<SalAreaModel>(sql).ToList();
            }

            for (int index = 0; index < result.Count; index++)
            {
                result[index].Area = string.IsNullOrWhiteSpace(result[index].Area) ? "" : result[index].Area.Trim().ToUpper();
                result[index].TaxCode = string.IsNullOrWhiteSpace(result[index].TaxCode) ? "" : result[index].TaxCode.Trim().ToUpper();
                result[index].AreaGstCode = string.IsNullOrWhiteSpace(result[index].AreaGstCode) ? "" : result[index].AreaGstCode.Trim().ToUpper();
            }

            return result;
        }
    }
}
