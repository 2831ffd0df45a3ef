/*
 * Handles shipment package records and their contents by forwarding every call to one
 * SLCShipmentPackageRepository created when the wrapper is constructed. Reads, single and bulk
 * inserts, deletes by package id or by carton id, and pack-detail updates all pass their arguments
 * through unchanged. Any validation, key generation or failure behaviour therefore belongs to the
 * inner repository.
 */
using System.Collections.Generic;
using EvlaVia.Configuration.Entities;
using EvlaVia.SLC.Library.Abstraction;
using EvlaVia.Configuration.Models.Pack;

namespace EvlaVia.SLC.Library.Repository
{
    public class ShipmentPackageRepository
    {
        private readonly BaseSLCShipmentPackageRepository baseSLCShipmentPackageRepository;

        public ShipmentPackageRepository(bool isSLC = false)
        {
            baseSLCShipmentPackageRepository = new SLCShipmentPackageRepository();
        }


        public List<SLCShipmentPackage> GetAll()
        {
            return baseSLCShipmentPackageRepository.GetAll();
        }

        public void InsertAll(string connectionString, List<SLCShipmentPackage> lstShipmentPackages)
        {
            baseSLCShipmentPackageRepository.InsertAll(connectionString, lstShipmentPackages);
        }

        public int Insert(SLCShipmentPackage shipmentPackage)
        {
            return baseSLCShipmentPackageRepository.Insert(shipmentPackage);
        }

        /// <summary>
        /// The lookup is by package id together with weight, height and width, and the matching
        /// rules live in the inner repository.
        /// </summary>
        public SLCShipmentPackage GetShipmentPackage(int packageId, decimal weight, decimal height, decimal width)
        {
            return baseSLCShipmentPackageRepository.GetShipmentPackage(packageId, weight, height, width);
        }
        public long InsertPackageContent(SLCShipmentPackageContent slcShipmentPackageContent)
        {
            return baseSLCShipmentPackageRepository.InsertPackageContent(slcShipmentPackageContent);
        }

        public void DeleteShipmentPackage(int shipmentPackageId)
        {
            baseSLCShipmentPackageRepository.DeleteShipmentPackage(shipmentPackageId);
        }

        /// <summary>
        /// Deletes by carton id, a string key, whereas DeleteShipmentPackage takes the numeric
        /// shipment package id.
        /// </summary>
        public void DeleteShipmentPackageAndContent(string cartonId)
        {
            baseSLCShipmentPackageRepository.DeleteShipmentPackageAndContent(cartonId);
        }

        public void UpdatePackDetails(long? slcShipmentInformationId, PackOriginContext origin)
        {
            baseSLCShipmentPackageRepository.UpdatePackDetails(slcShipmentInformationId, origin);
        }
    }
}
