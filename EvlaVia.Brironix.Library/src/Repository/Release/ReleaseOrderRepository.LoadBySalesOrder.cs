using System;
using System.Configuration;
using System.Linq;
using EvlaVia.Common;
using EvlaVia.Configuration.Entities;
using EvlaVia.Brironix.Datasets;
using EvlaVia.Helpers;


namespace EvlaVia.Brironix.Library.Repository.Release
{
    public partial class ReleaseOrderRepository : OrderRepository
    {
        internal override Configuration.Entities.Order LoadBySalesOrder(string orderId)
        {
            var ordr = new Configuration.Entities.Order { };

            if (!orderId.Contains("-"))
            {              
                ordr.IsAllowShipment =false;
                ordr.LoadError = "Invalid order id."; 
                LogHelper.LogMessage(ordr.LoadError, "", "LoadBySalesOrder");               
                return ordr;
            }

            var salesOrder = orderId.Split('-')[0];
            var releaseNum = orderId.Split('-')[1];
            ordr.OrderId = orderId;
            ordr.SalesOrder = salesOrder;

            if (string.IsNullOrEmpty(company) || string.IsNullOrEmpty(plant))
            {             
                ordr.IsAllowShipment = false;
                ordr.LoadError = "ERP Data Source is not defined correctly.";
                LogHelper.LogMessage(ordr.LoadError, "", "LoadBySalesOrder");
                return ordr;
            }
      
            this.LoadERPEntitiesByOrderId(salesOrder, releaseNum, ordr);
            if (ordRel == null)
            {
                LogHelper.LogMessage("Release order record is not found for Order : " + ordr.SalesOrder, "", "LoadBySalesOrder");          
                return null;
            }

            if (ord == null)
            {
                LogHelper.LogMessage("Order record is not found for Order : " + ordr.SalesOrder, "", "LoadBySalesOrder");           
                return null;
            }

            ordr.ShipViaCode = (string)ordRel.ShipViaCode;
            ordr.ShipViaDesc = (string)(shipVia != null && shipVia.Description != null ? shipVia.Description : "");
            ordr.InvoiceNumber = "";
            ordr.PoNumber1 = (string)(!string.IsNullOrWhiteSpace(ord.PONum) ? ord.PONum : "");
            ordr.JobNumber = "";
            ordr.ReqShipDate = DateTime.Now;
            ordr.InvoiceTerms = (string)(!string.IsNullOrWhiteSpace(ord.TermsCode) ? ord.TermsCode : "");

            ordr.Salesperson = (string)(!string.IsNullOrWhiteSpace(ord.SalesRepList) ? ord.SalesRepList : "");

            ordr.Warehouse = (string)(!string.IsNullOrWhiteSpace(ordRel.WarehouseCode) ? ordRel.WarehouseCode : "");
            ordr.Branch = "";
            ordr.Area = "";

            ordr.IsOrderSerialNumberReq = false;

            ordr.Operator = (string)(!string.IsNullOrWhiteSpace(ord.EntryPerson) ? ord.EntryPerson : "");


            if (ordRel.ShipToCustNum != null)
                ordr.CustomerNumber = Convert.ToString(ordRel.ShipToCustNum);

            ordr.SpecialInstructions = "";                
            ordr.OrderDate = ord.OrderDate;
            
            ordr.CurrencyCode = (string)(!string.IsNullOrWhiteSpace(ord.CurrencyCode) ? ord.CurrencyCode : "USD");

            if (customer != null)
            {
                ordr.ShipCustomerName = (string)shipTo.Name;
                ordr.ShipPostalCode = (string)shipTo.ZIP;

                ordr.SoldCustomerName = (string)customer.Name;
                ordr.SoldAddress1 = (string)customer.Address1;
                ordr.SoldAddress2 = (string)customer.Address2;
                ordr.SoldCity = (string)customer.City;
                ordr.SoldStateProv = (string)customer.State;
                ordr.SoldCountryName = (string)customer.Country;
                ordr.SoldPostalCode = (string)customer.Zip;

                EvlaVia.Configuration.Entities.Customer oCust = new Configuration.Entities.Customer();
                oCust.Name = (string)customer.Name;
                oCust.MasterAccount = "";
                oCust.CustomerNumber = Convert.ToString(customer.CustNum) ;

                if (customer.CreditHold == null || Convert.ToBoolean(customer.CreditHold) == false)
                { ordr.IsCustomerOnHold = false; }
                else if (Convert.ToBoolean(customer.CreditHold))
                { ordr.IsCustomerOnHold = true; }

                ordr.Customer = oCust;
            }

    
            ordr.OrderDetails = releaseDetailRepository.LoadOrderDetailsBySalesOrder(orderId, ordr);

            discountHelper.CalculateDiscount(ordr);

            this.SetLineCharge(ordr);

            ordr.OrdTotalGoodsCharge = ordr.OrderDetails.Where(p => !p.IsFreightCharge && !p.IsMiscCharge).Sum(p => p.TotalLineCharge);           
            ordr.OrderedValue = ordr.OrderDetails.Sum(p => p.OrderedValue);             
            ordr.OrdTotalGoodsCost = ordr.OrderDetails.Select(p => p.TotalLineCost).Sum();
            ordr.OrderWeight = CalcOrderWeight(ordr);            

            return ordr;
        }     
    }
}
