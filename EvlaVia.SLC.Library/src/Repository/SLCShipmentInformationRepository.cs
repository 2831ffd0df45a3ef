/*
 * Builds, saves and updates shipment information records in the central database through Entity
 * Framework, each record coming from a ship request and its carrier result. Insert first builds
 * the whole record in memory with CreateSLCShipmentInformation, which ends with
 * PopulateAdditionalFields. It then saves the record to get its Id, and only then writes that Id
 * into the SL tables, the packing-program cartons and the package and content repositories. The
 * other methods load records for closeout, end of day or a ship request, or change status, void
 * flag, ship date, tracking and pack details. Each method uses its own short-lived context.
 */
using AutoMapper;
using EvlaVia.Common;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Models.FreightPop.GetShipment;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Entities.Models;
using EvlaVia.Configuration.Mappers;
using EvlaVia.Configuration.Models;
using EvlaVia.SLC.Library.Abstraction;
using EvlaVia.SLC.Library.Repository.Internal;
using EvlaVia.Configuration.Repository;
using EvlaVia.Configuration.Models.Pack.Requests;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using EvlaVia.Configuration.Models.Pack;
using EvlaVia.Helpers;
using System.Data.Entity.Validation;
using EvlaVia.Expressions;
using EvlaVia.SLC.Library.Helpers;

namespace EvlaVia.SLC.Library.Repository
{
    /// <summary>
    /// Every method creates and disposes its own EvlaViaDBContext, so the entities it returns are
    /// no longer tracked afterwards. The update methods that take such an entity Attach it to a new
    /// context before changing it.
    /// </summary>
    class SLCShipmentInformationRepository : BaseSLCShipmentInformationRepository
    {
        /// <summary>
        /// Supplies the custom field definitions that Insert loads once and passes to every
        /// builder.
        /// </summary>
        private EODCustomFieldRepository eodCustomFieldRepository = new EODCustomFieldRepository();
        /// <summary>
        /// Builds the per-order child rows added to a new record in CreateSLCShipmentInformation.
        /// </summary>
        SLCShipmentByOrderRepository eodShipmentByOrderRepository = new SLCShipmentByOrderRepository();
        /// <summary>
        /// Builds the package list attached to a new record in CreateSLCShipmentInformation.
        /// </summary>
        SLCShipmentPackageRepository eodShipmentPackageRepository = new SLCShipmentPackageRepository();

        /// <summary>
        /// The orders, their details and their email details are eagerly included because the
        /// context is disposed before the caller reads them. Returns null when no row has the Id.
        /// </summary>
        internal override SLCShipmentInformation GetByPK(long shipmentInformationId)
        {
            using (EvlaViaDBContext context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                return context.SLCShipmentInformations.Include(p => p.SLCShipmentByOrders.Select(d => d.SLCShipmentDetails))
                    .Include(p => p.SLCShipmentByOrders.Select(d => d.SLCEmailDetails)).FirstOrDefault(p => p.Id == shipmentInformationId);
            }
        }

        /// <summary>
        /// Counts the rows for the wareHouse member whose RecordStatus is null or empty, meaning
        /// not yet marked with a status such as "C" or "D".
        /// </summary>
        internal override int GetOpenDocuments()
        {
            using (EvlaViaDBContext context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                return context.SLCShipmentInformations.Count(p => p.Warehouse == wareHouse && (p.RecordStatus == null || p.RecordStatus == ""));
            }
        }

