/*
 * Looks up the first order-level miscellaneous charge of one sales order, in the configured
 * company, whose code is in a pipe-separated list.
 */
using Dapper;
using EvlaVia.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace EvlaVia.Brironix.Library.Repository;

public class OrderMscRepository
{
  private string dbOwner = "[ERP].";
  private string company = Config.ERP.Brironix.Company;

  public object GetOrderMscCharges(string salesOrder, string miscCodes)
  {
    object record = null;
    // For example, "FRT|HND" becomes two codes, which Dapper expands into the IN list; a null
    // argument throws here.
    var miscCodeList = miscCodes.Split('|');

    using (IDbConnection conn = new SqlConnection(Config.ERP.Brironix.GetADONetConnectionString()))
    {
      string query = "Select * From " + dbOwner + "OrderMsc Where Company = @company" +
          " and OrderNum = @orderNum and MiscCode in @miscCodes";
      record = conn.Query<dynamic>(query, new { company = company, orderNum = salesOrder, miscCodes = miscCodeList }, buffered: false).FirstOrDefault();
    }

    return record;
  }
}
