using System;
using System.Collections.Generic;
using System.Linq;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Expressions;
using EvlaVia.Helpers;
using EvlaVia.Syspro.Library.Models;
using EvlaVia.Syspro.Library.Repository;

namespace EvlaVia.Syspro.Library.Results
{
    internal class FreightChargeReporter
    {
        private ShipResult shipResult;
        private ShipRequest shipRequest;
        private DetailRepositoryDapper detailRepositoryDapper;
        private List<SalAreaModel> lstSalAreaModel = new List<SalAreaModel>();
        private List<AdmUSATaxModel> lstAdmnUSATaxModel = new List<AdmUSATaxModel>();
        private string taxFreight = "N";
        private string areaGstCode = "";
        private bool isMiscFreightLine = Config.ERP.Syspro.FreightCharges.MultiOrderShipmentsAndLineTypes.IsMiscFreightLine;

        internal void Report(Order order, ShipRequest shipRequest, ShipResult shipResult, DetailRepositoryDapper detailRepositoryDapper, SalAreaRepositoryDapper salAreaRepositoryDapper, AdmUSATaxRepositoryDapper admUSATaxRepositoryDapper)
        {
            this.shipResult = shipResult;
            this.shipRequest = shipRequest;
            this.detailRepositoryDapper = detailRepositoryDapper;
            GetTaxFreight(salAreaRepositoryDapper, admUSATaxRepositoryDapper);
            InsertUpdateFreightLine(order);
        }

        private void InsertUpdateFreightLine(Order order)
        {
            var lineType = "4";
            var productClass = "_FRT";
            LogHelper.LogMessage($"----------------------- Insert or Update Freight Line for Order [{order.OrderId}] Started --------------------------", "", "InsertUpdateFreightLine");
            LogHelper.LogMessage($"Initialzed ProductClass variable with value \"_FRT\"" + Environment.NewLine + $"Initialzed LineType variable with value \"4\"" + Environment.NewLine + $"Is Misc Freight Line : {isMiscFreightLine}" + Environment.NewLine, "", "InsertUpdateFreightLine");
            if (isMiscFreightLine)
            {
                productClass = Config.ERP.Syspro.FreightCharges.MultiOrderShipmentsAndLineTypes.ProductClass;
                if (!Config.ERP.Syspro.FreightCharges.MultiOrderShipmentsAndLineTypes.IsFixedProductClass)
                {
                    LogHelper.LogMessage($"Product Class is of variable type so retrieve it through formula helper" + Environment.NewLine, "", "InsertUpdateFreightLine");
                    productClass = FormulaHelper.GetStringResult(productClass, shipRequest, shipResult);
                }
                lineType = "5";
                LogHelper.LogMessage($"As its miscllaneous frieght line so LineType variable value will become 5" + Environment.NewLine, "", "InsertUpdateFreightLine");

            }
            LogHelper.LogMessage($"Product Class : {productClass}", "", "InsertUpdateFreightLine");
            bool isFreightLineEvident = Config.ERP.Syspro.FreightCharges.FreightLine.IsFreightLineEvident;
            if (isFreightLineEvident)
            {
                LogHelper.LogMessage($"Make sure that a freight line already exists" + Environment.NewLine, "", "InsertUpdateFreightLine");
                isFreightLineEvident = detailRepositoryDapper.IsFreightLineEvident(order.OrderId, productClass);
                LogHelper.LogMessage($"After verifying from Syspro " + Environment.NewLine, "", "InsertUpdateFreightLine");
                LogHelper.LogMessage($"Freight Line is Evident : {isFreightLineEvident}" + Environment.NewLine, "", "InsertUpdateFreightLine");
            }

            var freightCost = order.ErpFreightCost;
            var freightCharge = order.ErpFreightCharge;
            if (order.IsParent)
            {
                if (Config.ERP.FreightCharges.MultiOrderShipmentsAndLineTypes.SpreadChargesType == SpreadChargesType.UserDefinedChild.ToString())
                {
                    freightCost = shipRequest.ParentOrder.ErpFreightCost;
                    freightCharge = shipRequest.ParentOrder.ErpFreightCharge;
                }
            }
            if (isFreightLineEvident)
            {
                LogHelper.LogMessage($"Updating Freight Line" + Environment.NewLine, "", "InsertUpdateFreightLine");
                var commentLine = detailRepositoryDapper.UpdateFreightLine(order.OrderId, productClass, freightCost);
                if (commentLine != null)
                {
                    ResultVariables.NCommentFromLin = (decimal)commentLine;
                }
                else
                {
                    ResultVariables.NCommentFromLin = 0;
                }
            }
            else
            {
                LogHelper.LogMessage($"Inserting Freight Line" + Environment.NewLine, "", "InsertUpdateFreightLine");
                InsertFreightLine(order, lineType, (decimal)freightCost, (decimal)freightCharge, productClass);
            }
            LogHelper.LogMessage($"----------------------- Insert or Update Freight Line for Order [{order.OrderId}] Ended --------------------------", "", "InsertUpdateFreightLine");

        }

