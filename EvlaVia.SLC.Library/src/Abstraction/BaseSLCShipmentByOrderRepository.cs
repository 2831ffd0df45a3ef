/*
 * Base for per-order shipment repositories. Derived classes must supply the process update and the
 * lookup by shipment information and order. Listing returns null and bulk insert does nothing
 * unless overridden.
 */
using System.Collections.Generic;
using System.Linq;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Entities.Models;

namespace EvlaVia.SLC.Library.Abstraction
{
    internal abstract class BaseSLCShipmentByOrderRepository
    {
        /// <summary>
        /// Set once by the constructor from the first configured customer site's name, for derived
        /// classes to use.
        /// </summary>
        protected readonly string wareHouse;

        internal BaseSLCShipmentByOrderRepository()
        {
            wareHouse = Config.License.CustomerSites.FirstOrDefault().SiteName;
        }

        internal virtual List<SLCShipmentByOrder> GetAll()
        {
            return null;
        }

        internal virtual void InsertAll(string connectionString, List<SLCShipmentByOrder> lstShipmentByOrders) { }

        internal abstract void UpdateProcess(SLCShipmentInformation eodShipmentInformation, BanyanShipmentResult siLoadResult);

        internal abstract List<SLCShipmentByOrder> LoadShipmentOrdersByShipmentInformationId(long shipmentInformationId, string orderId);
    }
}
