using EvlaVia.CarrierApi.UPS.UpsTrackWebReference;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Models;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Serialization;
using System;
using System.ServiceModel;
using System.Web.Services.Protocols;

namespace EvlaVia.CarrierApi.UPS
{
    public class UpsTrack : BaseUps
    {
        public UpsTrack()
        {
            _WebServiceDemoUrl = "https://wwwcie.ups.com/webservices/Track";
            _WebServiceLiveUrl = "https://onlinetools.ups.com/webservices/Track";
            _Url = _ApiMode == ApiMode.Live ? _WebServiceLiveUrl : _WebServiceDemoUrl;
        }


        public TrackResponseModel GetTrackStatus(string TrackingNumber)
        {
            TrackResponseModel response = new TrackResponseModel();
            response.Carrier = ApiCarriers.UPS.ToString();

            try
            {
                //The Track service is a requestTransactionResponse style. It sends a request document and in response receives a mirrored set of response document tied to the same transaction.

                //Create the Web service access object
                TrackService upsTrackService = new TrackService();

                //Setting up the URL Value
                upsTrackService.Url = this._Url;

                //Create a ServiceReference to the Track service operation request document.
                TrackRequest trackRequest = new TrackRequest();

                //Create UPS SecurityHeaderType Object
                UPSSecurity upss = new UPSSecurity();

                //Create a Service Header ServiceAccessToken
                //This header element is used only once at the beginning of a Web-Services session. It contains UPS license information to validate the registration of a user.
                UPSSecurityServiceAccessToken upssSvcAccessToken = new UPSSecurityServiceAccessToken();
                upssSvcAccessToken.AccessLicenseNumber = this._AccessKey;
                upss.ServiceAccessToken = upssSvcAccessToken;

                //Create a Service Header Security UsernameToken
                //The element is exchanged for each transaction. It contains a Username, Password, and a unique Nonce to provide authentication.
                UPSSecurityUsernameToken upssSecurityUsernameToken = new UPSSecurityUsernameToken();
                upssSecurityUsernameToken.Username = this._UserId;
                upssSecurityUsernameToken.Password = this._Pwd;
                upss.UsernameToken = upssSecurityUsernameToken;

                upsTrackService.UPSSecurityValue = upss;

                //Create the COT Track request values
                RequestType request = new RequestType();
                String[] requestOptions = new String[1];

                //This code indicates the One Stop Tracking (OST) database will be used for retrieving data.
                requestOptions[0] = "15";
                request.RequestOption = requestOptions;
                trackRequest.Request = request;

                //Add the tracking number to the Track request
                trackRequest.InquiryNumber = TrackingNumber;


                string json = JsonSerializationHelper.SerializeObject(trackRequest);
                LogHelper.CarrierApiLogMessage("---------UPS Track Web Service request data----------------");
                LogHelper.CarrierApiLogMessage(json);

                //Make sure the application provides a Transport Layer Security (TLS) connection with a minimum level of TLS version 1.1 or higher
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;

                //Send the TrackRequest to the Track Web service
                //The ProcessTrack operation on the Track service takes Track document as input and sends back TrackResponse document.
                TrackResponse trackResponse = upsTrackService.ProcessTrack(trackRequest);


                json = JsonSerializationHelper.SerializeObject(trackResponse);
                LogHelper.CarrierApiLogMessage("---------UPS Track Web Service response data----------------");
                LogHelper.CarrierApiLogMessage(json);


                response.IsSuccess = true;
                response.Message = trackResponse.Response.ResponseStatus.Description;

                if (trackResponse.Shipment[0].Package[0].Activity[0].Status.Type != null)
                {
                    response.StatusCode = GetActivityStatusType(trackResponse.Shipment[0].Package[0].Activity[0].Status.Type);
                }
                response.StatusDescription = trackResponse.Shipment[0].Package[0].Activity[0].Status.Description;

                if (trackResponse.Shipment[0].Package[0].Activity[0].ActivityLocation != null)
                {
                    response.ActivityLocation = $"{trackResponse.Shipment[0].Package[0].Activity[0].ActivityLocation.Address.City}, {trackResponse.Shipment[0].Package[0].Activity[0].ActivityLocation.Address.StateProvinceCode}, {trackResponse.Shipment[0].Package[0].Activity[0].ActivityLocation.Address.CountryCode}";
                }

                if (trackResponse.Shipment[0].DeliveryDetail != null)
                {
                    if (trackResponse.Shipment[0].DeliveryDetail[0].Type.Code == "01")
                    {
                        response.DeliveryDate = DateTime.ParseExact(trackResponse.Shipment[0].DeliveryDetail[0].Date, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else if (trackResponse.Shipment[0].DeliveryDetail[0].Type.Code == "02")
                    {
                        response.ExpectedDeliveryDate = DateTime.ParseExact(trackResponse.Shipment[0].DeliveryDetail[0].Date, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else if (trackResponse.Shipment[0].DeliveryDetail[0].Type.Code == "03")
                    {
                        response.ScheduledDeliveryDate = DateTime.ParseExact(trackResponse.Shipment[0].DeliveryDetail[0].Date, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                    }
                    if (response.StatusCode != null && response.StatusCode.ToUpper() == "DELIVERED")
                    {
                        response.DeliveryDate = DateTime.ParseExact(trackResponse.Shipment[0].DeliveryDetail[0].Date, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                    }
                }

                if (trackResponse.Shipment[0].PickupDate != null)
                {
                    response.PickupDate = DateTime.ParseExact(trackResponse.Shipment[0].PickupDate, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                }

                LogHelper.CarrierApiLogMessage("The transaction was a " + trackResponse.Response.ResponseStatus.Description);
                LogHelper.CarrierApiLogMessage("Tracking status description " + trackResponse.Shipment[0].Package[0].Activity[0].Status.Description);
            }
            catch (SoapException e)
            {
                LogHelper.CarrierApiLogMessage("---------Track Web Service returns error----------------");
                LogHelper.CarrierApiLogMessage("---------\"Hard\" is user error \"Transient\" is system error----------------");

                // Note: Since the SoapException handling does not have the error information in Message field we are trying to get the information from Detail field.
                LogHelper.CarrierApiLogMessage("SoapException Message= " + e.Message);
                LogHelper.CarrierApiLogMessage("SoapException Category:Code:Message= " + e.Detail?.LastChild?.InnerText);
                LogHelper.CarrierApiLogMessage("SoapException XML String for all= " + e.Detail?.LastChild?.OuterXml);
                LogHelper.CarrierApiLogMessage("SoapException StackTrace= " + e.StackTrace);
                LogHelper.CarrierApiLogMessage("-------------------------");
            }
            catch (CommunicationException e)
            {
                LogHelper.CarrierApiLogMessage("--------------------");
                LogHelper.CarrierApiLogMessage("CommunicationException= " + e.Message);
                LogHelper.CarrierApiLogMessage("CommunicationException-StackTrace= " + e.StackTrace);
                LogHelper.CarrierApiLogMessage("-------------------------");
            }
            catch (Exception e)
            {
                response.IsSuccess = false;
                response.Message = e.Message;
                LogHelper.CarrierApiLogMessage("-------------------------");
                LogHelper.CarrierApiLogMessage(" General Exception= " + e.Message);
                LogHelper.CarrierApiLogMessage(" General Exception-StackTrace= " + e.StackTrace);
                LogHelper.CarrierApiLogMessage("-------------------------");
            }
            return response;
        }

        private string GetActivityStatusType(string type)
        {
            string status = "";
            switch (type)
            {
                case "I":
                    status = "In Transit";
                    break;
                case "D":
                    status = "Delivered";
                    break;
                case "X":
                    status = "Exception";
                    break;
                case "P":
                    status = "Pickup";
                    break;
                case "M":
                    status = "Manifest Pickup";
                    break;
                default:
                    break;
            }
            return status;
        }
    }
}