        private void InsertFreightLine(Order order, string lineType, decimal freightCost, decimal freightCharge, string productClass)
        {
            var lineDesc = Config.ERP.Syspro.OrderOptions.OrderProcessing.ShipmentProcessing.FreightLineDescText;
            if (String.IsNullOrWhiteSpace(taxFreight))
            {
                taxFreight = "N";
            }
            detailRepositoryDapper.InsertFreightLine(order.OrderId, order.SalesOrder, ResultVariables.NextSalesOrderLine, lineType, freightCost, freightCharge, lineDesc, productClass, taxFreight, areaGstCode);
            ResultVariables.NextSalesOrderLine++;
        }

        private void GetTaxFreight(SalAreaRepositoryDapper salAreaRepositoryDapper, AdmUSATaxRepositoryDapper admUSATaxRepositoryDapper)
        {
            bool isShipNonTaxable = !shipRequest.ParentOrder.IsTaxExempt;
            bool isFreightTaxable = Config.ERP.Syspro.FreightCharges.FreightLine.IsFreightTaxable;
            bool isFreightTaxableKnowTaxArea = Config.ERP.Syspro.FreightCharges.FreightLine.TaxableFreightOptions == TaxableFreight.UseTaxAreaToDetermineTax.ToString();
            bool isFreightTaxableUsingFormula = Config.ERP.Syspro.FreightCharges.FreightLine.TaxableFreightOptions == TaxableFreight.UseFormulaViaAdmnUSATax.ToString();
            bool isFreightTaxableTaxFromSetting = Config.ERP.Syspro.FreightCharges.FreightLine.TaxableFreightOptions == TaxableFreight.UseFreightTaxableFromSettings.ToString();
            bool isCountryUS = CountryHelper.IsCountryUS(shipRequest.ShipFrom.CountryName);

            if (isFreightTaxable == false)
            {
                taxFreight = Config.ERP.Syspro.FreightCharges.FreightLine.DefaultValue;
            }
            else if (isFreightTaxableKnowTaxArea && isShipNonTaxable)
            {
                var areaFromSetting = Config.ERP.Syspro.FreightCharges.FreightLine.TaxArea.Trim().ToUpper();
                var shippedTo = string.IsNullOrWhiteSpace(shipRequest.ParentOrder.Area) ? "" : shipRequest.ParentOrder.Area.Trim().ToUpper();
                if (areaFromSetting == shippedTo)
                {
                    taxFreight = Config.ERP.Syspro.FreightCharges.FreightLine.TaxCode;
                }
            }
            else if (isFreightTaxableUsingFormula && isCountryUS && isShipNonTaxable)
            {
                lstAdmnUSATaxModel = admUSATaxRepositoryDapper.GetAll();
                IsFreightTaxable();
            }
            else if (isFreightTaxableTaxFromSetting)
            {
                lstSalAreaModel = salAreaRepositoryDapper.GetAll();
                FindIntlTax();
            }
        }

        private void IsFreightTaxable()
        {
            var shipTo = shipRequest.ParentOrder;
            if (lstAdmnUSATaxModel.Count < 1)
            {
                return;
            }
            var shipToState = string.IsNullOrWhiteSpace(shipTo.SYS_State) ? "" : shipTo.SYS_State.Trim().ToUpper();
            var shipToZip = string.IsNullOrWhiteSpace(shipTo.SYS_CountyZip) ? "" : shipTo.SYS_CountyZip.Trim().ToUpper();
            var shipToCity = string.IsNullOrWhiteSpace(shipTo.SYS_ExtendedTaxCode) ? "" : shipTo.SYS_ExtendedTaxCode.Trim().ToUpper();
            foreach (var item in lstAdmnUSATaxModel)
            {
                var isCity = shipToCity == "" ? string.IsNullOrWhiteSpace(item.City) : item.City.Contains(shipToCity);
                var isState = shipToState == "" ? string.IsNullOrWhiteSpace(item.State) : item.State.Contains(shipToState);
                var isZip = shipToZip == "" ? string.IsNullOrWhiteSpace(item.CountryZip) : item.CountryZip.Contains(shipToZip);
                if (isCity && isState && isZip)
                {
                    taxFreight = item.FreightTaxable;
                    break;
                }
            }
        }

        private void FindIntlTax()
        {
            var shipToArea = string.IsNullOrWhiteSpace(shipRequest.ParentOrder.Area) ? "" : shipRequest.ParentOrder.Area.Trim();
            areaGstCode = "";
            if (lstSalAreaModel.Count < 1)
            {
                return;
            }

            if (String.IsNullOrWhiteSpace(shipToArea))
            {
                return;
            }

            foreach (var item in lstSalAreaModel)
            {
                var area = string.IsNullOrWhiteSpace(item.Area) ? "" : item.Area.Trim();
                if (area.Equals(shipToArea))
                {
                    taxFreight = item.TaxCode;
                    if (!Config.ERP.Syspro.FreightCharges.FreightLine.IsGSTReq)
                    {
                        break;
                    }
                    areaGstCode = item.AreaGstCode;
                    break;
                }

            }
        }

    }
}
