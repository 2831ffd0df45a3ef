using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using System;

namespace EvlaVia.Library.Transformers.Outbound.FedEx_EU
{
    class FedexEUSpecialServicesTransformer : SpecialServicesTransformer
    {
        CarrierServicesRepository carrierServiceRepository = new CarrierServicesRepository();

        internal override void PerformCarrierSpecificTransformation()
        {
            #region EU Rating 
            SetFreightPayTerms();
            TransformCODFlagInParcels();
            #endregion
        }

        #region Freight Pay Terms

        private void SetFreightPayTerms()
        {
            if (shipResult.ShipmentInformation.ShipperAccount == shipResult.ShipmentInformation.FreightPayAccount)
            {
                shipResult.ShipmentInformation.FreightPayTerms = Common.Enums.FreightPayTerms.Sender.ToString();
            }
            else
            {
                shipResult.ShipmentInformation.FreightPayTerms = shipRequest.ShipmentInformation.FreightPayTerms;
            }
        }

        private void TransformCODFlagInParcels()
        {
            foreach (var parcel in shipResult.Parcels)
            {
                if (!string.IsNullOrWhiteSpace(parcel.IsCodStr))
                {
                    parcel.IsCod = parcel.IsCodStr.Trim().ToLower() == "y" ? true : false;
                }

                if (parcel.DvAmount != null)
                {
                    parcel.IsCarrierDV = parcel.DvAmount.Value > 100;
                }
            }
        }
        #endregion
    }
}
