using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using EvlaVia.Brironix.Datasets;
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
}
