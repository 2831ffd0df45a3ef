// Start of the stand-ins for a manual run: EvlaVia.Stubs.exe NAME [PORT [SETTING...]]
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Stubs
{
    public static class Program
    {
        // One line a stand-in: its name on the command line, and how to make it.
        private static readonly Dictionary<string, Func<StubServer>> Servers = new Dictionary<string, Func<StubServer>>(StringComparer.OrdinalIgnoreCase)
        {
            { "Central", () => settings.Length < 3 ? new Central.EvlaViaCentralStub() : new Central.EvlaViaCentralStub(settings[0], settings[1], settings[2]) },
            { "PurolatorC", () => new PurolatorC.PurolatorCStub() },
            { "PurolatorU", () => new PurolatorU.PurolatorShippingStub() },
            { "Evmetec", () => new Evmetec.EvmetecInteractiveStub() },
            { "P21Cloud", () => new P21Cloud.P21CloudStub() },
            { "SytelineCloud", () => new SytelineCloud.SytelineCloudStub() },
            { "UPS", () => new Carriers.UPS.UpsStub() },
            { "FedEx", () => new Carriers.FedEx.FedExStub() },
            { "USPS", () => new Carriers.USPS.UspsStub() },
            { "DhlEcommerce", () => new Carriers.DhlEcommerce.DhlEcommerceStub() },
            { "Endicia", () => new Carriers.Endicia.EndiciaStub() },
            { "FirstMile", () => new Carriers.FirstMile.FirstMileStub() },
            { "SpeeDeePortal", () => new Carriers.SpeeDeePortal.SpeeDeePortalStub() },
            { "Banyan", () => new Banyan.BanyanStub() },
            { "FreightPOP", () => new FreightPOP.FreightPopStub() },
            { "Redwood", () => new Redwood.RedwoodStub() },
            { "SwanLeap", () => new SwanLeap.SwanLeapStub() },
        };

        // The settings after the port: Central takes the program's UPS host, UPS client id and UPS secret.
        private static string[] settings = new string[0];

        public static int Main(string[] args)
        {
            if (args.Length < 1 || !Servers.ContainsKey(args[0]))
            {
                Console.WriteLine("Usage: EvlaVia.Stubs.exe NAME [PORT [SETTING...]]; NAME is one of: " + string.Join(", ", Servers.Keys)
                    + "; Central takes UPSHOST UPSCLIENTID UPSSECRET after PORT");
                return 1;
            }
            settings = args.Skip(2).ToArray();
            using (var server = Servers[args[0]]().Start(args.Length > 1 ? int.Parse(args[1]) : 0))
            {
                Console.WriteLine($"{args[0]} stand-in listening on {server.BaseUrl}; press Enter to stop.");
                Console.ReadLine();
            }
            return 0;
        }
    }
}
