using System.Collections.Generic;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Library.Transformers.Inbound.UPS;
using EvlaVia.Tests.Configuration;
using Xunit;

namespace EvlaVia.Tests.Library
{
    [Collection("Config")]
    public class TransformerTests
    {
        private static ShipRequest UpsRequest()
        {
            var shipRequest = new ShipRequest();
            shipRequest.InitializeObjects();
            shipRequest.Carrier = EvlaVia.Common.Enums.Carriers.UPS.ToString();
            shipRequest.IsInternational = true;
            shipRequest.CarrierService = new CarrierService();
            shipRequest.Parcels.Add(new Parcel { ParActualWeight = 4 });
            shipRequest.Orders.Add(new Order { OrderId = "SO-1001", OrderDetails = new List<OrderDetail> { new OrderDetail { PartNumber = "P-7", PartDesc = "Valve", ShipQty = "3", ItemUom = "EA", ItemPrice = 12.5m, CountryOfOrigin = "US", IsCommodity = true } } });
            return shipRequest;
        }

        [Fact]
        public void OrderBecomesAUpsShipRequestThroughTheCarrierTransformers()
        {
            EvlaViaDbFixture.NewDatabase();
            Config.Carrier.UPS.GeneralSetup.Accounts.IsFixedAlternateAccount = true;
            Config.Carrier.UPS.GeneralSetup.Accounts.AlternateAccount = "A1B2C3";
            Config.Carrier.UPS.GeneralSetup.AdditionalFields.IsFixedReference1 = true;
            Config.Carrier.UPS.GeneralSetup.AdditionalFields.Reference1 = "DOCK 4";
            Config.LoadSettings();
            var shipRequest = UpsRequest();

            new UpsGeneralTransformer().Transform(shipRequest);
            new UpsSpecialServicesTransformer().Transform(shipRequest);
            new UpsInternationalGoodTransformer().Transform(shipRequest);

            Assert.Equal("A1B2C3", shipRequest.ShipmentInformation.ShipperAccount);
            Assert.Equal("DOCK 4", shipRequest.ShipmentInformation.Reference1);
            Assert.Equal(UPSFreightPayTerms.SHP.ToString(), shipRequest.ShipmentInformation.CarrierFreightPayTerms);
            var good = Assert.Single(shipRequest.InternationalGoods);
            Assert.Equal("SO-1001", good.OrderId);
            Assert.Equal("P-7", good.PartNumber);
            Assert.Equal("Valve", good.DescOfGood);
            Assert.Equal("3", good.InvoiceCN22Units);
            Assert.Equal(12.5, good.InvoiceEEICN22UnitPrice);
        }

        [Fact]
        public void FedExAltIndirectSignatureRuleAsksFedExForAnIndirectSignature()
        {
            EvlaViaDbFixture.NewDatabase();
            Config.Carrier.FedEx.SpecialService.General.IndirectSignatureRequiredIf = "Static Values.True";
            var shipRequest = UpsRequest();

            new EvlaVia.Library.Transformers.Inbound.FedEx_EU.FedexEUSpecialServicesTransformer().Transform(shipRequest);

            Assert.Equal("2", shipRequest.ShipmentInformation.DelConfirmationOption);
        }

        [Fact]
        public void DomesticRequestGetsNoInternationalGoods()
        {
            EvlaViaDbFixture.NewDatabase();
            var shipRequest = UpsRequest();
            shipRequest.IsInternational = false;

            new UpsInternationalGoodTransformer().Transform(shipRequest);

            Assert.Empty(shipRequest.InternationalGoods);
        }
    }
}