        /// <summary>
        /// The order of steps matters: the record must be saved before the linking steps, because
        /// they all stamp its generated Id onto other rows. Any exception is logged and swallowed,
        /// and the caller still gets the in-memory object. If building throws, that is the empty
        /// instance created below; if saving throws, it is a record without a database Id.
        /// </summary>
        internal override SLCShipmentInformation Insert(ShipRequest shipRequest, ShipResult shipResult)
        {
            EvlaViaAutoMapper.Configuration.CreateMapper();

            SLCShipmentInformation slcShipmentInformation = new SLCShipmentInformation();
            SLCShipmentPackageContentRepository slcShipmentPackageContentRepository = new SLCShipmentPackageContentRepository();

            SLCShipmentPackageRepository slcShipmentPackageRepository = new SLCShipmentPackageRepository();

            try
            {
                // Loaded once here and shared by the record, order and package builders, so all of
                // them resolve custom fields against the same definitions.
                List<EODCustomField> lstEODCustomField = eodCustomFieldRepository.GetAll();
                slcShipmentInformation = CreateSLCShipmentInformation(shipRequest, shipResult, lstEODCustomField);

                // Saving here also adds the child collections attached during building and returns
                // the Id that the following four calls need.
                long eodShipmentInformation_Id = Insert(slcShipmentInformation);

                // Links the ship-from, ASN and international rows of this request to the new Id.
                UpdateSLTables(shipRequest, eodShipmentInformation_Id);
                // Does nothing unless the request is a packing-program shipment.
                UpdateShipmentPackageAndContentForEvlaViaPack(shipRequest, slcShipmentInformation, eodShipmentInformation_Id);
                // Package rows and package content rows are written by their own repositories,
                // using the same Id.
                slcShipmentPackageRepository.InsertSytelinePackages(shipRequest, shipResult, eodShipmentInformation_Id);
                slcShipmentPackageContentRepository.Insert(shipRequest, shipResult, eodShipmentInformation_Id);
            }
            catch (DbEntityValidationException dbvex)
            {
                // Entity validation failures go to their own logging helper; execution then falls
                // through to the return.
                LogHelper.LogEntityValidationException_EOD(dbvex);
            }
            catch (Exception ex)
            {
                LogHelper.SLCLogMessage("EOD Tables Population and Print Pack Slip Reports Exception : " + ex.Message + ", " + ex.ToString());
            }

            return slcShipmentInformation;
        }

