/*
 * Base for shipment detail repositories: derived classes must load details by shipment information
 * id, while listing returns null and bulk insert does nothing unless overridden.
 */
using System.Collections.Generic;
using EvlaVia.Configuration.Entities;

namespace EvlaVia.SLC.Library.Abstraction
{
    internal abstract class BaseSLCShipmentDetailRepository
    {
        internal virtual List<SLCShipmentDetail> GetAll()
        {
            return null;
        }

        internal virtual void InsertAll(string connectionString, List<SLCShipmentDetail> lstShipmentDetails) { }

        internal abstract List<SLCShipmentDetail> LoadByShipmentInformationId(long shipmentInformationId);
    }
}
