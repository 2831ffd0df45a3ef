/*
 * Writes a freight charge onto a customer order by posting one Action 2 change to SLCos, and only
 * logs the outcome. Freight carries freightCharge as a changed value, while CoNum and EstCoNum
 * both carry orderId unmodified to identify the row. freightCost and shipResult are accepted to
 * match the OrderRepository signature but are not used. A failed call, a null reply or Success
 * false is logged and the method returns normally, so callers cannot tell success from failure.
 */
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Syteline.Library.API.Helpers;
using EvlaVia.Syteline.Library.API.Models.Update;
using System.Collections.Generic;
using System.Dynamic;

namespace EvlaVia.Syteline.Library.API.Repository.CO
{
    internal class CustomerOrderRepository : OrderRepository
    {
        /// <summary>
        /// Each repository instance creates and keeps its own helper.
        /// </summary>
        SytelineCloudHelper sytelineCloudHelper = new SytelineCloudHelper();

        internal override void UpdateFreight(string orderId, decimal freightCost, decimal freightCharge, ShipResult shipResult = null)
        {
            RequestModel requestContent = new RequestModel();
            Change change = new Change
            {
                Action = 2,
                UpdateLocking = 1,
                Properties = new List<Property>
                {
                    new Property
                    {
                        // decimal.ToString() with no format follows the current culture, so 12.50m
                        // is sent as "12.50" where the decimal separator is a period.
                        Name = "Freight",
                        Value = freightCharge.ToString()
                    },
                    new Property
                    {
                        Name = "CoNum",
                        Value = orderId,
                        Modified = false
                    },
                    new Property
                    {
                        Name = "EstCoNum",
                        Value = orderId,
                        Modified = false
                    }
                }
            };

            requestContent.Changes = new List<Change> { change };

            var result = sytelineCloudHelper.Post("SLCos", requestContent);

            if (!result.IsSucceeded)
            {
                LogHelper.LogMessage($"UpdateFreight: API Call Failed", "", "UpdateFreight");
                return;
            }

            // Reached only when the call succeeded; the reply text in result.Message is parsed as
            // an update ResponseModel.
            var jsonResult = Newtonsoft.Json.JsonConvert.DeserializeObject<Models.Update.ResponseModel>(result.Message.ToString());

            if (jsonResult != null && jsonResult.Success)
            {
                LogHelper.LogMessage($"UpdateFreight: Freight has been updated for CO.", "", "UpdateFreight");
            }
            else
            {
                LogHelper.LogMessage($"UpdateFreight Failed", "", "UpdateFreight");
            }
        }
    }
}
