/*
 * Stores end-of-day shipment records in the SLC database through Entity Framework and reads them
 * back as SLCShipmentInformation objects mapped with AutoMapper. Insert is the write path: it
 * saves a header row first, then hands per-order and detail rows to the by-order and detail
 * repositories, then writes one package row for each result parcel whose matching request parcel
 * carries a positive package id. Every method opens its own SLCEntities context on the central
 * connection string and disposes it before returning, so no context is shared between calls. The
 * closeout, end-of-day and ship-request reads load by-order rows and their detail rows with
 * explicit queries before mapping. The update methods find one header row by id or tracking
 * number, change fields and save, and return without error when no row matches.
 */
using EvlaVia.Configuration;
namespace EvlaVia.SLC.Library.Repository
{
    using AutoMapper;
    using EvlaVia.Common;
    using EvlaVia.Common.Models.FreightPop.GetShipment;
    using EvlaVia.Configuration;
    using EvlaVia.Configuration.Entities;
    using EvlaVia.Configuration.Entities.Models;
    using EvlaVia.Configuration.Entities.SLC;
    using EvlaVia.Configuration.Mappers;
    using EvlaVia.Configuration.Models;
    using EvlaVia.Configuration.Repository;
    using EvlaVia.Helpers;
    using EvlaVia.SLC.Library.Abstraction;
    using EvlaVia.SLC.Library.Helpers;
    using System;
    using System.Collections.Generic;
    using System.Data.Entity.Validation;
    using System.Linq;
    using EvlaVia.Expressions;
    using Newtonsoft.Json;
    using EvlaVia.Common.Enums;
    using EvlaViaCentral = EvlaVia.Configuration.Config.ERP.EvlaViaCentral;

    /// <summary>
    /// Header-level repository for the EOD tables; the inherited wareHouse member scopes the
    /// open-document count and is stamped on new headers.
    /// </summary>
    internal class EODShipmentInformationRepository : BaseSLCShipmentInformationRepository
    {
        /// <summary>
        /// One mapper per repository instance, built from the shared AutoMapper configuration and
        /// used for every entity-to-SLC conversion below.
        /// </summary>
        private readonly IMapper mapper = EvlaViaAutoMapper.Configuration.CreateMapper();
        /// <summary>
        /// Child repositories are created with the instance; Insert calls the custom-field,
        /// by-order, detail and package repositories in that order.
        /// </summary>
        private EODCustomFieldRepository eodCustomFieldRepository = new EODCustomFieldRepository();
        private EODShipmentDetailRepository eodShipmentDetailRepository = new EODShipmentDetailRepository();
        private EODShipmentByOrderRepository eodShipmentByOrderRepository = new EODShipmentByOrderRepository();
        private EODShipmentPackageRepository eodShipmentPackageRepository = new EODShipmentPackageRepository();

        #region Abstract_methods_implementation

