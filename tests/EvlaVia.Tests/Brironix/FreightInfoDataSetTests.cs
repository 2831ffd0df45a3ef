using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using EvlaVia.Brironix.Datasets;
using EvlaVia.Brironix.Library.API;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Stubs;
using EvlaVia.Tests.Configuration;
using Xunit;

namespace EvlaVia.Tests.Brironix
{
    public class FreightInfoDataSetTests
    {
        private static readonly (string, object)[] Key =
            { ("Company", "EPIC"), ("MasterpackPackID", 0), ("PackID", 7), ("OrderNum", "5001"), ("OrderLineNum", 1), ("OrderRelNum", 2) };

        private static FreightInfoRequestDataSet Message()
        {
            var ds = new FreightInfoRequestDataSet();
            var line = (FreightInfoRequestDataSet.OrderLineRow)ds.OrderLine.NewRow();
            foreach (var (column, value) in Key) line[column] = value;
            ds.OrderLine.Rows.Add(line);
            var coo = ds.COO.NewCOORow();
            foreach (var (column, value) in Key) coo[column] = value;
            coo.OrigCountry = 840;
            ds.COO.Rows.Add(coo);
            return ds;
        }

        [Fact]
        public void RequestMessageReadsBackAsTheWorkstationDeserializesIt()
        {
            string xml = Message().GetXml();

            FreightInfoRequestDataSet request;
            using (var stream = new MemoryStream(new UTF8Encoding().GetBytes(xml)))
                request = (FreightInfoRequestDataSet)new XmlSerializer(typeof(FreightInfoRequestDataSet)).Deserialize(stream);

            var line = request.OrderLine.Single();
            Assert.Equal(2, request.OrderLine.FirstOrDefault()?.OrderRelNum);
            Assert.Equal(840, line.GetCOORows().Single().OrigCountry);
            Assert.Empty(line.GetKitComponentRows());
        }

        [Fact]
        public void ResponseMessageSerializesTheTrackingRows()
        {
            var ds = new FreightInfoResponseDataSet();
            var tracking = ds.FreightCartonResponseTracking.NewFreightCartonResponseTrackingRow();
            tracking.PackID = 7; tracking.CaseNum = ""; tracking.ShipmentType = "SALES";
            tracking.TrackingNumber = "1Z999"; tracking.PublishedFreightAmt = 12.5m; tracking.DiscountFreightAmt = 10m;
            ds.FreightCartonResponseTracking.Rows.Add(tracking);

            var writer = new StringWriter();
            new XmlSerializer(typeof(FreightInfoResponseDataSet)).Serialize(writer, ds);

            var back = (FreightInfoResponseDataSet)new XmlSerializer(typeof(FreightInfoResponseDataSet)).Deserialize(new StringReader(writer.ToString()));
            Assert.Equal("1Z999", back.FreightCartonResponseTracking.Single().TrackingNumber);
        }
    }

    [Collection("Config")]
    public class DiscountHelperTests
    {
        // The Brironix PriceCheck function answers success = 1 with one partnum~prodcode~discprice result per order line.
        private class PriceCheckStub : StubServer
        {
            protected override void Handle(HttpListenerContext ctx, string body) =>
                ReplyJson(ctx, 200, new { success = 1, errorMsg = "", results = "BOLT~P1~8.50" });
        }

        [Fact]
        public void SuccessfulPriceCheckSetsTheLinesDiscountPrice()
        {
            using (var stub = new PriceCheckStub().Start())
            {
                EvlaViaDbFixture.NewDatabase();
                new ERPDataSourceRepository().Insert(new ERPDataSource { IsPrimary = true, DataSourceType = 1, ApiHost = stub.BaseUrl, AppServer = "app", ApiCompany = "EPIC", ApiUsername = "api", ApiPassword = "pw" });
                var detail = new OrderDetail { PartNumber = "BOLT", ShipQty = "2", ItemPrice = 10m,
                    ERPEntities = new List<EvlaViaEntity> { new EvlaViaEntity { EntityName = "OrderDtl", EntityObject = new Dictionary<string, object> { ["ProdCode"] = "P1" } } } };
                var order = new Order { OrderDetails = new List<OrderDetail> { detail } };
                order.ERPEntities.Add(new EvlaViaEntity { EntityName = "OrderHed", EntityObject = new Dictionary<string, object> { ["ShipToNum"] = "", ["DiscountPercent"] = "0" } });

                var helper = typeof(BrironixApiClient).Assembly.GetType("EvlaVia.Brironix.Library.Helpers.DiscountHelper");
                helper.GetMethod("CalculateDiscount", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Activator.CreateInstance(helper), new object[] { order });

                Assert.Equal(8.50m, detail.ItemDiscPrice);
            }
        }
    }
}
