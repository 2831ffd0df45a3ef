/*
 * Writes end-of-day detail rows, one per commodity line of a shipped order, and reads them back
 * mapped to SLCShipmentDetail. InsertFromOrderShipped copies each commodity line and parses its
 * text quantities, weights and costs into decimals. It then adds the line to the ship request,
 * resolves ten custom values and saves the row at once through Insert. Each method opens and
 * disposes its own SLCEntities context.
 */
using EvlaVia.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;
using EvlaVia.SLC.Library.Abstraction;
using EvlaVia.Configuration.Entities.SLC;
using EvlaVia.Configuration.Entities;
using static EvlaVia.Configuration.Config;
using EvlaVia.Configuration.Mappers;
using AutoMapper;
using EvlaVia.SLC.Library.Helpers;
namespace EvlaVia.SLC.Library.Repository
{
    internal class EODShipmentDetailRepository :BaseSLCShipmentDetailRepository
    {
        /// <summary>
        /// Used by LoadByShipmentInformationId; GetAll builds its own mapper instead.
        /// </summary>
        private readonly IMapper mapper = EvlaViaAutoMapper.Configuration.CreateMapper();
        /// <summary>
        /// Saves one row per context, so rows inserted earlier in the loop stay stored if a later
        /// insert fails.
        /// </summary>
        private void Insert(EODShipmentDetail eodShipmentDetail)
        {
            using (SLCEntities db = new SLCEntities(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                db.EODShipmentDetails.Add(eodShipmentDetail);
                db.SaveChanges();
            }
        }

        /// <summary>
        /// Returns an empty list when no detail rows carry this shipment information id.
        /// </summary>
        internal override List<SLCShipmentDetail> LoadByShipmentInformationId(long shipmentInformationId)
        {
            using (SLCEntities db = new SLCEntities(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                var eodShipmentDetails =  db.EODShipmentDetails.Where(p => p.ShipmentInformation_Id == shipmentInformationId).ToList();
                return mapper.Map<List<SLCShipmentDetail>>(eodShipmentDetails);
            }
        }

        /// <summary>
        /// Returns the saved entities themselves, not mapped copies. An order with no commodity
        /// lines inserts nothing and returns an empty list.
        /// </summary>
        internal List<EODShipmentDetail> InsertFromOrderShipped(long eodShipmentInformationId,string parentOrderId, Order order, ShipRequest shipRequest, ShipResult shipResult, List<EODCustomField> lstEODCustomField)
        {
            var eodShipmentDetails = new List<EODShipmentDetail>();

            // Lines without IsCommodity produce no detail row.
            var orderDetailCommodities = order.OrderDetails.Where(p => p.IsCommodity).ToList();

            foreach (OrderDetail orderDetail in orderDetailCommodities)
            {
                // Shared by every TryParse below. Each field is assigned only when parsing
                // succeeds: LineNumber "3" stores 3, while "A1" leaves the field unassigned rather
                // than storing the 0 left by the failed parse.
                decimal deValue = 0;

                EODShipmentDetail eodShipmentDetail = new EODShipmentDetail();
                eodShipmentDetail.ShipmentInformation_Id = eodShipmentInformationId;
                eodShipmentDetail.OrderId = order.OrderId;
                eodShipmentDetail.ParentOrderId = parentOrderId;
                // Local current time, stamped per line, so the lines of one order can differ
                // slightly.
                eodShipmentDetail.ShipDate = DateTime.Now;

                if (decimal.TryParse(orderDetail.LineNumber, out deValue))
                {
                    eodShipmentDetail.LineNumber = deValue;
                }

                eodShipmentDetail.LineType = orderDetail.LineType;
                eodShipmentDetail.PartNumber = orderDetail.PartNumber;
                eodShipmentDetail.CusPartNumber = orderDetail.CusPartNumber;
                eodShipmentDetail.PartDesc = orderDetail.PartDesc;
                eodShipmentDetail.SKU = orderDetail.Sku;
                // Taken from the first customer site on License, not from the order. At least one
                // site must exist, or SiteName is read from null.
                eodShipmentDetail.Warehouse = License.CustomerSites.FirstOrDefault().SiteName;

                if (decimal.TryParse(orderDetail.OrderQty, out deValue))
                {
                    eodShipmentDetail.OrderQty = deValue;
                }

                if (decimal.TryParse(orderDetail.ShipQty, out deValue))
                {
                    eodShipmentDetail.ShipQty = deValue;
                }

                if (decimal.TryParse(orderDetail.BackOrderQty, out deValue))
                {
                    eodShipmentDetail.BackOrderQty = deValue;
                }

                eodShipmentDetail.ItemPrice = orderDetail.ItemPrice;
                eodShipmentDetail.ItemDiscPrice = orderDetail.ItemDiscPrice;
                
                if (decimal.TryParse(orderDetail.ItemCost, out deValue))
                {
                    eodShipmentDetail.ItemCost = deValue;
                }

                eodShipmentDetail.ItemUom = orderDetail.ItemUom;
                // The ship class is stored as its string form.
                eodShipmentDetail.ItemShipClass = orderDetail.ItemShipClass.ToString();

                if (decimal.TryParse(orderDetail.ItemWeight, out deValue))
                {
                    eodShipmentDetail.ItemWeight = deValue;
                }

                if (decimal.TryParse(orderDetail.ItemVolume, out deValue))
                {
                    eodShipmentDetail.ItemVolume = deValue;
                }

                eodShipmentDetail.TotalLineCharge = orderDetail.TotalLineCharge;
                eodShipmentDetail.TariffCode = orderDetail.TariffCode;
                eodShipmentDetail.TaxCode = orderDetail.TaxCode;
                eodShipmentDetail.TotalLineCost = orderDetail.TotalLineCost;
                eodShipmentDetail.CountryOfOrigin = orderDetail.CountryOfOrigin;
                eodShipmentDetail.NMFC = orderDetail.NMFC;
                eodShipmentDetail.FreightClass = orderDetail.FreightClass;
                eodShipmentDetail.IsSerialNumberReq = orderDetail.IsSerialNumberReq;
                eodShipmentDetail.BOMFlag = orderDetail.BOMFlag;
                eodShipmentDetail.ProductClass = orderDetail.ProductClass;
                eodShipmentDetail.IsTaxable = orderDetail.IsTaxable;

                // Runs before the lookups below so they receive the request after this line has
                // been added to it.
                orderDetail.AddToShipRequest(shipRequest);

                eodShipmentDetail.Custom1 = CustomFieldHelper.GetCustomFieldValue("EODShipmentDetail", "Custom1", shipRequest, shipResult, lstEODCustomField);
                eodShipmentDetail.Custom2 = CustomFieldHelper.GetCustomFieldValue("EODShipmentDetail", "Custom2", shipRequest, shipResult, lstEODCustomField);
                eodShipmentDetail.Custom3 = CustomFieldHelper.GetCustomFieldValue("EODShipmentDetail", "Custom3", shipRequest, shipResult, lstEODCustomField);
                eodShipmentDetail.Custom4 = CustomFieldHelper.GetCustomFieldValue("EODShipmentDetail", "Custom4", shipRequest, shipResult, lstEODCustomField);
                eodShipmentDetail.Custom5 = CustomFieldHelper.GetCustomFieldValue("EODShipmentDetail", "Custom5", shipRequest, shipResult, lstEODCustomField);
                eodShipmentDetail.Custom6 = CustomFieldHelper.GetCustomFieldValue("EODShipmentDetail", "Custom6", shipRequest, shipResult, lstEODCustomField);
                eodShipmentDetail.Custom7 = CustomFieldHelper.GetCustomFieldValue("EODShipmentDetail", "Custom7", shipRequest, shipResult, lstEODCustomField);
                eodShipmentDetail.Custom8 = CustomFieldHelper.GetCustomFieldValue("EODShipmentDetail", "Custom8", shipRequest, shipResult, lstEODCustomField);
                eodShipmentDetail.Custom9 = CustomFieldHelper.GetCustomFieldValue("EODShipmentDetail", "Custom9", shipRequest, shipResult, lstEODCustomField);
                eodShipmentDetail.Custom10 = CustomFieldHelper.GetCustomFieldValue("EODShipmentDetail", "Custom10", shipRequest, shipResult, lstEODCustomField);
                // Each row is written before the next line is processed, so every detail row is
                // saved on its own.
                Insert(eodShipmentDetail);
                eodShipmentDetails.Add(eodShipmentDetail);
            }
            return eodShipmentDetails;
        }

        /// <summary>
        /// Read-only bulk load: lazy loading and change detection are off because nothing is saved,
        /// and a fresh mapper is used rather than the field.
        /// </summary>
        internal override List<SLCShipmentDetail> GetAll()
        {
            using (SLCEntities db = new SLCEntities(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                db.Configuration.LazyLoadingEnabled = false;
                db.Configuration.AutoDetectChangesEnabled = false;
                var eodShipmentDetails = db.EODShipmentDetails.ToList();
                var eodMapper = EvlaViaAutoMapper.Configuration.CreateMapper();
                return eodMapper.Map<List<SLCShipmentDetail>>(eodShipmentDetails);
            }
        }
    }
}
