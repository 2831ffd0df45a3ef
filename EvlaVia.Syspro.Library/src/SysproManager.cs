/*
 * Checks that the Syspro connection is usable, fetches one existing order whose status matches the
 * query filter for the configured mode, and loads that order through the master repository that
 * BaseSyspro chose. If the connection check fails or no row matches, nothing is loaded.
 */
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Dapper;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Helpers.AdoDotNet;

namespace EvlaVia.Syspro.Library
{
	public class SysproManager : BaseSyspro
	{
		public void Warmup()
		{
			if (new SqlClientHelper(Config.ERP.Syspro.GetADONetConnectionString()).IsValidConnection())
			{
				string salOrder = string.Empty;
				using (IDbConnection connection = new SqlConnection(Config.ERP.Syspro.GetADONetConnectionString()))
				{
					if (Config.ERP.Syspro.Mode == SysproConfigMode.Dispatch)
					{
						var mdnMaster = connection.Query("select top 1 * from MdnMaster where DispatchNoteStatus in ('5', '3', '7')").FirstOrDefault();
						if (mdnMaster == null) {
							return;
						}
						salOrder = mdnMaster.DispatchNote;
					}
					else
					{
						var sorMaster = connection.Query("select top 1 * from SorMaster where OrderStatus in ('4','8')").FirstOrDefault();
						if (sorMaster == null) {
							return;
						}
						salOrder = sorMaster.SalesOrder;
					}
				}
				// This runs after the using block has disposed the connection, so it works only
				// from the order number read above.
				masterRepositoryDapper.LoadBySalesOrder(salOrder, true);
			}
		}
	}
}
