/*
 * Asks the UPS TimeInTransit SOAP service which services can carry a shipment between two
 * addresses for a pickup date and weight. The answer comes back as a RateResponseModel holding one
 * CarrierApiRateModel per service. The constructor picks the demo or live endpoint from the
 * inherited _ApiMode. GetTimeInTransit builds and sends the request, then maps each returned
 * service summary, using TntServiceCodeNumber to turn the UPS code into a display name. Errors are
 * caught and reported through IsSuccess, Message and Exception instead of being thrown.
 */
using Newtonsoft.Json;
using EvlaVia.CarrierApi.UPS.TNTWebReference;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Models;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Serialization;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Web.Services.Protocols;
using ShipFrom = EvlaVia.Configuration.Entities.ShipFrom;
using ShipTo = EvlaVia.Configuration.Entities.ShipTo;

namespace EvlaVia.CarrierApi.UPS
{
  public class UpsTimeInTransit : BaseUps
  {
    public UpsTimeInTransit()
    {
      _WebServiceDemoUrl = @"https://wwwcie.ups.com/webservices/TimeInTransit";
      _WebServiceLiveUrl = @"https://onlinetools.ups.com/webservices/TimeInTransit";
      _Url = (_ApiMode == ApiMode.Live) ? _WebServiceLiveUrl : _WebServiceDemoUrl;
    }

    /// <summary>
    /// Only city, country, postal code and state are sent for each address; street lines are not.
    /// PickupDate and Weight are passed through as strings without parsing. Weight defaults to "1"
    /// in the base weight unit.
    /// </summary>
    public RateResponseModel GetTimeInTransit(ShipFrom FromAddress, ShipTo ToAddress, string PickupDate, string Weight = "1", string NoOfBoxes = null)
    {
      RateResponseModel RateResponse = new RateResponseModel();
      List<CarrierApiRateModel> CarrierApiRates = new List<CarrierApiRateModel>();
      RateResponse.Carrier = ApiCarriers.UPS.ToString();

      try
      {
        TimeInTransitService timeInTransitService = new TimeInTransitService();
        timeInTransitService.Url = _Url;
        TimeInTransitRequest timeInTransitRequest = new TimeInTransitRequest();

        RequestType request = new RequestType();
        // Every call sends the single request option "TNT".
        string[] requestOption = { "TNT" };
        request.RequestOption = requestOption;
        timeInTransitRequest.Request = request;

        /// Ship From
        RequestShipFromType shipFrom = new RequestShipFromType();
        RequestShipFromAddressType shipFromAddressType = new RequestShipFromAddressType
        {
          City = FromAddress.City,
          CountryCode = FromAddress.CountryCodeIso,
          PostalCode = FromAddress.PostalCode,
          StateProvinceCode = FromAddress.StateProvinceCounty
        };
        shipFrom.Address = shipFromAddressType;
        timeInTransitRequest.ShipFrom = shipFrom;

        //// To Address
        RequestShipToType shipTo = new RequestShipToType();
        RequestShipToAddressType shipToAddress = new RequestShipToAddressType();
        shipToAddress.City = ToAddress.City;
        shipToAddress.CountryCode = ToAddress.CountryCodeIso;
        shipToAddress.PostalCode = ToAddress.PostalCode;
        shipToAddress.StateProvinceCode = ToAddress.StateProvinceCounty;
        shipTo.Address = shipToAddress;
        timeInTransitRequest.ShipTo = shipTo;

        PickupType pickup = new PickupType();
        pickup.Date = PickupDate;
        timeInTransitRequest.Pickup = pickup;

        ShipmentWeightType shipmentWeight = new ShipmentWeightType();
        shipmentWeight.Weight = Weight;
        CodeDescriptionType shipmewntWeightUnit = new CodeDescriptionType();
        shipmewntWeightUnit.Code = _BaseWeightUnit;
        shipmentWeight.UnitOfMeasurement = shipmewntWeightUnit;
        timeInTransitRequest.ShipmentWeight = shipmentWeight;
        // The package count is sent only when NoOfBoxes is non-empty.
        if (!string.IsNullOrEmpty(NoOfBoxes))
        {
          timeInTransitRequest.TotalPackagesInShipment = NoOfBoxes;
        }

        // As in the shipment call, the credentials sit on the service proxy, not on the request
        // object, so the logged request JSON does not contain them.
        UPSSecurity security = new UPSSecurity();
        UPSSecurityServiceAccessToken AccessToken = new UPSSecurityServiceAccessToken();
        AccessToken.AccessLicenseNumber = _AccessKey;
        security.ServiceAccessToken = AccessToken;
        UPSSecurityUsernameToken usernameToken = new UPSSecurityUsernameToken();
        usernameToken.Username = _UserId;
        usernameToken.Password = _Pwd;
        security.UsernameToken = usernameToken;
        timeInTransitService.UPSSecurityValue = security;

        string RequestJson = JsonSerializationHelper.SerializeObject(timeInTransitRequest);
        LogHelper.CarrierApiLogMessage("---------UPS TNT Web Service request data----------------");
        LogHelper.CarrierApiLogMessage(RequestJson);

        TimeInTransitResponse timeInTransitResponse = timeInTransitService.ProcessTimeInTransit(timeInTransitRequest);

        // When Item is null, the result is still a success, with an empty CarrierApiRates list.
        if (timeInTransitResponse.Item != null)
        {
          // Item is cast to TransitResponseType. Any other type raises InvalidCastException, which
          // the general catch reports as a failure.
          foreach (ServiceSummaryType Service in ((TransitResponseType)timeInTransitResponse.Item).ServiceSummary)
          {
            /// TNT Service code
            string ServiceName = TntServiceCodeNumber(Service.Service.Code);

            // ServiceName is the empty string for any code that TntServiceCodeNumber does not
            // list; the raw code is kept in ServiceCode either way.
            CarrierApiRateModel CarrierRate = new CarrierApiRateModel();
            CarrierRate.ServiceCode = Service.Service.Code;
            CarrierRate.Service = ServiceName;
            CarrierRate.Carrier = @"UPS";
            // Without an estimated arrival, days, date and time keep their defaults. Arrival
            // itself is read without a null check.
            if (Service.EstimatedArrival != null)
            {
              CarrierRate.NumberOfDays = Service.EstimatedArrival.BusinessDaysInTransit;
              CarrierRate.DeliveryDate = Service.EstimatedArrival.Arrival.Date;
              CarrierRate.DeliveryTime = Service.EstimatedArrival.Arrival.Time;
            }
            CarrierApiRates.Add(CarrierRate);
          }
        }

        // Success and the rate list are set before the reply is logged. If the mapping above
        // throws, the reply JSON is never written to the log.
        RateResponse.IsSuccess = true;
        RateResponse.CarrierApiRates = CarrierApiRates;
        RateResponse.Message = timeInTransitResponse.Response.ResponseStatus.Description;

        string ResponseJson = JsonSerializationHelper.SerializeObject(timeInTransitResponse);
        LogHelper.CarrierApiLogMessage("---------UPS TNT Web Service response data----------------");
        LogHelper.CarrierApiLogMessage(ResponseJson);

        LogHelper.CarrierApiLogMessage("UPS TNT Response code: " + timeInTransitResponse.Response.ResponseStatus.Code);
        LogHelper.CarrierApiLogMessage("UPS TNT Response description: " + timeInTransitResponse.Response.ResponseStatus.Description);

      }
      catch (SoapException ex)
      {
        RateResponse.IsSuccess = false;
        // Unlike the shipment call, the SOAP fault detail goes only to the log, not into Message.
        RateResponse.Message = ex.Message;
        RateResponse.Exception = ex.StackTrace;
        LogHelper.CarrierApiLogMessage("---------Time In Transit Web Service returns error----------------");
        LogHelper.CarrierApiLogMessage("---------\"Hard\" is user error \"Transient\" is system error----------------");
        LogHelper.CarrierApiLogMessage("SoapException Message= " + ex.Message);
        LogHelper.CarrierApiLogMessage("SoapException Category:Code:Message= " + ex.Detail?.LastChild?.InnerText);
        LogHelper.CarrierApiLogMessage("SoapException XML String for all= " + ex.Detail?.LastChild?.OuterXml);
        LogHelper.CarrierApiLogMessage("SoapException StackTrace= " + ex.StackTrace);
        LogHelper.CarrierApiLogMessage("-------------------------");
      }
      catch (CommunicationException ex)
      {
        // Communication failures are reported with their message and stack trace but no closing
        // separator line in the log.
        RateResponse.IsSuccess = false;
        RateResponse.Message = ex.Message;
        RateResponse.Exception = ex.StackTrace;
        LogHelper.CarrierApiLogMessage("---------Time In Transit Web Service returns error----------------");
        LogHelper.CarrierApiLogMessage("CommunicationException= " + ex.Message);
        LogHelper.CarrierApiLogMessage("CommunicationException-StackTrace= " + ex.StackTrace);
      }
      catch (Exception ex)
      {
        RateResponse.IsSuccess = false;
        RateResponse.Message = ex.Message;
        RateResponse.Exception = ex.StackTrace;
        LogHelper.CarrierApiLogMessage("---------Time In Transit Web Service returns error----------------");
        LogHelper.CarrierApiLogMessage(" General Exception= " + ex.Message);
        LogHelper.CarrierApiLogMessage(" General Exception-StackTrace= " + ex.StackTrace);
      }

      return RateResponse;
    }

