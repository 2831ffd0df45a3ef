/*
 * Builds a UPS ShipService SOAP request from a sender, a recipient and a list of parcels, sends
 * it, and turns the reply into a ShipmentResponseModel with tracking numbers, charges and decoded
 * label images. The constructor picks the endpoint from the inherited _ApiMode. Ship reads the
 * credentials, account number and units held by BaseUps. Ship works in a fixed order: build the
 * request, log it as JSON, send it, store and log the reply, then read the results. An exception
 * at any step lands in one of three catch blocks, which set IsSuccess to false instead of letting
 * it escape.
 */
using Newtonsoft.Json;
using EvlaVia.CarrierApi.UPS.UpsShipWebReference;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Models;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Serialization;
using System;
using System.Collections.Generic;
using System.Net;
using System.ServiceModel;
using System.Web.Services.Protocols;

namespace EvlaVia.CarrierApi.UPS
{
  public class UpsShipment : BaseUps
  {
    public UpsShipment()
    {
      _WebServiceDemoUrl = @"https://wwwcie.ups.com/webservices/Ship";
      _WebServiceLiveUrl = @"";
      // Ship always posts to _Url, which is chosen here from the _ApiMode value seen when the
      // object is constructed.
      _Url = (_ApiMode == ApiMode.Live) ? _WebServiceLiveUrl : _WebServiceDemoUrl;
    }

