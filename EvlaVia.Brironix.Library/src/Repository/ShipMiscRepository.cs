/*
 * Fetches the first shipment-level miscellaneous charge row for one sales order and one charge
 * code in the configured company, and returns null when no row matches.
 */
using Dapper;
using EvlaVia.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace EvlaVia.Brironix.Library.Repository;

public class ShipMiscRepository
{
  private string dbOwner = "[ERP].";
  private string company = Config.ERP.Brironix.Company;

  public object GetShipMiscCharges(string salesOrder, string miscCode)
  {
    object record = null;
    using (IDbConnection conn = new SqlConnection(Config.ERP.Brironix.GetADONetConnectionString()))
    {
      string query = "Select * From " + dbOwner + "ShipMisc Where Company = @company" +
          " and OrderNum = @orderNum and MiscCode = @miscCode";
      // Unbuffered, so FirstOrDefault reads only the first row, and does so before the using block
      // closes the connection.
      record = conn.Query<dynamic>(query, new { company = company, orderNum = salesOrder, miscCode = miscCode }, buffered: false).FirstOrDefault();
    }

    return record;
  }


}
