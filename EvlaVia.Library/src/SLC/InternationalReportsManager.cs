using System;
using System.Collections.Generic;
using System.IO;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Expressions;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Reports;

namespace EvlaVia.SLC.Library.Managers
{
    /// <summary>
    /// Prints the international documents of a shipment whose carrier prints none itself (LTL freight
    /// and the generic carrier, each when the reporting setup turns it on): the commercial invoice,
    /// the NAFTA certificate and the SED, each when its formula of the reporting setup is true.
    /// </summary>
    public class InternationalReportsManager
    {
        private readonly ReportsHelper reportsHelper = new ReportsHelper();

        public void PrintReports(ShipRequest shipRequest, short copies = 1)
        {
            if (!shipRequest.IsInternational || !IsPrintedHere(shipRequest.Carrier))
            {
                return;
            }

            var settings = Config.SystemSetup.ReportsConfig.InternationalReports;
            PrintReport(ReportTypeNew.Invoice, settings.PrintCommercialInvIf, shipRequest, copies);
            PrintReport(ReportTypeNew.Nafta, settings.PrintNaftaIf, shipRequest, copies);
            PrintReport(ReportTypeNew.SED, settings.PrintSEDIf, shipRequest, copies);
        }

        private static bool IsPrintedHere(string carrier)
        {
            var settings = Config.SystemSetup.ReportsConfig.InternationalReports;
            if (carrier == Carriers.Generic.ToString())
            {
                return settings.IsGenericShipments;
            }
            bool isLtl = carrier == Carriers.Banyan.ToString() || carrier == Carriers.SwanLeapLTL.ToString()
                || carrier == Carriers.FreightPOP.ToString() || carrier == Carriers.FreightPOPLTL.ToString() || carrier == Carriers.Redwood.ToString();
            return isLtl && settings.IsLtlFreightShipments;
        }

        private void PrintReport(ReportTypeNew report, string printIf, ShipRequest shipRequest, short copies)
        {
            if (!FormulaHelper.GetBooleanResult(printIf, shipRequest))
            {
                return;
            }

            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            string reportPath = Path.Combine(baseDirectory, "AppData", "Reports", "Standard", report + ".rpx");
            string outputPath = Path.Combine(baseDirectory, "AppData", "Reports", "Output");
            string connectionString = "DRIVER=SQLite3 ODBC Driver;Database=" + Path.Combine(baseDirectory, "AppData", "SQLite", "EvlaVia_Config.db3") + ";LongNames=0;Timeout=1000;NoTXN=0;SyncPragma=NORMAL;StepAPI=0;";
            var parameters = new List<ReportParameter> { new ReportParameter { Name = "ShipRequest_Id", Value = shipRequest.Id } };
            try
            {
                reportsHelper.PrintAndExport(ReportType.ActiveReport, reportPath, Config.SystemSetup.DeviceSetup.PrinterSetup.ReportPrinterName, parameters, copies,
                    outputPath, $"{report}_{shipRequest.Id}.pdf", connectionString, dataSourceType.EvlaVia_Database.ToString());
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage($"International document {report} of ship request {shipRequest.Id} was not printed: {ex.Message}", "", "PrintReports");
            }
        }
    }
}
