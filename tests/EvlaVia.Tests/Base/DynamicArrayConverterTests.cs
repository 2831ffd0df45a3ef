using System.Collections.Generic;
using EvlaVia.Common.JsonConverters;
using Newtonsoft.Json;
using Xunit;

namespace EvlaVia.Tests.Base
{
    public class DynamicArrayConverterTests
    {
        public class PackageResult
        {
            public string TrackingNumber { get; set; }
        }

        public class ShipmentResults
        {
            [JsonConverter(typeof(DynamicArrayConverter<PackageResult>))]
            public List<PackageResult> PackageResults { get; set; }
        }

        // Carrier replies give one package as an object and several as an array.
        [Fact]
        public void OneObjectOrAnArrayReadsAsAList()
        {
            var one = JsonConvert.DeserializeObject<ShipmentResults>("{\"PackageResults\":{\"TrackingNumber\":\"1Z1\"}}");
            var two = JsonConvert.DeserializeObject<ShipmentResults>("{\"PackageResults\":[{\"TrackingNumber\":\"1Z1\"},{\"TrackingNumber\":\"1Z2\"}]}");

            Assert.Equal(new[] { "1Z1" }, one.PackageResults.ConvertAll(p => p.TrackingNumber));
            Assert.Equal(new[] { "1Z1", "1Z2" }, two.PackageResults.ConvertAll(p => p.TrackingNumber));
        }
    }
}
