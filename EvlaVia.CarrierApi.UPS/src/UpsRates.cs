namespace EvlaVia.CarrierApi.UPS.V1
{
    using Common.Enums;
    using Common.Models;
    using Helpers;
    using EvlaVia.CarrierApi.UPS.V1.Request.Rate;
    using EvlaVia.Common.Enums;
    using EvlaVia.Common.Models;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ShipModel = Request.Rate.Shipment;
    using Newtonsoft.Json;
    using HttpClient = EvlaVia.Common.Helpers.Http.HttpClient;
    using EvlaVia.CarrierApi.Common.Enums;
    using EvlaVia.Common.Helpers.Throttling;

    public class UpsRates : BaseUPS
    {
        private readonly HttpClient client = new HttpClient();

        public UpsRates(string accessToken, string accountNumber, Mode mode)
        {
            _BaseUrl = mode == Mode.Live ? _BaseUrlLive : _BaseUrlDemo;
            _AccessToken = accessToken;            
            _AccountNo = accountNumber;            
        }

        //Get UPS Rates
        public RateResponseModel GetRates(ShipFromModel FromAddress, ShipToModel ToAddress, List<ParcelModel> Boxes, string ServiceCode = null)
        {
            RateResponseModel _rResponse = new RateResponseModel();
            List<RateModel> _rates = new List<RateModel>();
            _rResponse.Carrier = ApiCarriers.UPS.ToString();
            try
            {
                var apiResponse = GetRatesJson(FromAddress, ToAddress, Boxes, ServiceCode);
                if (!apiResponse.IsSucceeded)
                {
                    LogHelper.CarrierApiLogMessage(apiResponse.Message.ToString());
                    _rResponse.IsSuccess = false;
                    _rResponse.Message = apiResponse.Message.ToString();
                    return _rResponse;
                }

                var upsResponse = JsonConvert.DeserializeObject<Response.Rate.RateResponseRoot>(apiResponse.Message.ToString());
                string serializedUpsRatesJson = Helpers.Serialization.JsonSerializationHelper.SerializeObject(upsResponse);
                LogHelper.CarrierApiLogMessage("---------UPS Rate API response data----------------");
                LogHelper.CarrierApiLogMessage(serializedUpsRatesJson);
                if (upsResponse == null || upsResponse.RateResponse == null)
                {
                    _rResponse.IsSuccess = false;
                    _rResponse.Message = "Response object is null";
                    return _rResponse;
                }
                foreach (Response.Rate.RatedShipment ratedShipment in upsResponse.RateResponse.RatedShipment)
                {
                    string _upsService = ServiceCodeNumber(Convert.ToInt32(ratedShipment.Service.Code));
                    RateModel _RateModel = new RateModel();
                    _RateModel.ServiceCode = ratedShipment.Service.Code;
                    _RateModel.Service = _upsService;
                    _RateModel.Carrier = ApiCarriers.UPS.ToString();
                    if (ratedShipment.NegotiatedRateCharges != null)
                    {
                        _RateModel.NegotiatedRate = ratedShipment.NegotiatedRateCharges.TotalCharge.MonetaryValue;
                    }
                    _RateModel.Rate = ratedShipment.TotalCharges.MonetaryValue;
                    if (ratedShipment.TimeInTransit != null && ratedShipment.TimeInTransit.ServiceSummary != null
                        && ratedShipment.TimeInTransit.ServiceSummary.GuaranteedIndicator != null)
                    {
                        _RateModel.Guaranteed = true;
                    }
                    if (ratedShipment.TimeInTransit != null && ratedShipment.TimeInTransit.ServiceSummary != null)
                    {
                        _RateModel.NumberOfDays = ratedShipment.TimeInTransit.ServiceSummary.EstimatedArrival.BusinessDaysInTransit;

                    }

                    if (ratedShipment.TimeInTransit != null && ratedShipment.TimeInTransit.ServiceSummary != null
                        && ratedShipment.TimeInTransit.ServiceSummary.SaturdayDelivery
                        != null)
                    {
                        _RateModel.SaturdayDelivery = ratedShipment.TimeInTransit.ServiceSummary.SaturdayDelivery.Equals("1")
                                                      ? true
                                                      : false;
                    }

                    if (ratedShipment.ItemizedCharges != null)
                    {
                        foreach (var itemizedCharge in ratedShipment.ItemizedCharges)
                        {
                            if (itemizedCharge.Code == "270")
                            {
                                _RateModel.ResidentialDelivery = true;
                                break;
                            }
                        }
                    }

                    _rates.Add(_RateModel);
                }
                if (upsResponse.RateResponse.Response.ResponseStatus.Code == "1")
                {
                    _rResponse.IsSuccess = true;
                }
                else
                {
                    _rResponse.IsSuccess = false;
                }
                _rResponse.Rates = _rates;
                _rResponse.Message = upsResponse.RateResponse.Response.ResponseStatus.Description;
                LogHelper.CarrierApiLogMessage(Helpers.Serialization.JsonSerializationHelper.SerializeObject(_rates));
                LogHelper.CarrierApiLogMessage("The UPS Rate Response description: " + _rResponse.Message);
            }
            catch (Exception ex)
            {
                _rResponse.IsSuccess = false;
                _rResponse.Exception = ex.StackTrace;
                _rResponse.Message = ex.Message;
                LogHelper.CarrierApiLogMessage("---------UPS Rate API returns error----------------");
                LogHelper.CarrierApiLogMessage(" General Exception= " + ex.Message);
                LogHelper.CarrierApiLogMessage(" General Exception-StackTrace= " + ex.StackTrace);
            }
            return _rResponse;
        }
        public ServiceResponse GetRatesJson(ShipFromModel FromAddress, ShipToModel ToAddress, List<ParcelModel> Boxes, string ServiceCode = null)
        {
            string _RequestOption = "Rate";
            string _PackageBillType = "03";
            string _AdditionalInfo = "?additionalinfo=timeintransit";
            string _WeightUnit = _BaseWeightUnit;
            if (string.IsNullOrEmpty(ServiceCode))
            {
                _RequestOption = "Shop";
            }
            else if (ServiceCode == "92")
            {
                _WeightUnit = "OZS";
                _RequestOption = "Rate";
                _PackageBillType = "02";
                _AdditionalInfo = "";
            }
            else if (ServiceCode == "93")
            {
                _RequestOption = "Rate";
                _PackageBillType = "02";
                _AdditionalInfo = "";
            }
            ServiceResponse _ratesResponse = new ServiceResponse();
            try
            {
                client.Options.Headers.Add("transId", "");                
                client.Options.Headers.Add("transactionSrc", "");

                RateRequestRoot rateRequestRoot = new RateRequestRoot();
                rateRequestRoot.RateRequest = new RateRequest();
                rateRequestRoot.RateRequest.Request = new Request.Rate.Request();
                rateRequestRoot.RateRequest.Request.RequestOption = _RequestOption;
                
                rateRequestRoot.RateRequest.Shipment = new ShipModel();                
                rateRequestRoot.RateRequest.Request.TransactionReference = new TransactionReference();
                rateRequestRoot.RateRequest.Request.TransactionReference.CustomerContext = "";
                rateRequestRoot.RateRequest.Request.TransactionReference.TransactionIdentifier = "";
                
                Shipper shipper = new Shipper();
                shipper.ShipperNumber = _AccountNo;
                Request.Rate.Address shipperAddress = new Request.Rate.Address();
                var addressLines = new string[] { FromAddress.Address1, FromAddress.Address2, FromAddress.Address3 };
                shipperAddress.AddressLine = addressLines.ToList();
                shipperAddress.City = FromAddress.City;
                shipperAddress.PostalCode = FromAddress.PostalCode;
                shipperAddress.StateProvinceCode = FromAddress.StateProvinceCounty;
                shipperAddress.CountryCode = FromAddress.CountryCodeIso;
                shipper.Address = shipperAddress;
                rateRequestRoot.RateRequest.Shipment.Shipper = shipper;

                ShipFrom shipFrom = new ShipFrom();
                Request.Rate.Address shipFromAddress = new Request.Rate.Address();
                shipFromAddress.AddressLine = addressLines.ToList();
                shipFromAddress.City = FromAddress.City;
                shipFromAddress.PostalCode = FromAddress.PostalCode;
                shipFromAddress.StateProvinceCode = FromAddress.StateProvinceCounty;
                shipFromAddress.CountryCode = FromAddress.CountryCodeIso;
                shipFrom.Address = shipFromAddress;                
                rateRequestRoot.RateRequest.Shipment.ShipFrom = shipFrom;

                ShipTo shipTo = new ShipTo();
                Request.Rate.Address shipToAddress = new Request.Rate.Address();
                var toaddressLines = new string[] { ToAddress.Address1, ToAddress.Address2, ToAddress.Address3 };
                shipToAddress.AddressLine = toaddressLines.ToList();
                shipToAddress.City = ToAddress.City;
                shipToAddress.PostalCode = ToAddress.PostalCode;
                shipToAddress.StateProvinceCode = ToAddress.StateProvinceCounty;
                shipToAddress.CountryCode = ToAddress.CountryCodeIso;
                shipTo.Address = shipToAddress;               
                rateRequestRoot.RateRequest.Shipment.ShipTo = shipTo;

                if(ToAddress.IsResidential)
                {
                    rateRequestRoot.RateRequest.Shipment.ShipTo.Address.ResidentialAddressIndicator = "1";
                }

                if (shipFromAddress.CountryCode != shipToAddress.CountryCode)
                {
                    _AdditionalInfo = "";
                }

                Request.Rate.Service service = new Request.Rate.Service() ;
                if(!string.IsNullOrEmpty(ServiceCode))
                {
                    service.Code = ServiceCode;
                    rateRequestRoot.RateRequest.Shipment.Service = service;
                }

                List<Request.Rate.Package> packages = new List<Request.Rate.Package>();
                foreach (var box in Boxes)
                {
                    Request.Rate.Package package = new Request.Rate.Package();
                    Request.Rate.PackageWeight packageWeight = new Request.Rate.PackageWeight();
                    if (box.ParDimWeight.HasValue)
                    {
                        if (box.ParDimWeight.Value > 0)
                        {
                            packageWeight.Weight = box.ParDimWeight.ToString();
                        }
                        else
                        {
                            if (box.ParActualWeight.HasValue)
                            {
                                if (box.ParActualWeight.Value > 0)
                                {
                                    packageWeight.Weight = box.ParActualWeight.ToString();
                                }
                                else
                                {
                                    packageWeight.Weight = "1";
                                }
                            }
                            else
                            {
                                packageWeight.Weight = "1";
                            }
                        }
                    }
                    else
                    {
                        if (box.ParActualWeight.HasValue)
                        {
                            if (box.ParActualWeight.Value > 0)
                            {
                                packageWeight.Weight = box.ParActualWeight.ToString();
                            }
                            else
                            {
                                packageWeight.Weight = "1";
                            }
                        }
                        else
                        {
                            packageWeight.Weight = "1";
                        }
                    }

                    UnitOfMeasurement weightUnit = new UnitOfMeasurement();
                    weightUnit.Code = _WeightUnit;
                    packageWeight.UnitOfMeasurement = weightUnit;
                    package.PackageWeight = packageWeight;

                    Request.Rate.Dimensions dimension = new Request.Rate.Dimensions();
                    if (box.Length.HasValue)
                    {
                        if (box.Length.Value > 0)
                        {
                            dimension.Length = box.Length.ToString();
                        }
                        else
                        {
                            dimension.Length = "1";
                        }
                    }
                    else
                    {
                        dimension.Length = "1";
                    }
                    if (box.Width.HasValue)
                    {
                        if (box.Width.Value > 0)
                        {
                            dimension.Width = box.Width.ToString();
                        }
                        else
                        {
                            dimension.Width = "1";
                        }
                    }
                    else
                    {
                        dimension.Width = "1";
                    }
                    if (box.Height.HasValue)
                    {
                        if (box.Height.Value > 0)
                        {
                            dimension.Height = box.Height.ToString();
                        }
                        else
                        {
                            dimension.Height = "1";
                        }
                    }
                    else
                    {
                        dimension.Height = "1";
                    }

                    UnitOfMeasurement DimensionUnit = new UnitOfMeasurement();
                    DimensionUnit.Code = _BaseDimensionUnit;
                    dimension.UnitOfMeasurement = DimensionUnit;
                    package.Dimensions = dimension;

                    PackagingType packType = new PackagingType();
                    packType.Code = "02";
                    package.PackagingType = packType;
                    packages.Add(package);
                }
                rateRequestRoot.RateRequest.Shipment.Package = packages.ToArray();

                ShipmentRatingOptions ratingoption = new ShipmentRatingOptions();
                ratingoption.NegotiatedRatesIndicator = "1";                
                rateRequestRoot.RateRequest.Shipment.ShipmentRatingOptions = ratingoption;
                rateRequestRoot.RateRequest.Shipment.DeliveryTimeInformation = new DeliveryTimeInformation();
                rateRequestRoot.RateRequest.Shipment.DeliveryTimeInformation.PackageBillType = _PackageBillType;

                string requestJsonString = Helpers.Serialization.JsonSerializationHelper.SerializeObject(rateRequestRoot);
                LogHelper.CarrierApiLogMessage("---------UPS Rate API request data----------------");
                LogHelper.CarrierApiLogMessage(requestJsonString);
                client.Options.Authorization = EvlaVia.Common.Helpers.Http.HttpClientAuthorization.ClientCredentials;
                client.Options.AuthToken = _AccessToken;
                CarrierApiThrottle.WaitForSlot("UPS");
                _ratesResponse = client.PostJson(_BaseUrl, "api/rating/v2205" + "/" + _RequestOption + _AdditionalInfo, rateRequestRoot);
            }
            catch (Exception ex)
            {
                _ratesResponse.IsSucceeded = false;
                _ratesResponse.Message = ex.Message;
                LogHelper.CarrierApiLogMessage("---------UPS Rate API returns error----------------");
                LogHelper.CarrierApiLogMessage(" General Exception= " + ex.Message);
                LogHelper.CarrierApiLogMessage(" General Exception-StackTrace= " + ex.StackTrace);
            }
            return _ratesResponse;
        }

        private string ServiceCodeNumber(int ServiceCode)
        {
            string serviceOption = "";
            switch (ServiceCode)
            {
                case 1:
                    serviceOption = "Next Day Air";
                    break;
                case 2:
                    serviceOption = "2nd Day Air";
                    break;
                case 3:
                    serviceOption = "Ground";
                    break;
                case 7:
                    serviceOption = "Worldwide Express";
                    break;
                case 8:
                    serviceOption = "Worldwide Expedited";
                    break;
                case 11:
                    serviceOption = "Standard";
                    break;
                case 12:
                    serviceOption = "3 Day Select";
                    break;
                case 13:
                    serviceOption = "Next Day Air Saver";
                    break;
                case 14:
                    serviceOption = "Next Day Air Early AM";
                    break;
                case 54:
                    serviceOption = "Worldwide Express Plus";
                    break;
                case 59:
                    serviceOption = "2nd Day Air AM";
                    break;
                case 65:
                    serviceOption = "UPS Saver. Required for Rating and Ignored for Shopping";
                    break;
                case 92:
                    serviceOption = "UPS SurePost Less than 1LB";
                    break;
                case 93:
                    serviceOption = "UPS SurePost 1LB or greater";
                    break;

                default:
                    serviceOption = "";
                    break;
            }
            return serviceOption;
        }
    }
}
