using System;
using System.Configuration;
using EvlaVia.Stubs;
using EvlaVia.CarrierApi.Common.Models;
using EvlaVia.Configuration.Entities;
using Xunit;

namespace EvlaVia.Tests.Carriers
{
    // The tests whose clients read their hosts from appSettings run alone, each in a new app domain that reads
    // this test assembly's App.config: under Mono the app domains other tests create with their own config file
    // can leave this domain's appSettings empty.
    [CollectionDefinition("Carrier hosts", DisableParallelization = true)]
    public class CarrierHostsCollection
    {
    }

    // Shared test data of the carrier tests, and the start of a stand-in where the test settings point its client.
    internal static class CarrierTestData
    {
        /// <summary>Mono's CreateDomain, called from the test runner's own domain by two tests at once, can fail (a
        /// NullReferenceException in AppDomain.DefaultDomain); the tests that make domains make them one at a time.</summary>
        public static readonly object DomainCreation = new object();

        /// <summary>Runs a test body (a lambda that captures nothing) in a new app domain with this assembly's App.config.</summary>
        /// <param name="shadowCopy">Loads the domain's assemblies from shadow copies. Mono adds to a new domain every assembly
        /// already loaded that the test assembly references (EvlaVia.UI among them), and Mono's WCF finds the contract of a
        /// configured endpoint by scanning the types of all the domain's assemblies, which fails on those that need WPF.</param>
        public static void InHostsDomain(CrossAppDomainDelegate body, bool shadowCopy = false)
        {
            var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile };
            if (shadowCopy) setup.ShadowCopyFiles = "true";
            // Not unloaded: under Mono, unloading a domain that has opened SQLite (EvlaViaDB) ends the test process.
            AppDomain domain;
            lock (DomainCreation) domain = AppDomain.CreateDomain("Carrier hosts", null, setup);
            domain.SetData("body", body);
            domain.DoCallBack(RunBody);
            var failure = (string)domain.GetData("failure");
            if (failure != null) Assert.Fail(failure);
        }

        // In the test's app domain: assertion exceptions do not cross app domains, their text does.
        private static void RunBody()
        {
            try
            {
                ((CrossAppDomainDelegate)AppDomain.CurrentDomain.GetData("body"))();
            }
            catch (Exception ex)
            {
                AppDomain.CurrentDomain.SetData("failure", ex.ToString());
            }
        }

        /// <summary>Starts a stand-in on the port of the host that the appSettings key (App.config) points the client at.</summary>
        public static StubServer StartAt(StubServer stub, string appSettingsKey) =>
            StartAt(stub, new Uri(ConfigurationManager.AppSettings[appSettingsKey]).Port);

        // The previous test's stand-in on the same port may take a moment to let it go.
        public static StubServer StartAt(StubServer stub, int port)
        {
            for (int attempt = 1; ; attempt++)
            {
                try
                {
                    return stub.Start(port);
                }
                catch (Exception) when (attempt < 20)
                {
                    System.Threading.Thread.Sleep(250);
                }
            }
        }

        /// <summary>The value of a page's hidden field (as the browser's script reads it), or null when the page has no such field.</summary>
        public static string HiddenField(string page, string id)
        {
            var field = System.Text.RegularExpressions.Regex.Match(page, "id=\"" + id + "\" value=\"([^\"]*)\"");
            return field.Success ? System.Net.WebUtility.HtmlDecode(field.Groups[1].Value) : null;
        }

        public static ShipFromModel From() => new ShipFromModel
        {
            Company = "EvlaVia Warehouse", Attention = "Shipping", Address1 = "1 Dock St", City = "Madison",
            StateProvinceCounty = "WI", PostalCode = "53703", CountryCodeIso = "US", Telephone = "6085550100", Email = "ship@example.com"
        };

        public static ShipToModel To(string postalCode = "63101", string company = "Customer Inc") => new ShipToModel
        {
            Company = company, Attention = "Receiving", Address1 = "9 Main St", City = "St. Louis",
            StateProvinceCounty = "MO", PostalCode = postalCode, CountryCodeIso = "US", Telephone = "3145550100"
        };

        public static ParcelModel Box(double pounds) => new ParcelModel { ParActualWeight = pounds, Length = 12, Width = 10, Height = 8, WeightUnit = "LB", DimensionUnit = "IN" };

        public static ShipRequest ShipRequestOf(double pounds)
        {
            var request = new ShipRequest();
            request.InitializeObjects();
            request.ShipFrom = new SLShipFrom { Company = "EvlaVia Warehouse", Attention = "Shipping", Address1 = "1 Dock St", City = "Madison", StateProvinceCounty = "WI", PostalCode = "53703", CountryName = "US", CountryCodeIso = "US", Telephone = "6085550100" };
            request.ShipTo = new ShipTo { Company = "Customer Inc", Attention = "Receiving", Address1 = "9 Main St", City = "St. Louis", StateProvinceCounty = "MO", PostalCode = "63101", CountryName = "US", CountryCodeIso = "US", Telephone = "3145550100", IsResidential = true };
            request.ShipmentInformation.MultiOrderId = "ORD" + Guid.NewGuid().ToString("N").Substring(0, 8);
            request.ShipmentInformation.DescOfGoods = "Parts";
            request.ShipmentInformation.ShipActualWeight = pounds;
            request.Parcels.Add(new Parcel { ParActualWeight = pounds, Length = 12, Width = 10, Height = 8 });
            return request;
        }
    }
}
