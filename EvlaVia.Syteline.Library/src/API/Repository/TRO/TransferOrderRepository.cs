using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Syteline.Library.API.Helpers;
using EvlaVia.Syteline.Library.API.Models.Update;
using System.Collections.Generic;
using System.Dynamic;

namespace EvlaVia.Syteline.Library.API.Repository.TRO
{
    internal class TransferOrderRepository : OrderRepository
    {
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
                        Name = "FreightAmtT",
                        Value = freightCharge.ToString()
                    },
                    new Property
                    {
                        Name = "Weight",
                        Value = shipResult?.ShipmentInformation?.ShipActualWeight?.ToString(),
                        Modified = shipResult?.ShipmentInformation?.ShipActualWeight != null
                    },
                    new Property
                    {
                        Name = "QtyPackages",
                        Value = shipResult?.Parcels?.Count.ToString(),
                        Modified = shipResult?.Parcels != null
                    },
                    new Property
                    {
                        Name = "TrnNum",
                        Value = orderId,
                        Modified = false
                    }
                }
            };

            requestContent.Changes = new List<Change> { change };

            var result = sytelineCloudHelper.Post("SLTransfers", requestContent);

            if (!result.IsSucceeded)
            {
                LogHelper.LogMessage($"TransferOrderRepository.UpdateFreight: API Call Failed", "", "UpdateFreight");
                return;
            }

            var jsonResult = Newtonsoft.Json.JsonConvert.DeserializeObject<Models.Update.ResponseModel>(result.Message.ToString());

            if (jsonResult != null && jsonResult.Success)
            {
                LogHelper.LogMessage($"TransferOrderRepository.UpdateFreight: Freight has been updated for Transfer.", "", "UpdateFreight");
            }
            else
            {
                LogHelper.LogMessage($"TransferOrderRepository.UpdateFreight Failed", "", "UpdateFreight");
            }
        }
    }
}
