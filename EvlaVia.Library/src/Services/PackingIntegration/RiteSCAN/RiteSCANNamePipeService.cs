/*
 * Checks that the pipe request text is an integer shipment id and returns it in the response, or
 * returns an error response.
 */
using EvlaVia.Helpers;
using EvlaVia.Services;

namespace EvlaVia.Library.Services.PackingIntegration.RiteSCAN
{
    public class RiteSCANNamePipeService : BaseNamePipeService, IEvlaViaPackingService
    {
        public override EvlaViaPackingServiceResponse GetResponse(string shipmentDetails)
        {
            var retVal = new EvlaViaPackingServiceResponse();
            if (!int.TryParse(shipmentDetails, out int shipId))
            {
                return ReturnErrorResponse("Invalid Shipment Id");
            }
            // Re-formatting the parsed value normalizes the input, so " 007" comes back as "7";
            // negative ids still pass.
            retVal.Result = shipId.ToString();
            return retVal;
        }
    }
}
