using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Authentication;
using EVMETEC.Clients.Interactive.V2;
using EVMETEC.UI.Service.Model.Interactive.V2;
using EvlaVia.Prinetra.Library.API.InteractiveAPI;
using EvlaVia.Stubs.Evmetec;
using Xunit;

namespace EvlaVia.Tests.Evmetec
{
    public class InteractiveRestClientTests
    {
        // EvlaVia.Prinetra.Library's InteractiveApiHelper.UpdateWindow, with the window P21CloudResultsReporter fills for a pick ticket.
        private static void UpdateShippingWindow(string url, string user, string password, string pickTicketNo, params (string Tab, string Field, string Value, bool Append)[] changes)
        {
            var window = new InteractiveWindow { WindowName = "Shipping", TabName = "Shipment", KeyFieldName = "pick_ticket_no", KeyFieldValue = pickTicketNo };
            window.Changes.AddRange(changes.Select(c => new ChangeData { TabName = c.Tab, FieldName = c.Field, FieldValue = c.Value, IsAppendValue = c.Append }));
            InteractiveApiHelper.UpdateWindow(url, user, password, window);
        }

        private static Dictionary<string, string> ReadTab(Window window, string tab)
        {
            window.SelectTab(tab);
            var data = window.GetState().Data[0];
            return data.Columns.Select((c, i) => (c, data.Data[0][i])).ToDictionary(f => f.c, f => f.Item2);
        }

        [Fact]
        public void PickTicketResultsAreWrittenToTheShippingWindow()
        {
            using (var stub = new EvmetecInteractiveStub("api", "pw"))
            {
                stub.Start();
                stub.AddRecord("Shipping", "Shipment", new Dictionary<string, string> { ["pick_ticket_no"] = "1001", ["tracking_no"] = "", ["instructions"] = "Dock 4" });

                UpdateShippingWindow(stub.BaseUrl, "api", "pw", "1001",
                    ("Shipment", "tracking_no", "1Z999", false),
                    ("Shipment", "instructions", "Shipped via UPS", true),
                    ("Shipment", "create_invoice", "true", false),
                    ("Out Freight", "freight_out", "12.50", false));

                var client = new InteractiveRestClient(stub.BaseUrl, "api", "pw");
                client.StartSession();
                var window = client.OpenWindow("Shipping");
                Assert.Equal(ResultStatus.Success, window.ChangeData("Shipment", "pick_ticket_no", "1001").Status);
                var shipment = ReadTab(window, "Shipment");
                Assert.Equal("1Z999", shipment["tracking_no"]);
                Assert.Equal("Dock 4" + Environment.NewLine + "Shipped via UPS", shipment["instructions"]);
                Assert.Equal("true", shipment["create_invoice"]);
                Assert.Equal("12.50", ReadTab(window, "Out Freight")["freight_out"]);
                window.Close();
                client.EndSession();
            }
        }

        [Fact]
        public void RefusedLoginThrowsBeforeAnyWindowOpens()
        {
            using (var stub = new EvmetecInteractiveStub("api", "pw"))
            {
                stub.Start();
                var ex = Assert.Throws<AuthenticationException>(() => UpdateShippingWindow(stub.BaseUrl, "api", "wrong", "1001"));
                Assert.Contains("Invalid user name or password", ex.Message);
            }
        }
    }
}
