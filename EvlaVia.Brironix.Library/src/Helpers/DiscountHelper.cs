/*
 * Asks the Brironix PriceCheck custom endpoint for discounted prices on an order and writes them
 * back to the order's detail lines. CalculateDiscount builds the request from the order's ERP
 * entities: customer ID, ship-to number, header discount percent, and one "~"-separated line per
 * order detail, with the lines joined by "|". It then blocks on the API call, and when success is
 * 1, ProcessResults matches each "|" result segment to the order detail at the same position. Both
 * methods log exceptions and do not rethrow them. BrironixCurrencyHelper returns a fixed exchange
 * rate of 1.0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Brironix.Library.API;
using EvlaVia.Brironix.Library.Models;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Library;
using Newtonsoft.Json;

namespace EvlaVia.Brironix.Library.Helpers
{
    class DiscountHelper
    {
        internal void CalculateDiscount(Order order)
        {
            try
            {
                LogHelper.LogMessage("PriceCheck API is being initiated.");
                var client = new BrironixApiClient();

                var apiModel = new PriceCheckApiModel();

                // The Customer entity is optional; without it, custID is left unset.
                var custData = order.ERPEntities.FirstOrDefault(p => p.EntityName == "Customer")?.EntityObject;

                if (custData != null)
                {
                    apiModel.custID = SLLib.GetDynamicFieldValue(custData, "CustID");
                }


                // The OrderHed entity is required; if it is absent, dereferencing EntityObject
                // throws, the outer catch logs it, and no request is sent.
                var orderData = order.ERPEntities.FirstOrDefault(p => p.EntityName == "OrderHed").EntityObject;

                apiModel.shipToID = SLLib.GetDynamicFieldValue(orderData, "ShipToNum");
                apiModel.discount = Convert.ToDecimal(SLLib.GetDynamicFieldValue(orderData, "DiscountPercent"));

                
                apiModel.rma = false;

                var partData = new List<string>();

                foreach (var orderDetail in order.OrderDetails)
                {
                    var partDataLine = GeneratePartDataLine(orderDetail);

                    partData.Add(partDataLine);
                }

                apiModel.partData = String.Join("|", partData);
                LogHelper.LogMessage(JsonConvert.SerializeObject(apiModel));
                
                // Task.Run(...).Result blocks until the call finishes, and a failure from PostApi
                // arrives wrapped in an AggregateException that the catch below logs.
                BrironixApiResult apiResults = Task.Run(() => client.PostApi<PriceCheckApiModel, BrironixApiResult>("EvlaVia/PriceCheck", apiModel, false)).Result;
                LogHelper.LogMessage(JsonConvert.SerializeObject(apiResults));
                // Any value other than 1 leaves every detail price unchanged and only logs
                // errorMsg.
                if (apiResults.success == 1)
                {
                    ProcessResults(apiResults.results, order);
                }
                else
                {
                    LogHelper.LogMessage(apiResults.errorMsg);
                }
                LogHelper.LogMessage("PriceCheck API has been executed.");
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("Discount Helper got following exception");
                LogHelper.LogMessage(ex.ToString());
            }
        }

        void ProcessResults(string results, Order order)
        {
            try
            {
                // Results are matched to details by position only, so the i-th segment updates the
                // i-th OrderDetail, in the order the part lines were sent.
                var priceCheckResults = results.Split('|');

                for (int i = 0; i < priceCheckResults.Length; i++)
                {
                    var priceCheckResult = priceCheckResults[i];

                    // If there are more segments than details, ElementAt throws, and details
                    // already updated keep their new prices.
                    var orderDetail = order.OrderDetails.ElementAt(i);

                    decimal itemDiscPrice = 0;

                    // The third "~" field is the discounted price, so segment "X~Y~12.5" sets
                    // 12.5; an unparsable value gives 0, and fewer than three fields throws.
                    decimal.TryParse(priceCheckResult.Split('~')[2], out itemDiscPrice);

                    orderDetail.ItemDiscPrice= itemDiscPrice;

                    LogHelper.LogMessage(String.Format("orderDetail.ItemDiscPrice: {0}", orderDetail.ItemDiscPrice.Value));
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("Discount Helper got following exception");
                LogHelper.LogMessage(ex.ToString());
            }
        }

        string GeneratePartDataLine(OrderDetail orderDetail)
        {
            // Convert.ToInt32 rounds to the nearest even integer, so a ShipQty of 2.5 sends 2 and
            // 3.5 sends 4.
            var qty = Convert.ToInt32(Convert.ToDecimal(orderDetail.ShipQty));

            // A detail without an OrderDtl entity throws here, which aborts CalculateDiscount
            // before the request is posted.
            var orderDtl = orderDetail.ERPEntities.FirstOrDefault(p => p.EntityName == "OrderDtl").EntityObject;

            string prodCode = SLLib.GetDynamicFieldValue(orderDtl, "ProdCode");

            //Format for data line partnum~prodcode~qty~price
            return String.Format("{0}~{1}~{2}~{3}", orderDetail.PartNumber, prodCode, qty, orderDetail.ItemPrice);
        }
    }

    /// <summary>
    /// Both methods return 1.0 whatever currencies or shipment they are given.
    /// </summary>
    public class BrironixCurrencyHelper
    {
        public double GetGoodsExchangeRate(string BaseCurrency, string OrderCurrency, string TargetCurrency, ShipRequest shipRequest)
        {
            return 1.0;
        }

        public double GetChargesExchangeRate(string BaseCurrency, string OrderCurrency, string TargetCurrency, ShipRequest shipRequest)
        {
            return 1.0;
        }
    }
}
