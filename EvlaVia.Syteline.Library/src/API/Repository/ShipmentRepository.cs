/*
 * Deletes one shipment by posting a single Action 4 change to SLShipments that carries only
 * ShipmentId, sent unmodified to identify the row. The result is reported only through the log: a
 * failed call stops before parsing, and a null reply or Success false logs a failure with no
 * detail. No exception handling surrounds the call, so errors from Post or from JSON parsing reach
 * the caller, unlike in CoShipRepository.
 */
using EvlaVia.Helpers;
using EvlaVia.Syteline.Library.API.Helpers;
using EvlaVia.Syteline.Library.API.Models.Update;
using System;
using System.Collections.Generic;
using System.Dynamic;

namespace EvlaVia.Syteline.Library.API.Repository
{
    internal class ShipmentRepository
    {
        SytelineCloudHelper sytelineCloudHelper = new SytelineCloudHelper();

        public void DeleteShipment(string shipmentId)
        {
            RequestModel requestContent = new RequestModel();
            Change change = new Change
            {
                Action = 4,
                UpdateLocking = 1,
                Properties = new List<Property>
                {
                    new Property
                    {
                        Name = "ShipmentId",
                        Value = shipmentId,
                        Modified = false
                    }
                }
            };

            requestContent.Changes = new List<Change> { change };

            var result = sytelineCloudHelper.Post("SLShipments", requestContent);

            if (!result.IsSucceeded)
            {
                LogHelper.LogMessage($"DeleteSLShipments: API Call Failed", "", "DeleteShipment");
                return;
            }


            var jsonResult = Newtonsoft.Json.JsonConvert.DeserializeObject<Models.Update.ResponseModel>(result.Message.ToString());

            if (jsonResult != null && jsonResult.Success)
            {
                // Only this success message names the shipment id.
                LogHelper.LogMessage($"DeleteSLShipments: shipment {shipmentId} has been deleted.", "", "DeleteShipment");
            }
            else
            {
                LogHelper.LogMessage($"DeleteSLShipments Failed", "", "DeleteShipment");
            }
        }
    }
}
