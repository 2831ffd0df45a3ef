using System;
using System.Collections.Generic;
using System.Linq;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Models.Pack.Requests;
using EvlaVia.Configuration.Models.Pack.Responses;
using EvlaVia.Configuration.Repository;
using EvlaVia.Library.Services.PackingIntegration.EvlaViaPack.Controllers;
using EvlaVia.Prinetra.Library.API.Models;
using EvlaVia.Stubs.P21Cloud;
using EvlaVia.Tests.Configuration;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace EvlaVia.Tests.Library
{
    [Collection("Config")]
    public class PackConsolidateTests
    {
        [Fact]
        public void ConsolidateOrdersLoadsEachOrderFromTheErpAndReportsTheRefusedOnes()
        {
            using (var stub = new P21CloudStub("api", "pw"))
            {
                stub.Start();
                EvlaViaDbFixture.NewDatabase();
                new ERPDataSourceRepository().Insert(new ERPDataSource { IsPrimary = true, DataSourceType = 1, ApiHost = stub.BaseUrl, ApiUsername = "api", ApiPassword = "pw" });
                Config.ERP.P21Cloud.ApiAuthMode = P21ApiAuthMode.ApiUserLogin;
                Config.ERP.P21Cloud.IsAPIsOnly = true;
                Config.License.ERPName = ERPName.P21Cloud.GetEnumDescription();
                P21CloudToken.ClearAccessToken();
                stub.AddRow("evmetec_view_oe_pick_ticket", new { company_id = "ACME", pick_ticket_no = 5001, order_no = "1001", location_id = 10, delete_flag = "N", pick_and_hold = "N" });
                stub.AddRow("evmetec_view_oe_pick_ticket", new { company_id = "ACME", pick_ticket_no = 5003, order_no = "1002", location_id = 10, delete_flag = "N", pick_and_hold = "N" });
                stub.AddRow("evmetec_view_oe_pick_ticket", new { company_id = "ACME", pick_ticket_no = 5004, order_no = "1001", location_id = 10, delete_flag = "N", pick_and_hold = "N" });
                stub.Resources["api/sales/orders/1001"] = JObject.FromObject(new OrderHeader { OrderNo = "1001", CompanyId = "ACME", CustomerId = 123, ShipToAddress1 = "1 Main Street" });
                stub.Resources["api/sales/orders/1002"] = JObject.FromObject(new OrderHeader { OrderNo = "1002", CompanyId = "ACME", CustomerId = 123, ShipToAddress1 = "9 Elm Road" });
                stub.Resources["api/entity/customers/ACME_123"] = JObject.FromObject(new CustomerEntity { CompanyId = "ACME", CustomerId = 123 });
                var request = new ConsolidateRequest { RootOrderNumber = "5001", OrderNumbers = new List<string> { "5003", "5004" } };

                string json = ConsolidateController.ConsolidateOrders(JsonConvert.SerializeObject(request), new PackUserSession { Id = 1, UserName = "packer" }, "ConsolidateOrders", DateTime.UtcNow);

                var response = JsonConvert.DeserializeObject<ConsolidateOrdersResponse>(json);
                Assert.Equal(new[] { "5001", "5004" }, response.Orders.Values.Select(o => o.OrderNumber));
                Assert.True(response.IsError);
                Assert.Equal("Order Ship To ID doesn't match with parent order", response.ErrorMessages["5003"]);
            }
        }
    }
}