        /// <summary>
        /// Runs only for packing-program shipments. It deletes every package content row in the
        /// table that has no shipment Id, together with the packages those rows point to, and not
        /// only the rows of this request. It then recreates packages and contents from the cartons
        /// held in the global pack configuration.
        /// </summary>
        private void UpdateShipmentPackageAndContentForEvlaViaPack(ShipRequest shipRequest, SLCShipmentInformation slcShipmentInformation, long slcShipmentInformation_Id)
        {
            if (shipRequest.IsPackingProgramShipment)
            {
                using (EvlaViaDBContext slcContext = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
                {
                    // The package Ids are read before the content rows are removed, because
                    // afterwards this query can no longer find them.
                    List<int> lstPackageIds = slcContext.SLCShipmentPackageContents.Where(p => p.SLCShipmentInformation_Id == null).Select(p => p.SLCShipmentPackage_Id).ToList();

                    //Remove from SLCShipmentPackageContent
                    slcContext.SLCShipmentPackageContents.RemoveRange(slcContext.SLCShipmentPackageContents.Where(p => p.SLCShipmentInformation_Id == null).ToList());

                    //Remove from SLCShipmentPackage
                    slcContext.SLCShipmentPackages.RemoveRange(slcContext.SLCShipmentPackages.Where(p => lstPackageIds.Contains(p.Id)).ToList());

                    // Commits the deletes before any new rows are added.
                    slcContext.SaveChanges();

                    // The cartons come from Config.Pack.PostShipmentRequest, not from shipRequest,
                    // so the pack configuration has to describe this shipment when Insert runs.
                    foreach (Carton carton in Config.Pack.PostShipmentRequest.PackingInfo.CartonList)
                    {
                        SLCShipmentPackage shipmentPackage = new SLCShipmentPackage();
                        shipmentPackage.ShipRequest_Id = shipRequest.Id;
                        shipmentPackage.SLCShipmentInformation_Id = slcShipmentInformation_Id;
                        shipmentPackage.UCCId = carton.UCCId;
                        shipmentPackage.TrackingNumber = carton.TrackingNumber;
                        shipmentPackage.Length = Convert.ToDecimal(carton.Length);
                        shipmentPackage.Width = Convert.ToDecimal(carton.Width);
                        shipmentPackage.Height = Convert.ToDecimal(carton.Height);
                        shipmentPackage.Weight = Convert.ToDecimal(carton.Weight);
                        if (Config.Pack.LoginRequest != null) shipmentPackage.PackWorkstationIdentifier = Config.Pack.LoginRequest.WorkstationIdentifier;
                        shipmentPackage.PackPCName = Config.License.CustomerPC.PCName;
                        int packageId = 0;
                        // PackageId is set only when PackagingId parses as an int: "12" gives 12,
                        // while "BOX" leaves the default.
                        if (int.TryParse(carton.PackagingId, out packageId)) shipmentPackage.PackageId = packageId;
                        slcContext.SLCShipmentPackages.Add(shipmentPackage);
                        // Saved per carton so that shipmentPackage.Id is generated before the
                        // content rows below reference it.
                        slcContext.SaveChanges();

                        foreach (CartonItem cartonItem in carton.CartonItemList)
                        {
                            SLCShipmentPackageContent shipmentPackageContent = new SLCShipmentPackageContent();
                            shipmentPackageContent.SLCShipmentInformation_Id = slcShipmentInformation_Id;
                            shipmentPackageContent.SLCShipmentPackage_Id = shipmentPackage.Id;
                            shipmentPackageContent.PartNumber = cartonItem.PartNumber;

                            shipmentPackageContent.ShipQty = (decimal)cartonItem.CartonQty;

                            // Orders are searched in list order, and the first detail whose
                            // PartNumber matches supplies the detail Id, line and order, so a part
                            // shipped on two orders links to the first one. When nothing matches,
                            // those three fields stay unset.
                            foreach (SLCShipmentByOrder slcShipmentByOrder in slcShipmentInformation.SLCShipmentByOrders)
                            {
                                SLCShipmentDetail shipmentDetail = slcShipmentByOrder.SLCShipmentDetails.FirstOrDefault(p => p.PartNumber == cartonItem.PartNumber);
                                if (shipmentDetail != null)
                                {
                                    shipmentPackageContent.SLCShipmentDetail_Id = shipmentDetail.Id;
                                    shipmentPackageContent.LineNumber = shipmentDetail.LineNumber;
                                    shipmentPackageContent.OrderId = shipmentDetail.OrderId;
                                    break;
                                }
                            }

                            slcContext.SLCShipmentPackageContents.Add(shipmentPackageContent);
                            // Each content row is saved as soon as it is added.
                            slcContext.SaveChanges();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stamps the new shipment Id onto the first ship-from row and the first ASN row for the
        /// request. For international requests it also stamps the documentation row and each
        /// international good, matched by its Id. Rows that are not found are skipped, and a single
        /// SaveChanges commits all of them. These tables use ConnectionString.EvlaViaDB, a
        /// different setting from the one used to save the shipment record.
        /// </summary>
        private void UpdateSLTables(ShipRequest shipRequest, long slcShipmentInformation_Id)
        {
            using (EvlaViaDBContext slcContext = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                SLShipFrom slShipFrom = slcContext.SLShipFroms.FirstOrDefault(p => p.ShipRequest_Id == shipRequest.Id);
                SLASN slASN = slcContext.SLASNs.FirstOrDefault(p => p.ShipRequest_Id == shipRequest.Id);

                if (slShipFrom != null) slShipFrom.SLCShipmentInformation_Id = slcShipmentInformation_Id;
                if (slASN != null) slASN.SLCShipmentInformation_Id = slcShipmentInformation_Id;

                if (shipRequest.IsInternational)
                {
                    SLInternationalDocumentation slInternationalDocumentation = slcContext.SLInternationalDocumentations.FirstOrDefault(p => p.ShipRequest_Id == shipRequest.Id);

                    if (slInternationalDocumentation != null) slInternationalDocumentation.SLCShipmentInformation_Id = slcShipmentInformation_Id;

                    foreach (SLInternationalGood internationalGood in shipRequest.InternationalGoods)
                    {
                        SLInternationalGood slInternationalGood = slcContext.SLInternationalGoods.FirstOrDefault(p => p.Id == internationalGood.Id);
                        if (slInternationalGood != null) slInternationalGood.SLCShipmentInformation_Id = slcShipmentInformation_Id;
                    }
                }

                slcContext.SaveChanges();
            }
        }

        private void PopulateAdditionalFields(SLCShipmentInformation slcShipmentInformation, ShipRequest shipRequest, ShipResult shipResult)
        {
            // Date has to be updated to current time and only the date part will be used for ready for carriers

            if (slcShipmentInformation.ShipDate.HasValue)
            {
                // Keeps the mapped day but takes the current clock time. A mapped ShipDate at
                // midnight, with the clock at 14:05:30, becomes 14:05:30 on that same day, and
                // milliseconds are dropped.
                DateTime oldShipDate = (DateTime)slcShipmentInformation.ShipDate;
                DateTime currentDate = DateTime.Now;
                slcShipmentInformation.ShipDate = new DateTime(oldShipDate.Year, oldShipDate.Month, oldShipDate.Day, currentDate.Hour, currentDate.Minute, currentDate.Second);
            }
            else slcShipmentInformation.ShipDate = DateTime.Now;

            // Takes the Id of the first licensed customer site; First throws if the license lists
            // no sites.
            slcShipmentInformation.SiteId = Convert.ToInt32(Config.License.CustomerSites.First().CustomerSiteId);

            var carrier = shipRequest.Carrier;

            var isUPSMailInnovatio = shipRequest.Carrier == Carriers.UPSMI.ToString();
            // Only FREIGHTQUOTE, LTL_FEDEX and AAACooper count as freight, the same set
            // CreateSLCShipmentInformation uses for PieceQty.
            var isFreight = (carrier == Carriers.FREIGHTQUOTE.ToString()) || (carrier == Carriers.LTL_FEDEX.ToString()) || (carrier == Carriers.AAACooper.ToString());

            // UPSMI and every other non-freight carrier both end up as Parcel.
            if (isUPSMailInnovatio)
            {
                slcShipmentInformation.ShipmentType = ShipmentType.Parcel.ToString();

            }
            else if (isFreight)
            {
                slcShipmentInformation.ShipmentType = ShipmentType.Freight.ToString();
            }
            else
            {
                slcShipmentInformation.ShipmentType = ShipmentType.Parcel.ToString();
            }

            // Every new record starts as InTransit, and UpdateCarrierTracking later clears this to
            // an empty string.
            slcShipmentInformation.TrkStatus = TrkStatuses.InTransit.ToString();
        }

        /// <summary>
        /// Add brings the whole attached graph into the context, including orders, packages,
        /// ship-to and parcels, so one SaveChanges inserts all of them and fills in the generated
        /// Id.
        /// </summary>
        private long Insert(SLCShipmentInformation eodShipmentInformation)
        {
            using (EvlaViaDBContext context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                context.SLCShipmentInformations.Add(eodShipmentInformation);
                context.SaveChanges();

                return eodShipmentInformation.Id;
            }
        }

        /// <summary>
        /// Same as the private overload, but writes to the database named by the caller's
        /// connection string instead of the central one.
        /// </summary>
        internal override long Insert(string connectionString, SLCShipmentInformation slcShipmentInformation)
        {
            using (EvlaViaDBContext context = new EvlaViaDBContext(connectionString))
            {
                context.SLCShipmentInformations.Add(slcShipmentInformation);
                context.SaveChanges();

                return slcShipmentInformation.Id;
            }
        }

        /// <summary>
        /// Builds the record in memory only, with nothing saved here. It maps the carrier result's
        /// ShipmentInformation, then overlays values from the request, custom and HTML fields, one
        /// child per order, the packages, the ship-to and the parcels. Last of all,
        /// PopulateAdditionalFields sets the date, site, type and tracking status.
        /// </summary>
        internal override SLCShipmentInformation CreateSLCShipmentInformation(ShipRequest shipRequest, ShipResult shipResult, List<EODCustomField> lstEODCustomField)
        {
            IMapper mapper = EvlaViaAutoMapper.Configuration.CreateMapper();

            SLCShipmentInformation slcShipmentInformation = mapper.Map<SLCShipmentInformation>(shipResult.ShipmentInformation);
            slcShipmentInformation.ShipRequest_Id = shipRequest.Id;
            slcShipmentInformation.StationId = Config.License.CustomerPC.AID;
            slcShipmentInformation.ParentOrderId = shipRequest.ParentOrder.OrderId;
            slcShipmentInformation.PackListPrint = false;
            slcShipmentInformation.IsVoidIndicator = false;

            // Freight carriers count pieces with LTLPieceQuantity, and all other carriers use
            // NumberOfParcels.
            if ((shipRequest.Carrier == Carriers.FREIGHTQUOTE.ToString())
                || (shipRequest.Carrier == Carriers.LTL_FEDEX.ToString())
                || (shipRequest.Carrier == Carriers.AAACooper.ToString()))
            {
                slcShipmentInformation.PieceQty = shipResult.ShipmentInformation.LTLPieceQuantity;
            }
            else slcShipmentInformation.PieceQty = shipResult.ShipmentInformation.NumberOfParcels;

            // This is the value GetOpenDocuments filters on, taken from the wareHouse member
            // rather than from the license sites.
            slcShipmentInformation.Warehouse = wareHouse;

            SLASN slasn = shipRequest.ASN;

            // Each pack-list email slot gets its address only when the matching IsPackList flag is
            // set, and an empty string otherwise. Without an ASN the slots and the subject keep
            // whatever the mapper produced.
            if (slasn != null)
            {
                slcShipmentInformation.Email1 = slasn.IsPackList1 ? slasn.PackListEmailAddress1 : "";
                slcShipmentInformation.Email2 = slasn.IsPackList2 ? slasn.PackListEmailAddress2 : "";
                slcShipmentInformation.Email3 = slasn.IsPackList3 ? slasn.PackListEmailAddress3 : "";
                slcShipmentInformation.Email4 = slasn.IsPackList4 ? slasn.PackListEmailAddress4 : "";
                slcShipmentInformation.Email5 = slasn.IsPackList5 ? slasn.PackListEmailAddress5 : "";
                slcShipmentInformation.PackListSubject = slasn.PackListSubject;
            }

            // Each value is resolved by table name and field name against the definitions Insert
            // loaded, using the request and the result as input.
            slcShipmentInformation.Custom1 = CustomFieldHelper.GetCustomFieldValue("SLCShipmentInformation", "Custom1", shipRequest, shipResult, lstEODCustomField);
            slcShipmentInformation.Custom2 = CustomFieldHelper.GetCustomFieldValue("SLCShipmentInformation", "Custom2", shipRequest, shipResult, lstEODCustomField);
            slcShipmentInformation.Custom3 = CustomFieldHelper.GetCustomFieldValue("SLCShipmentInformation", "Custom3", shipRequest, shipResult, lstEODCustomField);
            slcShipmentInformation.Custom4 = CustomFieldHelper.GetCustomFieldValue("SLCShipmentInformation", "Custom4", shipRequest, shipResult, lstEODCustomField);
            slcShipmentInformation.Custom5 = CustomFieldHelper.GetCustomFieldValue("SLCShipmentInformation", "Custom5", shipRequest, shipResult, lstEODCustomField);
            slcShipmentInformation.Custom6 = CustomFieldHelper.GetCustomFieldValue("SLCShipmentInformation", "Custom6", shipRequest, shipResult, lstEODCustomField);
            slcShipmentInformation.Custom7 = CustomFieldHelper.GetCustomFieldValue("SLCShipmentInformation", "Custom7", shipRequest, shipResult, lstEODCustomField);
            slcShipmentInformation.Custom8 = CustomFieldHelper.GetCustomFieldValue("SLCShipmentInformation", "Custom8", shipRequest, shipResult, lstEODCustomField);
            slcShipmentInformation.Custom9 = CustomFieldHelper.GetCustomFieldValue("SLCShipmentInformation", "Custom9", shipRequest, shipResult, lstEODCustomField);
            slcShipmentInformation.Custom10 = CustomFieldHelper.GetCustomFieldValue("SLCShipmentInformation", "Custom10", shipRequest, shipResult, lstEODCustomField);

            // Each HTML content value is the string result of the formula configured for the
            // matching central custom field.
            slcShipmentInformation.HtmlContent1 = FormulaHelper.GetStringResult(Config.ERP.EvlaViaCentral.HTMLContentFields.CustomField1, shipRequest, shipResult);
            slcShipmentInformation.HtmlContent2 = FormulaHelper.GetStringResult(Config.ERP.EvlaViaCentral.HTMLContentFields.CustomField2, shipRequest, shipResult);
            slcShipmentInformation.HtmlContent3 = FormulaHelper.GetStringResult(Config.ERP.EvlaViaCentral.HTMLContentFields.CustomField3, shipRequest, shipResult);
            slcShipmentInformation.HtmlContent4 = FormulaHelper.GetStringResult(Config.ERP.EvlaViaCentral.HTMLContentFields.CustomField4, shipRequest, shipResult);
            slcShipmentInformation.HtmlContent5 = FormulaHelper.GetStringResult(Config.ERP.EvlaViaCentral.HTMLContentFields.CustomField5, shipRequest, shipResult);
            slcShipmentInformation.HtmlContent6 = FormulaHelper.GetStringResult(Config.ERP.EvlaViaCentral.HTMLContentFields.CustomField6, shipRequest, shipResult);
            slcShipmentInformation.HtmlContent7 = FormulaHelper.GetStringResult(Config.ERP.EvlaViaCentral.HTMLContentFields.CustomField7, shipRequest, shipResult);
            slcShipmentInformation.HtmlContent8 = FormulaHelper.GetStringResult(Config.ERP.EvlaViaCentral.HTMLContentFields.CustomField8, shipRequest, shipResult);
            slcShipmentInformation.HtmlContent9 = FormulaHelper.GetStringResult(Config.ERP.EvlaViaCentral.HTMLContentFields.CustomField9, shipRequest, shipResult);
            slcShipmentInformation.HtmlContent10 = FormulaHelper.GetStringResult(Config.ERP.EvlaViaCentral.HTMLContentFields.CustomField10, shipRequest, shipResult);

            // "D" keeps automated generic shipments out of closeout and out of the open-document
            // count.
            if (shipRequest.IsAutomatedShippingGeneric)
            {
                slcShipmentInformation.RecordStatus = "D";
            }

            // The current application username is stored in SMSMsgText only when it is not blank.
            if (!string.IsNullOrWhiteSpace(Config.ApplicationInfo.Username))
            {
                slcShipmentInformation.SMSMsgText = Config.ApplicationInfo.Username;
            }

            foreach (Order order in shipRequest.Orders)
            {
                // One by-order child per order in the request, so the record holds as many
                // children as shipRequest.Orders has entries.
                SLCShipmentByOrder slcShipmentByOrder = eodShipmentByOrderRepository.CreateSLCShipmentByOrderList(
                    order, shipRequest, shipResult, lstEODCustomField);
                slcShipmentInformation.SLCShipmentByOrders.Add(slcShipmentByOrder);
            }

            // The builder receives the partly built record; its result is copied into a new list
            // that replaces the package collection.
            List<SLCShipmentPackage> parcels = eodShipmentPackageRepository.CreateParcelList(shipRequest, shipResult, lstEODCustomField, slcShipmentInformation);
            slcShipmentInformation.SLCShipmentPackages = new List<SLCShipmentPackage>(parcels);

            //Ship To

            Configuration.Entities.ShipTo shipTo = shipResult.ShipTo;

            // When the carrier result has no postal code, the whole ship-to address comes from the
            // request instead.
            if(shipResult.ShipTo.PostalCode == null)
            {
                shipTo = shipRequest.ShipTo;
            }

            SLShipTo eodShipToDB = mapper.Map<SLShipTo>(shipTo);
            slcShipmentInformation.SLShipTos.Add(eodShipToDB);

            //Parcels

            foreach (Parcel parcel in shipResult.Parcels)
            {
                // Every parcel in the carrier result becomes one SL parcel row under the record.
                SLParcel eodParcelDB = mapper.Map<SLParcel>(parcel);
                slcShipmentInformation.SLParcels.Add(eodParcelDB);
            }

            // Runs last because it reads the mapped ShipDate, and it overwrites ShipDate, SiteId,
            // ShipmentType and TrkStatus.
            PopulateAdditionalFields(slcShipmentInformation, shipRequest, shipResult);

            return slcShipmentInformation;
        }

        internal override List<SLCShipmentInformation> GetForCloseout(DateTime closeoutDate)
        {
            // Moves the date to the last millisecond of its day, so 08:15 becomes 23:59:59.999 on
            // the same day, and every record dated that day or earlier qualifies.
            closeoutDate = new DateTime(closeoutDate.Year, closeoutDate.Month, closeoutDate.Day, 23, 59, 59, 999);
            // Uses the first licensed site's SiteName as a local value, not the wareHouse member
            // that Insert writes.
            var wareHouse = Config.License.CustomerSites.FirstOrDefault().SiteName;

            List<SLCShipmentInformation> slcShipmentInformationList = new List<SLCShipmentInformation>();
            using (EvlaViaDBContext context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                // Leaves out closed ("C") and automated ("D") records. Orders, details and email
                // details are included because the context is disposed before the list is used.
                slcShipmentInformationList = context.SLCShipmentInformations
                         .Include(p => p.SLCShipmentByOrders.Select(d => d.SLCShipmentDetails))
                         .Include(p => p.SLCShipmentByOrders.Select(d => d.SLCEmailDetails))
                         .Where(shipmentInformation => shipmentInformation.RecordStatus != "C"
                         && shipmentInformation.RecordStatus != "D"
                         && shipmentInformation.ShipDate <= closeoutDate
                         && shipmentInformation.Warehouse == wareHouse).ToList();
            }

            return slcShipmentInformationList;
        }

        /// <summary>
        /// The char becomes a one-character string, so 'C' is stored as "C". An unknown Id changes
        /// nothing.
        /// </summary>
        internal override void ChangeStatus(char recordStatus, long id)
        {
            using (EvlaViaDBContext context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                SLCShipmentInformation slcShipmentInformation = context.SLCShipmentInformations.SingleOrDefault(p => p.Id == id);
                if (slcShipmentInformation != null)
                {
                    slcShipmentInformation.RecordStatus = recordStatus.ToString();
                    context.SaveChanges();
                }
            }
        }

        /// <summary>
        /// The record comes in untracked, so Attach lets the changes made afterwards be detected
        /// and written on SaveChanges. It marks the record voided and closed ("C"). TrackingNumber
        /// takes ProNumber, or BolNumber when ProNumber is null or empty. ShipDate is replaced only
        /// when the result carries one.
        /// </summary>
        internal override void UpdateFromBanyan(SLCShipmentInformation eodShipmentInformation, BanyanShipmentResult siLoadResult)
        {
            string pro = siLoadResult.ProNumber;
            if (string.IsNullOrEmpty(pro))
            {
                pro = siLoadResult.BolNumber;
            }

            using (EvlaViaDBContext context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {

                // Attach must come before the property changes so that EF compares against the
                // values at attach time.
                context.SLCShipmentInformations.Attach(eodShipmentInformation);
                eodShipmentInformation.IsVoidIndicator = true;
                eodShipmentInformation.RecordStatus = "C";
                if (siLoadResult.ShipDate != null)
                {
                    eodShipmentInformation.ShipDate = (DateTime)siLoadResult.ShipDate;
                }
                eodShipmentInformation.CarrierServiceName = siLoadResult.CarrierServiceName;
                eodShipmentInformation.Weight = siLoadResult.Weight;
                eodShipmentInformation.TrackingNumber = pro;
                eodShipmentInformation.BolNumber = siLoadResult.BolNumber;
                eodShipmentInformation.ProNumber = siLoadResult.ProNumber;
                eodShipmentInformation.ShipmentAndHandlingPublishedCharge = siLoadResult.FreightCharge;
                eodShipmentInformation.ShipmentAndHandlingNegotiatedCharge = siLoadResult.FreightCost;
                eodShipmentInformation.PalletQty = siLoadResult.NumberOfParcels;
                eodShipmentInformation.PieceQty = siLoadResult.LTLPieceQuantity;
                eodShipmentInformation.FreightPayTerms = siLoadResult.FreightTerms;


                context.SaveChanges();
            }

        }

        /// <summary>
        /// Entries of Data whose text contains "Error" are skipped, and the rest are deserialized
        /// with Json.NET. The entry with the latest ShipDate is then chosen, and the attached
        /// record is marked voided and closed ("C") with its carrier, service, weight, BOL and
        /// parcel count.
        /// </summary>
        internal override void UpdateFromFreightPOP(SLCShipmentInformation eodShipmentInformation, GetShipmentResponse siLoadResult)
        {
            List<Data> results = new List<Data>();

            foreach (var item in (List<object>)siLoadResult.Data)
            {
                if (!item.ToString().Contains("Error"))
                {
                    Data data = Newtonsoft.Json.JsonConvert.DeserializeObject<Data>(item.ToString());
                    results.Add(data);
                }
            }

            // With entries on two ship dates, the later one wins; entries with equal dates keep
            // their input order.
            Data result = results.OrderByDescending(o => o.ShipDate).FirstOrDefault();
            string bol = "";

            // bol becomes the Number of the first document of Type "BOL" when the result has at
            // least one item; with no items it stays empty.
            foreach (var item in result.Items)
            {
                if (result.Documents.Count > 0)
                {
                    var document = result.Documents.FirstOrDefault(p => p.Type == "BOL");

                    if (document != null)
                    {
                        bol = document.Number;
                    }
                }
            }
           
            if (result.TrackingNumbers.Count > 0)
            {
                var trackingNumber = result.TrackingNumbers.FirstOrDefault();
            }

            using (EvlaViaDBContext context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {

                context.SLCShipmentInformations.Attach(eodShipmentInformation);
                eodShipmentInformation.IsVoidIndicator = true;
                eodShipmentInformation.RecordStatus = "C";
                eodShipmentInformation.ShipDate = result.ShipDate; 
                eodShipmentInformation.CarrierName = result.Carrier.Name;
                eodShipmentInformation.CarrierServiceName = result.Carrier.Service.Name;
                // The weight is the sum of all item weights, so items of 10.5 and 4.5 give 15.
                eodShipmentInformation.Weight = Convert.ToDecimal(result.Items.Sum(p => p.Weight));
                eodShipmentInformation.BolNumber = bol;
                // The parcel count is the number of items, not a value reported by the carrier.
                eodShipmentInformation.NumberOfParcels = result.Items.Count;
                eodShipmentInformation.CarrierFreightPayTerms = result.PaymentTerm.ToString();

                context.SaveChanges();
            }

        }

        /// <summary>
        /// Returns every record for the request, with orders, details and email details included,
        /// or an empty list when none exist.
        /// </summary>
        internal override List<SLCShipmentInformation> GetByShipRequestId(long shipRequestId)
        {
            List<SLCShipmentInformation> slcShipmentInformationList = new List<SLCShipmentInformation>();
            using (EvlaViaDBContext context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                slcShipmentInformationList = context.SLCShipmentInformations
                         .Include(p => p.SLCShipmentByOrders.Select(d => d.SLCShipmentDetails))
                         .Include(p => p.SLCShipmentByOrders.Select(d => d.SLCEmailDetails))
                         .Where(shipmentInformation => shipmentInformation.ShipRequest_Id == shipRequestId).ToList();
            }

            return slcShipmentInformationList;
        }

        /// <summary>
        /// Sets the void flag on the first record with this tracking number; passing false clears
        /// it.
        /// </summary>
        internal override void UpdateByTrackingNumber(string trackingNumber, bool isVoid)
        {
            using (EvlaViaDBContext context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                SLCShipmentInformation shpInfo = context.SLCShipmentInformations.FirstOrDefault(p => p.TrackingNumber == trackingNumber);
                shpInfo.IsVoidIndicator = isVoid;
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Only the void flag changes, and RecordStatus stays as it was. An unknown Id does
        /// nothing.
        /// </summary>
        internal override void VoidShipment(long id)
        {
            using (EvlaViaDBContext context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                SLCShipmentInformation shipmentInformation = context.SLCShipmentInformations.FirstOrDefault(p => p.Id == id);
                if (shipmentInformation == null) return;

                shipmentInformation.IsVoidIndicator = true;
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Replaces the whole timestamp with the current local time, unlike
        /// PopulateAdditionalFields, which keeps the mapped day.
        /// </summary>
        internal override void UpdateShipDate(long id)
        {
            using (EvlaViaDBContext context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                SLCShipmentInformation shipmentInformation = context.SLCShipmentInformations.FirstOrDefault(p => p.Id == id);
                if (shipmentInformation == null) return;

                shipmentInformation.ShipDate = DateTime.Now;
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Attaches the untracked record and copies the carrier's status, activity, location and
        /// dates onto it. TrkStatus is cleared to an empty string, replacing the InTransit value
        /// set when the record was created.
        /// </summary>
        internal override void UpdateCarrierTracking(SLCShipmentInformation eodShipmentInformation, CarrierTrackingModel carrierTracking)
        {
            using (EvlaViaDBContext context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                context.SLCShipmentInformations.Attach(eodShipmentInformation);
                eodShipmentInformation.TrkCarrierStatus = carrierTracking.CarrierStatus;
                eodShipmentInformation.TrkStatus = "";
                eodShipmentInformation.TrkCarrierActivity = carrierTracking.CarrierActivity;
                eodShipmentInformation.TrkCurrentLocation = carrierTracking.CurrentLocation;
                eodShipmentInformation.TrkSchedDelDate = Convert.ToDateTime(carrierTracking.ScheduledDeliveryDate);
                eodShipmentInformation.TrkQueryDate = carrierTracking.QueryDate;
                eodShipmentInformation.TrkUpdEstDeliveryDate = Convert.ToDateTime(carrierTracking.ExpectedDeliveryDate);
                eodShipmentInformation.ExpTranTime = Convert.ToInt32(carrierTracking.ExpectedTransTime);

                context.SaveChanges();
            }
        }

        /// <summary>
        /// Looks the record up by its nullable Id and writes the pack date, user Id and user name
        /// from packOrigin.
        /// </summary>
        internal override void UpdatePackDetails(long? slcShipmentInformationId, PackOriginContext packOrigin)
        {
            using (EvlaViaDBContext context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                SLCShipmentInformation slcShipmentInformation = context.SLCShipmentInformations.FirstOrDefault(p => p.Id == slcShipmentInformationId);
                slcShipmentInformation.PackInitDate = packOrigin.PackDate;
                slcShipmentInformation.PackUserId = packOrigin.UserId;
                slcShipmentInformation.PackUsername = packOrigin.UserName;

                context.SaveChanges();
            }
        }

        internal override List<SLCShipmentInformation> GetForEndOfDay(DateTime eodDate)
        {
            // Truncates the date to midnight, so 17:40 becomes 00:00 of the same day. Having no
            // upper bound, the query also returns records dated after that day.
            eodDate = new DateTime(eodDate.Year, eodDate.Month, eodDate.Day, 0, 0, 0, 0);
            var wareHouse = Config.License.CustomerSites.FirstOrDefault().SiteName;

            List<SLCShipmentInformation> slcShipmentInformationList = new List<SLCShipmentInformation>();
            using (EvlaViaDBContext context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                // Excludes records whose void flag is true and orders the rest newest Id first.
                slcShipmentInformationList = context.SLCShipmentInformations
                         .Include(p => p.SLCShipmentByOrders.Select(d => d.SLCShipmentDetails))
                         .Include(p => p.SLCShipmentByOrders.Select(d => d.SLCEmailDetails))
                         .Where(shipmentInformation => shipmentInformation.ShipDate >= eodDate
                         && shipmentInformation.Warehouse == wareHouse
                         && shipmentInformation.IsVoidIndicator != true).OrderByDescending(p => p.Id).ToList();
            }

            return slcShipmentInformationList;
        }
    }
}
