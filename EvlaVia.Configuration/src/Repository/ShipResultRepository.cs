/*
 * Waits for a shipment result to appear in the separate output store and assembles it into a
 * ShipResult held by the repository. GetResults polls about every four seconds until the output
 * holds a non-void shipment, enough parcel rows and a ship-to row, or until the caller signals the
 * cancel event. IsNoResult fills the shared field as a side effect on the poll that succeeds, and
 * GetResults returns that same instance. SaveShipResult only tags a given result with its request
 * id.
 */
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Entities.SQLite;
using EvlaVia.Configuration.Mappers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace EvlaVia.Configuration.Repository
{
    public class ShipResultRepository
    {
        /// <summary>
        /// Reused across calls and filled in place by IsNoResult.
        /// </summary>
        private ShipResult shipResult = new ShipResult();

        /// <summary>
        /// Sets the request id on the shipment information and on each parcel of the result passed
        /// in. It leaves the repository's own field untouched and writes nothing to a store.
        /// </summary>
        public void SaveShipResult(long shipRequestId, ShipResult shipResult)
        {
            shipResult.ShipmentInformation.ShipRequest_Id = shipRequestId;

            foreach (var parcel in shipResult.Parcels)
            {
                parcel.ShipRequest_Id = shipRequestId;
            }
        }        

        public ShipResult GetResults(AutoResetEvent cancelShipment)
        {
            bool noResult = true;
            while (noResult)
            {
                // Waits up to two seconds for cancellation. A signal returns null at once, and the
                // auto-reset event clears itself.
                if (cancelShipment.WaitOne(2000, false))
                {
                    return null;
                }
                Thread.Sleep(2000);
                noResult = IsNoResult();
            }
            return shipResult;
        }

        /// <summary>
        /// Returns true while the output is incomplete. Rows with IsVoidIndicator true are skipped;
        /// false and null both count as live.
        /// </summary>
        private bool IsNoResult()
        {
            using (var context = new ConfigContext_SQLite(ConnectionString.EvlaViaOut))
            {
                // The context only reads here, so change tracking is turned off.
                context.Configuration.AutoDetectChangesEnabled = false;

                var listShipmentInformation = context.ShipmentInformations.Where(p => p.IsVoidIndicator != true);
                if (listShipmentInformation == null)
                    return true;


                List<ShipmentInformation_SQLite> listShipmentInformationsSQLite = listShipmentInformation.ToList();
                if (listShipmentInformationsSQLite == null)
                    return true;

                if (listShipmentInformationsSQLite.Count < 1)
                    return true;

                List<Parcel_SQLite> listparcelSQLite = context.Parcels.ToList();
                int count = listparcelSQLite.Count();


                // Example: if the first shipment expects 3 parcels and only 2 parcel rows exist,
                // polling continues. All parcel rows are counted.
                if (count < listShipmentInformationsSQLite.First().NumberOfParcels)
                    return true;

                var shipTo = context.ShipToes.FirstOrDefault();
                if (shipTo == null)
                    return true;


                var mapper = EvlaViaAutoMapper.Configuration.CreateMapper();
                shipResult.ShipTo = mapper.Map<ShipTo>(shipTo);
                // Descriptive fields come from the first shipment row, while the four charge
                // totals are summed over all non-void rows.
                shipResult.ShipmentInformation = mapper.Map<ShipmentInformation>(listShipmentInformationsSQLite.First());
                shipResult.ShipmentInformation.ShipmentPublishedCharge = listShipmentInformationsSQLite.Sum(p => p.ShipmentPublishedCharge);
                shipResult.ShipmentInformation.ShipmentAndHandlingPublishedCharge = listShipmentInformationsSQLite.Sum(p => p.ShipmentAndHandlingPublishedCharge);
                shipResult.ShipmentInformation.ShipmentNegotiatedCharge = listShipmentInformationsSQLite.Sum(p => p.ShipmentNegotiatedCharge);
                shipResult.ShipmentInformation.ShipmentAndHandlingNegotiatedCharge = listShipmentInformationsSQLite.Sum(p => p.ShipmentAndHandlingNegotiatedCharge);
                shipResult.Parcels = mapper.Map<List<Parcel>>(listparcelSQLite);

                return false;
            }
        }
    }
}
