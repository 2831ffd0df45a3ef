using EvlaVia.Common.Enums;
using Microsoft.Win32;
using System;
using System.Collections.Generic;

namespace EvlaVia.Helpers.Reports
{
    public class ReportParameter
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }

    /// <summary>The database a (sub)report reads.</summary>
    public class ReportConnection
    {
        public string ReportName { get; set; }
        public bool IsMainReport { get; set; }
        public string ConnectionString { get; set; }
    }

    public enum ReportType_FileFormat
    {
        PDF = 0
    }

    /// <summary>
    /// Prints and exports the closeout documents. Rendering a report layout (ActiveReports, Crystal Reports, SSRS) needs that
    /// vendor's engine, which this build does not carry: those calls say so with a <see cref="NotSupportedException"/>, which the
    /// document queue logs. Printing a finished file goes to the Windows shell.
    /// </summary>
    public class ReportsHelper
    {
        /// <summary>Prints a finished document file through the program Windows registers for it.</summary>
        public void PrintFileToPrinter(string filePath, string printerName)
        {
            Printing.PrinterHelper.SendPdfToPrinter_V2(filePath, printerName);
        }

        public bool IsCrystalReportInstalled()
        {
            const string key = @"SOFTWARE\SAP BusinessObjects\Crystal Reports for .NET Framework 4.0\Crystal Reports";
            using (var crystal = Registry.LocalMachine.OpenSubKey(key) ?? Registry.LocalMachine.OpenSubKey(key.Replace("SOFTWARE\\", "SOFTWARE\\WOW6432Node\\")))
                return crystal != null;
        }

        public void Export(ReportType reportType, string reportPath, string targetFolder, string fileName, List<ReportParameter> parameters,
            int fileFormat, string connectionString, string dataSourceType)
        {
            throw EngineMissing(reportType, reportPath);
        }

        public void PrintAndExport(ReportType reportType, string reportPath, string printerName, List<ReportParameter> parameters, short numberOfCopies,
            string targetFolder, string pdfFileName, string connectionString = "", string dataSourceType = "")
        {
            throw EngineMissing(reportType, reportPath);
        }

        public void PrintAndExport(ReportType reportType, string reportPath, string printerName, List<ReportParameter> parameters, short numberOfCopies,
            List<ReportConnection> connections, string targetFolder, string pdfFileName)
        {
            throw EngineMissing(reportType, reportPath);
        }

        public void PrintAndExportByData(ReportType reportType, string reportPath, string printerName, List<ReportParameter> parameters, short numberOfCopies,
            object dataSource, string targetFolder, string pdfFileName)
        {
            throw EngineMissing(reportType, reportPath);
        }

        public List<ReportParameter> ReadReportParameters(ReportType reportType, string reportPath)
        {
            throw EngineMissing(reportType, reportPath);
        }

        public List<string> GetSubReports(ReportType reportType, string reportPath)
        {
            throw EngineMissing(reportType, reportPath);
        }

        private static NotSupportedException EngineMissing(ReportType reportType, string reportPath)
        {
            return new NotSupportedException(string.Format("The {0} report engine is not installed; '{1}' cannot be rendered.", reportType, reportPath));
        }
    }
}
