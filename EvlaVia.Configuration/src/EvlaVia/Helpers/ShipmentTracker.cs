/*
 * Builds a tracking link for a shipment from its carrier name. GetTrackingURL uppercases the
 * carrier and tests it against carrier enum names in a fixed order, then fills in a
 * carrier-specific link template with the tracking number, or with the load ID for one carrier.
 * Carriers that only appear in the lowercase code list are resolved by a blocking POST to an
 * external tracking-link API. That API's base URL comes from app settings, chosen by the
 * configured mode. A blank or unmatched carrier yields an empty string.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Common.Models.SwanLeap;
using EvlaVia.Configuration;
using System;
using System.Collections.Generic;
using System.Configuration;

namespace EvlaVia.Helpers
{
    public class ShipmentTracker
    {
        /// <summary>
        /// Lowercase carrier codes that have no local template and are resolved remotely. They are
        /// matched by exact equality after lowercasing, not by substring.
        /// </summary>
        private static List<string> lstEvneRoCarrier = new List<string>() {"ups_freight","aaa_cooper","abf","aduiepyle","central_freight","dayton",
            "estes","old_dominion","saia","wilson_trucking","rl","conway","averitt","fedex_freight","roadrunner" };

        // Speedee's supported format: https://speedeedelivery.com/track-a-shipment/?barcodes=0400100002337
        public const string SpeeDeePortalTrackingAddress = "https://speedeedelivery.com/track-a-shipment/?barcodes=";

        /// <summary>
        /// trackingNumber and loadId are not validated here; a null value interpolates as nothing,
        /// so the link ends right after its parameter name.
        /// </summary>
        public static string GetTrackingURL(string carrier, string trackingNumber, string loadId)
        {
            string trackingUrl = string.Empty;
            if (string.IsNullOrWhiteSpace(carrier))
            {
                return trackingUrl;
            }
            carrier = carrier.ToUpper();
            // SpeeDee is tested by exact equality and returns early, so its trimmed, escaped and
            // length-limited builder is used instead of a raw template.
            if (carrier == Carriers.SpeeDee.ToString().ToUpper())
            {
                return GetSpeeDeePortalTrackingURL(trackingNumber);
            }
            // These branches use Contains, so order matters: the first enum name found anywhere in
            // the carrier string wins and later branches are not tried.
            if (carrier.Contains(Carriers.UPS.ToString().ToUpper()))
            {
                trackingUrl = $"http://wwwapps.ups.com/WebTracking/processInputRequest?tracknum={trackingNumber}";
            }
            else if (carrier.Contains(Carriers.BHDI.ToString().ToUpper()))
            {
                // This carrier is tracked by load ID rather than by tracking number.
                trackingUrl = $"http://logistics.banyantechnology.com/CoBrand/Tools.aspx?Tool=TrackURL&LoadID={loadId}";
            }
            else if (carrier.Contains(Carriers.FedEx.ToString().ToUpper()))
            {
                trackingUrl = $"https://www.fedex.com/fedextrack/?trknbr={trackingNumber}";
            }
            else if (carrier.Contains(Carriers.USPSBookingOnly.ToString().ToUpper()) || carrier.Contains(Carriers.USPSLabelPrintingOnly.ToString().ToUpper()))
            {
                trackingUrl = $"https://tools.usps.com/go/TrackConfirmAction.action?tLabels={trackingNumber}";
            }
            else if (carrier.Contains(Carriers.Purolator_C.ToString().ToUpper()) || carrier.Contains(Carriers.Purolator_U.ToString().ToUpper()))
            {
                trackingUrl = $"http://www.purolator.com/purolator/ship-track/tracking-details.page?pin={trackingNumber}";
            }
            else if (carrier.Contains(Carriers.DHL.ToString().ToUpper()))
            {
                trackingUrl = $"https://mydhl.express.dhl/us/en/tracking.html#/results?id={trackingNumber}";
            }
            else if (carrier.Contains(Carriers.ExpeditedSolutions.ToString().ToUpper()))
            {
                trackingUrl = $"http://packages2.speedeedelivery.com/track_shipment.php?barcodes={trackingNumber}";
            }
            else if (lstEvneRoCarrier.Contains(carrier.ToLower()))
            {
                // The carrier was uppercased at the start, so it is lowercased again to match the
                // list's codes and the form sent to the API.
                carrier = carrier.ToLower();
                trackingUrl = GetEvneRoTrackingUrl(carrier,trackingNumber);
            }
            return trackingUrl;
        }

        /// <summary>
        /// Blank input gives an empty string. Otherwise the number is trimmed and percent-escaped,
        /// so " 12 34 " becomes "12%2034". A full link longer than 255 characters is replaced with
        /// an empty string rather than truncated.
        /// </summary>
        public static string GetSpeeDeePortalTrackingURL(string trackingNumber)
        {
            if (string.IsNullOrWhiteSpace(trackingNumber))
            {
                return string.Empty;
            }
            string trackingUrl = SpeeDeePortalTrackingAddress + Uri.EscapeDataString(trackingNumber.Trim());
            return trackingUrl.Length <= 255 ? trackingUrl : string.Empty;
        }

        /// <summary>
        /// Sends the configured API key, the carrier code and the tracking number as the pro
        /// number. It then blocks on .Result until the POST finishes. A response whose success flag
        /// is false yields an empty string instead of its tracking_url.
        /// </summary>
        private static string GetEvneRoTrackingUrl(string carrier, string trackingNumber)
        {
            TrackingUrlRequest trackingUrlRequest = new TrackingUrlRequest();

            trackingUrlRequest.api_key = EvlaVia.Configuration.Config.Carrier.SwanLeapLTL.GeneralSetup.APIOptions.ApiKey;
            
            trackingUrlRequest.carrier = carrier; 

            trackingUrlRequest.pro_number = trackingNumber;

           var response =  ApiClient.PostJson<TrackingUrlRequest, TrackingUrlResponse>(GetSwanLeapUrl(),
                                                  @"api/v5/shipment/tracking_link", trackingUrlRequest, "", "").Result;
            if (!response.success)
            {
                return string.Empty;
            }
            return response.tracking_url;
        }

        /// <summary>
        /// The configured Mode string must equal the Live enum name exactly, case included; any
        /// other value, including empty, selects the test URL setting.
        /// </summary>
        private static string GetSwanLeapUrl()
        {
            if (Config.Carrier.SwanLeapLTL.GeneralSetup.APIOptions.Mode == SwanLeapShipmentMode.Live.ToString())
            {
                return ConfigurationManager.AppSettings["SwanLeapUrl"];
            }
            else
            {
                return ConfigurationManager.AppSettings["SwanLeapTestUrl"];
            }
        }
    }
}
