/*
 * Answers USPS shipment requests with a failed PostShipment response without contacting any
 * carrier. Ship returns IsSuccess false together with a fixed error message.
 */
using EvlaVia.Configuration.Models.Pack.Responses;
using EvlaVia.Configuration.Models.Pack.Requests;
using EvlaVia.Helpers;

using System;

namespace EvlaVia.Library.Services.PackingIntegration.EvlaViaPack.Managers
{
    public class UspsShipManager
    {
        public PostShipmentResponse Ship(PostShipmentRequest request)
        {
            var payload = new PostShipmentResponse
            {
                Response = "PostShipment",
                IsSuccess = false,
                ErrorMessage = null,
            };

            try
            {
                payload.ErrorMessage = "USPS yet to be integrated";
            }
            catch (Exception ex)
            {
                // The full exception goes to the log, while the reply carries only its message.
                LogHelper.LogMessage("EvlaVia Pack Manager - " + "USPS Ship Error: " + ex.ToString(), "", nameof(Ship));
                payload.ErrorMessage = "EvlaVia Pack Manager - " + "USPS Ship Error: " + ex.Message;
            }

            return payload;
        }
    }
}
