using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EvlaVia.CarrierApi.Common.Models;
using EvlaVia.Configuration.Entities;

namespace EvlaVia.Library.Shippers
{
    /// <summary>
    /// The carrier API models of a ship request's addresses and parcels, as the API shippers send them, and the saving of their labels.
    /// </summary>
    internal static class ApiShipperModels
    {
        internal static ShipFromModel From(ShipRequest shipRequest)
        {
            var shipFrom = shipRequest.ShipFrom;
            return new ShipFromModel
            {
                Company = shipFrom.Company,
                Attention = shipFrom.Attention,
                Address1 = shipFrom.Address1,
                Address2 = shipFrom.Address2,
                Address3 = shipFrom.Address3,
                City = shipFrom.City,
                StateProvinceCounty = shipFrom.StateProvinceCounty,
                PostalCode = shipFrom.PostalCode,
                CountryCodeIso = shipFrom.CountryCodeIso,
                Telephone = shipFrom.Telephone,
                Email = shipFrom.Email
            };
        }

        internal static ShipToModel To(ShipRequest shipRequest)
        {
            var shipTo = shipRequest.ShipTo;
            return new ShipToModel
            {
                Company = shipTo.Company,
                Attention = shipTo.Attention,
                Address1 = shipTo.Address1,
                Address2 = shipTo.Address2,
                Address3 = shipTo.Address3,
                City = shipTo.City,
                StateProvinceCounty = shipTo.StateProvinceCounty,
                PostalCode = shipTo.PostalCode,
                CountryCodeIso = shipTo.CountryCodeIso,
                Telephone = shipTo.Telephone,
                IsResidential = shipTo.IsResidential || shipRequest.ShipmentInformation.IsResidential
            };
        }

        internal static List<ParcelModel> Parcels(ShipRequest shipRequest)
        {
            var information = shipRequest.ShipmentInformation;
            return shipRequest.Parcels.Select(parcel => new ParcelModel
            {
                ParActualWeight = parcel.ParActualWeight,
                Length = parcel.Length,
                Width = parcel.Width,
                Height = parcel.Height,
                Reference1 = parcel.Reference1,
                Reference2 = parcel.Reference2,
                Reference3 = parcel.Reference3,
                Reference4 = parcel.Reference4,
                Reference5 = parcel.Reference5,
                IsCarrierDV = parcel.IsCarrierDV,
                DvAmount = parcel.DvAmount,
                IsAltDV = parcel.IsAltDV,
                AltDvAmount = parcel.AltDvAmount,
                DvCurrency = information.ShipmentCurrency,
                IsDelConfirmSig = parcel.IsDelConfirmSig || information.IsDelConfirmSig,
                IsDelConfirmNoSig = parcel.IsDelConfirmNoSig || information.IsDelConfirmNoSig,
                IsDelConfirmAdultSig = parcel.IsDelConfirmAdultSig || information.IsDelConfirmAdultSig,
                IsDelConfirmDirectSig = parcel.IsDelConfirmDirectSig || information.IsDelConfirmDirectSig,
                IsCod = information.IsCOD,
                CodAmount = information.IsCOD ? information.CODAmount / shipRequest.Parcels.Count : null
            }).ToList();
        }

        /// <summary>Saves a carrier's ZPL label in the label folder, named by its tracking number.</summary>
        internal static void SaveLabel(string labelFolder, string trackingNumber, byte[] label)
        {
            Directory.CreateDirectory(labelFolder);
            string fileStem = Path.GetInvalidFileNameChars().Aggregate(trackingNumber ?? Guid.NewGuid().ToString("N"), (name, c) => name.Replace(c, '_'));
            File.WriteAllBytes(Path.Combine(labelFolder, fileStem + ".zpl"), label);
        }
    }
}
