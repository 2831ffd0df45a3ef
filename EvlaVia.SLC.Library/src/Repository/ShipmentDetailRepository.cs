/*
 * Wraps a single SLCShipmentDetailRepository built in the constructor and forwards each load, list
 * and bulk-insert call to it unchanged, returning its results as they come.
 */
using EvlaVia.Configuration.Entities;
using EvlaVia.SLC.Library.Abstraction;
using System.Collections.Generic;

namespace EvlaVia.SLC.Library.Repository
{
    public class ShipmentDetailRepository
    {
        private readonly BaseSLCShipmentDetailRepository baseSLCShipmentDetailRepository;

        public ShipmentDetailRepository(bool isSLC)
        {
            baseSLCShipmentDetailRepository = new SLCShipmentDetailRepository();
        }

        public List<SLCShipmentDetail> LoadByShipmentInformationId(long shipmentInformationId)
        {
            return baseSLCShipmentDetailRepository.LoadByShipmentInformationId(shipmentInformationId);
        }

        public List<SLCShipmentDetail> GetAll()
        {
            return baseSLCShipmentDetailRepository.GetAll();
        }

        /// <summary>
        /// The caller supplies the connection string for the bulk insert; this class reads none
        /// itself.
        /// </summary>
        public void InsertAll(string connectionString, List<SLCShipmentDetail> lstShipmentDetails)
        {
            baseSLCShipmentDetailRepository.InsertAll(connectionString, lstShipmentDetails);
        }
    }
}
