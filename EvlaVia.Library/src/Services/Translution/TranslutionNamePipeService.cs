/*
 * Checks shipment XML received over the named pipe and builds a summary of its parcel ids.
 * GetResponse needs a Shipment root with a ShipmentId attribute and at least one child, and each
 * child must carry ParcelId. The first check that fails returns an error response in place of the
 * partly built one. SendShipmentDetails defers to the base class for the in-process check, the
 * callback and the notification.
 */
using System;
using System.ServiceModel;
using System.Xml;
using EvlaVia.Library.Services.PackingIntegration;
using EvlaVia.Services;

namespace EvlaVia.Library.Services.Translution
{
    /// <summary>
    /// With Single, one service object handles every call for the life of the host.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class TranslutionNamePipeService : BaseNamePipeService, IEvlaViaPackingService
    {
        public override void SendShipmentDetails(string shipmentDetails)
        {
            base.SendShipmentDetails(shipmentDetails);
        }

        public override EvlaViaPackingServiceResponse GetResponse(string shipmentDetails)
        {
            EvlaViaPackingServiceResponse response = new EvlaViaPackingServiceResponse();

            XmlDocument xmlDoc = new XmlDocument();
            // A null resolver keeps LoadXml from fetching external resources, such as DTDs,
            // referenced by the payload.
            xmlDoc.XmlResolver = null;

            try
            {
                xmlDoc.LoadXml(shipmentDetails);
            }
            catch (Exception ex)
            {
                // Malformed or empty XML returns the parser's message as the error text.
                return ReturnErrorResponse(ex.Message);
            }

            if (xmlDoc.ChildNodes.Count < 1) return ReturnErrorResponse("Invalid XML: Shipment Node is not found.");

            XmlNode shipmentNode = xmlDoc.DocumentElement;
            if (shipmentNode.Name != "Shipment") return ReturnErrorResponse("Invalid XML: Shipment Node is not found.");

            if (shipmentNode.Attributes["ShipmentId"] == null) return ReturnErrorResponse("Invalid XML: Shipment Id is not found.");

            // Building the result starts here; a ShipmentId of "S1" gives "Document [S1] ".
            response.Result = string.Format("Document [{0}] ", shipmentNode.Attributes["ShipmentId"].Value);

            if (shipmentNode.ChildNodes.Count < 1) return ReturnErrorResponse("Invalid XML: No Parcel information is found.");

            response.Result += "received with " + shipmentNode.ChildNodes.Count + " Parcels [";
            // Every child node is checked, not only elements. A comment or text child has null
            // Attributes, so it fails the ParcelId check and is counted in the parcel total.
            foreach (XmlNode parcelNode in shipmentNode.ChildNodes)
            {
                if (parcelNode.Attributes == null || parcelNode.Attributes["ParcelId"] == null) return ReturnErrorResponse("Invalid XML: Parcel Id is not found.");

                response.Result += parcelNode.Attributes["ParcelId"].Value + ",";
            }
            // The trailing comma is trimmed: parcels P1 and P2 give "Document [S1] received with 2
            // Parcels [P1,P2]".
            response.Result = response.Result.Trim(",".ToCharArray()) + "]";

            return response;
        }
    }
}
