using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Models;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Mappers;
using EvlaVia.Helpers.Reports;
using EvlaVia.Library;
using EvlaVia.Stubs.Central;
using EvlaVia.Tests.Configuration;
using Xunit;

namespace EvlaVia.Tests.Library
{
    /// <summary>
    /// The documents the program queues after a shipment (ResultsReporter.GenerateSLCDocuments), rendered by EvlaVia.Helpers' ReportsHelper
    /// through the report engine stand-in; EvlaViaDB is an SQLite file.
    /// </summary>
    [Collection("Config")]
    public class CloseoutDocumentTests
    {
        // EvlaViaDB with the given documents, each of one packing-slip layout in a new folder that is also their target folder.
        private static string NewDatabaseWithDocuments(params CustomerReporting[] documents)
        {
            EvlaViaDbFixture.NewDatabase();
            EvlaViaAutoMapper.Configure();
            string folder = Path.Combine(Path.GetTempPath(), "evlavia-documents-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string layout = Path.Combine(folder, "PackingSlip.rdl");
            File.WriteAllText(layout,
                "<Report xmlns=\"http://schemas.microsoft.com/sqlserver/reporting/2016/01/reportdefinition\"><ReportParameters>" +
                "<ReportParameter Name=\"OrderId\"><DataType>String</DataType></ReportParameter>" +
                "<ReportParameter Name=\"Carrier\"><DataType>String</DataType></ReportParameter></ReportParameters></Report>");
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                foreach (var document in documents)
                {
                    document.Type = ReportType.SRS.ToString();
                    document.ReportPath = layout;
                    document.TargetFolder = folder;
                    document.DocumentIf = "Static Values.True";
                    document.ReportingType = SLCDocumentType.PACKINGSLIP.ToString();
                    document.NoOfCopies = 1;
                    document.PCId = 1;
                    context.CustomerReportings.Add(document);
                    context.SaveChanges();
                    context.DocumentParameters.Add(new DocumentParameter { CustomerReporting_Id = document.Id, ParameterName = "OrderId", MappedFieldName = "ParentOrderId", PCId = 1 });
                    context.DocumentParameters.Add(new DocumentParameter { CustomerReporting_Id = document.Id, ParameterName = "Carrier", MappedFieldName = "CarrierName", PCId = 1 });
                }
                context.SaveChanges();
            }
            Config.LoadSettings();
            return folder;
        }

        private static ShipRequest ShippedRequest() =>
            new ShipRequest { IsRunERPResultsReporter = false, SLCShipmentInformation = new SLCShipmentInformation { Id = 42, ParentOrderId = "SO-100", CarrierName = "UPS",
                SLCShipmentByOrders = new List<SLCShipmentByOrder> { new SLCShipmentByOrder { OrderId = "SO-100", ParentOrderId = "SO-100" } } } };

        [Fact]
        public void AfterAShipItsTransactionDocumentIsWrittenToItsTargetFolder_ItsCloseoutDocumentIsNot()
        {
            string folder = NewDatabaseWithDocuments(
                new CustomerReporting { ReportName = "Packing Slip", Output = ReportingOutput.Print.ToString(), TriggerEvent = TriggerEvent.Transaction.ToString(), OrderMethod = OrderMethod.Consolidated.ToString() },
                new CustomerReporting { ReportName = "Day's Packing List", Output = ReportingOutput.Print.ToString(), TriggerEvent = TriggerEvent.Closeout.ToString(), OrderMethod = OrderMethod.Consolidated.ToString() });
            int completed = DocumentJobQueue.Instance.CompletedCount, failed = DocumentJobQueue.Instance.FailedCount;

            Assert.Equal(new[] { "OrderId", "Carrier" }, new ReportsHelper().ReadReportParameters(ReportType.SRS, Path.Combine(folder, "PackingSlip.rdl")).Select(p => p.Name));
            new ResultsReporter().GenerateSLCDocuments(ShippedRequest(), new ShipResult());

            var pdf = Assert.Single(Directory.GetFiles(folder, "*.pdf"));
            Assert.StartsWith("Transaction_42_SO-100_Consolidated_", Path.GetFileName(pdf));
            string text = Encoding.ASCII.GetString(File.ReadAllBytes(pdf));
            Assert.StartsWith("%PDF-", text);
            Assert.Contains("(PackingSlip.rdl) Tj T* (OrderId: SO-100) Tj T* (Carrier: UPS) Tj", text);
            Assert.Equal(failed, DocumentJobQueue.Instance.FailedCount);
            Assert.True(DocumentJobQueue.Instance.CompletedCount >= completed + 2);
        }

        // The Documents page saves its "Email + PDF" choice as ReportingOutput.EmailAndPrint.
        [Fact]
        public void AnEmailPlusPdfDocumentIsSentToCentralWithTheReportAttached()
        {
            var central = new EvlaViaCentralStub();
            using (central.Start())
            {
                string folder = NewDatabaseWithDocuments(new CustomerReporting { ReportName = "Packing Slip", Output = ReportingOutput.EmailAndPrint.ToString(), EmailTemplateId = 3,
                    TriggerEvent = TriggerEvent.Transaction.ToString(), OrderMethod = OrderMethod.EnterpriseOrderDesk.ToString() });
                Config.License.EvlaViaCentralEndpoint = central.BaseUrl;

                new ResultsReporter().GenerateSLCDocuments(ShippedRequest(), new ShipResult());

                var message = Assert.Single(Assert.Single(central.Notifications).ToObject<EvlaViaCentralDocumentModel>().EmailMessages);
                Assert.Equal(3, message.EmailTemplateId);
                var pdf = Assert.Single(message.PDFReports);
                Assert.StartsWith("SO-100_", pdf.FileName);
                Assert.StartsWith("%PDF-", Encoding.ASCII.GetString(pdf.Bytes));
                Assert.Empty(Directory.GetFiles(folder, "*.pdf"));
            }
        }
    }
}
