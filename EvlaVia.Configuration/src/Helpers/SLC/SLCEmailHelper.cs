/*
 * Turns SLC shipment information into e-mail messages for the EvlaVia Central endpoint and sends
 * them through ApiHelper, logging any failed response instead of throwing. Messages come from the
 * shared SLCEmailMessageComposer. The packing-slip paths build every message first, then pass each
 * one through ComposeEmailMessage, which applies the document's template settings and, for
 * e-mail-and-print documents, attaches a pre-built zip or a freshly exported PDF. The
 * single-shipment path sends one message, or one per consolidated order, via SendEmail; the
 * multi-shipment path redirects every message to one address and uses SendConsolidatedEmail.
 * EmailMultipleFiles attaches existing files, optionally zipped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Models;
using EvlaVia.Common.Models.EOD;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Models;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Reports;

namespace EvlaVia.Configuration.Helpers.SLC
{
    public class SLCEmailHelper
    {
        /// <summary>
        /// One composer is kept per helper instance and reused by every method that creates a
        /// message.
        /// </summary>
        private SLCEmailMessageComposer eodEmailMessageComposer = new SLCEmailMessageComposer();

        public void EmailPackingSlipReport(TriggerEvent triggerEvent, SLCShipmentInformation eodShipmentInformation, EvlaViaCentralDocument packingSlipConfig)
        {
            var model = new EvlaViaCentralDocumentModel();

            // Enterprise Order Desk documents get a single message for the whole shipment; any
            // other order method gets one message per order in SLCShipmentByOrders.
            if (packingSlipConfig.OrderMethod == OrderMethod.EnterpriseOrderDesk.ToString())
            {
                var eodEmailMessage = eodEmailMessageComposer.CreateNew(eodShipmentInformation, triggerEvent);
                model.EmailMessages.Add(eodEmailMessage);
            }
            else
            {
                // The consolidation order is the entry whose OrderId equals ParentOrderId; it must
                // be present, since a null result here makes the first assignment in the loop
                // throw.
                var consolidationOrder = eodShipmentInformation.SLCShipmentByOrders.FirstOrDefault(p => p.OrderId == eodShipmentInformation.ParentOrderId);
                foreach (var order in eodShipmentInformation.SLCShipmentByOrders)
                {
                    EODEmailMessage eodEmailMessage = eodEmailMessageComposer.CreateNew(eodShipmentInformation, triggerEvent, order.OrderId);
                    // Header fields come from the consolidation order and the Ord_ fields from the
                    // current order, so every message shares one header but carries its own order
                    // details.
                    eodEmailMessage.ParentOrderId = consolidationOrder.OrderId;
                    eodEmailMessage.ParentSalesOrder = consolidationOrder.SalesOrder;
                    eodEmailMessage.PONumber = consolidationOrder.PoNumber1;
                    eodEmailMessage.CompanyName = consolidationOrder.CustomerName;
                    eodEmailMessage.Address1 = consolidationOrder.ShipAddress1;
                    eodEmailMessage.Address2 = consolidationOrder.ShipAddress2;
                    eodEmailMessage.City = consolidationOrder.ShipAddress4;
                    eodEmailMessage.State = consolidationOrder.ShipAddress5;
                    eodEmailMessage.PostalCode = consolidationOrder.ShipPostalCode;
                    eodEmailMessage.Ord_OrderId = order.OrderId;
                    eodEmailMessage.Ord_SalesOrder = order.SalesOrder;
                    eodEmailMessage.Ord_PONumber = order.PoNumber1;
                    eodEmailMessage.Ord_CompanyName = order.CustomerName;
                    eodEmailMessage.Ord_Address1 = order.ShipAddress1;
                    eodEmailMessage.Ord_Address2 = order.ShipAddress2;
                    eodEmailMessage.Ord_City = order.ShipAddress4;
                    eodEmailMessage.Ord_State = order.ShipAddress5;
                    eodEmailMessage.Ord_PostalCode = order.ShipPostalCode;
                    eodEmailMessage.Ord_Custom1 = order.Custom1;
                    eodEmailMessage.Ord_Custom2 = order.Custom2;
                    eodEmailMessage.Ord_Custom3 = order.Custom3;
                    eodEmailMessage.Ord_Custom4 = order.Custom4;
                    eodEmailMessage.Ord_Custom5 = order.Custom5;
                    eodEmailMessage.Ord_Custom6 = order.Custom6;
                    eodEmailMessage.Ord_Custom7 = order.Custom7;
                    eodEmailMessage.Ord_Custom8 = order.Custom8;
                    eodEmailMessage.Ord_Custom9 = order.Custom9;
                    eodEmailMessage.Ord_Custom10 = order.Custom10;
                    eodEmailMessage.OrderMemo1 = order.OrderMemo1;
                    eodEmailMessage.OrderMemo2 = order.OrderMemo2;
                    eodEmailMessage.OrderMemo3 = order.OrderMemo3;
                    eodEmailMessage.Ord_AltShipViaCode = order.AltShipViaCode;
                    eodEmailMessage.OrderShipClass = order.OrderShipClass;
                    eodEmailMessage.OrderPackagingType = order.OrderPackagingType;
                    eodEmailMessage.Ord_FreightPayAcct = order.FreightPayAcct;
                    eodEmailMessage.Ord_AltFreightPayAcct = order.AltFreightPayAcct;
                    eodEmailMessage.Ord_FreightChargeTerms = order.FreightChargeTerms;
                    eodEmailMessage.Ord_FreightChargeType = order.FreightChargeType;
                    eodEmailMessage.Ord_FreightCostType = order.FreightCostType;
                    eodEmailMessage.FreightTerms = order.FreightChargeTerms ;
                    eodEmailMessage.Ord_DeliveryTerms = order.DeliveryTerms;
                    eodEmailMessage.Ord_SalespersonEmail = order.SalespersonEmail;
                    eodEmailMessage.Ord_Branch = order.Branch;
                    eodEmailMessage.Ord_Area = order.Area;
                    eodEmailMessage.Ord_Region = order.Region;
                    eodEmailMessage.Ord_SpecialInstructions = order.SpecialInstructions;
                    eodEmailMessage.Ord_InvoiceTerms = order.InvoiceTerms;
                    eodEmailMessage.OrderComment = order.OrderComment;
                    eodEmailMessage.Ord_TaxIdNumber = order.TaxIdNumber;
                    eodEmailMessage.Ord_ExchangeRateCode = order.ExchangeRateCode;
                    model.EmailMessages.Add(eodEmailMessage);
                }
            }

            // Composing runs only after every message exists; for a document without an e-mail
            // template the messages stay as the composer built them.
            foreach (var eodEmailMessage in model.EmailMessages)
            {
                ComposeEmailMessage(eodEmailMessage, packingSlipConfig);
            }

            SendEmail(model);
        }

        public void EmailPackingSlipReport(string email, TriggerEvent triggerEvent, List<SLCShipmentInformation> slcShipmentInformations, EvlaViaCentralDocument packingSlipConfig)
        {
            // The template id is copied as a nullable, so a document without one leaves
            // MasterEmailTemplateId null.
            var model = new EvlaViaCentralDocumentModel() { MasterEmailTemplateId = packingSlipConfig.EmailTemplateId == null ? null : (long?)packingSlipConfig.EmailTemplateId.Value };
            foreach (var eodShipmentInformation in slcShipmentInformations)
            {
                var eodEmailMessage = eodEmailMessageComposer.CreateNew(eodShipmentInformation, triggerEvent);
                // Every message goes only to the given address; the other four recipient slots are
                // cleared.
                eodEmailMessage.Email1 = email;
                eodEmailMessage.Email2 = "";
                eodEmailMessage.Email3 = "";
                eodEmailMessage.Email4 = "";
                eodEmailMessage.Email5 = "";
                model.EmailMessages.Add(eodEmailMessage);
            }

            foreach (var eodEmailMessage in model.EmailMessages)
            {
                ComposeEmailMessage(eodEmailMessage, packingSlipConfig);
            }

            SendConsolidatedEmail(model);
        }

        /// <summary>
        /// Three outcomes follow in order: with no template id the message is left untouched; with
        /// a template but an output other than EmailAndPrint it gets the template fields and no
        /// attachment; otherwise it also gets one attachment, read either from a pre-built zip or
        /// from a PDF exported for this message.
        /// </summary>
        private void ComposeEmailMessage(EODEmailMessage eodEmailMessage, EvlaViaCentralDocument packingSlipConfig)
        {
            var externalReporting = packingSlipConfig.Output == ReportingOutput.EmailAndPrint.ToString();
            // With the processing-formula flag set and a non-empty formula, the attachment is
            // expected as an existing zip rather than exported here.
            var externalProcessing = packingSlipConfig.IsProcessingFormula && !String.IsNullOrEmpty(packingSlipConfig.ProcessingFormula);

            if (!packingSlipConfig.EmailTemplateId.HasValue) { return; }

            eodEmailMessage.OrderMethod = packingSlipConfig.OrderMethod;
            eodEmailMessage.EmailTemplateId = packingSlipConfig.EmailTemplateId.Value;
            eodEmailMessage.Type = packingSlipConfig.Type;
            // Cleared before the output check, so any path that returns without an attachment
            // leaves PDFReports null.
            eodEmailMessage.PDFReports = null;

            if (!externalReporting) { return; }

            string file = "";
            var reportType = EnumHelper.GetEnumByValue<ReportType>(packingSlipConfig.Type);
            var isCrystalReport = packingSlipConfig.Type == ReportType.CrystalReport.ToString();
            // Set only for the exported PDF, which is deleted after reading; the formula zip is
            // left in place.
            bool cleanUpAfterSending = false;

            if (externalProcessing)
            {
                // A TargetFolder of Out and a ReportName of Slip give Out\Slip.zip.
                file = packingSlipConfig.TargetFolder + @"\" + packingSlipConfig.ReportName+".zip";
            }
            else
            {
                // Each message exports its attachment to a unique, ticks-stamped file in the target
                // folder, so that messages exported in quick succession don't collide on one shared file.
                // The temporary file is deleted once it has been read.
                string exportFileName = BuildUniqueExportFileName(eodEmailMessage, packingSlipConfig);
                // The export receives no report parameters.
                var lstReportParameter = new List<ReportParameter>();

                // The export runs through the document job queue so that it doesn't interleave
                // with other document exports.
                var reportsHelper = new ReportsHelper();
                DocumentJobQueue.Instance.Run(string.Format("Export {0} '{1}' for order {2} as e-mail attachment {3}",
                    reportType, packingSlipConfig.ReportName, eodEmailMessage.Ord_OrderId, exportFileName),
                    () => reportsHelper.Export(reportType, packingSlipConfig.ReportPath, packingSlipConfig.TargetFolder,
                        exportFileName, lstReportParameter, (int)ReportType_FileFormat.PDF, "", ""));

                // A null TargetFolder becomes empty, so Path.Combine returns just the file name.
                file = Path.Combine(packingSlipConfig.TargetFolder ?? string.Empty, exportFileName);
                cleanUpAfterSending = true;
            }

            if (string.IsNullOrWhiteSpace(file) || !File.Exists(file))
            {
                // A missing attachment doesn't void the e-mail; it is sent without it.
                LogHelper.SLCLogMessage($"E-mail attachment for document '{packingSlipConfig.ReportName}' (order {eodEmailMessage.Ord_OrderId}) was not produced at '{file}'; the e-mail will be sent without it.");
                return;
            }

            // The bytes are loaded into memory before the file is deleted, so the attachment
            // survives the cleanup.
            var bytes = File.ReadAllBytes(file);

            var pdfReport = new PDFReportFile();
            // Only the file name travels with the attachment, not the folder.
            pdfReport.FileName = Path.GetFileName(file);
            pdfReport.Bytes = bytes;

            eodEmailMessage.PDFReports = new List<PDFReportFile>() { pdfReport };

            if (cleanUpAfterSending)
            {
                TryDeleteExport(file);
            }
        }

        /// <summary>
        /// Builds "{orderId}_{documentId}_{ticks}.pdf"; for example, order SO/12 and document Id 7
        /// give SO_12_7_ followed by the current tick count, because '/' is an invalid file-name
        /// character and is replaced by '_'.
        /// </summary>
        private static string BuildUniqueExportFileName(EODEmailMessage eodEmailMessage, EvlaViaCentralDocument packingSlipConfig)
        {
            string orderId = eodEmailMessage == null ? string.Empty : eodEmailMessage.Ord_OrderId;
            if (string.IsNullOrWhiteSpace(orderId))
            {
                // A null message or a blank order id falls back to Export.
                orderId = "Export";
            }

            foreach (char invalid in Path.GetInvalidFileNameChars())
            {
                orderId = orderId.Replace(invalid, '_');
            }

            return string.Format("{0}_{1}_{2}.pdf", orderId, packingSlipConfig.Id, DateTime.Now.Ticks);
        }

        /// <summary>
        /// A failed delete is logged and swallowed, so the e-mail is still sent with the bytes
        /// already read.
        /// </summary>
        private static void TryDeleteExport(string filePath)
        {
            try
            {
                File.Delete(filePath);
            }
            catch (Exception e)
            {
                LogHelper.SLCLogMessage("Could not delete temporary e-mail export '" + filePath + "': " + e.Message);
            }
        }

        /// <summary>
        /// Failures are logged from the response message and not rethrown, so the caller carries on
        /// as if the message had been sent.
        /// </summary>
        private void SendEmail(EvlaViaCentralDocumentModel model)
        {
            ApiHelper apiHelper = new ApiHelper();
            ServiceResponse serviceResponse = apiHelper.SendShipmentNotification<EvlaViaCentralDocumentModel>(Config.License.EvlaViaCentralEndpoint, model);
            if (!serviceResponse.IsSucceeded)
            {
                LogHelper.SLCLogMessage(serviceResponse.Message.ToString());
            }
        }

        /// <summary>
        /// Same as SendEmail, but through the consolidation notification call used by the
        /// multi-shipment path.
        /// </summary>
        private void SendConsolidatedEmail(EvlaViaCentralDocumentModel model)
        {
            ApiHelper apiHelper = new ApiHelper();
            ServiceResponse serviceResponse = apiHelper.SendConsolidationShipmentNotification<EvlaViaCentralDocumentModel>(Config.License.EvlaViaCentralEndpoint, model);
            if (!serviceResponse.IsSucceeded)
            {
                LogHelper.SLCLogMessage(serviceResponse.Message.ToString());
            }
        }

        /// <summary>
        /// Convenience overload that takes the shipment information from the ship request.
        /// </summary>
        public void EmailMultipleFiles(List<string> lstFile, CustomerReporting evlaViaCentralDocument, ShipRequest shipRequest, bool isZip = true)
        {
            EmailMultipleFiles(lstFile, evlaViaCentralDocument, shipRequest.SLCShipmentInformation, isZip);
        }

        /// <summary>
        /// An empty list sends nothing. With isZip all files become one zip attachment at
        /// TargetFolder\ReportName.zip; otherwise each file is attached on its own under its file
        /// name.
        /// </summary>
        public void EmailMultipleFiles(List<string> lstFile, CustomerReporting evlaViaCentralDocument, SLCShipmentInformation eodShipmentInformation, bool isZip)
        {
            var zipHelper = new ZipHelper();

            if (lstFile.Count < 1)
            {
                return;
            }

            var packingSlipPDFs = new List<PDFReportFile>();
            if (lstFile.Count >= 1 && isZip)
            {
                string pathToNewZipFile = evlaViaCentralDocument.TargetFolder + @"\" + evlaViaCentralDocument.ReportName + ".zip";
                if (File.Exists(pathToNewZipFile))
                {
                    // Any earlier zip of the same name is removed first, so the new archive holds
                    // only this call's files.
                    File.Delete(pathToNewZipFile);
                }

                zipHelper.ZipFiles(lstFile, pathToNewZipFile);
                AddPdfReport(pathToNewZipFile, packingSlipPDFs);
            }
            else
            {
                foreach (var lstFileFile in lstFile)
                {
                    AddPdfReport(lstFileFile, packingSlipPDFs);
                }
            }

            SendEmail(evlaViaCentralDocument, eodShipmentInformation, packingSlipPDFs);

        }

        /// <summary>
        /// The document must have an EmailTemplateId, since reading Value on a null id throws; the
        /// message is created with TriggerEvent.None.
        /// </summary>
        private void SendEmail(CustomerReporting evlaViaCentralDocument, SLCShipmentInformation eodShipmentInformation, List<PDFReportFile> pdfReports)
        {
            var model = new EvlaViaCentralDocumentModel();

            var eodEmailMessage = eodEmailMessageComposer.CreateNew(eodShipmentInformation, TriggerEvent.None);
            eodEmailMessage.OrderMethod = evlaViaCentralDocument.OrderMethod;
            eodEmailMessage.EmailTemplateId = evlaViaCentralDocument.EmailTemplateId.Value;
            eodEmailMessage.Type = evlaViaCentralDocument.Type;
            eodEmailMessage.PDFReports = pdfReports;

            model.EmailMessages.Add(eodEmailMessage);

            SendEmail(model);
        }

        /// <summary>
        /// Reads the whole file into memory; unlike ComposeEmailMessage there is no existence
        /// check, so a missing file throws.
        /// </summary>
        private void AddPdfReport(string file, List<PDFReportFile> pdfReports)
        {
            var pdfReport = new PDFReportFile();
            pdfReport.FileName = Path.GetFileName(file);
            pdfReport.Bytes = File.ReadAllBytes(file);
            pdfReports.Add(pdfReport);
        }
    }
}
