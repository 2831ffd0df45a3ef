/*
 * Polls the output store for a shipment result. Unlike ShipResultRepository, it builds the parcels
 * itself from the shipment rows. GetResults waits until at least one non-void shipment row exists,
 * writes one parcel row per shipment through TransformIntoParcel, then maps the first shipment,
 * the charge totals and all parcels into the shared ShipResult field. NextParcelProcessed is a
 * separate wait that blocks until a given number of non-void shipment rows exist. Both waits poll
 * about every four seconds and stop early when the cancel event is signaled.
 */
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Entities.SQLite;
using EvlaVia.Configuration.Mappers;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace EvlaVia.Configuration.Repository
{
    public class UspsShipResultRepository
    {
        private ShipResult shipResult = new ShipResult();

        public ShipResult GetResults(AutoResetEvent cancelShipment)
        {
            bool noResult = true;
            while (noResult)
            {
                if (cancelShipment.WaitOne(2000, false))
                {
                    return null;
                }
                // Together with the two-second wait above, this gives about four seconds per poll.
                // Cancellation during the sleep is noticed on the next wait.
                Thread.Sleep(2000);
                noResult = IsNoResult();
            }
            return shipResult;
        }

        private bool IsNoResult()
        {
            using (var context = new ConfigContext_SQLite(ConnectionString.EvlaViaOut))
            {                
                var listShipmentInformationsSQLite = context.ShipmentInformations.Where(p => p.IsVoidIndicator != true).ToList();
                if (listShipmentInformationsSQLite == null)
                    return true;

                if (listShipmentInformationsSQLite.Count < 1)
                    return true;

                // Runs in its own context and saves first, so the parcel query below, which starts
                // later, sees the rows it just added.
                TransformIntoParcel();

                var mapper = EvlaViaAutoMapper.Configuration.CreateMapper();

                shipResult.ShipmentInformation = mapper.Map<ShipmentInformation>(listShipmentInformationsSQLite.First());
                shipResult.ShipmentInformation.ShipmentPublishedCharge = listShipmentInformationsSQLite.Sum(p => p.ShipmentPublishedCharge);
                shipResult.ShipmentInformation.ShipmentAndHandlingPublishedCharge = listShipmentInformationsSQLite.Sum(p => p.ShipmentAndHandlingPublishedCharge);
                shipResult.ShipmentInformation.ShipmentNegotiatedCharge = listShipmentInformationsSQLite.Sum(p => p.ShipmentNegotiatedCharge);
                shipResult.ShipmentInformation.ShipmentAndHandlingNegotiatedCharge = listShipmentInformationsSQLite.Sum(p => p.ShipmentAndHandlingNegotiatedCharge);

                List<Parcel_SQLite> listparcelSQLite = context.Parcels.ToList();
                shipResult.Parcels = mapper.Map<List<Parcel>>(listparcelSQLite);
                // The parcel count is taken from the rows read, not from the shipment's stored
                // value.
                shipResult.ShipmentInformation.NumberOfParcels = listparcelSQLite.Count();

                return false;
            }
        }

        /// <summary>
        /// Creates one parcel for each non-void shipment row. Rounded, dimensional and actual
        /// weight all take the shipment's actual weight, and the tracking number comes from the
        /// master tracking number. Nothing is saved when there are no such rows.
        /// </summary>
        public void TransformIntoParcel()
        {
            using (var context = new ConfigContext_SQLite(ConnectionString.EvlaViaOut))
            {
                var listShipmentInformationsSQLite = context.ShipmentInformations.Where(p => p.IsVoidIndicator != true).ToList();                
                if (listShipmentInformationsSQLite != null && listShipmentInformationsSQLite.Count > 0)
                {                    
                    foreach (var shipmentInformation in listShipmentInformationsSQLite)
                    {
                        var parcel = new Parcel_SQLite();
                        parcel.ShipRequest_Id = shipmentInformation.ShipRequest_Id;
                        parcel.TrackingNumber = shipmentInformation.MasterTrackingNumber;
                        parcel.ParRoundedWeight = parcel.ParDimWeight = parcel.ParActualWeight = shipmentInformation.ShipActualWeight;                        
                        parcel.ParPublishedCharge = shipmentInformation.ShipmentPublishedCharge;
                        parcel.ParNegRatesCharge = shipmentInformation.ShipmentNegotiatedCharge;

                        context.Parcels.Add(parcel);
                    }
                    context.SaveChanges();
                }                
            }            
        }

        /// <summary>
        /// Returns true once the expected number of shipment rows exists, or false if cancelled
        /// first.
        /// </summary>
        public bool NextParcelProcessed(int NumberOfParcels, AutoResetEvent cancelShipment)
        {
            bool noParcel = true;
            while (noParcel)
            {
                if (cancelShipment.WaitOne(2000, false))
                {
                    return false;
                }
                Thread.Sleep(2000);
                noParcel = IsNoParcel(NumberOfParcels);
            }
            return true;
        }
        /// <summary>
        /// Counts non-void shipment rows as processed parcels. Example: with NumberOfParcels 3 and
        /// 2 rows, this returns true and polling continues.
        /// </summary>
        private bool IsNoParcel(int NumberOfParcels)
        {
            using (var context = new ConfigContext_SQLite(ConnectionString.EvlaViaOut))
            {
                var listShipmentInformationsSQLite = context.ShipmentInformations.Where(p => p.IsVoidIndicator != true).ToList();
                if (listShipmentInformationsSQLite == null)
                    return true;

                if (listShipmentInformationsSQLite.Count < NumberOfParcels)
                    return true;

                return false;
            }
        }
    }
}
