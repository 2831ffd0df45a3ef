/*
 * Builds and reads the line-level detail rows that sit under shipment-by-order headers.
 * InsertFromOrderShipped turns each commodity line of an order into an unsaved detail entity, and
 * the header repository attaches the resulting list to its header. One loader filters by header id
 * directly, while the other joins through the headers to filter by shipment information id.
 * InsertAll saves a batch in a single SaveChanges.
 */
using EvlaVia.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Mappers;
using EvlaVia.SLC.Library.Abstraction;
using EvlaVia.SLC.Library.Helpers;

namespace EvlaVia.SLC.Library.Repository
{
    internal class SLCShipmentDetailRepository : BaseSLCShipmentDetailRepository
    {
        /// <summary>
        /// Filters on the detail's SLCShipmentByOrder_Id foreign key, compared with the value
        /// passed in; ToList runs the query before the context is disposed.
        /// </summary>
        internal override List<SLCShipmentDetail> LoadByShipmentInformationId(
            long shipmentInformationId)
        {
            using (var dbContext =
                new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                return dbContext.SLCShipmentDetails
                    .Where(p => p.SLCShipmentByOrder_Id == shipmentInformationId)
                    .ToList();
            }
        }

        internal List<SLCShipmentDetail> LoadBySLCShipmentInformationId(
            long slcShipmentInformationId)
        {
            using (var dbContext =
                new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                // Joins each detail to its header on the header id and keeps only the details
                // whose header belongs to the given shipment information record, across all of its
                // orders.
                return dbContext.SLCShipmentDetails
                    .Join(
                        dbContext.SLCShipmentByOrders,
                        sd => sd.SLCShipmentByOrder_Id,
                        so => so.Id,
                        (sd, so) => new { sd, so })
                    .Where(h => h.so.SLCShipmentInformation_Id == slcShipmentInformationId)
                    .Select(h => h.sd)
                    .ToList();
            }
        }

        /// <summary>
        /// Builds one unsaved detail per commodity line; the returned list is attached to a header
        /// by the caller and is saved only through that header.
        /// </summary>
        internal List<SLCShipmentDetail> InsertFromOrderShipped(Order order,
            ShipRequest shipRequest, ShipResult shipResult, List<EODCustomField> lstEODCustomField)
        {
            var slcShipmentDetailList = new List<SLCShipmentDetail>();
            // Only lines whose IsCommodity equals true become details, so an order without such
            // lines yields an empty list.
            var commodityList = order.OrderDetails
                .ToList().Where(p => p.IsCommodity == true).ToList();

            foreach (var orderDetail in commodityList)
            {
                var slcShipmentDetail = EvlaViaAutoMapper.Configuration.CreateMapper()
                    .Map<SLCShipmentDetail>(orderDetail);
                slcShipmentDetail.OrderId = order.OrderId;
                slcShipmentDetail.ParentOrderId = shipRequest.ParentOrder.OrderId;
                slcShipmentDetail.ShipDate = DateTime.Now;
                // The warehouse is the site name of the first customer site in the license
                // configuration, the same for every line.
                slcShipmentDetail.Warehouse = EvlaVia.Configuration.Config.License.CustomerSites
                    .FirstOrDefault().SiteName;
                // A missing ship class is stored as null rather than an empty string.
                slcShipmentDetail.ItemShipClass = orderDetail.ItemShipClass.HasValue
                    ? orderDetail.ItemShipClass.Value.ToString()
                    : null;
                // The line is added to shipRequest before the custom fields are read, so any
                // lookup that inspects the request sees this line. The request keeps every line
                // added across the loop.
                orderDetail.AddToShipRequest(shipRequest);

                slcShipmentDetail.Custom1 =
                    CustomFieldHelper.GetCustomFieldValue("SLCShipmentDetail", "Custom1",
                        shipRequest, shipResult, lstEODCustomField);
                slcShipmentDetail.Custom2 =
                    CustomFieldHelper.GetCustomFieldValue("SLCShipmentDetail", "Custom2",
                        shipRequest, shipResult, lstEODCustomField);
                slcShipmentDetail.Custom3 =
                    CustomFieldHelper.GetCustomFieldValue("SLCShipmentDetail", "Custom3",
                        shipRequest, shipResult, lstEODCustomField);
                slcShipmentDetail.Custom4 =
                    CustomFieldHelper.GetCustomFieldValue("SLCShipmentDetail", "Custom4",
                        shipRequest, shipResult, lstEODCustomField);
                slcShipmentDetail.Custom5 =
                    CustomFieldHelper.GetCustomFieldValue("SLCShipmentDetail", "Custom5",
                        shipRequest, shipResult, lstEODCustomField);
                slcShipmentDetail.Custom6 =
                    CustomFieldHelper.GetCustomFieldValue("SLCShipmentDetail", "Custom6",
                        shipRequest, shipResult, lstEODCustomField);
                slcShipmentDetail.Custom7 =
                    CustomFieldHelper.GetCustomFieldValue("SLCShipmentDetail", "Custom7",
                        shipRequest, shipResult, lstEODCustomField);
                slcShipmentDetail.Custom8 =
                    CustomFieldHelper.GetCustomFieldValue("SLCShipmentDetail", "Custom8",
                        shipRequest, shipResult, lstEODCustomField);
                slcShipmentDetail.Custom9 =
                    CustomFieldHelper.GetCustomFieldValue("SLCShipmentDetail", "Custom9",
                        shipRequest, shipResult, lstEODCustomField);
                slcShipmentDetail.Custom10 =
                    CustomFieldHelper.GetCustomFieldValue("SLCShipmentDetail", "Custom10",
                        shipRequest, shipResult, lstEODCustomField);

                slcShipmentDetailList.Add(slcShipmentDetail);
            }

            return slcShipmentDetailList;
        }

        /// <summary>
        /// Adds the batch and saves it with one SaveChanges on the caller's connection string; an
        /// empty list adds nothing.
        /// </summary>
        internal override void InsertAll(string connectionString,
            List<SLCShipmentDetail> lstShipmentDetails)
        {
            using (var dbContext = new EvlaViaDBContext(connectionString))
            {
                dbContext.SLCShipmentDetails.AddRange(lstShipmentDetails);
                dbContext.SaveChanges();
            }
        }
    }
}
