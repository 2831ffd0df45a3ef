/*
 * Builds rows that link a shipment's packages to its detail lines and saves them in one batch.
 * Insert keeps the request and result in fields and continues only when the ERP is Syteline in
 * interface mode with pick-pack-ship enabled. InsertSytelinePack then loads three lists into
 * fields: pack items for the parent order, plus this shipment's packages and details. The lookup
 * helpers read those fields, so they must run after that loading. Errors are logged and not
 * rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Syteline.Library.Repository.PickPackShip.Pack;

namespace EvlaVia.SLC.Library.Repository.Internal
{
    internal class SLCShipmentPackageContentRepository
    {
        /// <summary>
        /// Dynamic pack rows whose package_id, co_num, co_line and qty_picked members are read by
        /// the helpers below.
        /// </summary>
        private List<dynamic> lstPackageItem = new List<dynamic>();
        private SLCShipmentPackageRepository slcShipmentPackageRepository = new SLCShipmentPackageRepository();
        private SLCShipmentDetailRepository slcShipmentDetailRepository = new SLCShipmentDetailRepository();
        /// <summary>
        /// Both lists are replaced on each insert and serve only as in-memory lookup sources.
        /// </summary>
        private List<SLCShipmentPackage> lstSLCShipmentPackage = new List<SLCShipmentPackage>();
        private List<SLCShipmentDetail> lstSLCShipmentDetail = new List<SLCShipmentDetail>();
        private EvlaVia.Configuration.Entities.ShipRequest shipRequest;
        private EvlaVia.Configuration.Entities.ShipResult shipResult;

        internal void Insert(ShipRequest shipRequest, ShipResult shipResult, long slcShipmentInformation_Id)
        {
            this.shipRequest = shipRequest;
            this.shipResult = shipResult;
            // If any of the three settings differs, the method returns without inserting or
            // logging anything.
            if ((Config.License.ERPName == EvlaVia.Common.Enums.ERPName.Syteline.ToString()) && (Config.ERP.Syteline.Mode == EvlaVia.Common.Enums.SytelineConfigMode.Interface) && (Config.ERP.Syteline.PickPackShip == EvlaVia.Common.Enums.SytelinePickPackShip.YES))
                InsertSytelinePack(shipRequest, shipResult, slcShipmentInformation_Id);
        }

        /// <summary>
        /// On entry each content's SLCShipmentPackage_Id holds the external PackageId. The loop
        /// overwrites it with the package row's database Id.
        /// </summary>
        private void InsertSysproDataScopePacking(ShipRequest shipRequest, ShipResult shipResult, long slcShipmentInformation_Id)
        {
            try
            {
                lstSLCShipmentPackage = slcShipmentPackageRepository.GetShipmentPackages(slcShipmentInformation_Id);
                lstSLCShipmentDetail = slcShipmentDetailRepository.LoadBySLCShipmentInformationId(slcShipmentInformation_Id);
                foreach (SLCShipmentPackageContent shipmentPackageContent in shipRequest.SLCShipmentPackageContents)
                {
                    // A detail matches only when part, line and order all agree, and the first
                    // match wins.
                    SLCShipmentDetail slcDetail = lstSLCShipmentDetail.Where(x => x.PartNumber == shipmentPackageContent.PartNumber && x.LineNumber == shipmentPackageContent.LineNumber && x.OrderId == shipmentPackageContent.OrderId).FirstOrDefault();
                    SLCShipmentPackage slcPackage = lstSLCShipmentPackage.Where(x => x.SLCShipmentInformation_Id == slcShipmentInformation_Id && x.PackageId == shipmentPackageContent.SLCShipmentPackage_Id).FirstOrDefault();
                    if (slcPackage == null)
                    {
                        // When no package matches, the content is left unchanged.
                        LogHelper.LogMessage($"slcPackage null for Package Id: {shipmentPackageContent.SLCShipmentPackage_Id}", "", "InsertSysproDataScopePacking");
                        continue;
                    }
                    // After this assignment the field holds a database key, so running this loop
                    // again on the same contents would no longer match by PackageId.
                    shipmentPackageContent.SLCShipmentPackage_Id = slcPackage.Id;
                    if (slcDetail != null)
                        shipmentPackageContent.SLCShipmentDetail_Id = slcDetail.Id;
                    else
                    {
                        LogHelper.LogMessage("slcDetail is null", "", "InsertSysproDataScopePacking");
                    }
                    shipmentPackageContent.SLCShipmentInformation_Id = slcShipmentInformation_Id;
                }
                InsertAll(shipRequest.SLCShipmentPackageContents);
            }
            catch (Exception ex)
            {
                // Failures in the lookups or the save are only logged with their stack trace, so
                // the caller sees no error.
                LogHelper.SLCLogMessage("SLC ShipmentPackageContent Exception : " + ex.Message + ", " + ex.StackTrace);
            }

        }

        private void InsertSytelinePack(ShipRequest shipRequest, ShipResult shipResult, long slcShipmentInformation_Id)
        {
            try
            {
                List<SLCShipmentPackage> lstPackageShipmentPackages = new List<SLCShipmentPackage>();
                List<SLCShipmentPackageContent> lstShipmentContents = new List<SLCShipmentPackageContent>();
                // The parent order id is passed as the shipment id for the pack detail lookup.
                lstPackageItem = GetPackageItems(shipRequest.ParentOrder.OrderId);
                lstSLCShipmentPackage = slcShipmentPackageRepository.GetShipmentPackages(slcShipmentInformation_Id);
                lstSLCShipmentDetail = slcShipmentDetailRepository.LoadBySLCShipmentInformationId(slcShipmentInformation_Id);
                // Each package id is handled once, however many pack items share it.
                foreach (int packageId in GetDistinctPackageIds())
                {                   
                    List<dynamic> coitems = GetCoItemsByPackageId(packageId);
                    lstPackageShipmentPackages = GetShipmentPackagesByPackageId(packageId);
                    // Package ids with no saved shipment package are logged and skipped, so their
                    // items get no rows.
                    if (lstPackageShipmentPackages.Count == 0)
                    {
                        LogHelper.LogMessage($"slcPackage null for Package Id: {packageId}", "", "InsertSytelinePack");
                        continue;
                    }
                    foreach (dynamic packageItem in coitems)
                    {
                        // Syteline items are matched on Custom1 equal to co_num plus the line
                        // number, and 0 signals no match.
                        long shipmentDetailId = GetShipmentDetailId(packageItem.co_num, packageItem.co_line);
                        if (shipmentDetailId == 0)
                        {
                            LogHelper.LogMessage("slcDetail is null", "", "InsertSytelinePack");
                            continue;
                        }
                        // With packageQuantity fixed at 1, the loop runs once and uses index 0.
                        // The count check above ensures index 0 exists.
                        int packageQuantity = 1;
                        for (int iPackQty = 0; iPackQty < packageQuantity; iPackQty++)
                        {
                            int sLCShipmentPackage_Id = lstPackageShipmentPackages[iPackQty].Id;
                            // For example, an item in package 7 with qty_picked 3 yields one row
                            // with ShipQty 3, tied to the first package whose PackageId is 7.
                            lstShipmentContents.Add(new SLCShipmentPackageContent { SLCShipmentPackage_Id = sLCShipmentPackage_Id, 
                                SLCShipmentDetail_Id = shipmentDetailId, 
                                SLCShipmentInformation_Id = slcShipmentInformation_Id, 
                                ShipQty =Convert.ToDecimal(packageItem.qty_picked) 
                            });
                        }
                    }
                }
                // All collected rows go to the database in a single call, and an empty list still
                // opens a context.
                InsertAll(lstShipmentContents);
            }
            catch (Exception ex)
            {
                LogHelper.SLCLogMessage("EOD Tables Population - SLC ShipmentPackageContent Exception : " + ex.Message + ", " + ex.StackTrace);
            }

        }

        private long GetShipmentDetailId(string co_num, int lineNumber)
        {
            // A missing match makes FirstOrDefault return null, ?.Id yields null, and ?? turns
            // that into 0.
            return lstSLCShipmentDetail.Where(x => x.Custom1 == co_num && x.LineNumber == lineNumber).FirstOrDefault()?.Id ?? 0;
        }

        private List<SLCShipmentPackage> GetShipmentPackagesByPackageId(int packageId)
        {
            return lstSLCShipmentPackage.Where(x => x.PackageId == packageId).ToList();
        }

        private List<dynamic> GetCoItemsByPackageId(int packageId)
        {
            // package_id is cast to int before comparing, as in GetDistinctPackageIds, so both use
            // the same key.
            return lstPackageItem.Where(x => (int)x.package_id == packageId).ToList();
        }

        private List<int> GetDistinctPackageIds()
        {
            return lstPackageItem.Select(x => (int)x.package_id).Distinct().ToList<int>();
        }

        /// <summary>
        /// A new Dapper repository is created for each lookup.
        /// </summary>
        private List<dynamic> GetPackageItems(string ShipmentId)
        {
            PackDetailRepositoryDapper repositoryPackDetailDapper = new PackDetailRepositoryDapper();
            return repositoryPackDetailDapper.LoadPackageItemsByshipmentId(ShipmentId);
        }

        internal void InsertAll(List<SLCShipmentPackageContent> lstShipmentPackageContents)
        {
            // Each call opens its own context on the central connection string, and the context is
            // disposed after the save.
            using (EvlaViaDBContext context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                // AddRange stages every row, and the single SaveChanges writes them together.
                context.SLCShipmentPackageContents.AddRange(lstShipmentPackageContents);
                context.SaveChanges();
            }
        }
    }
}
