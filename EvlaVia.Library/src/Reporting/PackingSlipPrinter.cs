/*
 * Prints packing slips for a shipment from a configured document. PrintPackingSlips makes one
 * PrintPackingSlip call for the whole shipment when the document's order method is Consolidated,
 * and otherwise one call per entry in the shipment's by-order list; each call gets its own PDF
 * file name. PrintPackingSlip checks that the report file exists and resolves the target printer
 * from an optional resource formula. A Direct document then has its file sent straight to the
 * printer. Any other type gets report parameters and data sources built from the document's
 * configuration and is rendered, printed and exported. All printing goes through
 * DocumentJobQueue.Instance.Run with a text describing the job, and the three helper and
 * repository fields at the end of the class are shared by every call on an instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Models;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Reports;

namespace EvlaVia.Library.Reporting
{
    internal class PackingSlipPrinter
    {
        public void PrintPackingSlips(TriggerEvent triggerEvent, SLCShipmentInformation slcShipmentInformation,
            EvlaViaCentralDocument packingSlipConfig,
            ShipRequest shipRequest, ShipResult shipResult = null)
        {
            var slcShipmentInformationId = slcShipmentInformation.Id;

            var pdfFileName = "";

            //workaround for orders with multiple parent orders, case: Order# Coma Order#
            if (packingSlipConfig.OrderMethod == OrderMethod.Consolidated.ToString())
            {
                // Example: trigger event X, shipment 42 and parent order id "A,B" give
                // "X_42_A,B_Consolidated_<ticks>.pdf"; the parent order id goes into the name
                // unchanged.
                pdfFileName = $"{triggerEvent.ToString()}_{slcShipmentInformationId}_{slcShipmentInformation.ParentOrderId}_{packingSlipConfig.OrderMethod}_{DateTime.Now.Ticks}.pdf";
                PrintPackingSlip(packingSlipConfig, slcShipmentInformation.ParentOrderId, slcShipmentInformationId, pdfFileName, slcShipmentInformation, shipRequest, shipResult);
            }
            else
            {
                // An empty by-order list prints nothing. Each order passes its own
                // SLCShipmentInformation_Id downstream, while the file name uses the outer
                // shipment id.
                foreach (var shipmentByOrder in slcShipmentInformation.SLCShipmentByOrders)
                {
                    pdfFileName = $"{triggerEvent.ToString()}_{slcShipmentInformationId}_{shipmentByOrder.OrderId}_{DateTime.Now.Ticks}.pdf";
                    PrintPackingSlip(packingSlipConfig, shipmentByOrder.OrderId, shipmentByOrder.SLCShipmentInformation_Id, pdfFileName, slcShipmentInformation, shipRequest, shipResult);
                }

            }
        }

        private void PrintPackingSlip(EvlaViaCentralDocument packingSlipConfig, string orderId, long ShipmentInformationId, string pdfFileName, SLCShipmentInformation slcShipmentInformation, ShipRequest shipRequest, ShipResult shipResult)
        {
            var queueRunTimestamp = DateTime.Now;
            // This check runs before the type is read, so a missing file also stops a Direct
            // print, which would send this same path.
            if (!File.Exists(packingSlipConfig.ReportPath))
            {
                LogHelper.SLCLogMessage($"PackingSlipPrinter: document '{packingSlipConfig.ReportName}' skipped for order {orderId} - report file not found at '{packingSlipConfig.ReportPath}'.");
                return;
            }
            // Stays empty when the document has no Resource_Id or no mapping is found, and the
            // empty name is still handed to the print helpers.
            var targetPrinter = "";
            var evlaViaResourceRepository = new EvlaViaResourceRepository();

            if (packingSlipConfig.Resource_Id != null)
            {
                var resource = evlaViaResourceRepository.GetResourceMappingByResourceId((int)packingSlipConfig.Resource_Id);
                if (resource != null)
                {
                    // Every "~" becomes "." before evaluation, so a stored "ShipRequest~Printer"
                    // is evaluated as "ShipRequest.Printer". shipResult may be null here, because
                    // PrintPackingSlips defaults it to null.
                    var formula = resource.ResourceValue.Replace("~", ".");
                    targetPrinter = Expressions.FormulaHelper.GetStringResult(formula, shipRequest, shipResult, null, true);
                }
            }
            var reportType = EnumHelper.GetEnumByValue<ReportType>(packingSlipConfig.Type);
            if (reportType == ReportType.Direct)
            {
                // A Direct document is printed as it is: no parameters, copy count or PDF export,
                // so pdfFileName is not used on this path.
                DocumentJobQueue.Instance.Run(
                    $"Print file '{Path.GetFileName(packingSlipConfig.ReportPath)}' for order {orderId} to '{targetPrinter}'",
                    () => reportsHelper.PrintFileToPrinter(packingSlipConfig.ReportPath, targetPrinter));
                return;
            }
            //get document parameters for mapping
            var lstReportParameter = new List<ReportParameter>();
            var prints = documentParameterRepository.GetByDocumentId(packingSlipConfig.Id);
            foreach (var docParam in prints)
            {
                // A parameter with no mapped field is left out of the list entirely, so the report
                // uses whatever it does for a missing parameter.
                if(string.IsNullOrEmpty(docParam.MappedFieldName))
                { 
                    continue;
                }
                // The value is read by reflection when this method runs, not when the job runs.
                // MappedFieldName must match a public property of SLCShipmentInformation exactly,
                // including case.
                var reportParam = new ReportParameter
                {
                    Name = docParam.ParameterName,
                    Value = slcShipmentInformation.GetType().GetProperty(docParam.MappedFieldName).GetValue(slcShipmentInformation)
                };
                lstReportParameter.Add(reportParam);
            }
            //get subreports
            var lstReportDataSources = new List<ReportConnection>();
            var reportDataSources = reportDataSourceRepository.GetReportDataSourcesByDocumentId(packingSlipConfig.Id);
            foreach (var item in reportDataSources)
            {
                var rptConnection = new ReportConnection
                {
                    ReportName = item.SubReportName,
                    IsMainReport = item.IsMainReport,
                    ConnectionString = item.ConnectionString,
                };
                lstReportDataSources.Add(rptConnection);
            }


            DocumentJobQueue.Instance.Run(
                $"Render and print {reportType} '{Path.GetFileName(packingSlipConfig.ReportPath)}' for order {orderId} (shipment {ShipmentInformationId})",
                () =>
                {
                    // One copy is printed when NoOfCopies has no value.
                    short numberOfCopies = packingSlipConfig.NoOfCopies.HasValue ? Convert.ToInt16(packingSlipConfig.NoOfCopies.Value) : Convert.ToInt16(1);
                    var dataSourceType = "";

                    // Only SRS reports get a data source type. For any other type an empty string
                    // is passed in the single-source branch.
                    if (reportType == ReportType.SRS)
                    {
                        dataSourceType = EvlaVia.Common.Enums.dataSourceType.SqlDBDataSource.ToString();
                    }
                    if (lstReportDataSources.Count == 0) //no subreports exist
                    {
                        reportsHelper.PrintAndExport(
                            reportType,
                            packingSlipConfig.ReportPath,
                            targetPrinter,
                            lstReportParameter,
                            numberOfCopies,
                            packingSlipConfig.TargetFolder,
                            pdfFileName
                        );
                    }
                    else if (lstReportDataSources.Count == 1 && lstReportDataSources[0].IsMainReport) //subreport exists = same DB connection
                    {
                        reportsHelper.PrintAndExport(
                            reportType,
                            packingSlipConfig.ReportPath,
                            targetPrinter,
                            lstReportParameter,
                            numberOfCopies,
                            packingSlipConfig.TargetFolder,
                            pdfFileName,
                            lstReportDataSources[0].ConnectionString,
                            dataSourceType
                        );
                    }
                    else //multiple subreports from different databases, or one that is not the main report
                    {
                        reportsHelper.PrintAndExport(
                           reportType,
                           packingSlipConfig.ReportPath,
                           targetPrinter,
                           lstReportParameter,
                           numberOfCopies,
                           lstReportDataSources,
                           packingSlipConfig.TargetFolder,
                           pdfFileName);
                    }
                });

        }

        /// <summary>
        /// Created once per PackingSlipPrinter and shared by every PrintPackingSlip call and every
        /// job that call queues.
        /// </summary>
        ReportsHelper reportsHelper = new ReportsHelper();
        DocumentParameterRepository documentParameterRepository = new DocumentParameterRepository();
        ReportDataSourceRepository reportDataSourceRepository = new ReportDataSourceRepository();
    }
}
