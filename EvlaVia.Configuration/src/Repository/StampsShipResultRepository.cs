/*
 * Polls the output database until non-void shipment records appear, turns each one into a parcel
 * row, and builds a combined result whose charges are totals over all of them. GetResults and
 * NextParcelProcessed both alternate a wait of up to two seconds on the cancel event with a
 * two-second sleep before each query, and return early once the event is signalled. IsNoResult
 * fills the shipResult field in place, and GetResults then returns that same object.
 */
using System.Linq;
using EvlaVia.Configuration.Entities;
using System.Threading;

namespace EvlaVia.Configuration.Repository
{
    public class StampsShipResultRepository
    {
        /// <summary>
        /// The same instance is refilled on each successful poll, so every result this repository
        /// returns is one shared object.
        /// </summary>
        private ShipResult shipResult = new ShipResult();

        public ShipResult GetResults(AutoResetEvent cancelShipment)
        {
            do
            {
                // The cancel check runs before the first query, so an event that is already
                // signalled cancels without touching the database. A null return means the
                // shipment was cancelled.
                if (cancelShipment.WaitOne(2000, false))
                {
                    return null;
                }
                Thread.Sleep(2000);
            } while (IsNoResult());
            return shipResult;
        }

        private bool IsNoResult()
        {
            using(ConfigContext context = new ConfigContext(ConnectionString.EvlaViaOut))
            { 
            
            var shipmentInformation = context.ShipmentInformations.Where(p => p.IsVoidIndicator != true).ToList();

            if (shipmentInformation == null)
            {
                return true;
            }

            if (shipmentInformation.Count < 1)
            {
                return true;
            }

            // This runs first so that the Parcels read below includes the rows it has just saved
            // through its own context.
            TransformIntoParcel();

            // The first record carries the totals. For example, published charges of 10 and 15
            // leave 25 on it. The totals stay in memory only, because this context never saves.
            shipResult.ShipmentInformation = shipmentInformation.First();
            shipResult.ShipmentInformation.ShipmentPublishedCharge = shipmentInformation.Sum(p => p.ShipmentPublishedCharge);
            shipResult.ShipmentInformation.ShipmentAndHandlingPublishedCharge = shipmentInformation.Sum(p => p.ShipmentAndHandlingPublishedCharge);
            shipResult.ShipmentInformation.ShipmentNegotiatedCharge = shipmentInformation.Sum(p => p.ShipmentNegotiatedCharge);
            shipResult.ShipmentInformation.ShipmentAndHandlingNegotiatedCharge = shipmentInformation.Sum(p => p.ShipmentAndHandlingNegotiatedCharge);

            var parcels = context.Parcels.ToList();

            shipResult.Parcels = parcels;
            // This counts every row in the Parcels table, not just the rows added by this poll.
            shipResult.ShipmentInformation.NumberOfParcels = parcels.Count;

            return false;
        }
        }

        public void TransformIntoParcel()
        {
            using (ConfigContext context = new ConfigContext(ConnectionString.EvlaViaOut))
            { 
            var shipmentInformations = context.ShipmentInformations.Where(p => p.IsVoidIndicator != true).ToList();
            if (shipmentInformations != null && shipmentInformations.Count > 0)
            {
                foreach (var shipmentInformation in shipmentInformations)
                {
                    Parcel parcel = new Parcel();
                    parcel.ShipRequest_Id = shipmentInformation.ShipRequest_Id;
                    parcel.TrackingNumber = shipmentInformation.MasterTrackingNumber;
                    // The rounded and dimensional weights are both set to the shipment's actual
                    // weight.
                    parcel.ParRoundedWeight = parcel.ParDimWeight = shipmentInformation.ShipActualWeight;
                    parcel.ParActualWeight = shipmentInformation.ShipActualWeight;
                    parcel.ParPublishedCharge = shipmentInformation.ShipmentPublishedCharge;
                    parcel.ParNegRatesCharge = shipmentInformation.ShipmentNegotiatedCharge;

                    context.Parcels.Add(parcel);
                }
                context.SaveChanges();
            }
        }
        }

        /// <summary>
        /// Returns true once the number of non-void shipments reaches NumberOfParcels, and false if
        /// it is cancelled first.
        /// </summary>
        public bool NextParcelProcessed(int NumberOfParcels, AutoResetEvent cancelShipment)
        {
            do {
                if (cancelShipment.WaitOne(2000, false))
                {
                    return false;
                }
                Thread.Sleep(2000);
            } while (IsNoParcel(NumberOfParcels));
            return true;
        }

        private bool IsNoParcel(int NumberOfParcels)
        {
            using(ConfigContext context = new ConfigContext(ConnectionString.EvlaViaOut))
            { 
            var shipmentInformation = context.ShipmentInformations.Where(p => p.IsVoidIndicator != true).ToList();

            if (shipmentInformation == null)
            {
                return true;
            }

            // With NumberOfParcels at 3 and two non-void records, polling continues.
            if (shipmentInformation.Count < NumberOfParcels)
            {
                return true;
            }
        }
            return false;
        }
    }
}
