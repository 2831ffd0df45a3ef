using EvlaVia.Configuration;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using Dapper;
using System.Linq;
using EvlaVia.Helpers;
#if netFramework
using System.Data.SqlClient;
using System.Data.SqlTypes;
#else
using Microsoft.Data.SqlClient;
using Microsoft.Data.SqlTypes;
#endif

namespace EvlaVia.Syspro.Library.Repository
{
    public abstract partial class MasterRepositoryDapper
    {
		private void CreateOrderShippingInstrs(Configuration.Entities.Order order, dynamic sorMaster, dynamic mdnMaster)
		{
			string shippingInstrs;
			var rawShippingInstrs = Config.ERP.Syspro.Mode == SysproConfigMode.Dispatch
				? mdnMaster.ShippingInstrs
				: sorMaster.ShippingInstrs;
			shippingInstrs = rawShippingInstrs ?? "";
			shippingInstrs = string.IsNullOrWhiteSpace(shippingInstrs) ? "" : shippingInstrs.Trim();

			if (Config.ERP.Syspro.Version == SysproVersions.Seven || Config.ERP.Syspro.Version == SysproVersions.Eight)
			{
				var shippingInstrsCode = Config.ERP.Syspro.Mode == SysproConfigMode.Dispatch
					? mdnMaster.ShippingInstrsCod
					: sorMaster.ShippingInstrsCod;
				order.ShipViaCode = shippingInstrsCode;
				order.ShipViaDesc = shippingInstrs;
			}
			else
			{
				order.ShipViaCode = shippingInstrs.Length > 2 ? shippingInstrs.Substring(0, 2) : shippingInstrs;
				order.ShipViaDesc = shippingInstrs.Length > 2 ? shippingInstrs.Substring(2) : "";
			}
		}

		private void CalculateTotalInvoiceCharge(Configuration.Entities.Order order)
		{
			order.OrdTotalInvoiceCharge = order.OrderDetails.Sum(p => p.TotalLineCharge);
		}

		private decimal CalcOrderWeight(Configuration.Entities.Order order)
		{
			decimal orderWeight = 0.0M;
			foreach (OrderDetail detail in order.OrderDetails)
			{
				if (detail.BOMFlag == "P") continue;
				if (detail.LineType == "1" || detail.LineType == "7")
				{
					decimal itemWeight = 0.0M;
					decimal shipQty = 0;

					if (decimal.TryParse(detail.ShipQty, out shipQty) && decimal.TryParse(detail.ItemWeight, out itemWeight))
					{
						orderWeight += (shipQty * itemWeight);
					}
				}
			}

			return orderWeight;
		}
	}
}
