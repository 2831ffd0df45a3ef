using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Stubs.PurolatorC;
using EvlaVia.Tests.Configuration;
using EvlaVia.WPF.UserControls.Windows.Carriers.PurolatorC;
using Xunit;

namespace EvlaVia.Tests.PurolatorC
{
    // What the PurolatorC ship window does on Ship & Print, without the window: its view model maps the ship
    // request, ships it with the PurolatorC carrier options, and makes the ship result. It runs in an app domain
    // whose app.config points PurolatorCApiUrl at the stand-in, as the program's app.config would.
    [Collection("Config")]
    public class PurolatorCShipWindowTests
    {
        [Fact]
        public void ShipAndPrint_ShipsTheRequestsParcelsAndPutsTheirPinsInTheShipResult()
        {
            using (var stub = new PurolatorCStub("key", "secret", "1234567"))
            {
                string configFile = Path.GetTempFileName();
                File.WriteAllText(configFile, "<?xml version=\"1.0\"?><configuration><appSettings><add key=\"PurolatorCApiUrl\" value=\""
                    + stub.Start().BaseUrl + "api/v1\" /></appSettings></configuration>");
                AppDomain domain;
                lock (Carriers.CarrierTestData.DomainCreation) domain = AppDomain.CreateDomain("PurolatorC", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = configFile });
                try
                {
                    domain.DoCallBack(ShipAndPrint);
                    var result = (string[])domain.GetData("result");

                    Assert.Equal("True", result[0]);
                    Assert.Equal(result[1], result[2]);
                    Assert.Equal(result[3], result[4]);
                    Assert.StartsWith("^XA", result[5]);
                    Assert.Contains(result[4], result[5]);
                    Assert.Equal("KG", result[6]);
                }
                finally
                {
                    AppDomain.Unload(domain);
                    File.Delete(configFile);
                }
            }
        }

        private static void ShipAndPrint()
        {
            EvlaViaDbFixture.NewDatabase();
            Config.SystemSetup.CarrierOptions.PurolatorC.ApiKey = "key";
            Config.SystemSetup.CarrierOptions.PurolatorC.Password = "secret";
            Config.SystemSetup.CarrierOptions.PurolatorC.UserToken = "token";
            Config.SystemSetup.CarrierOptions.PurolatorC.LabelFormat = "ZPL";
            Config.SystemSetup.CarrierOptions.PurolatorC.PackageUom = "KG & CM";
            var shipRequest = new ShipRequest
            {
                ShipFrom = new SLShipFrom { Company = "EvlaVia Demo", Address1 = "1 Front St", City = "Toronto", StateProvinceCounty = "ON", PostalCode = "M5J2N1", CountryCodeIso = "CA" },
                ShipTo = new ShipTo { Company = "Customer", Address1 = "5 Rue Main", City = "Montreal", StateProvinceCounty = "QC", PostalCode = "H3B1A1", CountryCodeIso = "CA" },
                ShipmentInformation = new ShipmentInformation { ShipDate = DateTime.Today.ToString("MM/dd/yyyy"), ServiceCode = "GND", FreightPayTerms = "Sender", NumberOfParcels = 2, ParentOrderId = "000123" },
                Parcels = new List<Parcel> { new Parcel { ParActualWeight = 3, Length = 30, Width = 20, Height = 10 }, new Parcel { ParActualWeight = 7 } }
            };

            var viewModel = new EvlaViaConfigurationViewModel(shipRequest);
            var response = viewModel.ShipAndPrintRequest();
            foreach (var package in response.ShipPackageResponse)
            {
                viewModel.UpdateParcelTrackingNumber(package.SequenceNumber, package.TrackingNumber);
            }
            var shipResult = viewModel.MapShipResult();

            AppDomain.CurrentDomain.SetData("result", new[]
            {
                response.IsSuccess.ToString(), response.MasterTrackingNumber, shipResult.Parcels[0].TrackingNumber,
                response.ShipPackageResponse[1].TrackingNumber, shipResult.Parcels[1].TrackingNumber,
                Encoding.ASCII.GetString(response.ShipPackageResponse[1].ShippingLabel), viewModel.Configuration.Parcel[1].WeightUnit
            });
        }
    }
}
