using System.Collections.Generic;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using static EvlaVia.Configuration.Config;
using EvlaVia.CarrierApi.Common.Models;
using EvlaVia.CarrierApi.PurolatorC;
using EvlaVia.CarrierApi.PurolatorC.ShipWebReference;
using System;
using EvlaVia.Common;
using EvlaVia.Common.Enums;

namespace EvlaVia.WPF.UserControls.Windows.Carriers.PurolatorC
{
    public static class PurolatorSampleDataFactory
    {
        public static ConfigurationData MapDefaultConfiguration(ShipRequest shipRequest)
        {
            return new ConfigurationData
            {
                ShipmentInformation = MapDefaultShipmentInformation(shipRequest.ShipmentInformation),
                ShipFrom = MapDefaultShipFrom(shipRequest.ShipFrom),
                ShipTo = MapDefaultShipTo(shipRequest.ShipTo),
                Parcel = MapDefaultParcel(shipRequest.Parcels),
                FromOnLabelAddress = new ShipFromModel(),
                ShipReturn = MapDefaultShipReturn()
            };
        }

        private static PurolatorShipmentInformationModel MapDefaultShipmentInformation(ShipmentInformation shipmentInformation)
        {
            DateTime.TryParse(shipmentInformation.ShipDate, out DateTime dt);

            return new PurolatorShipmentInformationModel()
            {
                ShipDateTime = dt.Equals(DateTime.MinValue) ? DateTime.Now : dt,
                ServiceType = MapDefaultService(shipmentInformation.ServiceCode),
                ServiceCode = shipmentInformation.ServiceCode,
                FreightPaymentAccount = shipmentInformation.FreightPayAccount,
                FreightPaymentType = (FreightPaymentType)(Enum.TryParse(shipmentInformation.FreightPayTerms, out FreightPayTerms terms) ? terms : FreightPayTerms.Sender),
                NumberOfParcels = shipmentInformation.NumberOfParcels.Value,
                IsSaturdayDelStr = shipmentInformation.IsSaturdayDel,
                IsSaturdayPickupStr = shipmentInformation.IsSaturdayPickup,
                ConfirmationType = shipmentInformation.IsDelConfirmAdultSig ? "AdultSignatureRequired" : shipmentInformation.IsDelConfirmSig ? "SignatureRequired" : "None",
                LabelOutputType = SystemSetup.CarrierOptions.PurolatorC.LabelFormat,
                SystemPrinterType = SystemSetup.CarrierOptions.PurolatorC.LabelPrinter,
                CurrencyCode = "CAD",
                SalesOrderNumber = shipmentInformation.ParentOrderId.TrimStart('0'),
                PurchaseOrderNumber = shipmentInformation.ParentPoNumber1
            };
        }

        private static ShipFromModel MapDefaultShipFrom(SLShipFrom shipFrom)
        {
            return new ShipFromModel()
            {
                Company = shipFrom.Company,
                Attention = shipFrom.Attention,
                Address1 = shipFrom.Address1,
                Address2 = shipFrom.Address2,
                City = shipFrom.City,
                StateProvinceCounty = shipFrom.StateProvinceCounty,
                CountryCodeIso = shipFrom.CountryCodeIso,
                CountryName = shipFrom.CountryName,
                PostalCode = shipFrom.PostalCode,
                Telephone = shipFrom.Telephone
            };
        }

        private static ShipToModel MapDefaultShipTo(ShipTo shipTo)
        {
            return new ShipToModel()
            {
                Company = shipTo.Company,
                Attention = shipTo.Attention,
                Address1 = shipTo.Address1,
                Address2 = shipTo.Address2,
                City = shipTo.City,
                StateProvinceCounty = shipTo.StateProvinceCounty,
                CountryCodeIso = shipTo.CountryCodeIso,
                CountryName = shipTo.CountryName,
                PostalCode = shipTo.PostalCode,
                Telephone = shipTo.Telephone
            };
        }

        private static List<ParcelModel> MapDefaultParcel(List<Parcel> parcels)
        {
            int i = 1;
            var list = new List<ParcelModel>();
            foreach (var item in parcels)
            {
                list.Add(new ParcelModel()
                {
                    SequenceNumber = (i++).ToString(),
                    ParActualWeight = item.ParActualWeight,
                    WeightUnit = MapDefaultUom(SystemSetup.CarrierOptions.PurolatorC.PackageUom, true),
                    Length = item.Length,
                    Width = item.Width,
                    Height = item.Height,
                    DimensionUnit = MapDefaultUom(SystemSetup.CarrierOptions.PurolatorC.PackageUom, false),
                    Packaging = "BOX",
                    IsAdditionalHandling = item.IsAddHandlingCharges,
                    Reference1 = item.Reference1,
                    Reference2 = item.Reference2,
                });
            }
            return list;
        }

        private static string MapDefaultUom(string defaultUom, bool isTypeWgt)
        {
            switch (defaultUom)
            {
                case "LB & IN":
                    {
                        if (isTypeWgt)
                            return "LB";
                        else
                            return "IN";
                    }
                default:
                    {
                        if (isTypeWgt)
                            return "KG";
                        else
                            return "CM";
                    }
            }
        }

        private static ShipReturnModel MapDefaultShipReturn()
        {
            return new ShipReturnModel()
            {
                IsReturnShip = false,
                ReturnShipmentAddress = new ShipFromModel(),
                ReturnShipmentInformation = new PurolatorShipmentInformationModel(),
            };
        }

        private static string MapDefaultService(string serviceCode)
        {
            switch (serviceCode)
            {
                case "9AM": return "PurolatorExpress9AM";
                case "1030": return "PurolatorExpress10:30AM";
                case "12PM": return "PurolatorExpress12PM";
                case "AIR": return "PurolatorExpress";
                case "EAIR": return "PurolatorExpressEvening";
                case "G9AM": return "PurolatorGround9AM";
                case "G103": return "PurolatorGround10:30AM";
                case "GND": return "PurolatorGround";
            }
            return "PurolatorGround";
        }
    }

    /// <summary>
    /// Model to host the backed sample configuration data in the MVVM data bind.
    /// </summary>
    public class ConfigurationData
    {
        public PurolatorShipmentInformationModel ShipmentInformation { get; set; }
        public ShipFromModel ShipFrom { get; set; }
        public ShipToModel ShipTo { get; set; }
        public List<ParcelModel> Parcel { get; set; }
        public ShipFromModel FromOnLabelAddress { get; set; }
        public ShipReturnModel ShipReturn { get; set; }
    }
}
