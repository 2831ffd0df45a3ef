/*
 * Exposes shipment-by-order records through a wrapper that hands every call, unchanged, to one
 * SLCShipmentByOrderRepository created at construction. The wrapper adds no logic of its own, so
 * results and failures are those of that inner repository.
 */
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Entities.Models;
using EvlaVia.SLC.Library.Abstraction;
using System.Collections.Generic;

namespace EvlaVia.SLC.Library.Repository
{
    public class ShipmentByOrderRepository
    {
        /// <summary>
        /// Set once in the constructor and never replaced, so every method on this wrapper uses the
        /// same inner repository instance.
        /// </summary>
        private readonly BaseSLCShipmentByOrderRepository baseSLCShipmentByOrderRepository;

        public ShipmentByOrderRepository(bool isSLC)
        {
            baseSLCShipmentByOrderRepository = new SLCShipmentByOrderRepository();
        }


        public void UpdateProcess(SLCShipmentInformation slcShipmentInformation, BanyanShipmentResult siLoadResult)
        {
            baseSLCShipmentByOrderRepository.UpdateProcess(slcShipmentInformation, siLoadResult);
        }

        public List<SLCShipmentByOrder> LoadShipmentOrdersByShipmentInformationId(long shipmentInformationId, string orderId)
        {
            return baseSLCShipmentByOrderRepository.LoadShipmentOrdersByShipmentInformationId(shipmentInformationId, orderId);
        }

        public List<SLCShipmentByOrder> GetAll()
        {
            return baseSLCShipmentByOrderRepository.GetAll();
        }

        /// <summary>
        /// The caller passes the connection string through as given; this class reads none from
        /// configuration.
        /// </summary>
        public void InsertAll(string connectionString, List<SLCShipmentByOrder> lstShipmentOrders)
        {
            baseSLCShipmentByOrderRepository.InsertAll(connectionString, lstShipmentOrders);
        }
    }
}
