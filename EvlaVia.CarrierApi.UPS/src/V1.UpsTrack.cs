/*
 * Fetches UPS tracking details for one tracking number and reduces them to a TrackResponseModel
 * holding status, location and dates. The current GetTrackStatus sends a GET with a fresh
 * transaction id and checks the response for errors and missing parts in a fixed order. It reads
 * only the first shipment, package, activity and delivery date, and GetActivityStatusType turns
 * the one-letter status type into text. The obsolete overload calls it and copies the fields into
 * a separate model.
 */
using Newtonsoft.Json.Linq;
using EvlaVia.CarrierApi.Common.Enums;
using EvlaVia.CarrierApi.Common.Models;
using EvlaVia.CarrierApi.UPS.V1.Response.Track;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Helpers.Http;
using EvlaVia.Common.Models;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Serialization;
using System;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System.Web.Services.Protocols;
using EvlaVia.Common.Helpers.Throttling;

namespace EvlaVia.CarrierApi.UPS.V1
{
    public class UpsTrack : BaseUPS
    {
        /// <summary>
        /// One client per instance; its headers and token are set again on each GetTrackStatus
        /// call.
        /// </summary>
        HttpClient client = new HttpClient();
        public UpsTrack(string accessToken, Mode mode)
        {
            _BaseUrl = mode == Mode.Live ? _BaseUrlLive : _BaseUrlDemo;
            _AccessToken = accessToken;
        }

