/*
 * Builds a ShipOrder payload from a finished shipment and posts it to the Brironix API. When the
 * primary ERP connection is read-write, it then writes each parcel's tracking number back into the
 * carton tracking table. ReportResults stores the request, result and dispatcher in fields and
 * creates a new payload model. The private loaders then fill that shared model in order (order
 * header and part lines, freight charges, phantom packs) before PostShipOrder sends it. Records
 * use '~' between fields and '|' between records, and part lines are split per warehouse bin by
 * LoadPartBins from on-hand quantities.
 */
using Newtonsoft.Json;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Brironix.Library.API;
using EvlaVia.Brironix.Library.Models;
using EvlaVia.Brironix.Library.Repository.Release;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Library;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace EvlaVia.Brironix.Library.Results
{
    public class BrironixResultsReporter
    {
        /// <summary>
        /// Builds the freight charge string and reports success; one instance serves every call on
        /// this reporter.
        /// </summary>
        FreightChargeReporter freightChargeReporter = new FreightChargeReporter();
        /// <summary>
        /// These fields are reassigned on each ReportResults call and read by the loaders instead
        /// of being passed as parameters.
        /// </summary>
        ShipResult shipResult;
        ShipRequest shipRequest;
        Dispatcher dispatcher;
        ShipOrderApiModel shipOrderApiModel;
        /// <summary>
        /// Report Results to Brironix
        /// </summary>
        /// <param name="shipRequest"></param>
        /// <param name="shipResult"></param>
        /// <param name="dispatcher"></param>
        public void ReportResults(ShipRequest shipRequest, ShipResult shipResult, Dispatcher dispatcher)
        {
            this.shipResult = shipResult;
            this.shipRequest = shipRequest;
            this.dispatcher = dispatcher;
            // A new model per call keeps values from an earlier report from being posted again.
            shipOrderApiModel = new ShipOrderApiModel();
            try
            {
                // DoReportResults is async void and is not awaited, so control comes back here at
                // the first await that does not complete at once, and the rest of the posting runs
                // after ReportResults has returned.
                DoReportResults();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Report Results to Brironix
        /// </summary>
        /// <returns></returns>
        private async void DoReportResults()
        {
            LogHelper.LogMessage("--------------------------------- Reporting Results to Brironix started ------------------------", "", nameof(DoReportResults));
            // execute ShipOrder API
            await PostShipOrder();
            // This end marker is also logged when PostShipOrder stopped early or logged an
            // exception, because PostShipOrder never throws.
            LogHelper.LogMessage("--------------------------------- Reporting Results to Brironix ended ------------------------", "", nameof(DoReportResults));
        }
        private async Task PostShipOrder()
        {
            try
            {
                LogHelper.LogMessage("ShipOrder API is being initiated.", "", nameof(PostShipOrder));
                // A new API client is created for each post.
                BrironixApiClient brironixApiClient = new BrironixApiClient();

                // Load ShipOrder Data
                LoadShipOrderData();

                // Load Freight Charges
                bool success;
                // The success flag comes from the freight reporter; when it is false nothing is
                // posted and no tracking numbers are written.
                LoadFreightCharges(out success);
                if (!success)
                {
                    LogHelper.LogMessage("LoadFreightCharges() was failed.", "", nameof(PostShipOrder));
                    return;
                }

                // Load PhantomPacks
                LoadPhantomPacks();

                // The master tracking number is set just before the payload is logged, so the
                // logged JSON is exactly what is posted.
                shipOrderApiModel.masterTrackingNumber = shipResult.ShipmentInformation.MasterTrackingNumber;
                LogHelper.LogMessage(JsonConvert.SerializeObject(shipOrderApiModel), "", nameof(PostShipOrder));

                // The packNum in the response names the pack the ERP created, and it is later used
                // to find the CartonTrkDtl rows to update.
                BrironixApiResult brironixApiResult = await brironixApiClient.PostApi<ShipOrderApiModel, BrironixApiResult>("EvlaVia/ShipOrder", shipOrderApiModel, false);
                LogHelper.LogMessage(JsonConvert.SerializeObject(brironixApiResult), "", nameof(PostShipOrder));

                // IsRW is read through .Value, so a null flag throws InvalidOperationException,
                // which the catch below logs.
                if (new ERPDataSourceRepository().GetPrimaryConnection().IsRW.Value)
                {
                    // packNum is converted with Convert.ToInt32, so a value such as "1234" becomes
                    // 1234, and a non-numeric value throws into the catch below.
                    UpdateParcelTrackingNumber(Convert.ToInt32(brironixApiResult.packNum));
                }
                LogHelper.LogMessage("ShipOrder API has been executed.", "", nameof(PostShipOrder));
            }
            catch (Exception ex)
            {
                // Every failure in this method ends here, including SQL errors rethrown by
                // UpdateParcelTrackingNumber, and none of them is passed on to the caller.
                LogHelper.LogMessage(ex.ToString(), "", nameof(PostShipOrder));
            }
        }
        /// <summary>
        /// Load ShipOrder Data from ShipResult
        /// </summary>
        private void LoadShipOrderData()
        {
            shipOrderApiModel.plant = EvlaVia.Configuration.Config.ERP.Brironix.Plant;
            // SalesOrder and CustomerNumber must be numeric; otherwise Convert.ToInt32 throws,
            // PostShipOrder logs it, and nothing is posted.
            shipOrderApiModel.parentOrderNum = Convert.ToInt32(shipRequest.ParentOrder.SalesOrder);
            shipOrderApiModel.company = EvlaVia.Configuration.Config.ERP.Brironix.Company;
            shipOrderApiModel.custNum = Convert.ToInt32(shipRequest.ParentOrder.Customer.CustomerNumber);

            // Load CustID
            var customerObject = shipRequest.ParentOrder.ERPEntities.FirstOrDefault(p => p.EntityName == "Customer")?.EntityObject;
            // When the order has no Customer entity, custID is left unset on the model.
            if (customerObject != null)
            {
                shipOrderApiModel.custID = SLLib.GetDynamicFieldValue(customerObject, "CustID");
            }
            // Each entry comes from GeneratePartDataLine and may already hold several '|'-joined
            // bin records.
            List<string> OrderDetailLines = new List<string>();
            foreach (var order in shipRequest.Orders)
            {
                foreach (var orderDetail in order.OrderDetails)
                {
                    LogHelper.LogMessage("GeneratePartDataLine for Release: " + order.OrderId + ", Part " + orderDetail.PartNumber, "", nameof(LoadShipOrderData));
                    string partDataLine = GeneratePartDataLine(orderDetail);
                    OrderDetailLines.Add(partDataLine);
                }
            }

            // The join flattens everything into one list of part records; for example, two details
            // with two bins and one bin give three records.
            shipOrderApiModel.partData = String.Join("|", OrderDetailLines);
        }
        /// <summary>
        /// Load Freight Charge
        /// </summary>
        private void LoadFreightCharges(out bool success)
        {
            string freightChargeData;
            bool isShipmentFreightCharge = false;
            success = false;
            // The configured mode is compared with the ByShipment enum name; any other value, null
            // included, selects per-order freight charges.
            if (EvlaVia.Configuration.Config.ERP.Brironix.FreightCharges.FreightLine.FreightCharge == Common.Enums.FreightCharge.ByShipment.ToString())
            {
                isShipmentFreightCharge = true;
                freightChargeData = freightChargeReporter.GetShipmentFreightChargesData(shipRequest, shipResult, dispatcher, out success);
            }
            else
            {
                freightChargeData = freightChargeReporter.GetOrderFreightChargesData(shipRequest, shipResult, dispatcher, out success);
            }
            // Both fields are set even when success is false, but PostShipOrder stops before
            // posting in that case.
            shipOrderApiModel.isShipmentFreightCharge = isShipmentFreightCharge;
            shipOrderApiModel.freightChargeData = freightChargeData;
        }
        /// <summary>
        /// Load PhantomPacks
        /// </summary>
        private void LoadPhantomPacks()
        {
            List<string> phantomPackList = new List<string>();

            // One phantom pack record is built per parcel in the shipment result; with no parcels,
            // phantomPacks becomes an empty string.
            foreach (var parcel in shipResult.Parcels)
            {
                // Missing dimensions are sent as "0", so every record keeps six fields.
                string parcelLength = parcel.Length == null ? "0" : parcel.Length.ToString();
                string parcelWidth = parcel.Width == null ? "0" : parcel.Width.ToString();
                string parcelHeight = parcel.Height == null ? "0" : parcel.Height.ToString();

                // Fields are a leading 1, length, width, height, actual weight and tracking
                // number; for example, 12x10x8 at 5.5 with tracking T1 gives "1~12~10~8~5.5~T1".
                string phantomPackLine = String.Format("1~{0}~{1}~{2}~{3}~{4}", parcelLength, parcelWidth, parcelHeight, parcel.ParActualWeight, parcel.TrackingNumber);
                phantomPackList.Add(phantomPackLine);
            }
            shipOrderApiModel.phantomPacks = String.Join("|", phantomPackList);
        }
        /// <summary>
        /// Generate Part Data line(s), one per bin, joined by '|'
        /// </summary>
        /// <param name="orderDetail"></param>
        /// <returns></returns>
        private string GeneratePartDataLine(OrderDetail orderDetail)
        {
            // These default to empty when the matching ERP entity is missing, so the field
            // positions in the record do not shift.
            string revisionNum = "";
            string xPartNum = "";
            string orderLine = "";
            // warehouseCode is never assigned in this method, so the last field of every record is
            // blank.
            string warehouseCode = "";
            string partDesc = orderDetail.PartDesc;
            // The ship quantity is kept as a double for the bin comparisons and is rounded by
            // Convert.ToInt32 only when written out.
            double orderQty = Convert.ToDouble(orderDetail.ShipQty);
            string partNumber = orderDetail.PartNumber;
            string orderNum = orderDetail.Order.SalesOrder;
            string warehouse = orderDetail.Warehouse;
            // The release number is the part of OrderId after the first hyphen, so "1001-3" gives
            // "3"; an OrderId with no hyphen throws IndexOutOfRangeException.
            string relNum = orderDetail.Order.OrderId.Split('-')[1];

            var orderRelObject = orderDetail.ERPEntities.FirstOrDefault(p => p.EntityName == "OrderRel")?.EntityObject;
            var orderDtlObject = orderDetail.ERPEntities.FirstOrDefault(p => p.EntityName == "OrderDtl")?.EntityObject;
            if (orderRelObject != null)
            {
                revisionNum = SLLib.GetDynamicFieldValue(orderRelObject, "RevisionNum");
                orderLine = SLLib.GetDynamicFieldValue(orderRelObject, "OrderLine");
            }
            if (orderDtlObject != null)
            {
                xPartNum = SLLib.GetDynamicFieldValue(orderDtlObject, "XPartNum");
            }

            // Load PartBins
            List<PartDataBinModel> partBins = new List<PartDataBinModel>();
            List<string> lines = new List<string>();
            partBins = LoadPartBins(partNumber, orderQty, warehouse);
            // When there are no bins or too little stock, one record is returned in the same
            // eleven-field layout, with the full ship quantity, the detail's warehouse and an
            // empty bin number.
            if(partBins == null || partBins.Count == 0)
            {
                return String.Format("{0}~{1}~{2}~{3}~{4}~{5}~{6}~{7}~{8}~~{9}", orderNum, orderLine, relNum, partNumber, revisionNum, xPartNum, partDesc, Convert.ToInt32(orderQty), warehouse, warehouseCode);
            }
            foreach (var partBin in partBins)
            {
                var binNum = partBin.BinNum;
                var warehouseCode1 = partBin.WarehouseCode;
                var pickQty = Convert.ToInt32(partBin.PickQty);
                // One record is built per chosen bin; it carries that bin's pick quantity and
                // warehouse in place of the detail's.
                string partDataLine = string.Format("{0}~{1}~{2}~{3}~{4}~{5}~{6}~{7}~{8}~{9}~{10}", orderNum, orderLine, relNum, partNumber, revisionNum, xPartNum, partDesc, pickQty, warehouseCode1,binNum,warehouseCode);
                lines.Add(partDataLine);
            }
            return string.Join("|",lines);
        }
        /// <summary>
        /// Load Part Bins
        /// </summary>
        /// <returns></returns>
        private List<PartDataBinModel> LoadPartBins(string partNumber, double shipQty, string warehouseCode)
        {
            // The list returned here feeds GeneratePartDataLine; null means the caller falls back
            // to a single record with no bin.
            List<PartDataBinModel> partDataBinList = new List<PartDataBinModel>();

            ReleaseDetailRepository releaseDetailRepository = new ReleaseDetailRepository();
            List<BrironixPartBin> partBins = new List<BrironixPartBin>();

            // All bins holding this part in the given warehouse are fetched from the repository.
            partBins = releaseDetailRepository.LoadPartBins(partNumber, warehouseCode);
            if (partBins == null || partBins.Count == 0)
            {
                LogHelper.LogMessage("Part " + partNumber + ": No Bin found for this Part", "", nameof(LoadPartBins));
                return null;
            }

            // Check whether Sum of all partBins is greater or equal to ShipQty
            double sumOnHandQty = partBins.Sum(p => Convert.ToDouble(p.OnhandQty));
            // Bins are split only when their total stock covers the order; for example, bins of 3
            // and 4 against a ship quantity of 8 return null.
            if (sumOnHandQty < shipQty)
            {
                LogHelper.LogMessage("Part " + partNumber + ": Total OnHand Qty available in Bin(s) is less than the ShipQty", "", nameof(LoadPartBins));
                return null;
            }

            // If ship qty is available in multiple Bin, we will prefer Primary bin
            if (partBins.Count(p => Convert.ToDouble(p.OnhandQty) >= shipQty) > 1)
            {
                // When more than one bin could fill the order alone, the primary bin from
                // LoadPrimaryBin gets the whole quantity.
                LogHelper.LogMessage("Part " + partNumber + ": Ship Qty is available in multiple Bins that's why we are going to prefer primary Bin", "", nameof(LoadPartBins));
                dynamic partBin = releaseDetailRepository.LoadPrimaryBin(partNumber, warehouseCode);
                if (partBin != null)
                {
                    partDataBinList.Add(new PartDataBinModel()
                    {
                        BinNum = partBin.PrimBin,
                        WarehouseCode = partBin.WarehouseCode,
                        PickQty = shipQty
                    });
                    return partDataBinList;
                }
                else
                {
                    // Without a primary bin, selection falls through to the first bin that can
                    // fill the order alone.
                    LogHelper.LogMessage("Part " + partNumber + ": Primary Bin is not available.", "", nameof(LoadPartBins));
                }
            }

            // Check where qty avaiable in one bin
            BrironixPartBin binnedData = partBins.FirstOrDefault(p => Convert.ToDouble(p.OnhandQty) >= shipQty);

            // The first bin in repository order that covers the full quantity alone takes all of
            // it.
            if (binnedData != null)
            {
                partDataBinList.Add(new PartDataBinModel()
                {
                    BinNum = binnedData.BinNum,
                    WarehouseCode = binnedData.WarehouseCode,
                    PickQty = shipQty
                });
            }
            else
            {
                // Because the total-stock check passed, the largest-first loop below always
                // reaches the ship quantity before the bins run out.
                LogHelper.LogMessage("Part " + partNumber + ": qty not available in a single bin, select multiple bins.", "", nameof(LoadPartBins));
                //sorting by descending order of onhandQty
                List<BrironixPartBin> partBinsList = partBins.OrderByDescending(x => Convert.ToDouble(x.OnhandQty)).ToList();

                //Iterating in the sorted order to accumulate the OnHand quantity of bin until pickQty is reached
                for (int i = 0; i < partBinsList.Count; i++)
                {
                    // Example: ship 10 with bins 6, 3 and 5 sorted to 6, 5, 3. The 6 bin gives 6,
                    // leaving 4; the 5 bin gives 4, leaving -1; the loop stops and the 3 bin is
                    // not used.
                    var partBin = partBinsList[i];
                    // we will only take PickQty for the last bin, if OnHandQty is more than, for all other bin, we will take OnHandQty For those bin
                    if (shipQty > Convert.ToDouble(partBin.OnhandQty))
                    {
                        partDataBinList.Add(new PartDataBinModel()
                        {
                            BinNum = partBin.BinNum,
                            WarehouseCode = partBin.WarehouseCode,
                            PickQty = Convert.ToDouble(partBin.OnhandQty)
                        });
                    }
                    else
                    {
                        partDataBinList.Add(new PartDataBinModel()
                        {
                            BinNum = partBin.BinNum,
                            WarehouseCode = partBin.WarehouseCode,
                            PickQty = shipQty
                        });
                    }
                    // The remaining quantity goes zero or negative on the last bin used, and that
                    // ends the loop.
                    shipQty = shipQty - Convert.ToDouble(partBin.OnhandQty);
                    if (shipQty <= 0)
                    {
                        break;
                    }
                }
            }
            return partDataBinList;
        }

        private void UpdateParcelTrackingNumber(int packNum)
        {
            try
            {
                // The statements are built as one batch, one UPDATE per parcel in the ship
                // request, and sent in a single command.
                string sql = "";
                List<SqlParameter> parameters = new List<SqlParameter>();
                parameters.Add(new SqlParameter("@Company", EvlaVia.Configuration.Config.ERP.Brironix.Company ?? ""));
                // CaseNum counts from 1 in parcel order, so the first parcel updates case 1 of the
                // pack.
                int caseCount = 1;
                foreach (var parcel in shipRequest.Parcels)
                {
                    // packNum and the case number are integers placed into the text, while
                    // tracking numbers and company go in as parameters; for example, pack 55 with
                    // two parcels gives two statements using @TrackingNumber1 and
                    // @TrackingNumber2.
                    sql += string.Format("update [ERP].[CartonTrkDtl] set TrackingNumber=@TrackingNumber{1} where PackNum={0} and CaseNum={1} and Company=@Company;{2}", packNum, caseCount, Environment.NewLine);
                    // A null tracking number is written as an empty string.
                    parameters.Add(new SqlParameter("@TrackingNumber" + caseCount, parcel.TrackingNumber ?? ""));
                    caseCount++;
                }
                LogHelper.LogMessage("SQL to update Parcels Tracking Numbers" + Environment.NewLine + sql, "", nameof(UpdateParcelTrackingNumber));
                // The connection and command are disposed by the using blocks whether or not the
                // update succeeds.
                using (SqlConnection connection = new SqlConnection(EvlaVia.Configuration.Config.ERP.Brironix.GetADONetConnectionString()))
                using (SqlCommand command = new SqlCommand(sql, connection))
                {
                    command.Parameters.AddRange(parameters.ToArray());
                    connection.Open();
                    // When there are no parcels the command text is empty and ExecuteNonQuery
                    // throws; the exception is logged here and rethrown.
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // The exception is rethrown so that PostShipOrder logs it a second time and
                // finishes without reporting success.
                LogHelper.LogMessage("Exception at UpdateParcelTrackingNumber" + Environment.NewLine + ex.ToString(), "", nameof(UpdateParcelTrackingNumber));
                throw;
            }
        }
    }
}