    /// <summary>
    /// Maps a UPS time-in-transit service code to a display name by exact, case-sensitive match;
    /// for example, "1DM" returns "Next Day Air Early". Letter codes and two-digit codes are
    /// handled in the same switch. A null or unlisted code matches no case and returns the empty
    /// string.
    /// </summary>
    public string TntServiceCodeNumber(string ServiceCode)
    {
      string Service = "";
      switch (ServiceCode)
      {
        case "2DA":
          Service = "2nd Day Air";
          break;
        case "2DAS":
          Service = "2nd Day Air (Saturday Delivery)";
          break;
        case "2DM":
          Service = "2nd Day Air A.M.";
          break;
        case "3DS":
          Service = "3 Day Select";
          break;
        case "GND":
          Service = "Ground";
          break;
        case "1DA":
          Service = "Next Day Air";
          break;
        case "1DAS":
          Service = "Next Day Air (Saturday Delivery)";
          break;
        case "1DM":
          Service = "Next Day Air Early";
          break;
        case "1DMS":
          Service = "Next Day Air Early (Saturday Delivery)";
          break;
        case "1DP":
          Service = "Next Day Air Saver";
          break;
        case "03":
          Service = "Standard";
          break;
        case "05":
          Service = "Worldwide Expedited";
          break;
        case "01":
          Service = "Worldwide Express";
          break;
        case "21":
          Service = "Worldwide Express Plus";
          break;
        case "28":
          Service = "Worldwide Saver";
          break;
      }
      return Service;
    }
  }
}