        /// <summary>
        /// isObsolete only gives this overload a signature distinct from the one-argument method.
        /// </summary>
        [Obsolete]
        public CarrierApi.Common.Models.TrackResponseModel GetTrackStatus(string TrackingNumber, bool isObsolete = true)
        {
            CarrierApi.Common.Models.TrackResponseModel model = new CarrierApi.Common.Models.TrackResponseModel()
            {
                Carrier = ApiCarriers.UPS.ToString(),
            };
            // With one argument, the compiler prefers the overload without the optional parameter,
            // so this calls the method below rather than itself.
            var track = GetTrackStatus(TrackingNumber);

            // Every result field except Carrier is copied across; Carrier is already set on the
            // new model above.
            model.ActivityLocation = track.ActivityLocation;
            model.DeliveryDate = track.DeliveryDate;
            model.Exception = track.Exception;
            model.ExpectedDeliveryDate = track.ExpectedDeliveryDate;
            model.IsSuccess = track.IsSuccess;
            model.Message = track.Message;
            model.PickupDate = track.PickupDate;
            model.ScheduledDeliveryDate = track.ScheduledDeliveryDate;
            model.StatusCode = track.StatusCode;
            model.StatusDescription = track.StatusDescription;
            return model;
        }
        public CarrierApi.Common.Models.TrackResponseModel GetTrackStatus(string TrackingNumber)
        {
            CarrierApi.Common.Models.TrackResponseModel model = new CarrierApi.Common.Models.TrackResponseModel();
            model.Carrier = ApiCarriers.UPS.ToString();
            try
            {
              
                // A new GUID per call gives each request its own transId, unlike the empty one
                // sent for shipments.
                client.Options.Headers.Add("transId", Guid.NewGuid().ToString());
                client.Options.Headers.Add("transactionSrc", "EvlaVia");
                client.Options.Authorization = HttpClientAuthorization.Bearer;
                client.Options.AuthToken = _AccessToken;
                // Waits on the same "UPS" throttle key as the shipment and void calls.
                CarrierApiThrottle.WaitForSlot("UPS");
                var res = client.GetJson<TrackResponseRoot>(_BaseUrl, "api/track/v1/details/" + TrackingNumber);
                var resStr = JsonSerializationHelper.SerializeObject(res);
                LogHelper.CarrierApiLogMessage("---------UPS Track Web API response data----------------");
                LogHelper.CarrierApiLogMessage(resStr);
                // Set to true here; each failed check below sets it back to false and returns
                // early with a Message.
                model.IsSuccess = true;

                if (res==null)
                {
                    model.IsSuccess = false;
                    model.Message = "Tracking Response is null";
                    return model;
                }


                // API errors are reported before anything else. Each entry adds "code message. ",
                // so errors A1 Bad and B2 Late give "A1 Bad. B2 Late. ".
                if (res.response != null && res.response.errors != null && res.response.errors.Count > 0)
                {
                    model.IsSuccess = false;
                    foreach (var error in res.response.errors)
                    {
                        model.Message += error.code + " " + error.message+". ";
                    }
                    return model;
                }

                if (res.trackResponse == null)
                {
                    model.IsSuccess = false;
                    model.Message = "Tracking Response is null";
                    return model;
                }

                if (res.trackResponse.shipment == null || res.trackResponse.shipment.Length==0)
                {
                    model.IsSuccess = false;
                    model.Message = "No shipment is found";
                    return model;
                }


                // Only the first shipment and, below, its first package are read; any others in
                // the arrays are ignored.
                var shipment = res.trackResponse.shipment[0];

                if (shipment.package == null || shipment.package.Length == 0)
                {
                    model.IsSuccess = false;
                    model.Message = "No package is found";
                    return model;
                }

                var package = shipment.package[0];



                // The first activity must exist and have a status, since the status code,
                // description and location all come from activity[0].
                if (package.activity == null || package.activity.Count() == 0 || package.activity[0].status == null)
                {
                    model.IsSuccess = false;
                    model.Message = "No activity is found";
                    return model;
                }

                // A null type leaves StatusCode unset, and an unlisted type gives an empty string.
                if (package.activity[0].status.type != null)
                    model.StatusCode = GetActivityStatusType(package.activity[0].status.type);
                model.StatusDescription = package.activity[0].status.description;

                if (package.activity[0].location != null)
                {
                    model.ActivityLocation = string.Format("{0}, {1}, {2}", package.activity[0].location.address.city,
                        package.activity[0].location.address.stateProvince, package.activity[0].location.address.countryCode);
                }

                if (package.deliveryDate != null && package.deliveryDate.Length > 0)
                {
                    // Only the first delivery date is used, and its type decides the field. DEL
                    // fills DeliveryDate, EDD fills ExpectedDeliveryDate, and SDD or RDD fills
                    // ScheduledDeliveryDate. The date must be exactly eight digits, year then
                    // month then day, or ParseExact throws and the general handler marks the
                    // result failed.
                    if (package.deliveryDate[0].type == "DEL")
                    {
                        model.DeliveryDate = DateTime.ParseExact(package.deliveryDate[0].date, "yyyyMMdd", CultureInfo.InvariantCulture);
                    }
                    else if (package.deliveryDate[0].type == "EDD")
                    {
                        model.ExpectedDeliveryDate = DateTime.ParseExact(package.deliveryDate[0].date, "yyyyMMdd", CultureInfo.InvariantCulture);
                    }
                    else if (package.deliveryDate[0].type == "SDD" || package.deliveryDate[0].type == "RDD")
                    {
                        model.ScheduledDeliveryDate = DateTime.ParseExact(package.deliveryDate[0].date, "yyyyMMdd", CultureInfo.InvariantCulture);
                    }

                    // A "D" status maps to "Delivered", so DeliveryDate is also taken from the
                    // first entry whatever its type. With type EDD, both ExpectedDeliveryDate and
                    // DeliveryDate get the same date.
                    if (model.StatusCode != null && model.StatusCode.ToUpper() == "DELIVERED")
                    {
                        model.DeliveryDate = DateTime.ParseExact(package.deliveryDate[0].date, "yyyyMMdd", CultureInfo.InvariantCulture); 
                    }
                }

                LogHelper.CarrierApiLogMessage("Tracking status description "+package.activity[0].status.description);
            }
            catch (SoapException ex)
            {
                // This handler and the CommunicationException one below only log. IsSuccess and
                // Message keep whatever they held when the exception was thrown.
                LogHelper.CarrierApiLogMessage("---------Track Web API returns error----------------");
                LogHelper.CarrierApiLogMessage("---------\"Hard\" is user error \"Transient\" is system error----------------");
                LogHelper.CarrierApiLogMessage("SoapException Message= " + ex.Message);
                LogHelper.CarrierApiLogMessage("SoapException Category:Code:Message= " + ex.Detail.LastChild.InnerText);
                LogHelper.CarrierApiLogMessage("SoapException XML String for all= " + ex.Detail.LastChild.OuterXml);
                LogHelper.CarrierApiLogMessage("SoapException StackTrace= " + ex.StackTrace);
                LogHelper.CarrierApiLogMessage("-------------------------");
            }
            catch (CommunicationException ce)
            {
                LogHelper.CarrierApiLogMessage("--------------------");
                LogHelper.CarrierApiLogMessage("CommunicationException= " + ce.Message);
                LogHelper.CarrierApiLogMessage("CommunicationException-StackTrace= " + ce.StackTrace);
                LogHelper.CarrierApiLogMessage("-------------------------");
            }
            catch (Exception ex)
            {
                LogHelper.CarrierApiLogMessage("-------------------------");
                LogHelper.CarrierApiLogMessage(" General Exception= " + ex.Message);
                LogHelper.CarrierApiLogMessage(" General Exception-StackTrace= " + ex.StackTrace);
                // Only this general handler marks the result failed and passes the exception
                // message to the caller.
                model.IsSuccess = false;
                model.Message = ex.Message;
                LogHelper.CarrierApiLogMessage("-------------------------");
            }
            return model;
        }
        /// <summary>
        /// Maps the one-letter activity type to display text. Codes other than I, D, X, P and M
        /// return an empty string rather than null.
        /// </summary>
        private string GetActivityStatusType(string type)
        {
            string result = "";
            switch (type)
            {
                case "I": result = "In Transit";
                    break;
                case "D": result = "Delivered";
                    break;
                case "X": result = "Exception";
                    break;
                case "P": result = "Pickup";
                    break;
                case "M": result = "Manifest Pickup";
                    break;
            }
            return result;
        }
    }
}
