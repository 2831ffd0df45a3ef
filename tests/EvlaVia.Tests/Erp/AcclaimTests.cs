using System;
using System.IO;
using System.Windows.Threading;
using EvlaVia.Acclaim.Library.Results;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Tests.Configuration;
using Xunit;

namespace EvlaVia.Tests.Erp
{
    [Collection("Config")]
    public class AcclaimTests
    {
        [Fact]
        public void ReporterWritesTheAixFileOfEachShipment()
        {
            EvlaViaDbFixture.NewDatabase();
            var processing = Config.ERP.Acclaim.OrderOptions.OrderProcessing;
            processing.PostShipmentProcessing.ShippingInstruction1 = "Static Values.Deliver to the loading dock at the rear";
            processing.PostShipmentProcessing.ShippingInstruction2 = "EvlaVia.ShipRequest.ShipTo.Company";
            processing.NotepadProcessing.Notepad1DisplayArea = "Static Values.S";
            processing.NotepadProcessing.Notepad1Topic = "Static Values.Freight";
            processing.NotepadProcessing.Notepad1Text = "Static Values.Shipped by EvlaVia";
            var shipRequest = new ShipRequest { ShipTo = new ShipTo { Company = "Acme" } };
            shipRequest.Orders.Add(new Order { OrderId = "4711-2", ErpFreightCharge = 12.5 });
            var aixFile = AppDomain.CurrentDomain.BaseDirectory + @"AIX\4711-2.txt";
            if (File.Exists(aixFile)) File.Delete(aixFile);

            // The file is written first; the report then stops at the wait window or the blank AIX server.
            Record.Exception(() => new AcclaimResultsReporter().ReportResults(shipRequest, new ShipResult(), Dispatcher.CurrentDispatcher));

            Assert.Equal(new[] { "4711|2|1|N|12.50|Deliver to the loading dock at|Acme", "4711|2|2|S|Freight|Shipped by EvlaVia", "" },
                File.ReadAllText(aixFile).Split(new[] { Environment.NewLine }, StringSplitOptions.None));
        }
    }
}
