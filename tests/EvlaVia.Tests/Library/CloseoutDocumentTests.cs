using System;
using System.IO;
using System.Linq;
using System.Text;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Mappers;
using EvlaVia.Helpers.Reports;
using EvlaVia.Library;
using EvlaVia.Tests.Configuration;
using Xunit;

namespace EvlaVia.Tests.Library
{
    /// <summary>
    /// A closeout packing slip as the program queues it after a shipment (ResultsReporter.GenerateSLCDocuments), rendered by
    /// 009's ReportsHelper through the report engine stand-in; EvlaViaDB is an SQLite file.
    /// </summary>
    [Collection("Config")]
    public class CloseoutDocumentTests
    {
        [Fact]
        public void AClosedOutShipmentsPackingSlipIsWrittenToItsTargetFolder_TheLayoutsParametersAreReadFromItsRdl()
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
                var slip = context.CustomerReportings.Add(new CustomerReporting { ReportName = "Packing Slip", Output = ReportingOutput.Print.ToString(), Type = ReportType.SRS.ToString(),
                    ReportPath = layout, DocumentIf = "Static Values.True", TargetFolder = folder, TriggerEvent = TriggerEvent.Closeout.ToString(),
                    OrderMethod = OrderMethod.Consolidated.ToString(), ReportingType = SLCDocumentType.PACKINGSLIP.ToString(), NoOfCopies = 1, PCId = 1 });
                context.SaveChanges();
                context.DocumentParameters.Add(new DocumentParameter { CustomerReporting_Id = slip.Id, ParameterName = "OrderId", MappedFieldName = "ParentOrderId", PCId = 1 });
                context.DocumentParameters.Add(new DocumentParameter { CustomerReporting_Id = slip.Id, ParameterName = "Carrier", MappedFieldName = "CarrierName", PCId = 1 });
                context.SaveChanges();
            }
            Config.LoadSettings();
            var shipRequest = new ShipRequest { IsRunERPResultsReporter = false, SLCShipmentInformation = new SLCShipmentInformation { Id = 42, ParentOrderId = "SO-100", CarrierName = "UPS" } };
            int completed = DocumentJobQueue.Instance.CompletedCount, failed = DocumentJobQueue.Instance.FailedCount;

            Assert.Equal(new[] { "OrderId", "Carrier" }, new ReportsHelper().ReadReportParameters(ReportType.SRS, layout).Select(p => p.Name));
            new ResultsReporter().GenerateSLCDocuments(shipRequest, new ShipResult());

            var pdf = Assert.Single(Directory.GetFiles(folder, "Closeout_42_SO-100_Consolidated_*.pdf"));
            string text = Encoding.ASCII.GetString(File.ReadAllBytes(pdf));
            Assert.StartsWith("%PDF-", text);
            Assert.Contains("(PackingSlip.rdl) Tj T* (OrderId: SO-100) Tj T* (Carrier: UPS) Tj", text);
            Assert.Equal(failed, DocumentJobQueue.Instance.FailedCount);
            Assert.True(DocumentJobQueue.Instance.CompletedCount >= completed + 2);
        }
    }
}
