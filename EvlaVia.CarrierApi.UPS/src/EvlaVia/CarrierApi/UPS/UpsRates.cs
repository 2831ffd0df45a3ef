using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web.Services.Protocols;
using System.ServiceModel;

using EvlaVia.Common;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Models;
using EvlaVia.Common.Models.UPS;
using EvlaVia.Configuration.Entities;
using EvlaVia.CarrierApi.UPS.UpsRateWebReference;
using EvlaVia.Configuration;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Serialization;

namespace EvlaVia.CarrierApi.UPS
{
    /// <summary>
    /// Provide rate service fromUPS provider
    /// </summary>
    public class UpsRates : BaseUps
    {
        /// <summary>
        /// Initialize a new instance of <see cref="UpsRates"/>
        /// </summary>
        public UpsRates()
        {
            _WebServiceDemoUrl = "https://wwwcie.ups.com/webservices/Rate";
            _WebServiceLiveUrl = "https://onlinetools.ups.com/webservices/Rate";
            _Url = _ApiMode == ApiMode.Live ? _WebServiceLiveUrl : _WebServiceDemoUrl;
        }
        /// <summary>
        /// Get the rate from UPS
        /// </summary>
        /// <param name="FromAddress">Address information from the sender</param>
        /// <param name="ToAddress">Addreess information from the recipient</param>
        /// <param name="Boxes">Pacakge information</param>
        /// <param name="ServiceCode">The service code to get specific carrier rates.</param>
        /// <param name="IsResidential">Indicator whether delivering to resident or not.</param>
        /// <returns></returns>
        public RateResponseModel GetRates(ShipFrom FromAddress, ShipTo ToAddress,
            List<Parcel> Boxes, string ServiceCode = null, bool IsResidential = false)
        {
            string _WeightUnit = _BaseWeightUnit;
            string requestOption = "RateTimeInTransit";
            string PackageBillType = "03";
            if (string.IsNullOrEmpty(ServiceCode))
                requestOption = "ShopTimeInTransit";
            else if (ServiceCode == "92")
            {
                _WeightUnit = "OZS";
                requestOption = "Rate";
                PackageBillType = "02";
            }
            else if (ServiceCode == "93")
            {
                requestOption = "Rate";
                PackageBillType = "02";
            }
            RateResponseModel response = new RateResponseModel();
            List<CarrierApiRateModel> CarrierApiRates = new List<CarrierApiRateModel>();
            response.Carrier = ApiCarriers.UPS.ToString();
            try
            {
                RateService rateService = new RateService();
                rateService.Url = _Url;

                RateRequest request = new RateRequest();
                UPSSecurity upss = new UPSSecurity();
                UPSSecurityServiceAccessToken upssSvcAccessToken = new UPSSecurityServiceAccessToken();
                upssSvcAccessToken.AccessLicenseNumber = _AccessKey;
                upss.ServiceAccessToken = upssSvcAccessToken;

                UPSSecurityUsernameToken upssUsrNameToken = new UPSSecurityUsernameToken();
                upssUsrNameToken.Username = _UserId;
                upssUsrNameToken.Password = _Pwd;
                upss.UsernameToken = upssUsrNameToken;

                rateService.UPSSecurityValue = upss;



                // Build Request
                RequestType rqst = new RequestType();
                string[] requestOption1 = { requestOption };
                rqst.RequestOption = requestOption1;
                request.Request = rqst;

                // Shipper and Shipment
                ShipmentType shipment = new ShipmentType();
                ShipperType shipper = new ShipperType();
                shipper.ShipperNumber = _AccountNo;

                AddressType shipperAddress = new AddressType();
                string[] shipperAddressLine = { FromAddress.Address1, FromAddress.Address2, FromAddress.Address3, FromAddress.Address4 };
                shipperAddress.AddressLine = shipperAddressLine;
                shipperAddress.City = FromAddress.City;
                shipperAddress.PostalCode = FromAddress.PostalCode;
                shipperAddress.StateProvinceCode = FromAddress.StateProvinceCounty;
                shipperAddress.CountryCode = FromAddress.CountryCodeIso;
                shipper.Address = shipperAddress;

                shipment.Shipper = shipper;
                ShipFromType shipFrom = new ShipFromType();
                ShipAddressType shipFromAddress = new ShipAddressType();
                shipFromAddress.AddressLine = shipperAddressLine;
                shipFromAddress.City = FromAddress.City;
                shipFromAddress.PostalCode = FromAddress.PostalCode;
                shipFromAddress.StateProvinceCode = FromAddress.StateProvinceCounty;
                shipFromAddress.CountryCode = FromAddress.CountryCodeIso;
                shipFrom.Address = shipFromAddress;

                shipment.ShipFrom = shipFrom;
                ShipToType shipTo = new ShipToType();
                ShipToAddressType shipToAddress = new ShipToAddressType();
                string[] shipToAddressLine = { ToAddress.Address1, ToAddress.Address2, ToAddress.Address3, ToAddress.Address4 };
                shipToAddress.AddressLine = shipToAddressLine;
                shipToAddress.City = ToAddress.City;
                shipToAddress.PostalCode = ToAddress.PostalCode;
                shipToAddress.StateProvinceCode = ToAddress.StateProvinceCounty;
                shipToAddress.CountryCode = ToAddress.CountryCodeIso;
                shipTo.Address = shipToAddress;

                shipment.ShipTo = shipTo;
                if (IsResidential)
                {
                    shipment.ShipTo.Address.ResidentialAddressIndicator = "1";
                }

                CodeDescriptionType serviceType = new CodeDescriptionType();
                if (!string.IsNullOrEmpty(ServiceCode))
                {
                    serviceType.Code = ServiceCode;
                    shipment.Service = serviceType;
                }

                TimeInTransitRequestType transit = new TimeInTransitRequestType();
                transit.PackageBillType = PackageBillType;
                shipment.DeliveryTimeInformation = transit;

                // Build Packages
                List<PackageType> packages = new List<PackageType>();
                foreach (var pkg in Boxes)
                {
                    PackageType package = new PackageType();

                    PackageWeightType packWeight = new PackageWeightType();
                    if (pkg.ParDimWeight.HasValue && pkg.ParDimWeight.Value > 0)
                        packWeight.Weight = pkg.ParDimWeight.ToString();
                    else if (pkg.ParActualWeight.HasValue && pkg.ParActualWeight.Value > 0)
                        packWeight.Weight = pkg.ParActualWeight.ToString();
                    else
                        packWeight.Weight = "1";//Atleast 1lb
                    CodeDescriptionType weightUnit = new CodeDescriptionType();
                    weightUnit.Code = _WeightUnit;
                    packWeight.UnitOfMeasurement = weightUnit;
                    package.PackageWeight = packWeight;

                    DimensionsType dimension = new DimensionsType();
                    if (pkg.Length.HasValue)
                    {
                        if (pkg.Length.Value > 0)
                            dimension.Length = pkg.Length.ToString();
                        else
                            dimension.Length = "1";
                    }
                    else
                    {
                        dimension.Length = "1";
                    }
                    if (pkg.Width.HasValue)
                    {
                        if (pkg.Width.Value > 0)
                            dimension.Width = pkg.Width.ToString();
                        else
                            dimension.Width = "1";
                    }
                    else
                    {
                        dimension.Width = "1";
                    }
                    if (pkg.Height.HasValue)
                    {
                        if (pkg.Height.Value > 0)
                            dimension.Height = pkg.Height.ToString();
                        else
                            dimension.Height = "1";
                    }
                    else
                    {
                        dimension.Height = "1";
                    }

                    CodeDescriptionType dimUnit = new CodeDescriptionType();
                    dimUnit.Code = _BaseDimensionUnit;
                    dimension.UnitOfMeasurement = dimUnit;
                    package.Dimensions = dimension;

                    CodeDescriptionType packType = new CodeDescriptionType();
                    packType.Code = "02";
                    package.PackagingType = packType;

                    if (pkg.IsAddHandlingCharges)
                        package.AdditionalHandlingIndicator = pkg.IsAddHandlingChargesStr;
                    packages.Add(package);
                }
                shipment.Package = packages.ToArray();

                request.Request.SubVersion = "1801";

                ShipmentRatingOptionsType rating = new ShipmentRatingOptionsType();
                rating.NegotiatedRatesIndicator = "1";
                shipment.ShipmentRatingOptions = rating;
                request.Shipment = shipment;

                var input = JsonSerializationHelper.SerializeObject(request);
                LogHelper.CarrierApiLogMessage("---------UPS Rate Web Service request data----------------");
                LogHelper.CarrierApiLogMessage(input);

                // Solved : The request was aborted: Could not create SSL/TLS secure channel.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                RateResponse response1 = rateService.ProcessRate(request);

                var output = JsonSerializationHelper.SerializeObject(response1);
                LogHelper.CarrierApiLogMessage("---------UPS Rate Web Service response data----------------");
                LogHelper.CarrierApiLogMessage(output);

                foreach (RatedShipmentType rated in response1.RatedShipment)
                {
                    int number = Convert.ToInt32(rated.Service.Code);
                    string serviceCode = ServiceCodeNumber(number);
                    CarrierApiRateModel carrierApiRate = new CarrierApiRateModel();

                    carrierApiRate.ServiceCode = rated.Service.Code;
                    carrierApiRate.Service = serviceCode;
                    carrierApiRate.Carrier = ApiCarriers.UPS.ToString();

                    if (rated.NegotiatedRateCharges != null)
                        carrierApiRate.NegotiatedRate = rated.NegotiatedRateCharges.TotalCharge.MonetaryValue;
                    carrierApiRate.Rate = rated.TotalCharges.MonetaryValue;

                    if (rated.GuaranteedDelivery != null)
                        carrierApiRate.Guaranteed = true;

                    if (rated.TimeInTransit != null)
                        carrierApiRate.NumberOfDays = rated.TimeInTransit.ServiceSummary.EstimatedArrival.BusinessDaysInTransit;

                    if (rated.GuaranteedDelivery != null && rated.GuaranteedDelivery.DeliveryByTime != null)
                    {
                        carrierApiRate.DeliveryTime = Convert.ToString(rated.GuaranteedDelivery.DeliveryByTime);
                    }
                    if (rated.TimeInTransit != null && rated.TimeInTransit.ServiceSummary.SaturdayDelivery != null)
                    {
                        carrierApiRate.SaturdayDelivery = rated.TimeInTransit.ServiceSummary.SaturdayDelivery.Equals("1") ? true : false;
                    }
                    if (rated.ItemizedCharges != null)
                    {
                        foreach (ChargesType itemized in rated.ItemizedCharges)
                        {
                            if (itemized.Code == "270")
                            {
                                carrierApiRate.ResidentialDelivery = true;
                                break;
                            }
                        }
                    }
                    CarrierApiRates.Add(carrierApiRate);
                }
                response.IsSuccess = true;
                response.CarrierApiRates = CarrierApiRates;
                response.Message = response1.Response.ResponseStatus.Description;
                LogHelper.CarrierApiLogMessage(Helpers.Serialization.JsonSerializationHelper.SerializeObject(CarrierApiRates));
                LogHelper.CarrierApiLogMessage("The UPS Rate Response description: " + response1.Response.ResponseStatus.Description);
            }

            catch (SoapException soapEx)
            {
                response.IsSuccess = false;
                response.Message = soapEx.Message + " " + soapEx.Detail?.LastChild?.InnerText;
                response.Exception = soapEx.StackTrace;

                LogHelper.CarrierApiLogMessage("---------UPS Rate Web Service returns error----------------");
                LogHelper.CarrierApiLogMessage("---------\"Hard\" is user error \"Transient\" is system error----------------");
                LogHelper.CarrierApiLogMessage("SoapException Message= " + soapEx.Message);
                LogHelper.CarrierApiLogMessage("SoapException Category:Code:Message= " + soapEx.Detail?.LastChild?.InnerText);
                LogHelper.CarrierApiLogMessage("SoapException XML String for all= " + soapEx.Detail?.LastChild?.OuterXml);
                LogHelper.CarrierApiLogMessage("SoapException StackTrace= " + soapEx.StackTrace);
                LogHelper.CarrierApiLogMessage("-------------------------");

            }
            catch (CommunicationException ex)
            {
                response.IsSuccess = false;
                response.Message = ex.Message;
                response.Exception = ex.StackTrace;

                LogHelper.CarrierApiLogMessage("---------UPS Rate Web Service returns error----------------");
                LogHelper.CarrierApiLogMessage("CommunicationException= " + ex.Message);
                LogHelper.CarrierApiLogMessage("CommunicationException-StackTrace= " + ex.StackTrace);
                LogHelper.CarrierApiLogMessage("-------------------------");
            }
            catch (Exception ex) // This is general catch.
            {
                response.IsSuccess = false;
                response.Message = ex.Message;
                response.Exception = ex.StackTrace;

                LogHelper.CarrierApiLogMessage("---------UPS Rate Web Service returns error----------------");
                LogHelper.CarrierApiLogMessage(" General Exception= " + ex.Message);
                LogHelper.CarrierApiLogMessage(" General Exception-StackTrace= " + ex.StackTrace);
            }
            return response;
        }

