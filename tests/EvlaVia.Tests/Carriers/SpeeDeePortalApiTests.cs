using System;
using System.Collections.Generic;
using System.Linq;
using EvlaVia.CarrierApi.Common.Enums;
using EvlaVia.CarrierApi.SpeeDeePortal;
using EvlaVia.CarrierApi.SpeeDeePortal.Models;
using EvlaVia.Stubs;
using EvlaVia.Stubs.Carriers.SpeeDeePortal;
using Xunit;

namespace EvlaVia.Tests.Carriers
{
    public class SpeeDeePortalApiTests : IDisposable
    {
        private readonly StubServer stub = new SpeeDeePortalStub("shipper", "pw").Start();

        public void Dispose() => stub.Dispose();

        private SpeeDeePortalApi Api(string password = "pw") =>
            new SpeeDeePortalApi("shipper", password, Mode.Demo, stub.BaseUrl + "integration");

        private static SpeeDeePortalOrderRequest Order(string dropoffPostalCode = "63101") => new SpeeDeePortalOrderRequest
        {
            PickupAddress = new SpeeDeePortalAddress { Company = "Warehouse", AddressLine1 = "1 Dock St", City = "Madison", StateProvince = "WI", PostalCode = "53703" },
            DropoffAddress = new SpeeDeePortalAddress { Company = "Customer", AddressLine1 = "9 Main St", City = "St. Louis", StateProvince = "MO", PostalCode = dropoffPostalCode },
            ServiceLevelId = SpeeDeePortalEndpoints.ServiceLevelParcel,
            ExtraFees = new List<SpeeDeePortalExtraFee> { new SpeeDeePortalExtraFee { ExtraFeeId = SpeeDeePortalEndpoints.FeeDirectSignature } },
            Items = new List<SpeeDeePortalItem>
            {
                new SpeeDeePortalItem { ParcelTypeId = SpeeDeePortalEndpoints.ParcelBox, Weight = 4.256, Length = 10, Width = 8, Height = 6 },
                new SpeeDeePortalItem { ParcelTypeId = SpeeDeePortalEndpoints.ParcelBox, Weight = 12, Length = 14, Width = 12, Height = 10 }
            }
        };

        [Fact]
        public void ValidateCredentials_TellsGoodFromRejectedPassword()
        {
            Assert.True(Api().ValidateCredentials(out var ok));
            Assert.Equal("Connection successful.", ok);

            Assert.False(Api("wrong").ValidateCredentials(out var refused));
            Assert.Equal("SpeeDee rejected the username or password.", refused);
        }

        [Fact]
        public void GetQuote_SumsTheChargesIncludingTheExtraFee()
        {
            var quote = Api().GetQuote(Order());

            Assert.True(quote.IsSuccess, quote.ErrorText);
            Assert.Contains(quote.Charges, c => c.Name == SpeeDeePortalEndpoints.FeeDirectSignature);
            Assert.Equal(Math.Round(quote.Charges.Sum(c => c.Price), 2), quote.Total);
            Assert.True(quote.Total > 0);
        }

        [Fact]
        public void GetQuote_EmptyPostalCode_GivesTheFieldKeyedError()
        {
            var quote = Api().GetQuote(Order(dropoffPostalCode: ""));

            Assert.False(quote.IsSuccess);
            var error = Assert.Single(quote.Errors);
            Assert.Equal("dropoffAddress", error.Code);
            Assert.Contains("postalCode", error.Description);
        }

        [Fact]
        public void CreateOrder_ThenTrackingNumbersLabelsStatusAndCancel()
        {
            var api = Api();
            var created = api.CreateOrder(Order());
            Assert.Equal(SpeeDeePortalCreateOutcome.Created, created.Outcome);
            Assert.True(created.IsSuccess, created.ErrorText);

            var items = api.WaitForTrackingNumbers(created.OrderId, 2, sleep: _ => { });
            Assert.True(items.IsSuccess, items.ErrorText);
            Assert.Equal(new[] { 1, 2 }, items.Items.Select(i => i.ItemNumber));
            Assert.DoesNotContain(items.Items, i => SpeeDeePortalApi.IsTemporaryBarcode(i.Barcode));

            Assert.True(api.WaitForOrderReady(created.OrderId, DateTime.UtcNow, minimumWaitSeconds: 0, sleep: _ => { }).IsSuccess);

            var order = api.GetOrder(created.OrderId);
            Assert.True(order.IsSuccess, order.ErrorText);
            Assert.Equal(2, order.Order.NumberOfPieces);

            var labels = api.GetLabels(created.OrderId);
            Assert.True(labels.IsSuccess, labels.ErrorText);
            Assert.Equal(items.Items.Select(i => i.Barcode), labels.Labels.Select(l => l.ItemBarcode));
            Assert.All(labels.Labels, l => Assert.Equal(0x89, l.LabelBytes[0]));

            Assert.Equal("NEW", api.GetStatus(created.OrderId));
            Assert.True(api.CancelOrder(created.OrderId).IsSuccess);
            Assert.Null(api.GetStatus(created.OrderId));

            var again = api.CancelOrder(created.OrderId);
            Assert.False(again.IsSuccess);
            Assert.Contains("not found", again.Exception);
        }

        [Fact]
        public void CreateOrder_HostRefusingTheConnection_IsRefusedNotUnknown()
        {
            var url = stub.BaseUrl;
            stub.Dispose();

            var created = new SpeeDeePortalApi("shipper", "pw", Mode.Demo, url).CreateOrder(Order());

            Assert.Equal(SpeeDeePortalCreateOutcome.Refused, created.Outcome);
            Assert.Null(created.OrderId);
            Assert.Equal("NETWORK", created.Errors.Single().Code);
        }
    }
}
