/*
 * Reads miscellaneous charge codes from the ERP MiscChrg table through Dapper and checks freight
 * charge codes against them. Every validation call reloads the full code list over a new
 * connection, then searches it in memory.
 */
using Dapper;
using EvlaVia.Configuration;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace EvlaVia.Brironix.Library.Repository;

public class MiscChrgRepository
{
  private string dbOwner = "[ERP].";
  public string ErrorMessage = "";

  public List<object> GetMiscCharges()
  {
    var record = new List<object>();
    using (IDbConnection conn = new SqlConnection(Config.ERP.Brironix.GetADONetConnectionString()))
    {
      string query = "Select MiscCode, ShippingAccess From " + dbOwner +
      "MiscChrg";
      record = conn.Query<dynamic>(query).ToList();
    }

    return record;
  }


  /// <summary>
  /// Returns true when the code exists. For shipments the matching row must also have
  /// ShippingAccess equal to true, so a code without shipping access fails.
  /// </summary>
  public bool IsValidateFreightChargeCode(string freightChargeCode, bool isShipment)
  {
    List<dynamic> miscCharges = GetMiscCharges();

    if (isShipment)
    {
      var code = miscCharges.FirstOrDefault(p => p.MiscCode == freightChargeCode && p.ShippingAccess == true);
      if (code == null)
      {
        return false;
      }
    }
    else
    {
      var code = miscCharges.FirstOrDefault(p => p.MiscCode == freightChargeCode);
      if (code == null)
      {
        return false;
      }
    }

    return true;
  }
}