        /// <summary>
        /// Get the rate from UPS and return ResponseClient value
        /// </summary>
        /// <param name="FromAddress">Address information from the sender</param>
        /// <param name="ToAddress">Addreess information from the recipient</param>
        /// <param name="Boxes">Pacakge information</param>
        /// <param name="ServiceCode">The service code to get specific carrier rates.</param>
        /// <param name="IsResidential">Indicator whether delivering to resident or not.</param>
        /// <returns></returns>
        private UPSRateWebResponse GetRatesWebResponse(ShipFrom FromAddress, ShipTo ToAddress,
            List<Parcel> Boxes, string ServiceCode = null, bool IsResidential = false)
        {
            string _WeightUnit = _BaseWeightUnit;
            string requestOption = "RateTimeInTransit";
            string PackageBillType = "03";
            if (string.IsNullOrEmpty(ServiceCode))
                requestOption = "ShopTimeInTransit";
            else if (ServiceCode == "92")
            {
                _WeightUnit = "OZS";
                requestOption = "Rate";
                PackageBillType = "02";
            }
            else if (ServiceCode == "93")
            {
                requestOption = "Rate";
                PackageBillType = "02";
            }
            UPSRateWebResponse response = new UPSRateWebResponse();

            try
            {
                RateService rateService = new RateService();
                rateService.Url = _Url;

                RateRequest request = new RateRequest();
                UPSSecurity upss = new UPSSecurity();
                UPSSecurityServiceAccessToken upssSvcAccessToken = new UPSSecurityServiceAccessToken();
                upssSvcAccessToken.AccessLicenseNumber = _AccessKey;
                upss.ServiceAccessToken = upssSvcAccessToken;

                UPSSecurityUsernameToken upssUsrNameToken = new UPSSecurityUsernameToken();
                upssUsrNameToken.Username = _UserId;
                upssUsrNameToken.Password = _Pwd;
                upss.UsernameToken = upssUsrNameToken;

                rateService.UPSSecurityValue = upss;



                // Build Request
                RequestType rqst = new RequestType();
                string[] requestOption1 = { requestOption };
                rqst.RequestOption = requestOption1;
                request.Request = rqst;

                // Shipper and Shipment
                ShipmentType shipment = new ShipmentType();
                ShipperType shipper = new ShipperType();
                shipper.ShipperNumber = _AccountNo;

                AddressType shipperAddress = new AddressType();
                string[] shipperAddressLine = { FromAddress.Address1, FromAddress.Address2, FromAddress.Address3, FromAddress.Address4 };
                shipperAddress.AddressLine = shipperAddressLine;
                shipperAddress.City = FromAddress.City;
                shipperAddress.PostalCode = FromAddress.PostalCode;
                shipperAddress.StateProvinceCode = FromAddress.StateProvinceCounty;
                shipperAddress.CountryCode = FromAddress.CountryCodeIso;
                shipper.Address = shipperAddress;

                shipment.Shipper = shipper;
                ShipFromType shipFrom = new ShipFromType();
                ShipAddressType shipFromAddress = new ShipAddressType();
                shipFromAddress.AddressLine = shipperAddressLine;
                shipFromAddress.City = FromAddress.City;
                shipFromAddress.PostalCode = FromAddress.PostalCode;
                shipFromAddress.StateProvinceCode = FromAddress.StateProvinceCounty;
                shipFromAddress.CountryCode = FromAddress.CountryCodeIso;
                shipFrom.Address = shipFromAddress;

                shipment.ShipFrom = shipFrom;
                ShipToType shipTo = new ShipToType();
                ShipToAddressType shipToAddress = new ShipToAddressType();
                string[] shipToAddressLine = { ToAddress.Address1, ToAddress.Address2, ToAddress.Address3, ToAddress.Address4 };
                shipToAddress.AddressLine = shipToAddressLine;
                shipToAddress.City = ToAddress.City;
                shipToAddress.PostalCode = ToAddress.PostalCode;
                shipToAddress.StateProvinceCode = ToAddress.StateProvinceCounty;
                shipToAddress.CountryCode = ToAddress.CountryCodeIso;
                shipTo.Address = shipToAddress;

                shipment.ShipTo = shipTo;
                if (IsResidential)
                {
                    shipment.ShipTo.Address.ResidentialAddressIndicator = "1";
                }

                CodeDescriptionType serviceType = new CodeDescriptionType();
                if (!string.IsNullOrEmpty(ServiceCode))
                {
                    serviceType.Code = ServiceCode;
                    shipment.Service = serviceType;
                }

                TimeInTransitRequestType transit = new TimeInTransitRequestType();
                transit.PackageBillType = PackageBillType;
                shipment.DeliveryTimeInformation = transit;

                // Build Packages
                List<PackageType> packages = new List<PackageType>();
                foreach (var pkg in Boxes)
                {
                    PackageType package = new PackageType();

                    PackageWeightType packWeight = new PackageWeightType();
                    if (pkg.ParDimWeight.HasValue && pkg.ParDimWeight.Value > 0)
                        packWeight.Weight = pkg.ParDimWeight.ToString();
                    else if (pkg.ParActualWeight.HasValue && pkg.ParActualWeight.Value > 0)
                        packWeight.Weight = pkg.ParActualWeight.ToString();
                    else
                        packWeight.Weight = "1";//Atleast 1lb
                    CodeDescriptionType weightUnit = new CodeDescriptionType();
                    weightUnit.Code = _WeightUnit;
                    packWeight.UnitOfMeasurement = weightUnit;
                    package.PackageWeight = packWeight;

                    DimensionsType dimension = new DimensionsType();
                    if (pkg.Length.HasValue)
                    {
                        if (pkg.Length.Value > 0)
                            dimension.Length = pkg.Length.ToString();
                        else
                            dimension.Length = "1";
                    }
                    else
                    {
                        dimension.Length = "1";
                    }
                    if (pkg.Width.HasValue)
                    {
                        if (pkg.Width.Value > 0)
                            dimension.Width = pkg.Width.ToString();
                        else
                            dimension.Width = "1";
                    }
                    else
                    {
                        dimension.Width = "1";
                    }
                    if (pkg.Height.HasValue)
                    {
                        if (pkg.Height.Value > 0)
                            dimension.Height = pkg.Height.ToString();
                        else
                            dimension.Height = "1";
                    }
                    else
                    {
                        dimension.Height = "1";
                    }

                    CodeDescriptionType dimUnit = new CodeDescriptionType();
                    dimUnit.Code = _BaseDimensionUnit;
                    dimension.UnitOfMeasurement = dimUnit;
                    package.Dimensions = dimension;

                    CodeDescriptionType packType = new CodeDescriptionType();
                    packType.Code = "02";
                    package.PackagingType = packType;

                    if (pkg.IsAddHandlingCharges)
                        package.AdditionalHandlingIndicator = pkg.IsAddHandlingChargesStr;
                    packages.Add(package);
                }
                shipment.Package = packages.ToArray();

                request.Request.SubVersion = "1801";

                ShipmentRatingOptionsType rating = new ShipmentRatingOptionsType();
                rating.NegotiatedRatesIndicator = "1";
                shipment.ShipmentRatingOptions = rating;
                request.Shipment = shipment;

                var input = JsonSerializationHelper.SerializeObject(request);
                LogHelper.CarrierApiLogMessage("---------UPS Rate Web Service request data----------------");
                LogHelper.CarrierApiLogMessage(input);

                // Solved : The request was aborted: Could not create SSL/TLS secure channel.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                RateResponse response1 = rateService.ProcessRate(request);

                var output = JsonSerializationHelper.SerializeObject(response1);
                LogHelper.CarrierApiLogMessage("---------UPS Rate Web Service response data----------------");
                LogHelper.CarrierApiLogMessage(output);

                foreach (RatedShipmentType rated in response1.RatedShipment)
                {
                    int number = Convert.ToInt32(rated.Service.Code);
                    string serviceCode = ServiceCodeNumber(number);
                    CarrierApiRateModel carrierApiRate = new CarrierApiRateModel();

                    carrierApiRate.ServiceCode = rated.Service.Code;
                    carrierApiRate.Service = serviceCode;
                    carrierApiRate.Carrier = ApiCarriers.UPS.ToString();

                    if (rated.NegotiatedRateCharges != null)
                        carrierApiRate.NegotiatedRate = rated.NegotiatedRateCharges.TotalCharge.MonetaryValue;
                    carrierApiRate.Rate = rated.TotalCharges.MonetaryValue;

                    if (rated.GuaranteedDelivery != null)
                        carrierApiRate.Guaranteed = true;

                    if (rated.TimeInTransit != null)
                        carrierApiRate.NumberOfDays = rated.TimeInTransit.ServiceSummary.EstimatedArrival.BusinessDaysInTransit;

                    if (rated.GuaranteedDelivery != null && rated.GuaranteedDelivery.DeliveryByTime != null)
                    {
                        carrierApiRate.DeliveryTime = Convert.ToString(rated.GuaranteedDelivery.DeliveryByTime);
                    }
                    if (rated.TimeInTransit != null && rated.TimeInTransit.ServiceSummary.SaturdayDelivery != null)
                    {
                        carrierApiRate.SaturdayDelivery = rated.TimeInTransit.ServiceSummary.SaturdayDelivery.Equals("1") ? true : false;
                    }
                    if (rated.ItemizedCharges != null)
                    {
                        foreach (ChargesType itemized in rated.ItemizedCharges)
                        {
                            if (itemized.Code == "270")
                            {
                                carrierApiRate.ResidentialDelivery = true;
                                break;
                            }
                        }
                    }
                }

                LogHelper.CarrierApiLogMessage("The UPS Rate Response description: " + response1.Response.ResponseStatus.Description);
            }

            catch (SoapException soapEx)
            {
                LogHelper.CarrierApiLogMessage("---------UPS Rate Web Service returns error----------------");
                LogHelper.CarrierApiLogMessage("---------\"Hard\" is user error \"Transient\" is system error----------------");
                LogHelper.CarrierApiLogMessage("SoapException Message= " + soapEx.Message);
                LogHelper.CarrierApiLogMessage("SoapException Category:Code:Message= " + soapEx.Detail?.LastChild?.InnerText);
                LogHelper.CarrierApiLogMessage("SoapException XML String for all= " + soapEx.Detail?.LastChild?.OuterXml);
                LogHelper.CarrierApiLogMessage("SoapException StackTrace= " + soapEx.StackTrace);
                LogHelper.CarrierApiLogMessage("-------------------------");

            }
            catch (CommunicationException ex)
            {
                LogHelper.CarrierApiLogMessage("---------UPS Rate Web Service returns error----------------");
                LogHelper.CarrierApiLogMessage("CommunicationException= " + ex.Message);
                LogHelper.CarrierApiLogMessage("CommunicationException-StackTrace= " + ex.StackTrace);
                LogHelper.CarrierApiLogMessage("-------------------------");
            }
            catch (Exception ex) // This is general catch.
            {
                LogHelper.CarrierApiLogMessage("---------UPS Rate Web Service returns error----------------");
                LogHelper.CarrierApiLogMessage(" General Exception= " + ex.Message);
                LogHelper.CarrierApiLogMessage(" General Exception-StackTrace= " + ex.StackTrace);
            }
            return response;
        }

