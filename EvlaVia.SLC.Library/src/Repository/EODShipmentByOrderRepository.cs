/*
 * Records and updates per-order end-of-day shipment rows in the SLC database.
 * InsertFromOrderShipped copies an order, its ship-to address and ten configured custom values
 * into a new EODShipmentByOrder row. The public UpdateProcess turns a load result into freight
 * charge and cost multipliers and header and detail text. It then calls two private overloads that
 * fetch every row for the shipment information id and pass each row's sales order to the shared
 * SysproEODManager. LoadShipmentOrdersByShipmentInformationId and GetAll read rows and map them to
 * SLCShipmentByOrder through AutoMapper. Each method opens and disposes its own SLCEntities
 * context.
 */
using EvlaVia.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;
using EvlaVia.SLC.Library.Abstraction;
using EvlaVia.Configuration.Entities.SLC;
using EvlaVia.Configuration.Entities;
using static EvlaVia.Configuration.Config;
using EvlaVia.Helpers;
using EvlaVia.Configuration.Mappers;
using AutoMapper;
using EvlaVia.Configuration.Entities.Models;
using EvlaVia.Syspro.Library.EOD;
using EvlaVia.SLC.Library.Helpers;
namespace EvlaVia.SLC.Library.Repository
{
    internal class EODShipmentByOrderRepository : BaseSLCShipmentByOrderRepository
    {
        /// <summary>
        /// One manager per repository instance; the per-row update loop sends every sales order
        /// through this same object.
        /// </summary>
        private SysproEODManager sysproEODManager = new SysproEODManager();
        /// <summary>
        /// Built once per instance from the shared AutoMapper configuration and used by
        /// LoadShipmentOrdersByShipmentInformationId.
        /// </summary>
        private readonly IMapper mapper = EvlaViaAutoMapper.Configuration.CreateMapper();
        /// <summary>
        /// Both the shipment information id and the order id must match; when nothing matches, the
        /// result is an empty mapped list.
        /// </summary>
        internal override List<SLCShipmentByOrder> LoadShipmentOrdersByShipmentInformationId(long shipmentInformationId, string orderId)
        {

            using (SLCEntities db = new SLCEntities(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                var eodShipmentByOrders = db.EODShipmentByOrders.Where(p => p.ShipmentInformation_Id == shipmentInformationId && p.OrderId == orderId).ToList();
                return mapper.Map<List<SLCShipmentByOrder>>(eodShipmentByOrders);
            }
        }
        /// <summary>
        /// Builds the row from the order, the carrier data in shipResult and the resolved ship-to
        /// address, writes it in its own context and returns the saved entity. ShipDate is stamped
        /// with the local current time, not taken from the order.
        /// </summary>
        internal EODShipmentByOrder InsertFromOrderShipped(long eodShipmentInformationId, string parentOrderId, Order order, ShipRequest shipRequest, ShipResult shipResult, List<EODCustomField> lstEODCustomField)
        {
            var eodShipmentByOrder = new EODShipmentByOrder
            {
                ShipmentInformation_Id = eodShipmentInformationId,
                ParentOrderId = parentOrderId,
                OrderId = order.OrderId,
                SalesOrder = order.SalesOrder,
                ShipDate = DateTime.Now,
                CarrierName = shipResult.ShipmentInformation.Carrier,
                CarrierServiceName = shipResult.ShipmentInformation.ServiceName,
                OrderDate = order.OrderDate,
                ReqShipDate = order.ReqShipDate,
                CustomerNumber = order.CustomerNumber,
                PoNumber1 = order.PoNumber1,
                ShipViaDesc = order.ShipViaDesc,
                ShipViaCode = order.ShipViaCode,
                Salesperson = order.Salesperson,
                SpecialInstructions = order.SpecialInstructions,
                InvoiceTerms = order.InvoiceTerms,
                Warehouse = wareHouse,
                OrderGLCode = order.OrderGLCode,
                FreightPayTerms = order.FreightPayTerms,
                OrderComment = order.OrderComment,
                Telephone1 = order.Telephone1,
                Telephone2 = order.Telephone2,
                IsTaxExempt = order.IsTaxExempt,
                TaxIdNumber = order.TaxIdNumber
            };

            var shipTo = shipResult.ShipTo;

            // The ship-result address is used as a whole unless its postal code is null. In that
            // case the whole request address replaces it, not just the postal code.
            if (shipResult.ShipTo.PostalCode == null)
            {
                shipTo = shipRequest.ShipTo;
            }

            eodShipmentByOrder.CustomerName = shipTo.Company;
            eodShipmentByOrder.ShipAddress1 = shipTo.Address1;
            eodShipmentByOrder.ShipAddress2 = shipTo.Address2;
            eodShipmentByOrder.ShipAddress3 = shipTo.Address3;
            eodShipmentByOrder.ShipAddress4 = shipTo.City;
            eodShipmentByOrder.ShipAddress5 = shipTo.StateProvinceCounty;
            // The request address may also lack a postal code, so null is passed through rather
            // than calling Replace on it. Hyphens are stripped first, so 12345-6789 becomes
            // 123456789 before Utils.Left is applied with a length of 9.
            string postalcode = (shipTo.PostalCode != null) ? shipTo.PostalCode.Replace("-", "") : shipTo.PostalCode;
            eodShipmentByOrder.ShipPostalCode = Utils.Left(postalcode, 9);
            eodShipmentByOrder.ShipCountry = shipTo.CountryCodeIso;

            // Set before the custom-field lookups so each of them receives a request that carries
            // this order.
            shipRequest.CurrentOrder = order;

            // Each slot is resolved by table name and field name against lstEODCustomField, using
            // the same request and result.
            eodShipmentByOrder.Custom1 = CustomFieldHelper.GetCustomFieldValue("EODShipmentByOrder", "Custom1", shipRequest, shipResult, lstEODCustomField);
            eodShipmentByOrder.Custom2 = CustomFieldHelper.GetCustomFieldValue("EODShipmentByOrder", "Custom2", shipRequest, shipResult, lstEODCustomField);
            eodShipmentByOrder.Custom3 = CustomFieldHelper.GetCustomFieldValue("EODShipmentByOrder", "Custom3", shipRequest, shipResult, lstEODCustomField);
            eodShipmentByOrder.Custom4 = CustomFieldHelper.GetCustomFieldValue("EODShipmentByOrder", "Custom4", shipRequest, shipResult, lstEODCustomField);
            eodShipmentByOrder.Custom5 = CustomFieldHelper.GetCustomFieldValue("EODShipmentByOrder", "Custom5", shipRequest, shipResult, lstEODCustomField);
            eodShipmentByOrder.Custom6 = CustomFieldHelper.GetCustomFieldValue("EODShipmentByOrder", "Custom6", shipRequest, shipResult, lstEODCustomField);
            eodShipmentByOrder.Custom7 = CustomFieldHelper.GetCustomFieldValue("EODShipmentByOrder", "Custom7", shipRequest, shipResult, lstEODCustomField);
            eodShipmentByOrder.Custom8 = CustomFieldHelper.GetCustomFieldValue("EODShipmentByOrder", "Custom8", shipRequest, shipResult, lstEODCustomField);
            eodShipmentByOrder.Custom9 = CustomFieldHelper.GetCustomFieldValue("EODShipmentByOrder", "Custom9", shipRequest, shipResult, lstEODCustomField);
            eodShipmentByOrder.Custom10 = CustomFieldHelper.GetCustomFieldValue("EODShipmentByOrder", "Custom10", shipRequest, shipResult, lstEODCustomField);
            using (SLCEntities db = new SLCEntities(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                db.EODShipmentByOrders.Add(eodShipmentByOrder);
                db.SaveChanges();
            }
            return eodShipmentByOrder;
        }

        /// <summary>
        /// Selects every row for the shipment information id; shipDate plays no part in the query.
        /// </summary>
        private List<EODShipmentByOrder> GetList(long eodShipmentInformationId, DateTime shipDate)
        {
            using (SLCEntities db = new SLCEntities(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                var query = from sbo in db.EODShipmentByOrders
                            where sbo.ShipmentInformation_Id == eodShipmentInformationId
                            select sbo;

                return query.ToList();
            }
        }
        /// <summary>
        /// Turns the load result into messages and multipliers for the rows of one shipment. For
        /// example, a published charge of 200 and a load FreightCharge of 150 give a charge
        /// multiplier of 0.75. A negotiated charge of 100 and a FreightCost of 120 give a cost
        /// multiplier of 1.2.
        /// </summary>
        internal override void UpdateProcess(SLCShipmentInformation eodShipmentInformation, BanyanShipmentResult siLoadResult)
        {
            string ltlHeaderMessage = string.Empty;
            string ltlDetailMessage = string.Empty;

            // Both multipliers stay at 1 when the stored amount is missing, zero or negative, or
            // already equals the load amount, so no division by zero can occur.
            decimal siChargeMultiplier = decimal.One;
            decimal siCostMultiplier = decimal.One;

            // A PRO number takes precedence; otherwise the BOL number is used, giving "PRO 123 --
            // 850 lbs" versus "BOL#: 456 -- 850 lbs".
            if (!string.IsNullOrEmpty(siLoadResult.ProNumber))
            {
                ltlDetailMessage = "PRO " + siLoadResult.ProNumber + " -- " + siLoadResult.Weight.ToString() + " lbs";
            }
            else
            {
                ltlDetailMessage = "BOL#: " + siLoadResult.BolNumber + " -- " + siLoadResult.Weight.ToString() + " lbs";
            }

            // F0 drops decimals, so a pallet quantity of 2.6 prints as 3. A missing quantity
            // prints 0 and a missing ship date adds nothing, giving text like "3 Pallet(s)
            // <service> <short date>".
            ltlHeaderMessage =  (eodShipmentInformation.PalletQty.HasValue ? eodShipmentInformation.PalletQty.Value.ToString("F0") : "0")+ " Pallet(s) " + siLoadResult.CarrierServiceName + (eodShipmentInformation.ShipDate.HasValue ? " " + eodShipmentInformation.ShipDate.Value.ToShortDateString() : "");

            decimal dPublishedAmt = eodShipmentInformation.ShipmentAndHandlingPublishedCharge.HasValue ? eodShipmentInformation.ShipmentAndHandlingPublishedCharge.Value : decimal.Zero;

            if ((dPublishedAmt > decimal.Zero) && (dPublishedAmt != siLoadResult.FreightCharge))
            {
                siChargeMultiplier = siLoadResult.FreightCharge / dPublishedAmt;
            }


            decimal dFreightCost = eodShipmentInformation.ShipmentAndHandlingNegotiatedCharge.HasValue ? eodShipmentInformation.ShipmentAndHandlingNegotiatedCharge.Value :decimal.Zero;

            if ((dFreightCost > decimal.Zero) && (dFreightCost != siLoadResult.FreightCost))
            {
                siCostMultiplier = siLoadResult.FreightCost / dFreightCost;
            }

            // A missing ship date becomes DateTime.MinValue, which then only appears in log text.
            // PayType must not be null, since it is upper-cased here.
            this.UpdateProcess(eodShipmentInformation.ShipDate.GetValueOrDefault(),
                               eodShipmentInformation.Id,
                               siChargeMultiplier,
                               siCostMultiplier,
                               ltlHeaderMessage,
                               ltlDetailMessage,
                               siLoadResult.PayType.ToUpper());
        }

        /// <summary>
        /// Logs and returns when no rows exist for the id, so the manager is never called for an
        /// empty shipment.
        /// </summary>
        private void UpdateProcess(DateTime shipDate, long eodShipmentInformationId, decimal freightChargeMultiplier, decimal freightCostMultiplier, string ltlHeaderMessage, string ltlDetailMessage, string payType)
        {
            List<EODShipmentByOrder> eodShipmentByOrders = GetList(eodShipmentInformationId, shipDate);

            if (eodShipmentByOrders.Count == 0)
            {
                LogHelper.SLCLogMessage("No record found for SLCShipmentInformation Id : " + eodShipmentInformationId.ToString() + " and ShipDate : " + shipDate.ToString() + " in ShipmentByOrder to be voided");
                LogHelper.SLCLogMessage("Update Proces for SLCShipmentInformation Id : " + eodShipmentInformationId.ToString() + " and ShipDate : " + shipDate.ToString() + " Ended");
                return;
            }

            LogHelper.SLCLogMessage(eodShipmentByOrders.Count.ToString() + " records found for SLCShipmentInformation Id : " + eodShipmentInformationId.ToString() + " in ShipmentByOrder to be updated");

            this.UpdateProcess(eodShipmentByOrders, freightChargeMultiplier, freightCostMultiplier, ltlHeaderMessage, ltlDetailMessage, payType);
            LogHelper.SLCLogMessage("Update Proces for SLCShipmentInformation Id : " + eodShipmentInformationId.ToString() + " Ended");
        }

        /// <summary>
        /// Every row of the shipment gets the same multipliers and messages; only the sales order
        /// differs between calls to the manager.
        /// </summary>
        private void UpdateProcess(List<EODShipmentByOrder> lstShipmentByOrder, decimal freightChargeMultiplier, decimal freightCostMultiplier, string ltlHeadMessage, string ltlDetailMessage, string payType)
        {
            string ltlFooterMessage = string.Empty;
            foreach (EODShipmentByOrder  shipmentByOrder in lstShipmentByOrder)
            {
                // Only an exact "COLLECT" after upper-casing selects the collect footer; any other
                // pay type, including an empty one, is treated as prepaid.
                if (payType.ToUpper() == "COLLECT")
                {
                    ltlFooterMessage = "Freight Collect(EOD)";
                }
                else
                {
                    ltlFooterMessage = "Prepaid Shipment(EOD)";
                }
                LogHelper.SLCLogMessage("Updating LineItems for ShipmentByOrder Id : " + shipmentByOrder.Id.ToString());
                sysproEODManager.UpdateProcess(shipmentByOrder.SalesOrder, freightChargeMultiplier, freightCostMultiplier, ltlHeadMessage, ltlDetailMessage, ltlFooterMessage);
            }
        }
        
        /// <summary>
        /// Lazy loading and change detection are switched off because the rows are only read and
        /// mapped here, never saved. A fresh mapper is created for this call instead of using the
        /// field.
        /// </summary>
        internal override List<SLCShipmentByOrder> GetAll()
        {
            using (SLCEntities db = new SLCEntities(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                db.Configuration.LazyLoadingEnabled = false;
                db.Configuration.AutoDetectChangesEnabled = false;
                var eodShipmentByOrders = db.EODShipmentByOrders.ToList();
                var eodMapper = EvlaViaAutoMapper.Configuration.CreateMapper();
                return eodMapper.Map<List<SLCShipmentByOrder>>(eodShipmentByOrders);
            }
        }
    }
}
