using Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using EvlaVia.Common.Enums;
using static EvlaVia.Configuration.Config;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Helpers;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Dynamic;
namespace EvlaVia.Syspro.Library.Repository {

	public abstract partial class MasterRepositoryDapper {

		internal Order LoadBySalesOrder(string orderId, bool isBulkShipment)
		{
			Stopwatch stopwatch = Stopwatch.StartNew();
			dynamic sorMaster;
			dynamic mdnMaster = null;
			dynamic arCustomer;

			var order = new Order { OrderId = orderId, SalesOrder = orderId };

			bool isUtilizeMasterAccount = ERP.Syspro.OrderOptions.GeneralSetup.BillThirdPartyAddress.IsUtilizeMasterAccount;
			using (IDbConnection db = new SqlConnection(ERP.Syspro.GetADONetConnectionString()))
			{
				if (ERP.Syspro.Mode == SysproConfigMode.Dispatch)
				{
					mdnMaster = db.Query<dynamic>("select * from MdnMaster where DispatchNote = @dispatchNote",
						new { dispatchNote = orderId }).FirstOrDefault();
					if (mdnMaster == null)
					{
						LogHelper.LogMessage("MdnMaster record is not found for OrderId : " + orderId);
						return null;
					}
					order.SalesOrder = mdnMaster.SalesOrder;
				}

				string sorMasterSql = "select * from SorMaster where SalesOrder = @salesOrder";
				sorMaster = db.Query<dynamic>(sorMasterSql, new { salesOrder = order.SalesOrder }).FirstOrDefault();
				if (sorMaster == null)
				{
					LogHelper.LogMessage("SorMaster record is not found for SalesOrder : " + order.SalesOrder);
					return null;
				}

				string arCustomerSql = "select * from ArCustomer where Customer = @customer";
				arCustomer = db.Query<dynamic>(arCustomerSql, new { customer = Utils.Replace(sorMaster.Customer) }).FirstOrDefault();
				if (arCustomer != null && isUtilizeMasterAccount && !string.IsNullOrWhiteSpace(arCustomer.MasterAccount))
				{
					dynamic masterCustomer = db.Query<dynamic>(arCustomerSql, new { customer = arCustomer.MasterAccount }).FirstOrDefault();
					if (masterCustomer != null)
					{
						arCustomer.Name = masterCustomer.Name;
						arCustomer.Customer = masterCustomer.Customer;

						arCustomer.SoldToAddr1 = masterCustomer.SoldToAddr1;
						arCustomer.SoldToAddr2 = masterCustomer.SoldToAddr2;
						arCustomer.SoldToAddr3 = masterCustomer.SoldToAddr3;
						if (ERP.Syspro.Version == SysproVersions.Eight || ERP.Syspro.Version == SysproVersions.Seven)
							arCustomer.SoldToAddr3Loc = masterCustomer.SoldToAddr3Loc;
						arCustomer.SoldToAddr4 = masterCustomer.SoldToAddr4;
						arCustomer.SoldToAddr5 = masterCustomer.SoldToAddr5;
						arCustomer.SoldPostalCode = masterCustomer.SoldPostalCode;
					}
				}

				if (ERP.Syspro.Mode == SysproConfigMode.Dispatch)
				{
					order.OrderStatus = Convert.ToString(mdnMaster.DispatchNoteStatus);
					order.ShipPostalCode = mdnMaster.DispatchPostalCode;
				}
				else
				{
					order.OrderStatus = Convert.ToString(sorMaster.OrderStatus);
					order.ShipPostalCode = sorMaster.ShipPostalCode;
				}
				CreateOrderShippingInstrs(order, sorMaster, mdnMaster);

				order.InvoiceNumber = sorMaster.LastInvoice;
				order.PoNumber1 = sorMaster.CustomerPoNumber;
				order.JobNumber = sorMaster.Job;
				order.OrderType = sorMaster.OrderType;
				order.ReqShipDate = sorMaster.ReqShipDate;
				order.InvoiceTerms = sorMaster.InvTermsOverride;  // overrides the account terms
				order.Salesperson = sorMaster.Salesperson;
				order.Warehouse = sorMaster.Warehouse;
				order.Branch = sorMaster.Branch;
				order.Area = sorMaster.Area;

				if (Convert.ToString(sorMaster.SerialisedFlag) == "Y")
					order.IsOrderSerialNumberReq = true;
				else if (Convert.ToString(sorMaster.SerialisedFlag) == "N")
					order.IsOrderSerialNumberReq = false;

				order.Operator = sorMaster.LastOperator;

				order.CustomerNumber = !string.IsNullOrWhiteSpace(sorMaster.Customer) ? sorMaster.Customer : string.Empty;
				order.ShipCustomerName = sorMaster.CustomerName;
				order.CurrencyCode = sorMaster.Currency;
				order.SpecialInstructions = sorMaster.SpecialInstrs;

				order.SYS_DiscPct1 = Convert.ToDecimal(sorMaster.DiscPct1);
				order.SYS_DiscPct2 = Convert.ToDecimal(sorMaster.DiscPct2);
				order.SYS_DiscPct3 = Convert.ToDecimal(sorMaster.DiscPct3);
				order.SYS_AltShipAddrFlag = Convert.ToString(sorMaster.AltShipAddrFlag);

				order.SYS_EntInvoice = sorMaster.EntInvoice;
				order.SYS_DeliveryNote = sorMaster.DeliveryNote;
				order.SYS_AlternateKey = sorMaster.AlternateKey;

				order.SYS_GstExemptFlag = Convert.ToString(sorMaster.GstExemptFlag);
				order.SYS_GstExemptORide = Convert.ToString(sorMaster.GstExemptORide);
				order.SYS_GstExemptNum = sorMaster.GstExemptNum;
				order.SYS_CounterSalesFlag = sorMaster.CounterSalesFlag;
				order.SYS_MultiShipCode = Convert.ToString(sorMaster.MultiShipCode);

				order.SYS_WebCreated = sorMaster.WebCreated;
				order.SYS_State = sorMaster.State;
				order.SYS_CountyZip = sorMaster.CountyZip;
				order.SYS_ExtendedTaxCode = sorMaster.ExtendedTaxCode;


				string sysTaxOverRide = !string.IsNullOrWhiteSpace(sorMaster.TaxExemptOverride) ? sorMaster.TaxExemptOverride : "E";
				sysTaxOverRide = sysTaxOverRide.Trim().ToUpper();
				order.IsTaxExempt = sysTaxOverRide != "N";

				order.OrderDate = sorMaster.OrderDate;

				if (arCustomer != null)
				{
					order.SoldCustomerName = arCustomer.Name;
					order.SoldAddress1 = arCustomer.SoldToAddr1;
					order.SoldAddress2 = arCustomer.SoldToAddr2;
					order.SoldCity = arCustomer.SoldToAddr3;
					order.SoldStateProv = arCustomer.SoldToAddr4;
					order.SoldCountryName = arCustomer.SoldToAddr5;
					order.SoldPostalCode = arCustomer.SoldPostalCode;

					var customer = new Customer();
					customer.Name = arCustomer.Name;
					customer.MasterAccount = arCustomer.MasterAccount;
					customer.CustomerType = arCustomer.CustomerType;

					if (string.IsNullOrWhiteSpace(arCustomer.CustomerOnHold) || arCustomer.CustomerOnHold == "N")
						order.IsCustomerOnHold = false;
					else if (arCustomer.CustomerOnHold == "Y")
						order.IsCustomerOnHold = true;

					order.Customer = customer;
				}

				order.OrderDetails = LoadBySalesOrder(db, orderId, order, isBulkShipment);
			}

			//Update total charges
			order.OrdTotalGoodsCharge = order.OrderDetails.Where(p => !p.IsFreightCharge && !p.IsMiscCharge).Sum(p => p.TotalLineCharge);
			order.OrderedValue = order.OrderDetails.Sum(p => p.OrderedValue);
			CalculateTotalInvoiceCharge(order);

			order.OrdTotalGoodsCost = order.OrderDetails.Select(p => p.TotalLineCost).Sum();
			order.OrderWeight = CalcOrderWeight(order);

			//Metafields
			order.ERPEntities = new List<EvlaViaEntity>();
			var entity = new EvlaViaEntity(EvlaViaEntityType.ERP);
			entity.EntityName = "SorMaster";
			entity.EntityObject = DynamicEntityHelper.CreateEntityDapper(sorMaster);
			order.ERPEntities.Add(entity);
			entity = new EvlaViaEntity(EvlaViaEntityType.ERP);
			entity.EntityName = "ArCustomer";
			entity.EntityObject = DynamicEntityHelper.CreateEntityDapper(arCustomer);
			order.ERPEntities.Add(entity);

			if (mdnMaster != null)
			{
				entity = new EvlaViaEntity(EvlaViaEntityType.ERP);
				entity.EntityName = "MdnMaster";
				entity.EntityObject = DynamicEntityHelper.CreateEntityDapper(mdnMaster);
				order.ERPEntities.Add(entity);
			}

			order.ERPEntities.AddRange(plusEntityRepository.GetAll(orderId, order.SalesOrder, Utils.ReplaceDoubleQuote(order.CustomerNumber), order.SYS_MultiShipCode));

			stopwatch.Stop();

			long timeTaken = stopwatch.ElapsedMilliseconds;

			LogHelper.LogLoadOrderTime(orderId + " Loading Order using Dapper took " + timeTaken);
			return order;
		}
	}
}