        /// <summary>
        /// Convert the response service code into description.
        /// </summary>
        /// <param name="ServiceCode"></param>
        /// <returns></returns>
        private string ServiceCodeNumber(int ServiceCode)
        {
            string ServiceCodeResult = "";
            switch (ServiceCode)
            {
                case 1:
                    ServiceCodeResult = "Next Day Air";
                    break;
                case 2:
                    ServiceCodeResult = "2nd Day Air";
                    break;
                case 3:
                    ServiceCodeResult = "Ground";
                    break;
                case 7:
                    ServiceCodeResult = "Worldwide Express";
                    break;
                case 8:
                    ServiceCodeResult = "Worldwide Expedited";
                    break;
                case 11:
                    ServiceCodeResult = "Standard";
                    break;
                case 12:
                    ServiceCodeResult = "3 Day Select";
                    break;
                case 13:
                    ServiceCodeResult = "Next Day Air Saver";
                    break;
                case 14:
                    ServiceCodeResult = "Next Day Air Early AM";
                    break;
                case 54:
                    ServiceCodeResult = "Worldwide Express Plus";
                    break;
                case 59:
                    ServiceCodeResult = "2nd Day Air AM";
                    break;
                case 65:
                    ServiceCodeResult = "UPS Saver. Required for Rating and Ignored for Shopping";
                    break;
                case 92:
                    ServiceCodeResult = "UPS SurePost Less than 1LB";
                    break;
                case 93:
                    ServiceCodeResult = "UPS SurePost 1LB or greater";
                    break;
            }
            return ServiceCodeResult;
        }
    }
}
