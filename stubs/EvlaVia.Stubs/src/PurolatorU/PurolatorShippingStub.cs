// Stand-in for the Purolator ShippingServicesV3 SOAP web service (document/literal, SOAP 1.1) that the PurolatorU
// writer and reader call through EvlaVia.Library.PurolatorService.Live/Sandbox: AddOrder, AddLTLOrder, GetOrderStatus.
// It checks the credentials (user, password and one of the client ids of the account: message number 1 when they do
// not match) and the ship-to postal code, keeps the orders it added, gives each package a tracking number and prices
// it from the ship method, and answers an order's status from what it keeps (status 0 success, 2 failed).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading;
using System.Xml.Linq;

namespace EvlaVia.Stubs.PurolatorU
{
    public class PurolatorShippingStub : StubServer
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Ns = "http://PurolatorServices.com/";

        // ship method -> charge a package
        private static readonly Dictionary<string, decimal> Charges = new Dictionary<string, decimal>
        {
            { "GROUND", 14.25m }, { "EXPRESS", 27.80m }, { "FASTEST", 41.10m }, { "MOST ECONOMICAL", 11.40m }, { "LTL", 96.00m },
        };

        private static long tracking = DateTime.UtcNow.Ticks % 1000000000;

        private readonly string userName;
        private readonly string password;
        private readonly string[] clientIds;
        private readonly ConcurrentDictionary<string, XElement> orders = new ConcurrentDictionary<string, XElement>();

        public PurolatorShippingStub(string userName = "purolator-user", string password = "purolator-password", params string[] clientIds)
        {
            this.userName = userName;
            this.password = password;
            this.clientIds = clientIds.Length > 0 ? clientIds : new[] { "purolator-client" };
        }

        protected override void Handle(HttpListenerContext ctx, string body)
        {
            var operation = XDocument.Parse(body).Root.Element(Soap + "Body").Elements().First();
            XElement result;
            switch (operation.Name.LocalName)
            {
                case "AddOrder":
                case "AddLTLOrder":
                    result = AddOrder(operation.Element(Ns + "request"));
                    break;
                case "GetOrderStatus":
                    result = GetOrderStatus(operation.Element(Ns + "credentials"), (string)operation.Element(Ns + "orderNumber"));
                    break;
                default:
                    Reply(ctx, 500, "text/xml; charset=utf-8", new XDocument(Envelope(new XElement(Soap + "Fault",
                        new XElement("faultcode", "soap:Client"), new XElement("faultstring", "Unknown operation " + operation.Name.LocalName)))).ToString());
                    return;
            }
            result.Name = Ns + operation.Name.LocalName + "Result";
            Reply(ctx, 200, "text/xml; charset=utf-8", new XDocument(Envelope(new XElement(Ns + operation.Name.LocalName + "Response", result))).ToString());
        }

        private static XElement Envelope(XElement content) =>
            new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap.NamespaceName), new XElement(Soap + "Body", content));

        private bool IsAccount(XElement credentials) =>
            credentials != null && (string)credentials.Element(Ns + "UserName") == userName && (string)credentials.Element(Ns + "Password") == password
            && clientIds.Contains((string)credentials.Element(Ns + "ClientID"));

        private static XElement Failed(int number, string message) =>
            new XElement(Ns + "Result", new XElement(Ns + "Status", 2),
                new XElement(Ns + "Messages", new XElement(Ns + "ResponseMessage", new XElement(Ns + "Number", number), new XElement(Ns + "Message", message))));

        private XElement AddOrder(XElement request)
        {
            if (!IsAccount(request.Element(Ns + "Credentials")))
            {
                return Failed(1, "Invalid user name, password or client id.");
            }
            string orderNumber = (string)request.Element(Ns + "OrderNumber");
            string shipMethod = (string)request.Element(Ns + "ShipMethod");
            var packages = request.Element(Ns + "Packages")?.Elements().ToList() ?? new List<XElement>();
            if (string.IsNullOrWhiteSpace((string)request.Element(Ns + "ShipToAddress")?.Element(Ns + "PostalCode")))
            {
                return Failed(3, "The ship-to address has no postal code.");
            }
            if (!Charges.ContainsKey(shipMethod ?? "") || packages.Count == 0)
            {
                return Failed(4, $"Order {orderNumber}: ship method '{shipMethod}' with {packages.Count} packages cannot be shipped.");
            }
            if (orders.ContainsKey(orderNumber))
            {
                return Failed(5, $"Order {orderNumber} exists already.");
            }

            decimal charge = Charges[shipMethod];
            var order = new XElement(Ns + "Result",
                new XElement(Ns + "Status", 0),
                new XElement(Ns + "Messages", new XElement(Ns + "ResponseMessage", new XElement(Ns + "Number", 0), new XElement(Ns + "Message", $"Order {orderNumber} added."))),
                new XElement(Ns + "Packages", packages.Select(package => new XElement(Ns + "ResponsePackage",
                    new XElement(Ns + "PackageID", (string)package.Element(Ns + "PackageID")),
                    new XElement(Ns + "TrackingNumber", "3290" + Interlocked.Increment(ref tracking).ToString("D9")),
                    new XElement(Ns + "ShippingCharge", charge.ToString(CultureInfo.InvariantCulture))))),
                new XElement(Ns + "TotalShipping", (charge * packages.Count).ToString(CultureInfo.InvariantCulture)),
                new XElement(Ns + "Rates", new XElement(Ns + "ResponseRate", new XElement(Ns + "ShipMethod", shipMethod))));
            orders[orderNumber] = order;
            return new XElement(order);
        }

        private XElement GetOrderStatus(XElement credentials, string orderNumber)
        {
            if (!IsAccount(credentials))
            {
                return Failed(1, "Invalid user name, password or client id.");
            }
            XElement order;
            return orders.TryGetValue(orderNumber ?? "", out order) ? new XElement(order) : Failed(2, $"Order {orderNumber} not found.");
        }
    }
}
