/*
 * Writes and reads the links between an auto shipment and the ship requests it produced, scoped by
 * the license ConfigMode. Insert stamps the current PC, site, company or group id along with the
 * audit fields, and Search filters on those ids. Search projects the link rows into
 * ShipRequestModel, then fills each model from its ship request, shipment information and parent
 * order using separate queries while the same context stays open. It returns the models highest id
 * first.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Configuration.Repository
{
    public class AutoShipmentShipRequestRepository
    {
        /// <summary>
        /// Method to add new AutoShipmentShipRequest
        /// </summary>
        /// <param name="autoShipmentShipRequest">AutoShipmentShipRequest Entity</param>
        public void Insert(AutoShipmentShipRequest autoShipmentShipRequest)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Only the scope id for the current mode is assigned, and an unmatched mode sets
                // none.
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    autoShipmentShipRequest.PCId = Config.License.CustomerPC.Id;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    autoShipmentShipRequest.SiteId = Config.License.CustomerPC.CustomerSiteId;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    autoShipmentShipRequest.CompanyId = Config.License.CompanyId;
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    autoShipmentShipRequest.GroupId = Config.License.CustomerPC.GroupId;
                }

                autoShipmentShipRequest.CreatedDate = autoShipmentShipRequest.UpdatedDate = DateTime.UtcNow;
                autoShipmentShipRequest.CreatedByPC = autoShipmentShipRequest.UpdatedByPC = Config.License.CustomerPC.Id;
                context.AutoShipmentShipRequests.Add(autoShipmentShipRequest);
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Method to get the ship requests of an auto shipment
        /// </summary>
        /// <param name="autoShipmentId">AutoShipment Id</param>
        public List<ShipRequestModel> Search(long autoShipmentId)
        {
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // The context is only read here, so change detection and lazy loading of
                // navigation properties are switched off.
                context.Configuration.AutoDetectChangesEnabled = false;
                context.Configuration.LazyLoadingEnabled = false;

                var collection = context.AutoShipmentShipRequests.Where(autoShipmentShipRequest => autoShipmentShipRequest.AutoShipment_Id == autoShipmentId)
                    .Select(autoShipmentShipRequest => new ShipRequestModel
                    {
                        ShipRequest_Id = autoShipmentShipRequest.ShipRequest_Id,
                        ErrorMessage = autoShipmentShipRequest.Error,
                        PCId = autoShipmentShipRequest.PCId,
                        SiteId = autoShipmentShipRequest.SiteId,
                        CompanyId = autoShipmentShipRequest.CompanyId,
                        GroupId = autoShipmentShipRequest.GroupId
                    });

                // The scope filter runs against the projected model's copies of the scope ids. It
                // still executes in the database, because collection is not materialized until
                // ToList.
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    collection = collection.Where(p => p.PCId == Config.License.CustomerPC.Id);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    collection = collection.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    collection = collection.Where(p => p.CompanyId == Config.License.CompanyId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    collection = collection.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);
                }

                var shipRequestModels = collection.ToList();

                foreach (var model in shipRequestModels)
                {
                    // A link with no ship request (id 0), or one whose ship request no longer
                    // exists, becomes a placeholder: Id is -1 and the text fields are set to N/A.
                    // Its carrier, date and parent order are left unset.
                    if (model.ShipRequest_Id == 0)
                    {
                        model.Id = -1;

                        model.ServiceName = model.IsInternationalStr = model.IsMultiOrderStr = model.Status = "N/A";
                    }
                    else
                    {
                        var shipRequest = context.ShipRequests.FirstOrDefault(p => p.Id == model.ShipRequest_Id);
                        if (shipRequest == null)
                        {
                            model.Id = -1;
                            model.ServiceName = model.IsInternationalStr = model.IsMultiOrderStr = model.Status = "N/A";
                            continue;
                        }
                        // Each lookup is a separate query per model, run before the context is
                        // disposed. The first matching shipment information and the first order
                        // flagged IsParent are the ones used.
                        var shipmentInformation = context.ShipmentInformations.FirstOrDefault(p => p.ShipRequest_Id == model.ShipRequest_Id);
                        var firstOrder = context.Orders.FirstOrDefault(p => p.ShipRequest_Id == model.ShipRequest_Id && p.IsParent == true);

                        if (firstOrder != null)
                        {
                            model.ParentOrderId = firstOrder.OrderId;
                        }

                        model.ShipRequest_Id_Str = shipRequest.Id.ToString();
                        model.Id = shipRequest.Id;
                        model.Status = shipRequest.Status;
                        model.CreatedDate = shipRequest.CreatedDate;
                        // Carrier comes from the ship request but is replaced by the shipment
                        // information's carrier when that record exists.
                        model.Carrier = shipRequest.Carrier;

                        if (shipmentInformation != null)
                        {
                            model.Carrier = shipmentInformation.Carrier;
                            model.CreatedDateStr = shipmentInformation.ShipDate;
                            model.ServiceName = shipmentInformation.ServiceName;
                            model.NumberOfParcels = shipmentInformation.NumberOfParcels;
                        }

                        // At this point CreatedDateStr holds the shipment's ShipDate text. If it
                        // parses under the current culture, it replaces the ship request's
                        // CreatedDate; otherwise the request's date stays.
                        if (!string.IsNullOrWhiteSpace(model.CreatedDateStr))
                        {
                            DateTime dt = new DateTime();
                            if (DateTime.TryParse(model.CreatedDateStr, out dt))
                            {
                                model.CreatedDate = dt;
                            }
                        }
                        // Reformats the chosen date as month/day/four-digit year, using the
                        // current culture's date separator for the slash.
                        model.CreatedDateStr = $"{model.CreatedDate:MM/dd/yyyy}";
                        model.IsInternationalStr = shipRequest.IsInternational ? "Yes" : "No";
                        model.IsMultiOrderStr = shipRequest.IsMultiOrder ? "Yes" : "No";
                    }
                }

                // Sorting by Id descending puts real requests first, highest id first, and
                // placeholders last. For example, Ids 7, -1, 12 become 12, 7, -1.
                return shipRequestModels.OrderByDescending(p => p.Id).ToList();
            }
        }
    }
}
