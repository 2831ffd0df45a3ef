using EvlaVia.Common.Enums;
using EvlaVia.ReportEngine;
using Microsoft.Win32;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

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
    /// Prints and exports the closeout documents: renders a report layout with its parameters and connections to its file in the
    /// target folder, prints the copies through the printer helper, and reads a layout's parameters and sub-reports. The report
    /// engines (ActiveReports, Crystal Reports, SSRS) are not served to this build: layouts go to the plain renderer stand-in
    /// <see cref="ReportLayout"/> (stubs/ReportEngine). A File or Direct document is a finished file and is copied as it is.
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
            var layout = Open(reportPath, parameters);
            Connect(layout, null, connectionString, dataSourceType);
            Write(reportType, layout, Path.Combine(targetFolder ?? string.Empty, fileName), ((ReportType_FileFormat)fileFormat).ToString());
        }

        public void PrintAndExport(ReportType reportType, string reportPath, string printerName, List<ReportParameter> parameters, short numberOfCopies,
            string targetFolder, string pdfFileName, string connectionString = "", string dataSourceType = "")
        {
            var layout = Open(reportPath, parameters);
            Connect(layout, null, connectionString, dataSourceType);
            PrintAndExport(reportType, layout, printerName, numberOfCopies, targetFolder, pdfFileName);
        }

        public void PrintAndExport(ReportType reportType, string reportPath, string printerName, List<ReportParameter> parameters, short numberOfCopies,
            List<ReportConnection> connections, string targetFolder, string pdfFileName)
        {
            var layout = Open(reportPath, parameters);
            foreach (var connection in connections)
            {
                Connect(layout, connection.IsMainReport ? null : connection.ReportName, connection.ConnectionString, "");
            }
            PrintAndExport(reportType, layout, printerName, numberOfCopies, targetFolder, pdfFileName);
        }

        public void PrintAndExportByData(ReportType reportType, string reportPath, string printerName, List<ReportParameter> parameters, short numberOfCopies,
            object dataSource, string targetFolder, string pdfFileName)
        {
            var layout = Open(reportPath, parameters);
            foreach (var row in dataSource as IEnumerable ?? new[] { dataSource })
            {
                layout.AddDataRow(row);
            }
            PrintAndExport(reportType, layout, printerName, numberOfCopies, targetFolder, pdfFileName);
        }

        public List<ReportParameter> ReadReportParameters(ReportType reportType, string reportPath)
        {
            return new ReportLayout(reportPath).ParameterNames.Select(name => new ReportParameter { Name = name }).ToList();
        }

        public List<string> GetSubReports(ReportType reportType, string reportPath)
        {
            return new ReportLayout(reportPath).SubReportNames;
        }

        private static ReportLayout Open(string reportPath, List<ReportParameter> parameters)
        {
            var layout = new ReportLayout(reportPath);
            foreach (var parameter in parameters)
            {
                layout.SetParameterValue(parameter.Name, parameter.Value);
            }
            return layout;
        }

        private static void Connect(ReportLayout layout, string reportName, string connectionString, string dataSourceType)
        {
            if (!string.IsNullOrWhiteSpace(connectionString))
            {
                layout.SetConnection(reportName, connectionString, dataSourceType);
            }
        }

        /// <summary>Writes the PDF to the target folder (with none, to the temp folder, to be printed from there) and prints the
        /// copies on the printer; with no printer named the document is only exported.</summary>
        private void PrintAndExport(ReportType reportType, ReportLayout layout, string printerName, short numberOfCopies, string targetFolder, string pdfFileName)
        {
            string filePath = Path.Combine(string.IsNullOrWhiteSpace(targetFolder) ? Path.GetTempPath() : targetFolder, pdfFileName);
            Write(reportType, layout, filePath, ReportType_FileFormat.PDF.ToString());
            if (string.IsNullOrWhiteSpace(printerName))
            {
                return;
            }
            for (int copy = 0; copy < numberOfCopies; copy++)
            {
                PrintFileToPrinter(filePath, printerName);
            }
        }

        private static void Write(ReportType reportType, ReportLayout layout, string filePath, string format)
        {
            if (reportType == ReportType.File || reportType == ReportType.Direct)
            {
                File.Copy(layout.Path, filePath, true);
            }
            else
            {
                layout.Export(filePath, format);
            }
        }
    }
}