    /// <summary>
    /// Each parcel in Boxes becomes one package in the request, in list order. A null Boxes, a null
    /// address or a missing part of the reply raises an exception that the general catch turns into
    /// IsSuccess false, so callers must check IsSuccess and Message rather than expect an
    /// exception.
    /// </summary>
    public ShipmentResponseModel Ship(ShipFrom FromAddress, ShipTo ToAddress, List<Parcel> Boxes, string ServiceCode, bool IsResidential = false)
    {
      ShipmentResponseModel ShipmentResponse = new ShipmentResponseModel();
      List<PackageResultModel> PackageResults = new List<PackageResultModel>();
      ShipmentResponse.Carrier = ApiCarriers.UPS.ToString();
      try
      {
        ShipService ShipRequest = new ShipService();
        ShipRequest.Url = _Url;
        ShipmentRequest UpsRequest = new ShipmentRequest();

        // The credentials go on the service proxy's UPSSecurityValue header, not on UpsRequest, so
        // the request JSON logged further down does not include the user id or password.
        UPSSecurity Security = new UPSSecurity();
        UPSSecurityServiceAccessToken AccessToken = new UPSSecurityServiceAccessToken();
        AccessToken.AccessLicenseNumber = _AccessKey;
        Security.ServiceAccessToken = AccessToken;
        UPSSecurityUsernameToken UsernameToken = new UPSSecurityUsernameToken();
        UsernameToken.Username = _UserId;
        UsernameToken.Password = _Pwd;
        Security.UsernameToken = UsernameToken;
        ShipRequest.UPSSecurityValue = Security;

        RequestType request = new RequestType();
        string[] requestOption = { "nonvalidate" };
        request.RequestOption = requestOption;
        request.SubVersion = "1807";
        UpsRequest.Request = request;

        ShipmentType shipment = new ShipmentType();
        shipment.Description = "Description of Goods";

        //// Shipper information
        ShipperType shipper = new ShipperType();
        // _AccountNo is used twice: once as the shipper number and once as the BillShipper account
        // on the single shipment charge below.
        shipper.ShipperNumber = _AccountNo;

        PaymentInfoType paymentInformation = new PaymentInfoType();
        ShipmentChargeType shipmentCharge = new ShipmentChargeType();
        BillShipperType billShipper = new BillShipperType();
        billShipper.AccountNumber = _AccountNo;

        shipmentCharge.BillShipper = billShipper;
        shipmentCharge.Type = "01";
        ShipmentChargeType[] shipmentChargeArray = { shipmentCharge };
        paymentInformation.ShipmentCharge = shipmentChargeArray;
        shipment.PaymentInformation = paymentInformation;

        /// From Address
        string[] FromShipAddressLine = { FromAddress.Address1, FromAddress.Address2
            , FromAddress.Address3, FromAddress.Address4 };
        // All four address lines are passed as they are, including any that are null or empty. The
        // same array instance is shared by the shipper address and the ship-from address below.
        ShipAddressType fromAddressType = new ShipAddressType();
        fromAddressType.AddressLine = FromShipAddressLine;
        fromAddressType.City = FromAddress.City;
        fromAddressType.PostalCode = FromAddress.PostalCode;
        fromAddressType.StateProvinceCode = FromAddress.StateProvinceCounty;
        fromAddressType.CountryCode = FromAddress.CountryCodeIso;
        fromAddressType.AddressLine = FromShipAddressLine;
        shipper.Address = fromAddressType;

        //// Shipper Information
        shipper.Name = FromAddress.Company;
        shipper.AttentionName = FromAddress.Attention;
        ShipPhoneType fromPhoneType = new ShipPhoneType();
        fromPhoneType.Number = FromAddress.Telephone;
        shipper.Phone = fromPhoneType;
        shipment.Shipper = shipper;

        //// Ship From
        ShipFromType shipFrom = new ShipFromType();
        // Shipper and ShipFrom are both filled from FromAddress. Only the shipper block gets the
        // phone number, and only the ship-from block gets the e-mail address.
        ShipAddressType shipFromAddressType = new ShipAddressType();
        shipFromAddressType.AddressLine = FromShipAddressLine;
        shipFromAddressType.City = FromAddress.City;
        shipFromAddressType.PostalCode = FromAddress.PostalCode;
        shipFromAddressType.StateProvinceCode = FromAddress.StateProvinceCounty;
        shipFromAddressType.CountryCode = FromAddress.CountryCodeIso;
        shipFrom.Address = shipFromAddressType;
        shipFrom.AttentionName = FromAddress.Attention;
        shipFrom.Name = FromAddress.Company;
        shipFrom.EMailAddress = FromAddress.Email;
        shipment.ShipFrom = shipFrom;

        //// To Address
        string[] ToShipAddressLine = { ToAddress.Address1, ToAddress.Address2
            , ToAddress.Address3, ToAddress.Address4 };
        // The recipient gets a phone number but no e-mail address. Its four address lines are
        // passed through unfiltered, like the sender's.
        ShipToType shipTo = new ShipToType();
        ShipToAddressType shipToAddress = new ShipToAddressType();
        shipToAddress.AddressLine = ToShipAddressLine;
        shipToAddress.City = ToAddress.City;
        shipToAddress.StateProvinceCode = ToAddress.StateProvinceCounty;
        shipToAddress.PostalCode = ToAddress.PostalCode;
        shipToAddress.CountryCode = ToAddress.CountryCodeIso;
        shipTo.Address = shipToAddress;
        shipTo.AttentionName = ToAddress.Attention;
        shipTo.Name = ToAddress.Company;
        ShipPhoneType shipToPhoneType = new ShipPhoneType();
        shipToPhoneType.Number = ToAddress.Telephone;
        shipTo.Phone = shipToPhoneType;
        shipment.ShipTo = shipTo;

        // When IsResidential is false, the indicator is not set at all, rather than set to a "no"
        // value.
        if (IsResidential)
        {
          shipment.ShipTo.Address.ResidentialAddressIndicator = "1";
        }

        ServiceType serviceType = new ServiceType();
        // A null or empty ServiceCode leaves shipment.Service unset, and the ServiceType built
        // above is then discarded.
        if (!string.IsNullOrEmpty(ServiceCode))
        {
          serviceType.Code = ServiceCode;
          shipment.Service = serviceType;
        }

        // An empty service-options object is attached to every shipment; no options are filled in
        // here.
        ShipmentTypeShipmentServiceOptions ServiceOptions = new ShipmentTypeShipmentServiceOptions();
        shipment.ShipmentServiceOptions = ServiceOptions;

        List<PackageType> PackageItems = new List<PackageType>();
        foreach (Parcel PackageRecord in Boxes)
        {
          PackageType package = new PackageType();

          // The dimensional weight wins when it is present and positive; otherwise the actual
          // weight is used if it is positive. For example, ParDimWeight 12 and ParActualWeight 10
          // send "12", while ParDimWeight 0 and ParActualWeight 10 send "10". If neither is
          // positive, Weight stays unset but the unit is still attached.
          PackageWeightType packageWeight = new PackageWeightType();
          //// Seeting Package Weight
          if (PackageRecord.ParDimWeight != null && PackageRecord.ParDimWeight > 0)
          {
            packageWeight.Weight = PackageRecord.ParDimWeight.ToString();
          }
          else if (PackageRecord.ParActualWeight != null)
          {
            if (PackageRecord.ParActualWeight > 0)
            {
              packageWeight.Weight = PackageRecord.ParActualWeight.ToString();
            }
          }

          ShipUnitOfMeasurementType packageWeightsUnit = new ShipUnitOfMeasurementType();
          // The unit code comes from BaseUps and applies to every package weight in this request.
          packageWeightsUnit.Code = _BaseWeightUnit;
          packageWeight.UnitOfMeasurement = packageWeightsUnit;
          package.PackageWeight = packageWeight;

          PackagingType packageType = new PackagingType();
          // Every package gets the same fixed packaging code.
          packageType.Code = "02";
          package.Packaging = packageType;

          // The boolean only decides whether the indicator is sent. The value sent is the parcel's
          // separate string property.
          if (PackageRecord.IsAddHandlingCharges)
          {
            package.AdditionalHandlingIndicator = PackageRecord.IsAddHandlingChargesStr;
          }

          // Each dimension is copied only when it is non-null and positive. Dimensions are
          // attached only when all three survive: Length 10, Width 8 and Height 0 sends no
          // dimensions at all.
          DimensionsType packageDimensions = new DimensionsType();
          //// Seeting Package Dimension
          if (PackageRecord.Length != null)
          {
            if (PackageRecord.Length > 0)
            {
              packageDimensions.Length = PackageRecord.Length.ToString();
            }
          }
          if (PackageRecord.Width != null)
          {
            if (PackageRecord.Width > 0)
            {
              packageDimensions.Width = PackageRecord.Width.ToString();
            }
          }
          if (PackageRecord.Height != null)
          {
            if (PackageRecord.Height > 0)
            {
              packageDimensions.Height = PackageRecord.Height.ToString();
            }
          }
          // This checks the string fields set just above, so a zero or missing side drops the
          // whole dimensions block, unit included.
          if (packageDimensions.Length != null && packageDimensions.Width != null && packageDimensions.Height != null)
          {
            ShipUnitOfMeasurementType dimentionUnit = new ShipUnitOfMeasurementType();
            dimentionUnit.Code = _BaseDimensionUnit;
            packageDimensions.UnitOfMeasurement = dimentionUnit;
            package.Dimensions = packageDimensions;
          }

          PackageItems.Add(package);
        }
        // The package array keeps the order of Boxes.
        shipment.Package = PackageItems.ToArray();

        //// Label Specification
        LabelSpecificationType labelSpec = new LabelSpecificationType();
        // Labels are requested in GIF format with a stock height of 6 and a width of 4. Each
        // package's ShippingLabel below holds the decoded bytes of that image.
        LabelStockSizeType stockSize = new LabelStockSizeType();
        stockSize.Height = "6";
        stockSize.Width = "4";
        labelSpec.LabelStockSize = stockSize;
        LabelImageFormatType ImageFormat = new LabelImageFormatType();
        ImageFormat.Code = "GIF";
        labelSpec.LabelImageFormat = ImageFormat;
        UpsRequest.LabelSpecification = labelSpec;

        UpsRequest.Shipment = shipment;

        // The request is logged before sending, so it still appears in the log when the call
        // fails.
        string RequestJson = JsonSerializationHelper.SerializeObject(UpsRequest);
        LogHelper.CarrierApiLogMessage("---------UPS Shipment Web Service request data----------------");
        LogHelper.CarrierApiLogMessage(RequestJson);


        // ServicePointManager.SecurityProtocol is process-wide. Setting it before ProcessShipment
        // lets this connection negotiate TLS 1.0 to 1.2, and the setting also stays in force for
        // every later connection in the process.
        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
        ShipmentResponse UpsResponse = ShipRequest.ProcessShipment(UpsRequest);
        string ResponseJson = JsonSerializationHelper.SerializeObject(UpsResponse);
        // JsonResponse is stored before any result is read. If the mapping below throws, the
        // general catch still returns the raw reply to the caller.
        ShipmentResponse.JsonResponse = ResponseJson;
        LogHelper.CarrierApiLogMessage("---------UPS Shipment Web Service response data----------------");
        LogHelper.CarrierApiLogMessage(ResponseJson);


        // ShipmentResults is read without a null check. If it is missing, a NullReferenceException
        // is handled by the general catch.
        ShipmentResponse.MasterTrackingNumber = UpsResponse.ShipmentResults.ShipmentIdentificationNumber;

        // Only the outer object is checked here; TotalCharge is read directly, while
        // TotalChargesWithTaxes is checked separately.
        if (UpsResponse.ShipmentResults.NegotiatedRateCharges != null)
        {
          ShipmentResponse.NegotiatedRateCharges = UpsResponse.ShipmentResults.NegotiatedRateCharges.TotalCharge.MonetaryValue;
          if (UpsResponse.ShipmentResults.NegotiatedRateCharges.TotalChargesWithTaxes != null)
          {
            ShipmentResponse.NegotiatedRateChargesWithTaxes = UpsResponse.ShipmentResults.NegotiatedRateCharges.TotalChargesWithTaxes.MonetaryValue;
          }
        }
        // Each total is copied only when UPS returned it, so the model fields stay unset for
        // charges that are absent.
        if (UpsResponse.ShipmentResults.ShipmentCharges != null)
        {
          if (UpsResponse.ShipmentResults.ShipmentCharges.TotalCharges != null)
          {
            ShipmentResponse.ShipmentCharges = UpsResponse.ShipmentResults.ShipmentCharges.TotalCharges.MonetaryValue;
          }
          if (UpsResponse.ShipmentResults.ShipmentCharges.TotalChargesWithTaxes != null)
          {
            ShipmentResponse.ShipmentChargesWithTaxes = UpsResponse.ShipmentResults.ShipmentCharges.TotalChargesWithTaxes.MonetaryValue;
          }
        }

        foreach (PackageResultsType packageResult in UpsResponse.ShipmentResults.PackageResults)
        {
          // GraphicImage is base64 text turned into raw bytes. Invalid base64 raises a
          // FormatException, and the general catch then leaves ShipmentResponse.PackageResults
          // unset, because the list is attached only after the loop.
          PackageResultModel package = new PackageResultModel();
          package.TrackingNumber = packageResult.TrackingNumber;
          package.ShippingLabel = Convert.FromBase64String(packageResult.ShippingLabel.GraphicImage);

          if (packageResult.NegotiatedCharges != null)
          {
            // Each pass overwrites package.NegotiatedCharges, so only the last entry's value is
            // kept. For example, charges of 5.00 then 1.20 leave "1.20".
            foreach (ShipChargeType Charges in packageResult.NegotiatedCharges)
            {
              package.NegotiatedCharges = Charges.MonetaryValue;
            }
          }
          PackageResults.Add(package);
        }

        ShipmentResponse.PackageResults = PackageResults;
        ShipmentResponse.Message = UpsResponse.Response.ResponseStatus.Description;
        // Success is set only after every result has been read without an exception.
        ShipmentResponse.IsSuccess = true;
      }
      //Catch spacific exceptions first for better identifing the error
      catch (SoapException ex)
      {
        // Message joins the fault text with the inner text of the last detail node. When Detail or
        // its last child is null, the null-conditional yields null and Message just ends with a
        // space.
        ShipmentResponse.IsSuccess = false;
        ShipmentResponse.Message = ex.Message + " " + ex.Detail?.LastChild?.InnerText;
        ShipmentResponse.Exception = ex.StackTrace;
        LogHelper.CarrierApiLogMessage("---------UPS Ship Web Service returns error----------------");
        LogHelper.CarrierApiLogMessage("---------\"Hard\" is user error \"Transient\" is system error----------------");
        LogHelper.CarrierApiLogMessage("SoapException Message= " + ex.Message);
        LogHelper.CarrierApiLogMessage("SoapException Category:Code:Message= " + ex.Detail?.LastChild?.InnerText);
        LogHelper.CarrierApiLogMessage("SoapException XML String for all= " + ex.Detail?.LastChild?.OuterXml);
        LogHelper.CarrierApiLogMessage("SoapException StackTrace= " + ex.StackTrace);
        LogHelper.CarrierApiLogMessage("-------------------------");
      }
      catch (CommunicationException ex)
      {
        // Transport-level failures land here; the SOAP fault catch above does not handle them.
        ShipmentResponse.IsSuccess = false;
        ShipmentResponse.Message = ex.Message;
        ShipmentResponse.Exception = ex.StackTrace;
        LogHelper.CarrierApiLogMessage("---------UPS Ship Web Service returns error----------------");
        LogHelper.CarrierApiLogMessage("CommunicationException= " + ex.Message);
        LogHelper.CarrierApiLogMessage("CommunicationException-StackTrace= " + ex.StackTrace);
        LogHelper.CarrierApiLogMessage("-------------------------");
      }
      catch (Exception ex)
      {
        // Covers everything else, such as null references in the reply or bad label data.
        // JsonResponse may already hold the reply at this point.
        ShipmentResponse.IsSuccess = false;
        ShipmentResponse.Message = ex.Message;
        ShipmentResponse.Exception = ex.StackTrace;
        LogHelper.CarrierApiLogMessage("---------UPS Ship Web Service returns error----------------");
        LogHelper.CarrierApiLogMessage(" General Exception= " + ex.Message);
        LogHelper.CarrierApiLogMessage(" General Exception-StackTrace= " + ex.StackTrace);
        LogHelper.CarrierApiLogMessage("-------------------------");
      }
      return ShipmentResponse;
    }

  }
}
