/*
 * Base contract for shipment information repositories. It covers creating a record from a ship
 * request and result, voiding, and status and ship date changes. It also covers updates from
 * external shipment results, carrier tracking and pack details, and queries for closeout, end of
 * day, open documents and by ship request. Derived classes must implement every abstract member,
 * while the listing and connection-string insert defaults return null and 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvlaVia.Common.Models.FreightPop.GetShipment;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Entities.Models;
using EvlaVia.Configuration.Models;
using EvlaVia.Configuration.Models.Pack;

namespace EvlaVia.SLC.Library.Abstraction
{
    internal abstract class BaseSLCShipmentInformationRepository
    {
        /// <summary>
        /// Filled once by the constructor with the first configured customer site's name, and
        /// readonly, so derived classes share this one value for the repository's lifetime.
        /// </summary>
        protected readonly string wareHouse;

        internal BaseSLCShipmentInformationRepository()
        {
            wareHouse = Config.License.CustomerSites.FirstOrDefault().SiteName;
        }

        internal virtual List<SLCShipmentInformation> GetAll()
        {
            return null;
        }

        /// <summary>
        /// This default returns 0 and writes nothing, whereas the abstract overload taking a ship
        /// request and result returns the entity instead of a number.
        /// </summary>
        internal virtual long Insert(string connectionString, SLCShipmentInformation slcShipmentInformation)
        {
            return 0;
        }

        internal abstract SLCShipmentInformation GetByPK(long shipmentInformationId);

        internal abstract SLCShipmentInformation Insert(ShipRequest shipRequest, ShipResult shipResult);

        internal abstract SLCShipmentInformation CreateSLCShipmentInformation(ShipRequest shipRequest, ShipResult shipResult, List<EODCustomField> lstEODCustomField);

        internal abstract void UpdateByTrackingNumber(string trackingNumber, bool isVoid);

        internal abstract void VoidShipment(long id);

        internal abstract void UpdateFromBanyan(SLCShipmentInformation slcShipmentInformation, BanyanShipmentResult siLoadResult);

        internal abstract void UpdateFromFreightPOP(SLCShipmentInformation slcShipmentInformation, GetShipmentResponse siLoadResult);

        internal abstract void ChangeStatus(char recordStatus, long id);

        internal abstract List<SLCShipmentInformation> GetForCloseout(DateTime closeoutDate);

        internal abstract List<SLCShipmentInformation> GetForEndOfDay(DateTime eodDate);

        internal abstract List<SLCShipmentInformation> GetByShipRequestId(long shipRequestId);

        internal abstract void UpdateCarrierTracking(SLCShipmentInformation slcShipmentInformation, CarrierTrackingModel carrierTracking);

        internal abstract void UpdatePackDetails(long? slcShipmentInformationId, PackOriginContext packOrigin);

        internal abstract int GetOpenDocuments();

        internal abstract void UpdateShipDate(long id);
    }
}
