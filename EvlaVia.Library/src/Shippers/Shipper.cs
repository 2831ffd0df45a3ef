using System;
using System.Linq;
using System.Threading;
using System.Windows.Threading;
using BE = EvlaVia.Configuration.Entities;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Repository;
using HH = EvlaVia.Helpers;
using EvlaVia.Configuration;

namespace EvlaVia.Library.Shippers
{
    public abstract class Shipper
    {
        protected Dispatcher dispatcher;
        protected internal readonly BE.ShipRequest shipRequest;
        protected BE.ShipResult dx;

        public Shipper(BE.ShipRequest shipRequest, Dispatcher dispatcher = null)
        {
            this.dispatcher = dispatcher;
            shipped = false;
            this.shipRequest = shipRequest;
        }

        public abstract bool ShipToCarrier(AutoResetEvent cancelShipment);

        public bool Ship(AutoResetEvent cancelShipment)
        {
            
            shipRequest.ShipmentInformation.TwiddlerId = shipRequest.Id.ToString();
            if (shipRequest.Carrier == Carriers.FedEx.ToString())
            {
                shipRequest.ShipmentInformation.TwiddlerId = shipRequest.Id.ToString().PadLeft(4, '0');
            }
            ActionFormulaHelper.Execute(ActionFormulaType.BeforeCarrierSchema, shipRequest);
            if (shipRequest.IsCancelled)
            {
                return false;
            }
            CleanupObjects();
            HH.LogHelper.TimeLogMessage("Write date in SQLite config and IN start at " + DateTime.Now.ToString());
            shipRequestRepository.Update(shipRequest);
            HH.LogHelper.TimeLogMessage("Write date in SQLite config and IN stop at " + DateTime.Now.ToString());
            return ShipToCarrier(cancelShipment);
        }

        private void CleanupObjects()
        {
            try
            {
                using (var db = new BE.EvlaViaDBContext(ConnectionString.EvlaViaDB))
                {
                    Helpers.Library.EntityCleaner.TrimEntityStringsToEf6Max(db, shipRequest.ShipTo);
                    Helpers.Library.EntityCleaner.TrimEntityStringsToEf6Max(db, shipRequest.ShipFrom);
                    Helpers.Library.EntityCleaner.TrimEntityStringsToEf6Max(db, shipRequest.ShipmentInformation);
                    Helpers.Library.EntityCleaner.TrimEntityStringsToEf6Max(db, shipRequest.ASN);
                    if (shipRequest.InternationalDocumentation != null)
                    {
                        Helpers.Library.EntityCleaner.TrimEntityStringsToEf6Max(db, shipRequest.InternationalDocumentation);
                    }
                    foreach (var parcel in shipRequest.Parcels)
                    {
                        Helpers.Library.EntityCleaner.TrimEntityStringsToEf6Max(db, parcel);
                    }
                    foreach (var good in shipRequest.InternationalGoods)
                    {
                        Helpers.Library.EntityCleaner.TrimEntityStringsToEf6Max(db, good);
                    }
                }
            }
            catch (Exception ex)
            {
                HH.LogHelper.LogMessage($"CleanupObjects::Exception: {ex}", "","CleanupObjects");
            }
        }

        public BE.ShipResult ShipResult { get { return dx; } }
        protected internal bool shipped = false;
        protected internal ResultsReporter resultsReporter = new ResultsReporter();
        protected ShipResultRepository shipResultRepository = new ShipResultRepository();
        protected ShipRequestRepository shipRequestRepository = new ShipRequestRepository();

        protected internal abstract void ReportResults(AutoResetEvent cancelShipment);

        protected internal void CopyShipRequestFieldsIntoShipResult()
        {
            if (dx.ShipmentInformation.NumberOfParcels is null || dx.ShipmentInformation.NumberOfParcels == 0)
            {
                dx.ShipmentInformation.NumberOfParcels = dx.Parcels.Count;
            }

            if (String.IsNullOrWhiteSpace(dx.ShipmentInformation.Carrier))
            {
                dx.ShipmentInformation.Carrier = shipRequest.Carrier;
            }

            if (String.IsNullOrWhiteSpace(dx.ShipmentInformation.EDILabelType))
            {
                dx.ShipmentInformation.EDILabelType = shipRequest.ShipmentInformation.EDILabelType;
            }


            if (String.IsNullOrWhiteSpace(dx.ShipmentInformation.DestinationCountry))
            {
                dx.ShipmentInformation.DestinationCountry = shipRequest.ShipmentInformation.DestinationCountry;
            }

            if (String.IsNullOrWhiteSpace(dx.ShipmentInformation.ParentPoNumber1))
            {
                dx.ShipmentInformation.ParentPoNumber1 = shipRequest.ShipmentInformation.ParentPoNumber1;
            }

            if (String.IsNullOrWhiteSpace(dx.ShipmentInformation.ParentCustomerNumber))
            {
                dx.ShipmentInformation.ParentCustomerNumber = shipRequest.ShipmentInformation.ParentCustomerNumber;
            }

            if (dx.ShipmentInformation.ShipTotalGoodsCharge is null)
            {
                dx.ShipmentInformation.ShipTotalGoodsCharge = shipRequest.ShipmentInformation.ShipTotalGoodsCharge;
            }

            if (dx.Parcels.Count > 0)
            {
                dx.ShipmentInformation.MasterTrackingNumber = dx.Parcels.First().TrackingNumber;
                dx.ShipmentInformation.TrackingNumber = dx.Parcels.First().TrackingNumber;
            }

        }

    }
}
