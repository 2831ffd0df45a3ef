// Stand-in for the FirstMile label web service (SOAP 1.1, basicHttpBinding, operation GetLabel): checks the
// user name, password and mailer id, prices the parcel from weight and zone, keeps the label (a PNG) with a
// tracking number in memory, and answers wrong requests with the errors list of the label response.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace EvlaVia.Stubs.Carriers.FirstMile
{
    public class FirstMileStub : CarrierStub
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Service = "http://tempuri.org/";
        private static readonly XNamespace Contracts = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl";
        private static readonly XNamespace Arrays = "http://schemas.microsoft.com/2003/10/Serialization/Arrays";

        private readonly string userName;
        private readonly string password;
        private readonly int mailerId;

        /// <summary>Labels made, by tracking number: ship-to postal code and postage.</summary>
        public ConcurrentDictionary<string, Tuple<string, decimal>> Labels { get; } = new ConcurrentDictionary<string, Tuple<string, decimal>>();

        public FirstMileStub(string userName = "firstmile", string password = "firstmile", int mailerId = 1001)
        {
            this.userName = userName;
            this.password = password;
            this.mailerId = mailerId;
        }

        private static string Value(XElement parent, params string[] path)
        {
            foreach (var name in path)
                parent = parent?.Elements().FirstOrDefault(e => e.Name.LocalName == name);
            return parent?.Value;
        }

        protected override void Handle(HttpListenerContext ctx, string body)
        {
            var action = (ctx.Request.Headers["SOAPAction"] ?? "").Trim('"');
            if (action != "http://tempuri.org/IDhlWebApi/GetLabel")
            {
                Reply(ctx, 500, "text/xml", new XDocument(new XElement(Soap + "Envelope", new XElement(Soap + "Body", new XElement(Soap + "Fault",
                    new XElement("faultcode", "s:Client"), new XElement("faultstring", "The operation " + action + " is not offered here."))))).ToString());
                return;
            }
            var request = XDocument.Parse(body).Descendants().First(e => e.Name.LocalName == "request");
            var errors = new XElement(Contracts + "Errors");
            if (Value(request, "UserCredentials", "Username") != userName || Value(request, "UserCredentials", "Password") != password || Value(request, "UserCredentials", "MailerId") != mailerId.ToString())
                errors.Add(new XElement(Arrays + "string", "Invalid user credentials."));
            var toPostal = Value(request, "ShipToAddress", "RegionCode");
            if (string.IsNullOrWhiteSpace(toPostal))
                errors.Add(new XElement(Arrays + "string", "ShipToAddress.RegionCode (postal code) is required."));
            var weight = ToDouble(Value(request, "WeightLbs"));
            if (weight <= 0)
                errors.Add(new XElement(Arrays + "string", "WeightLbs must be greater than 0."));

            var result = new XElement(Service + "GetLabelResult", new XAttribute(XNamespace.Xmlns + "a", Contracts.NamespaceName), new XAttribute(XNamespace.Xmlns + "b", Arrays.NamespaceName), errors);
            if (!errors.HasElements)
            {
                var trackingNumber = NextNumber("9200190", 15);
                var postage = Price(4.25m, 0.50m, weight, Zone(Value(request, "FromAddress", "RegionCode"), toPostal));
                Labels[trackingNumber] = Tuple.Create(toPostal, postage);
                result.Add(new XElement(Contracts + "LabelImage", Convert.ToBase64String(LabelPng("FIRSTMILE PARCEL", Value(request, "ShipToAddress", "CompanyName"), Value(request, "ShipToAddress", "City") + " " + toPostal, trackingNumber))),
                    new XElement(Contracts + "TrackingNumber", trackingNumber));
            }
            Reply(ctx, 200, "text/xml; charset=utf-8", new XDocument(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", Soap.NamespaceName),
                new XElement(Soap + "Body", new XElement(Service + "GetLabelResponse", result)))).ToString(SaveOptions.DisableFormatting));
        }
    }
}
