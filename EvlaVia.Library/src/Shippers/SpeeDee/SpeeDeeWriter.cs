/*
 * Converts a ship request into a SpeeDeeImportMap holding the destination address, references,
 * declared-value insurance, COD or secured COD, and at most one delivery-signature option. Blank
 * text fields become empty strings, the weight is fixed, and any exception is logged before it is
 * rethrown to the caller.
 */
using EvlaVia.Helpers;
using EvlaVia.Helpers.SpeeDee;
using EvlaVia.Helpers.SpeeDee.Maps;
using System;
using Address = EvlaVia.Helpers.SpeeDee.Maps.Address;
using SpeeDeeEvlaVia = EvlaVia.Configuration.Entities;
using EvlaVia.Library;
using EvlaVia.Configuration.Entities;
using System.Linq;

namespace EvlaVia.Library.Shippers.SpeeDee
{
    /// <summary>
    /// Has no fields, so one instance can be kept per SpeeDeeShipper and reused across calls.
    /// </summary>
    internal class SpeeDeeWriter
    {
        #region Methods

        #region Internal

        internal SpeeDeeImportMap WriteImportMap(SpeeDeeEvlaVia.ShipRequest shipRequest)
        {
            try
            {
                // First throws when Orders is empty, and that exception ends up in the catch
                // below.
                SpeeDeeEvlaVia.Order firstOrder = shipRequest.Orders.First();
                SpeeDeeImportMap speeDeeImportMap = new SpeeDeeImportMap();

                // Shipping Information
                speeDeeImportMap.ToAddress = this.GetShipToAddress(shipRequest);
                // The weight is always 1, whatever the request holds.
                speeDeeImportMap.Weight = 1M;
                // Null or whitespace references become empty strings, while non-blank ones pass
                // through untrimmed, unlike the address fields. References 3 and 4 fill the two
                // shipping-instruction fields.
                speeDeeImportMap.Ref1 = string.IsNullOrWhiteSpace(shipRequest.ShipmentInformation.Reference1) ? "" : shipRequest.ShipmentInformation.Reference1;
                speeDeeImportMap.Ref2 = string.IsNullOrWhiteSpace(shipRequest.ShipmentInformation.Reference2) ? "" : shipRequest.ShipmentInformation.Reference2;
                speeDeeImportMap.ShipInst1 = string.IsNullOrWhiteSpace(shipRequest.ShipmentInformation.Reference3) ? "" : shipRequest.ShipmentInformation.Reference3;
                speeDeeImportMap.ShipInst2 = string.IsNullOrWhiteSpace(shipRequest.ShipmentInformation.Reference4) ? "" : shipRequest.ShipmentInformation.Reference4;

                // Insurance Information
                bool isCarrierDv = shipRequest.ShipmentInformation.IsCarrierDv;
                bool isCod = shipRequest.ShipmentInformation.IsCOD;
                bool isCheckMoneyOrder = shipRequest.ShipmentInformation.IsCheckMoneyOrder;

                // DV
                if (isCarrierDv)
                {
                    speeDeeImportMap.IsInsured = true;
                    var dvAmount = shipRequest.ShipmentInformation.DvAmount;
                    var numberOfParcels = shipRequest.NumberOfParcels;
                    // The declared value is split evenly across the parcels and rounded up to the
                    // next whole hundred per parcel. For example, a quotient of 1.25 hundreds per
                    // parcel becomes 2, so InsuranceAmount is 200.
                    var to100 = 100 * numberOfParcels;
                    double dvHundredsPerParcel = Convert.ToDouble(dvAmount / to100);
                    speeDeeImportMap.InsuranceAmount = Math.Ceiling(dvHundredsPerParcel) * 100;
                }
                else
                {
                    speeDeeImportMap.IsInsured = false;
                }

                // COD/SecuredCOD
                if (isCod)
                {
                    // COD takes precedence, so when both the COD and check/money order flags are
                    // set, only IsCOD is set. Both cases copy the same CODAmount.
                    speeDeeImportMap.IsCOD = true;
                    speeDeeImportMap.CODAmount = Convert.ToDouble(shipRequest.ShipmentInformation.CODAmount);
                }
                else if (isCheckMoneyOrder)
                {
                    speeDeeImportMap.IsSecuredCOD = true;
                    speeDeeImportMap.CODAmount = Convert.ToDouble(shipRequest.ShipmentInformation.CODAmount);
                }
                else
                {
                    // Only IsCOD is cleared here, and IsSecuredCOD keeps whatever value the new
                    // map starts with.
                    speeDeeImportMap.IsCOD = false;
                }

                // Signature
                bool isDelConfirmIndSig = shipRequest.ShipmentInformation.IsDelConfirmIndirectSig;
                bool isDelConfirmDirSig = shipRequest.ShipmentInformation.IsDelConfirmDirectSig;
                bool isDelConfirmAdultSig = shipRequest.ShipmentInformation.IsDelConfirmAdultSig;

                // At most one signature flag is set, checked in the order indirect, direct, adult.
                // If none is requested, all three keep the map's initial values.
                if (isDelConfirmIndSig)
                {
                    speeDeeImportMap.IsIndirectDeliverySignature = true;
                }
                else if (isDelConfirmDirSig)
                {
                    speeDeeImportMap.IsDirectDeliverySignature = true;
                }
                else if (isDelConfirmAdultSig)
                {
                    speeDeeImportMap.IsAdultSignatureRequired = true;
                }

                return speeDeeImportMap;
            }
            catch (Exception ex)
            {
                // Logs the full exception text and then rethrows it, so ShipToCarrier fails and no
                // order is sent.
                LogHelper.LogMessage(ex.ToString());
                throw ex;
            }

        }

        #endregion

        #region Private

        /// <summary>
        /// GetShipToAddress method.
        /// </summary>
        /// <returns>Address.</returns>
        private Address GetShipToAddress(SpeeDeeEvlaVia.ShipRequest shipRequest)
        {
            SpeeDeeEvlaVia.ShipTo shipTo = shipRequest.ShipTo;

            // Every ShipTo text field is trimmed, and a null or whitespace value becomes an empty
            // string, so no address field is null. The email comes from the request's first ASN
            // address rather than from ShipTo.
            return new Address
            {
                Company = string.IsNullOrWhiteSpace(shipTo.Company) ? "" : shipTo.Company.Trim(),
                Attention = string.IsNullOrWhiteSpace(shipTo.Attention) ? "" : shipTo.Attention.Trim(),
                Address1 = string.IsNullOrWhiteSpace(shipTo.Address1) ? "" : shipTo.Address1.Trim(),
                Address2 = string.IsNullOrWhiteSpace(shipTo.Address2) ? "" : shipTo.Address2.Trim(),
                City = string.IsNullOrWhiteSpace(shipTo.City) ? "" : shipTo.City.Trim(),
                State = string.IsNullOrWhiteSpace(shipTo.StateProvinceCounty) ? "" : shipTo.StateProvinceCounty.Trim(),
                ZipCode = string.IsNullOrWhiteSpace(shipTo.PostalCode) ? "" : shipTo.PostalCode.Trim(),
                Phone = string.IsNullOrWhiteSpace(shipTo.Telephone) ? "" : shipTo.Telephone.Trim(),
                Email = string.IsNullOrWhiteSpace(shipRequest.ASN.EmailAddress1) ? "" : shipRequest.ASN.EmailAddress1.Trim()
            };
        }

        #endregion

        #endregion
    }

}