        /// <summary>
        /// Returns the mapped header with this Id, or the mapping of the FirstOrDefault default
        /// when no row matches; child lists are not queried here.
        /// </summary>
        internal override SLCShipmentInformation GetByPK(long shipmentInformationId)
        {
            using (var entities = new SLCEntities(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                var eodShipmentInformation = entities.EODShipmentInformations.FirstOrDefault(p => p.Id == shipmentInformationId);
                return mapper.Map<SLCShipmentInformation>(eodShipmentInformation);
            }
        }


        /// <summary>
        /// Counts this warehouse's headers that have no status yet; both null and empty string are
        /// treated as "no status", so a row counts whichever of the two is stored.
        /// </summary>
        internal override int GetOpenDocuments()
        {
            using (var entities = new SLCEntities(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                return entities.EODShipmentInformations.Count(p => p.Warehouse == wareHouse && ((p.RecordStatus == null) || (p.RecordStatus == "")));
            }
        }

        /// <summary>
        /// Builds the header from the parent order, adds by-order and detail rows for each order,
        /// then numbers and stores packages, using i as the position shared by the result parcels
        /// and the request parcels.
        /// </summary>
        internal override SLCShipmentInformation Insert(ShipRequest shipRequest, ShipResult shipResult)
        {
            var eodShipmentInformation = new EODShipmentInformation();
            // Index of the current result parcel, also used to read the request parcel at the same
            // position.
            int i = 0;

            try
            {
                // The parent order id is passed to the child rows of every order, alongside each
                // individual order object.
                var orderId = shipRequest.ParentOrder.OrderId;
                var parentOrder = shipRequest.ParentOrder;
                int PackCount = 0;

                // Custom field definitions are read once and reused by every custom-field lookup
                // in this call.
                var lstEODCustomField = eodCustomFieldRepository.GetAll();
                // The header is saved here before any child row, because its database-generated Id
                // becomes the ShipmentInformation_Id of every child row.
                eodShipmentInformation = InsertFromShippedOrder(parentOrder, shipRequest, shipResult, lstEODCustomField);

                foreach (var order in shipRequest.Orders)
                {
                    // The by-order row and the detail rows for one order are attached to the
                    // in-memory header so the returned mapping includes them.
                    var eodShipmentByOrder = eodShipmentByOrderRepository.InsertFromOrderShipped(eodShipmentInformation.Id, orderId, order, shipRequest, shipResult, lstEODCustomField);
                    eodShipmentByOrder.EODShipmentDetailList = eodShipmentDetailRepository.InsertFromOrderShipped(eodShipmentInformation.Id, orderId, order, shipRequest, shipResult, lstEODCustomField);
                    eodShipmentInformation.EODShipmentByOrderList.Add(eodShipmentByOrder);
                }

                //CONSECUTIVE CASE INCREMENT
                foreach (var parcel in shipResult.Parcels)
                {
                    // Both ids reset for each parcel, so a parcel with no request counterpart or
                    // with unparsable ids keeps 0 and is skipped below.
                    int parcelPackageID = 0;
                    int parcelShipmentID = 0;

                    EODShipmentPackage eodShipmentPackage = new EODShipmentPackage();
                    eodShipmentPackage.ShipmentInformation_Id = eodShipmentInformation.Id;
                    eodShipmentPackage.TrackingNumber = parcel.TrackingNumber;

                    // Only dimensions that carry a value are copied; the others keep the entity's
                    // defaults.
                    if (parcel.ParActualWeight.HasValue)
                    {
                        eodShipmentPackage.Weight = Convert.ToDecimal(parcel.ParActualWeight);
                    }

                    if (parcel.Length.HasValue)
                    {
                        eodShipmentPackage.Length = Convert.ToDecimal(parcel.Length);
                    }

                    if (parcel.Width.HasValue)
                    {
                        eodShipmentPackage.Width = Convert.ToDecimal(parcel.Width);
                    }

                    if (parcel.Height.HasValue)
                    {
                        eodShipmentPackage.Height = Convert.ToDecimal(parcel.Height);
                    }

                    // Guards against a result with more parcels than the request; with 3 result
                    // parcels and 2 request parcels, the third keeps package id 0 and no row is
                    // written for it.
                    if (i < shipRequest.Parcels.Count)
                    {
                        // Parcel original order
                        var parcelOrg = shipRequest.Parcels[i];

                        if (parcelOrg.ERPPackageId != null)
                        {
                            // TryParse leaves 0 in the out value when the text is not an integer,
                            // which also causes the parcel to be skipped.
                            int.TryParse(parcelOrg.ERPPackageId, out parcelPackageID);
                        }

                        if (parcelOrg.ERPShipmentId != null)
                        {
                            int.TryParse(parcelOrg.ERPShipmentId, out parcelShipmentID);
                        }
                    }

                    // PackCount is only ever 0 or 1, so the loop below writes at most one package
                    // row per parcel, and only when the package id is positive.
                    PackCount = 0;
                    if (parcelPackageID > 0)
                    {
                        PackCount = 1;
                    }

                    for (int k = 0; k < PackCount; k++)
                    {
                        eodShipmentPackage.ShipmentId = parcelShipmentID.ToString();

                        eodShipmentPackage.PackageId = parcelPackageID;

                        //Populate Case Number
                        int packageLastNumber = 0;
                        // The case number continues the running counter of the last stored
                        // package: its first two characters are the year prefix and the remainder
                        // is the counter.
                        EODShipmentPackage previousPackage = eodShipmentPackageRepository.GetLastEodShipmentPackage();
                        // With no previous package, or a case number of two characters or fewer,
                        // counting restarts at 1.
                        if (previousPackage != null && !String.IsNullOrWhiteSpace(previousPackage.CaseNumber) && previousPackage.CaseNumber.Length > 2)
                        {
                            // Example: a previous case number "YY000041" gives Substring(2) =
                            // "000041", so the counter is 41 and the new one is 42; the counter is
                            // not reset when the year prefix changes. A non-numeric suffix makes
                            // Convert.ToInt32 throw, which the catch below logs.
                            packageLastNumber = Convert.ToInt32(previousPackage.CaseNumber.Substring(2));
                        }

                        packageLastNumber++;

                        // The current two-digit year followed by the counter padded to six digits,
                        // such as 42 becoming "000042"; PadLeft does not truncate, so counters
                        // above 999999 give a longer string.
                        eodShipmentPackage.CaseNumber = DateTime.Now.ToString("yy") + packageLastNumber.ToString().PadLeft(6, '0');
                        // One-based position of the parcel in the result, counting skipped
                        // parcels, so sequence numbers can have gaps.
                        eodShipmentPackage.CaseSeqNumber = i + 1;

                        // The package is registered on the request before the custom-field
                        // lookups, which are passed the same shipRequest.
                        shipRequest.AddObjectAtCurrentIteration("EODShipmentPackage", eodShipmentPackage);

                        eodShipmentPackage.UCCId = CustomFieldHelper.GetCustomFieldValue("EODShipmentPackage", "UCCID", shipRequest, shipResult, lstEODCustomField);
                        eodShipmentPackage.Custom1 = CustomFieldHelper.GetCustomFieldValue("EODShipmentPackage", "Custom1", shipRequest, shipResult, lstEODCustomField);
                        eodShipmentPackage.Custom2 = CustomFieldHelper.GetCustomFieldValue("EODShipmentPackage", "Custom2", shipRequest, shipResult, lstEODCustomField);
                        eodShipmentPackage.Custom3 = CustomFieldHelper.GetCustomFieldValue("EODShipmentPackage", "Custom3", shipRequest, shipResult, lstEODCustomField);
                        eodShipmentPackage.Custom4 = CustomFieldHelper.GetCustomFieldValue("EODShipmentPackage", "Custom4", shipRequest, shipResult, lstEODCustomField);
                        eodShipmentPackage.Custom5 = CustomFieldHelper.GetCustomFieldValue("EODShipmentPackage", "Custom5", shipRequest, shipResult, lstEODCustomField);

                        // Each package row is inserted separately through the package repository,
                        // so the next parcel's counter lookup can find it.
                        eodShipmentPackageRepository.Insert(eodShipmentPackage);
                    }

                    // The counter advances for every result parcel, including skipped ones, which
                    // keeps it aligned with the request parcel list.
                    i++;
                }
            }
            catch (DbEntityValidationException ex)
            {
                // Validation failures are logged and not rethrown; rows already saved through the
                // separate contexts stay in the database.
                LogHelper.LogEntityValidationException_EOD(ex);
            }
            catch (Exception ex)
            {
                // Any other exception is logged with its message and full text, and the method
                // still returns a mapping.
                LogHelper.SLCLogMessage("EOD Tables Population and Print Pack Slip Reports Exception : " + ex.Message + ", " + ex.ToString());
            }

            // If the failure happened before the header was built, this maps the empty entity
            // created at the start of the method.
            return mapper.Map<EvlaVia.Configuration.Entities.SLC.SLCShipmentInformation>(eodShipmentInformation);
        }

        /// <summary>
        /// Returns every header in the table; lazy loading and change detection are turned off
        /// because the list is only read and mapped, and no child rows are queried.
        /// </summary>
        internal override List<SLCShipmentInformation> GetAll()
        {
            using (var entities = new SLCEntities(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                entities.Configuration.LazyLoadingEnabled = false;
                entities.Configuration.AutoDetectChangesEnabled = false;
                var eodShipmentInformations = entities.EODShipmentInformations.ToList();
                return this.mapper.Map<List<SLCShipmentInformation>>(eodShipmentInformations);
            }
        }

        /// <summary>
        /// Adds and saves the header; after SaveChanges the entity's Id holds the
        /// database-generated key, which callers read from the entity itself.
        /// </summary>
        private long Insert(EODShipmentInformation eodShipmentInformation)
        {
            using (var entities = new SLCEntities(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                entities.EODShipmentInformations.Add(eodShipmentInformation);
                entities.SaveChanges();
                return eodShipmentInformation.Id;
            }
        }

        /// <summary>
        /// Fills a new header from the shipping result, the request's ASN settings, custom fields
        /// and HTML formulas, saves it and returns the tracked entity with its Id set.
        /// </summary>
        private EODShipmentInformation InsertFromShippedOrder(Order order, ShipRequest shipRequest, ShipResult shipResult, List<EODCustomField> lstEODCustomField)
        {
            var orderId = order.OrderId;
            var eodShipmentInformation = new EODShipmentInformation();

            eodShipmentInformation.ShipRequest_Id = shipRequest.Id;
            eodShipmentInformation.StationId = EvlaVia.Configuration.Config.License.CustomerPC.AID;
            eodShipmentInformation.ParentOrderId = orderId;
            eodShipmentInformation.BolNumber = shipResult.ShipmentInformation.BOL;
            eodShipmentInformation.ProNumber = shipResult.ShipmentInformation.MasterTrackingNumber;
            eodShipmentInformation.LoadId = shipResult.ShipmentInformation.LoadID;
            eodShipmentInformation.CarrierServiceName = shipResult.ShipmentInformation.ServiceName;
            eodShipmentInformation.PackListPrint = false;
            eodShipmentInformation.VoidIndicator = false;

            // PalletQty is always the result's parcel count; PieceQty uses the LTL piece quantity
            // only for the GLS and TForce carriers and the parcel count for all others.
            eodShipmentInformation.PalletQty = shipResult.ShipmentInformation.NumberOfParcels;
            if (shipRequest.Carrier == Carriers.GLS.ToString() || shipRequest.Carrier == Carriers.TForce.ToString())
            {
                eodShipmentInformation.PieceQty = shipResult.ShipmentInformation.LTLPieceQuantity;
            }
            else
            {
                eodShipmentInformation.PieceQty = shipResult.ShipmentInformation.NumberOfParcels;
            }

            // The ship date defaults to the current time and is replaced only when the result's
            // ship date text parses as a date.
            eodShipmentInformation.ShipDate = DateTime.Now;
            DateTime dateTime;
            if (DateTime.TryParse(shipResult.ShipmentInformation.ShipDate, out dateTime))
            {
                eodShipmentInformation.ShipDate = dateTime;
            }

            eodShipmentInformation.TrackingNumber = shipResult.ShipmentInformation.MasterTrackingNumber;
            // A missing weight or charge is stored as 0 rather than left null.
            eodShipmentInformation.Weight = shipResult.ShipmentInformation.ShipActualWeight.HasValue ? Convert.ToDecimal(shipResult.ShipmentInformation.ShipActualWeight.Value) : 0;
            eodShipmentInformation.CarrierName = shipResult.ShipmentInformation.Carrier;
            eodShipmentInformation.FreightTerms = shipResult.ShipmentInformation.FreightPayTerms;
            eodShipmentInformation.Warehouse = wareHouse;

            eodShipmentInformation.ShipmentAndHandlingPublishedCharge = shipResult.ShipmentInformation.ShipmentAndHandlingPublishedCharge.HasValue ? Convert.ToDecimal(shipResult.ShipmentInformation.ShipmentAndHandlingPublishedCharge) : 0;
            eodShipmentInformation.ShipmentAndHandlingNegotiatedCharge = shipResult.ShipmentInformation.ShipmentAndHandlingNegotiatedCharge.HasValue ? Convert.ToDecimal(shipResult.ShipmentInformation.ShipmentAndHandlingNegotiatedCharge) : 0;

            // Without an ASN the email fields and subject are not set at all; with one, each
            // address is copied only when its pack-list flag is on, otherwise an empty string is
            // stored.
            if (shipRequest.ASN != null)
            {
                eodShipmentInformation.Email1 = shipRequest.ASN.IsPackList1 ? shipRequest.ASN.PackListEmailAddress1 : "";
                eodShipmentInformation.Email2 = shipRequest.ASN.IsPackList2 ? shipRequest.ASN.PackListEmailAddress2 : "";
                eodShipmentInformation.Email3 = shipRequest.ASN.IsPackList3 ? shipRequest.ASN.PackListEmailAddress3 : "";
                eodShipmentInformation.Email4 = shipRequest.ASN.IsPackList4 ? shipRequest.ASN.PackListEmailAddress4 : "";
                eodShipmentInformation.Email5 = shipRequest.ASN.IsPackList5 ? shipRequest.ASN.PackListEmailAddress5 : "";

                eodShipmentInformation.PackListSubject = shipRequest.ASN.PackListSubject;
            }

            // Custom1 to Custom10 are resolved from the custom field definitions keyed by the
            // "EODShipmentInformation" table name and the field name.
            eodShipmentInformation.Custom1 = CustomFieldHelper.GetCustomFieldValue("EODShipmentInformation", "Custom1", shipRequest, shipResult, lstEODCustomField);
            eodShipmentInformation.Custom2 = CustomFieldHelper.GetCustomFieldValue("EODShipmentInformation", "Custom2", shipRequest, shipResult, lstEODCustomField);
            eodShipmentInformation.Custom3 = CustomFieldHelper.GetCustomFieldValue("EODShipmentInformation", "Custom3", shipRequest, shipResult, lstEODCustomField);
            eodShipmentInformation.Custom4 = CustomFieldHelper.GetCustomFieldValue("EODShipmentInformation", "Custom4", shipRequest, shipResult, lstEODCustomField);
            eodShipmentInformation.Custom5 = CustomFieldHelper.GetCustomFieldValue("EODShipmentInformation", "Custom5", shipRequest, shipResult, lstEODCustomField);
            eodShipmentInformation.Custom6 = CustomFieldHelper.GetCustomFieldValue("EODShipmentInformation", "Custom6", shipRequest, shipResult, lstEODCustomField);
            eodShipmentInformation.Custom7 = CustomFieldHelper.GetCustomFieldValue("EODShipmentInformation", "Custom7", shipRequest, shipResult, lstEODCustomField);
            eodShipmentInformation.Custom8 = CustomFieldHelper.GetCustomFieldValue("EODShipmentInformation", "Custom8", shipRequest, shipResult, lstEODCustomField);
            eodShipmentInformation.Custom9 = CustomFieldHelper.GetCustomFieldValue("EODShipmentInformation", "Custom9", shipRequest, shipResult, lstEODCustomField);
            eodShipmentInformation.Custom10 = CustomFieldHelper.GetCustomFieldValue("EODShipmentInformation", "Custom10", shipRequest, shipResult, lstEODCustomField);

            // Each HTML content field is produced by evaluating the matching configured formula
            // against the request and result, always in text-blob form.
            eodShipmentInformation.HtmlContent1 = FormulaHelper.GetStringResult(Config.ERP.EvlaViaCentral.HTMLContentFields.CustomField1, shipRequest, shipResult, alwaysUseTextBlob: true);
            eodShipmentInformation.HtmlContent2 = FormulaHelper.GetStringResult(Config.ERP.EvlaViaCentral.HTMLContentFields.CustomField2, shipRequest, shipResult, alwaysUseTextBlob: true);
            eodShipmentInformation.HtmlContent3 = FormulaHelper.GetStringResult(Config.ERP.EvlaViaCentral.HTMLContentFields.CustomField3, shipRequest, shipResult, alwaysUseTextBlob: true);
            eodShipmentInformation.HtmlContent4 = FormulaHelper.GetStringResult(Config.ERP.EvlaViaCentral.HTMLContentFields.CustomField4, shipRequest, shipResult, alwaysUseTextBlob: true);
            eodShipmentInformation.HtmlContent5 = FormulaHelper.GetStringResult(Config.ERP.EvlaViaCentral.HTMLContentFields.CustomField5, shipRequest, shipResult, alwaysUseTextBlob: true);
            eodShipmentInformation.HtmlContent6 = FormulaHelper.GetStringResult(Config.ERP.EvlaViaCentral.HTMLContentFields.CustomField6, shipRequest, shipResult, alwaysUseTextBlob: true);
            eodShipmentInformation.HtmlContent7 = FormulaHelper.GetStringResult(Config.ERP.EvlaViaCentral.HTMLContentFields.CustomField7, shipRequest, shipResult, alwaysUseTextBlob: true);
            eodShipmentInformation.HtmlContent8 = FormulaHelper.GetStringResult(Config.ERP.EvlaViaCentral.HTMLContentFields.CustomField8, shipRequest, shipResult, alwaysUseTextBlob: true);
            eodShipmentInformation.HtmlContent9 = FormulaHelper.GetStringResult(Config.ERP.EvlaViaCentral.HTMLContentFields.CustomField9, shipRequest, shipResult, alwaysUseTextBlob: true);
            eodShipmentInformation.HtmlContent10 = FormulaHelper.GetStringResult(Config.ERP.EvlaViaCentral.HTMLContentFields.CustomField10, shipRequest, shipResult, alwaysUseTextBlob: true);

            // Must run before returning so the caller sees the generated Id.
            Insert(eodShipmentInformation);
            return eodShipmentInformation;
        }

        /// <summary>
        /// Returns headers not yet closed (status other than "C") for the first customer site with
        /// a ship date up to the end of the given day, newest Id first, with child rows loaded.
        /// </summary>
        internal override List<SLCShipmentInformation> GetForCloseout(DateTime closeoutDate)
        {
            // Moves the date to 23:59:59.999 of the same day, so any time on the closeout day
            // selects that whole day plus all earlier days.
            closeoutDate = new DateTime(closeoutDate.Year, closeoutDate.Month, closeoutDate.Day, 23, 59, 59, 999);

            // This local warehouse comes from the first licensed customer site and hides the
            // inherited wareHouse member within this method.
            var wareHouse = EvlaVia.Configuration.Config.License.CustomerSites.FirstOrDefault().SiteName;
            var eodShipmentInformations = new List<EODShipmentInformation>();

            using (var entities = new SLCEntities(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                eodShipmentInformations = entities.EODShipmentInformations.Where(shipmentInformation => shipmentInformation.RecordStatus != "C"
                                                                                     && shipmentInformation.ShipDate <= closeoutDate
                                                                                     && shipmentInformation.Warehouse == wareHouse)
                                                                         .OrderByDescending(p => p.Id)
                                                                         .ToList();
                // Runs inside the using block because PopulateChildren queries the same context.
                return PopulateChildren(eodShipmentInformations, entities);
            }
        }

        /// <summary>
        /// For each header, runs one query for its by-order rows and, for each of those, one query
        /// for detail rows matching both the header Id and the order id, then maps the whole list.
        /// </summary>
        private List<SLCShipmentInformation> PopulateChildren(List<EODShipmentInformation> lstEODShipmentInformation, SLCEntities entities)
        {
            foreach (var eodShipmentInformation in lstEODShipmentInformation)
            {
                eodShipmentInformation.EODShipmentByOrderList = entities.EODShipmentByOrders.Where(p => p.ShipmentInformation_Id == eodShipmentInformation.Id).ToList();
                foreach (var eodShipmentByOrder in eodShipmentInformation.EODShipmentByOrderList)
                {
                    eodShipmentByOrder.EODShipmentDetailList = entities.EODShipmentDetails.Where(p => p.ShipmentInformation_Id == eodShipmentInformation.Id && p.OrderId == eodShipmentByOrder.OrderId).ToList();
                }
            }

            return this.mapper.Map<List<SLCShipmentInformation>>(lstEODShipmentInformation);
        }

        /// <summary>
        /// Stores the status character as a one-character string; for example 'C' becomes "C",
        /// which GetForCloseout then excludes.
        /// </summary>
        internal override void ChangeStatus(char recordStatus, long id)
        {
            using (var entities = new SLCEntities(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                // SingleOrDefault throws if more than one row has the id, while a missing row just
                // leaves nothing to update.
                var eodShipmentInformation =entities.EODShipmentInformations.SingleOrDefault(p => p.Id == id);
                if (eodShipmentInformation != null)
                {
                    eodShipmentInformation.RecordStatus = recordStatus.ToString();
                    entities.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Closes a header from a Banyan load result: it sets the void flag and status "C" and
        /// overwrites carrier, weight, numbers, charges, quantities and terms with the result's
        /// values.
        /// </summary>
        internal override void UpdateFromBanyan(SLCShipmentInformation slcShipmentInformation, BanyanShipmentResult siLoadResult)
        {
            // The tracking number is the PRO number, falling back to the BOL number when the PRO
            // number is null or empty.
            var trackingNumber = siLoadResult.ProNumber;
            if (string.IsNullOrEmpty(trackingNumber))
            {
                trackingNumber = siLoadResult.BolNumber;
            }

            using (var entities = new SLCEntities(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                var eodShipmentInformation = entities.EODShipmentInformations.FirstOrDefault(p => p.Id == slcShipmentInformation.Id);
                if (eodShipmentInformation == null)
                {
                    return;
                }
                entities.EODShipmentInformations.Attach(eodShipmentInformation);
                eodShipmentInformation.VoidIndicator = true;
                eodShipmentInformation.RecordStatus = "C";
                // The stored ship date is kept when the result has none; every other field is
                // overwritten even when the result value is null.
                if (siLoadResult.ShipDate != null)
                {
                    eodShipmentInformation.ShipDate = siLoadResult.ShipDate.Value;
                }
                eodShipmentInformation.CarrierServiceName = siLoadResult.CarrierServiceName;
                eodShipmentInformation.Weight = siLoadResult.Weight;
                eodShipmentInformation.TrackingNumber = trackingNumber;
                eodShipmentInformation.BolNumber = siLoadResult.BolNumber;
                eodShipmentInformation.ProNumber = siLoadResult.ProNumber;
                eodShipmentInformation.ShipmentAndHandlingPublishedCharge = siLoadResult.FreightCharge;
                eodShipmentInformation.ShipmentAndHandlingNegotiatedCharge = siLoadResult.FreightCost;
                eodShipmentInformation.PalletQty = siLoadResult.NumberOfParcels;
                eodShipmentInformation.PieceQty = siLoadResult.LTLPieceQuantity;
                eodShipmentInformation.FreightTerms = siLoadResult.FreightTerms;
                entities.SaveChanges();
            }
        }

        /// <summary>
        /// Closes a header from a FreightPOP shipment response, using the returned shipment with
        /// the latest ship date.
        /// </summary>
        internal override void UpdateFromFreightPOP(SLCShipmentInformation eodShipmentInformation, GetShipmentResponse siLoadResult)
        {
            var lstShipments = new List<EvlaVia.Common.Models.FreightPop.GetShipment.Data>();
            foreach (var loadResult in siLoadResult.Data)
            {
                // Each data element is turned into text; elements whose text contains "Error" are
                // skipped and the rest are deserialized into shipment models.
                if (!loadResult.ToString().Contains("Error"))
                {
                    var shipment = JsonConvert.DeserializeObject<EvlaVia.Common.Models.FreightPop.GetShipment.Data>(loadResult.ToString());
                    lstShipments.Add(shipment);
                }
            }

            // With no usable shipment the header is left unchanged.
            var shipment1 = lstShipments.OrderByDescending(o => o.ShipDate).FirstOrDefault();
            if (shipment1 == null)
            {
                return;
            }
            var bolNumber = "";
            // The BOL number is the number of the first document of type "BOL"; the lookup does
            // not depend on the item, and with no items or no such document it stays empty.
            foreach (var item in shipment1.Items)
            {
                //Get BOL FROM Document Folder
                if (shipment1.Documents.Count > 0)
                {
                    var document = shipment1.Documents.FirstOrDefault(p => p.Type == "BOL");
                    if (document != null)
                    {
                        bolNumber = document.Number;
                    }
                }
            }

            // The tracking number starts empty, so the stored tracking number is always the BOL
            // number.
            var trackingNumber = "";

            if (string.IsNullOrEmpty(trackingNumber))
            {
                trackingNumber = bolNumber;
            }

            using (var entities = new SLCEntities(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                var eodRecord = entities.EODShipmentInformations.FirstOrDefault(p => p.Id == eodShipmentInformation.Id);
                if (eodRecord == null)
                {
                    return;
                }
                eodRecord.VoidIndicator = true;
                eodRecord.RecordStatus = "C";
                eodRecord.ShipDate = shipment1.ShipDate;
                eodRecord.CarrierServiceName = shipment1.Carrier.Service.Name;
                // Weight is the sum of item weights and PalletQty is the number of items.
                eodRecord.Weight = Convert.ToDecimal(shipment1.Items.Sum(p => p.Weight));
                eodRecord.TrackingNumber = trackingNumber;
                eodRecord.BolNumber = bolNumber;
                eodRecord.PalletQty = shipment1.Items.Count;
                entities.SaveChanges();
            }
        }
        
        /// <summary>
        /// Returns every header created for the ship request, with by-order and detail rows loaded
        /// the same way as PopulateChildren, and maps them after the context is closed.
        /// </summary>
        internal override List<SLCShipmentInformation> GetByShipRequestId(long shipRequestId)
        {
            List<EODShipmentInformation> eodShipmentInformations = new List<EODShipmentInformation>();
            using (var entities = new SLCEntities(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                eodShipmentInformations = entities.EODShipmentInformations.Where(shipmentInformation => shipmentInformation.ShipRequest_Id == shipRequestId).ToList();

                foreach (var eodShipmentInformation in eodShipmentInformations)
                {
                    eodShipmentInformation.EODShipmentByOrderList = entities.EODShipmentByOrders.Where(p => p.ShipmentInformation_Id == eodShipmentInformation.Id).ToList();
                    foreach (var eodShipmentByOrder in eodShipmentInformation.EODShipmentByOrderList)
                    {
                        eodShipmentByOrder.EODShipmentDetailList = entities.EODShipmentDetails.Where(p => p.ShipmentInformation_Id == eodShipmentInformation.Id && p.OrderId == eodShipmentByOrder.OrderId).ToList();
                    }
                }
            }
            return this.mapper.Map<List<SLCShipmentInformation>>(eodShipmentInformations);
        }
        
        /// <summary>
        /// Sets the void flag on the first header with this tracking number only; other headers
        /// sharing the number are not touched.
        /// </summary>
        internal override void UpdateByTrackingNumber(string trackingNumber, bool isVoid)
        {
            using (var entities = new SLCEntities(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                var eodShipmentInformation = entities.EODShipmentInformations.FirstOrDefault(p => p.TrackingNumber == trackingNumber);
                if (eodShipmentInformation == null)
                {
                    return;
                }
                eodShipmentInformation.VoidIndicator = isVoid;
                entities.SaveChanges();
            }
        }

        /// <summary>
        /// Sets only the void flag; the record status is left as it was.
        /// </summary>
        internal override void VoidShipment(long id)
        {
            using (var entities = new SLCEntities(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                var eodShipmentInformation = entities.EODShipmentInformations.FirstOrDefault(p => p.Id == id);
                if (eodShipmentInformation == null)
                {
                    return;
                }
                eodShipmentInformation.VoidIndicator = true;
                entities.SaveChanges();
            }
        }

        /// <summary>
        /// Resets the ship date to midnight of the current day, using DateTime.Today.
        /// </summary>
        internal override void UpdateShipDate(long id)
        {
            using (var entities = new SLCEntities(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                var eodShipmentInformation = entities.EODShipmentInformations.FirstOrDefault(p => p.Id == id);
                if (eodShipmentInformation == null)
                {
                    return;
                }
                eodShipmentInformation.ShipDate = DateTime.Today;
                entities.SaveChanges();
            }
        }

        /// <summary>
        /// Copies carrier tracking details onto the header and always clears TrkStatus to an empty
        /// string.
        /// </summary>
        internal override void UpdateCarrierTracking(SLCShipmentInformation slcShipmentInformation, CarrierTrackingModel carrierTracking)
        {
            using (var entities = new SLCEntities(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                var eodShipmentInformation = entities.EODShipmentInformations.FirstOrDefault(p => p.Id == slcShipmentInformation.Id);
                if (eodShipmentInformation == null)
                {
                    return;
                }
                eodShipmentInformation.TrkCarrierStatus = carrierTracking.CarrierStatus;
                eodShipmentInformation.TrkStatus = "";
                eodShipmentInformation.TrkCarrierActivity = carrierTracking.CarrierActivity;
                eodShipmentInformation.TrkCurrentLocation = carrierTracking.CurrentLocation;
                eodShipmentInformation.TrkSchedDelDate = carrierTracking.ScheduledDeliveryDate;
                eodShipmentInformation.TrkQueryDate = carrierTracking.QueryDate;
                eodShipmentInformation.ExpDelDate = carrierTracking.ExpectedDeliveryDate;
                eodShipmentInformation.ExpTranTime = carrierTracking.ExpectedTransTime;
                entities.SaveChanges();
            }
        }

        /// <summary>
        /// Returns non-voided headers of the first customer site shipped from midnight of the given
        /// day onward, with child rows loaded; there is no upper bound, so later dates are included
        /// too.
        /// </summary>
        internal override List<SLCShipmentInformation> GetForEndOfDay(DateTime eodDate)
        {
            // Example: any time on the given day becomes 00:00:00.000 of that day.
            eodDate = new DateTime(eodDate.Year, eodDate.Month, eodDate.Day, 0, 0, 0, 0);
            var wareHouse = EvlaVia.Configuration.Config.License.CustomerSites.FirstOrDefault().SiteName;
            var eodShipmentInformations = new List<EODShipmentInformation>();

            using (var entities = new SLCEntities(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                eodShipmentInformations = entities.EODShipmentInformations.Where(shipmentInformation => shipmentInformation.ShipDate >= eodDate
                                                                                     && shipmentInformation.Warehouse == wareHouse
                                                                                     && shipmentInformation.VoidIndicator != true)
                                                                         .ToList();
                return PopulateChildren(eodShipmentInformations, entities);
            }
        }

        /// <summary>
        /// For this repository the method always returns null and creates nothing.
        /// </summary>
        internal override SLCShipmentInformation CreateSLCShipmentInformation(ShipRequest shipRequest, ShipResult shipResult, List<EODCustomField> lstEODCustomField)
        {
            return null;
        }

        #endregion
    }
}
