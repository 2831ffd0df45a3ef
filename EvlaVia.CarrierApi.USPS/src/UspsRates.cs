using EvlaVia.CarrierApi.Common;
using EvlaVia.CarrierApi.USPS.Models;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Models;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

namespace EvlaVia.CarrierApi.USPS
{
    public class UspsRates : BaseUsps
    {

        public UspsRates()
        {
            this._WebServiceDemoUrl = "https://production.shippingapis.com/ShippingAPI.dll";
            this._WebServiceLiveUrl = "https://production.shippingapis.com/ShippingAPI.dll";
            this._Url = this._ApiMode == ApiMode.Live ? _WebServiceLiveUrl : _WebServiceDemoUrl;
        }

        /// <summary>
        /// Builds one RateV4 request with a Package per box, with IDs counting from 0, and returns
        /// one total per mail service summed over all boxes. An error reply gives IsSuccess false,
        /// Message "Failed" and no rates. An exception gives its message and stack trace.
        /// </summary>
        public RateResponseModel GetDomesticRates(ShipFrom FromAddress, ShipTo ToAddress, List<Parcel> Boxes, string ServiceCode = null)
        {
            RateResponseModel responseModel = new RateResponseModel();
            List<CarrierApiRateModel> uspsRates = new List<CarrierApiRateModel>();

            responseModel.Carrier = ApiCarriers.USPS.ToString();

            StringBuilder xmlData = new StringBuilder();
            // Used for every package when no ServiceCode is given.
            String Service = "ONLINE";
            XmlWriterSettings settings = new XmlWriterSettings();
            if (!string.IsNullOrEmpty(ServiceCode))
            {
                Service = ServiceCode;
            }

            // No indentation, declaration or newlines, because the request travels in the URL
            // query string.
            settings.Indent = false;
            settings.OmitXmlDeclaration = true;
            settings.NewLineHandling = NewLineHandling.None;

            using (XmlWriter writer = XmlWriter.Create(xmlData, settings))
            {
                writer.WriteStartElement("RateV4Request");
                writer.WriteAttributeString("USERID", this._UserId);
                writer.WriteElementString("Revision", "2");

                short packageID = 0;
                foreach(var box in Boxes)
                {
                    String Size = "REGULAR";
                    // Any side over 12 marks the package LARGE; see IsPackageLarge.
                    if (IsPackageLarge(box))
                    {
                        Size = "LARGE";
                    }
                    string Container = string.Empty;
                    writer.WriteStartElement("Package");
                    writer.WriteAttributeString("ID", packageID.ToString());
                    writer.WriteElementString("Service", Service);
                    writer.WriteElementString("ZipOrigination", FromAddress.CountryCodeIso == "US" && FromAddress.PostalCode.Length > 5 ? FromAddress.PostalCode.Substring(0, 5) : FromAddress.PostalCode);
                    writer.WriteElementString("ZipDestination", ToAddress.CountryCodeIso == "US" && ToAddress.PostalCode.Length > 5 ? ToAddress.PostalCode.Substring(0, 5) : ToAddress.PostalCode);
                   
                    // A missing, zero or negative weight is sent as 1.
                    var pounds = 1.0;
                    if (box.ParActualWeight.HasValue)
                    {
                        if(box.ParActualWeight.Value > 0.0)
                        {
                            pounds = box.ParActualWeight.Value;
                        }
                    }

                    // BaseUsps always sets "LBS", so the whole weight goes in Pounds and Ounces is
                    // "0".
                    if (this._BaseWeightUnit == "LBS")
                    {
                        writer.WriteElementString("Pounds", pounds.ToString());
                        writer.WriteElementString("Ounces", "0");
                    }
                    else
                    {
                        writer.WriteElementString("Pounds", "0");
                        writer.WriteElementString("Ounces", pounds.ToString());
                    }
                    writer.WriteElementString("Container", Container);
                    writer.WriteElementString("Size", Size);
                    // Dimensions are sent as given; a null value writes an empty element.
                    writer.WriteElementString("Width", box.Width.ToString());
                    writer.WriteElementString("Length", box.Length.ToString());
                    writer.WriteElementString("Height", box.Height.ToString());
                    writer.WriteElementString("Girth", CalculatedGirth(box).ToString());
                    writer.WriteElementString("Machinable", IsPackageMachinable(box).ToString());
                    writer.WriteElementString("ShipDate", DateTime.Now.ToString("yyyy-MM-dd"));
                    writer.WriteEndElement();
                    packageID++;
                }
                
                writer.WriteEndElement();
                writer.Flush();
            }

            try
            {
                var urlWithData = this._Url + "?API=RateV4&XML=" + Uri.EscapeDataString(xmlData.ToString());

                var serializedPayloadData = JsonSerializationHelper.SerializeObject(this.MaskUserId(xmlData.ToString()));

                LogHelper.CarrierApiLogMessage("---------USPS Rate Service request data----------------");
                LogHelper.CarrierApiLogMessage(serializedPayloadData);

                var webClient = new WebClient();
                var uspsResponse = webClient.DownloadString(urlWithData);

                var serializedResponseData = JsonSerializationHelper.SerializeObject(uspsResponse);
                LogHelper.CarrierApiLogMessage("---------USPS Rate Service response data----------------");
                LogHelper.CarrierApiLogMessage(serializedResponseData);

                // Left empty, so ParseResult adds no special service prices to the totals.
                List<String> includeSpecialServiceCodes = new List<string>();

                // ParseResult adds rates before it checks for errors. When it returns false, the
                // partly filled list is dropped here.
                if (!this.ParseResult(uspsResponse, includeSpecialServiceCodes, ref uspsRates))
                {
                    responseModel.IsSuccess = false;
                    responseModel.Message = "Failed";
                    return responseModel;
                }

                LogHelper.CarrierApiLogMessage(JsonSerializationHelper.SerializeObject(uspsRates));

                // Filter services 
                FilterUspsServices(ref uspsRates);

                responseModel.IsSuccess = true;
                responseModel.CarrierApiRates = uspsRates;
                responseModel.Message = "Success";
            }
            catch (Exception ex)
            {
                responseModel.IsSuccess = false;
                responseModel.Message = ex.Message;
                responseModel.Exception = ex.StackTrace;

                LogHelper.CarrierApiLogMessage("---------Exception caught while calling USPS Rate Service----------------");
                LogHelper.CarrierApiLogMessage("General Exception= " + ex.Message);
                LogHelper.CarrierApiLogMessage("General Exception-StackTrace= " + ex.StackTrace);
            }
            
            return responseModel;
        }

        /// <summary>
        /// Keeps only rates whose ServiceCode matches one of these names exactly, including case.
        /// ParseResult builds the codes from the reply's MailService text, with markup removed and
        /// spaces turned into underscores. Any service whose reply text changes form therefore
        /// drops out of the result.
        /// </summary>
        private void FilterUspsServices(ref List<CarrierApiRateModel> lstUspsRates)
        {
            List<String> lstServicesRequired = new List<string>();

            lstServicesRequired.Add("First-Class_Package_Service_-_Retail");
            lstServicesRequired.Add("Priority_Mail");
            lstServicesRequired.Add("Priority_Mail_1-Day_Large_Flat_Rate_Box");
            lstServicesRequired.Add("Priority_Mail_1-Day_Medium_Flat_Rate_Box");
            lstServicesRequired.Add("Priority_Mail_1-Day_Small_Flat_Rate_Box");
            lstServicesRequired.Add("Priority_Mail_2-Day_Large_Flat_Rate_Box");
            lstServicesRequired.Add("Priority_Mail_2-Day_Medium_Flat_Rate_Box");
            lstServicesRequired.Add("Priority_Mail_2-Day_Small_Flat_Rate_Box");
            lstServicesRequired.Add("Priority_Mail_3-Day_Large_Flat_Rate_Box");
            lstServicesRequired.Add("Priority_Mail_3-Day_Medium_Flat_Rate_Box");
            lstServicesRequired.Add("Priority_Mail_3-Day_Small_Flat_Rate_Box");
            lstServicesRequired.Add("Priority_Mail_Express_1-Day");
            lstServicesRequired.Add("USPS_Ground_Advantage");

            lstUspsRates = lstUspsRates.Where(r => lstServicesRequired.Any(x => x == r.ServiceCode)).ToList();
        }

        /// <summary>
        /// Builds one IntlRateV2 request with a Package per box. The rates are not filtered. Errors
        /// in the reply are only logged, so IsSuccess is true with whatever services parsed; only
        /// an exception sets it false.
        /// </summary>
        public RateResponseModel GetInternationalRates(ShipFrom FromAddress, ShipTo ToAddress, List<Parcel> Boxes, string ServiceCode = null)
        {
            RateResponseModel responseModel = new RateResponseModel();
            List<CarrierApiRateModel> uspsRates = new List<CarrierApiRateModel>();
            

            responseModel.Carrier = ApiCarriers.USPS.ToString();

            StringBuilder xmlData = new StringBuilder();

            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = false;
            settings.OmitXmlDeclaration = true;
            settings.NewLineHandling = NewLineHandling.None;

            using (XmlWriter writer = XmlWriter.Create(xmlData, settings))
            {
                writer.WriteStartElement("IntlRateV2Request");
                writer.WriteAttributeString("USERID", this._UserId);
                writer.WriteElementString("Revision", "2");

                short packageID = 0;
                foreach (var box in Boxes)
                {
                    // Every international package is declared LARGE and RECTANGULAR regardless of
                    // its size.
                    String Size = "LARGE";
                    String Container = "RECTANGULAR";

                    writer.WriteStartElement("Package");
                    writer.WriteAttributeString("ID", packageID.ToString());

                    // Weight and each dimension default to 1 when missing, zero or negative.
                    var pounds = 1.0;
                    var width = 1.0;
                    var length = 1.0;
                    var height = 1.0;

                    if (box.ParActualWeight.HasValue)
                    {
                        if (box.ParActualWeight.Value > 0.0)
                        {
                            pounds = box.ParActualWeight.Value;
                        }
                    }

                    if (this._BaseWeightUnit == "LBS")
                    {
                        writer.WriteElementString("Pounds", pounds.ToString());
                        writer.WriteElementString("Ounces", "0");
                    }
                    else
                    {
                        writer.WriteElementString("Pounds", "0");
                        writer.WriteElementString("Ounces", pounds.ToString());
                    }

                    writer.WriteElementString("MailType", "Package");
                    // The declared contents value is fixed at 100 for every package.
                    writer.WriteElementString("ValueOfContents", "100");
                    // The country is sent by name, not by ISO code.
                    writer.WriteElementString("Country", ToAddress.CountryName);
                    writer.WriteElementString("Container", Container);
                    writer.WriteElementString("Size", Size);

                    if (box.Width.HasValue)
                    {
                        if (box.Width.Value > 0)
                        {
                            width = box.Width.Value;
                        }
                    }

                    if (box.Length.HasValue)
                    {
                        if (box.Length.Value > 0)
                        {
                            length = box.Length.Value;
                        }
                    }

                    if (box.Height.HasValue)
                    {
                        if (box.Height.Value > 0)
                        {
                            height = box.Height.Value;
                        }
                    }

                    writer.WriteElementString("Width", width.ToString());
                    writer.WriteElementString("Length", length.ToString());
                    writer.WriteElementString("Height", height.ToString());
                    // Girth uses the box's own width and height, not the defaulted values above,
                    // so a missing side counts as 0 there.
                    writer.WriteElementString("Girth", CalculatedGirth(box).ToString());
                    // The full postal code is sent, without the five-character trim used for
                    // domestic rates.
                    writer.WriteElementString("OriginZip", FromAddress.PostalCode);

                    writer.WriteEndElement();
                    packageID++;
                }

                writer.WriteEndElement();
                writer.Flush();
            }

            try
            {
                var urlWithData = this._Url + "?API=IntlRateV2&XML=" + Uri.EscapeDataString(xmlData.ToString());

                var serializedPayloadData = JsonSerializationHelper.SerializeObject(this.MaskUserId(xmlData.ToString()));

                LogHelper.CarrierApiLogMessage("---------USPS Rate Service request data----------------");
                LogHelper.CarrierApiLogMessage(serializedPayloadData);

                var webClient = new WebClient();
                var uspsResponse = webClient.DownloadString(urlWithData);

                var serializedResponseData = JsonSerializationHelper.SerializeObject(uspsResponse);
                LogHelper.CarrierApiLogMessage("---------USPS Rate Service response data----------------");
                LogHelper.CarrierApiLogMessage(serializedResponseData);

                this.ParseIntlResult(uspsResponse, ref uspsRates);

                responseModel.IsSuccess = true;
                responseModel.CarrierApiRates = uspsRates;
                responseModel.Message = "Success";

                LogHelper.CarrierApiLogMessage(JsonSerializationHelper.SerializeObject(uspsRates));
                
            }
            catch (Exception ex)
            {
                responseModel.IsSuccess = false;
                responseModel.Message = ex.Message;
                responseModel.Exception = ex.StackTrace;

                LogHelper.CarrierApiLogMessage("---------Exception caught while calling USPS Rate Service----------------");
                LogHelper.CarrierApiLogMessage("General Exception= " + ex.Message);
                LogHelper.CarrierApiLogMessage("General Exception-StackTrace= " + ex.StackTrace);
            }

            return responseModel;
        }

        /// <summary>
        /// True when any side exceeds 12. A null side compares as false, so it never makes a
        /// package LARGE.
        /// </summary>
        private bool IsPackageLarge(Parcel box)
        {
            if (box.Width > 12 || box.Length > 12 || box.Height > 12)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// A weight above 25 is not machinable. Otherwise the package is machinable when one side
        /// is at most 27 and the other two at most 17, e.g. 27 x 17 x 17 or 17 x 10 x 26. A null
        /// weight passes the first test. A null side fails every comparison and makes the package
        /// non-machinable.
        /// </summary>
        private bool IsPackageMachinable(Parcel box)
        {

            if (box.ParActualWeight > 25)
            {
                return false;
            }

            if ((box.Width <= 27 && (box.Height <= 17 && box.Length <= 17))
                || (box.Width <= 17 && (box.Height <= 27 && box.Length <= 17))
                || (box.Width <= 17 && (box.Height <= 17 && box.Length <= 27)))
            {
                return true;
            }

            return false;

        }

        /// <summary>
        /// Twice the width plus twice the height, rounded up; length is not used. E.g. width 10.2
        /// and height 5 give 30.4, sent as 31. A null side makes the nullable sum null, which gives
        /// 0.
        /// </summary>
        private decimal CalculatedGirth(Parcel box)
        {
            double? doubleGirth = (box.Width * 2) + (box.Height * 2);
            return Math.Ceiling((decimal)doubleGirth.GetValueOrDefault());
        }

        /// <summary>
        /// Returns false when the reply contains Error elements or is itself an Error. Rates found
        /// are still added to lstUspsRates first. Postage entries are grouped by MailService, so
        /// each service appears once with its Rate summed over packages, e.g. 8.50 and 9.25 give
        /// 17.75.
        /// </summary>
        private bool ParseResult(String response, IList<string> includeSpecialServiceCodes, ref List<CarrierApiRateModel> lstUspsRates)
        {
            var hasError = false;
            XElement xmlResponse = XElement.Parse(response);

            var Services = (from item in xmlResponse.Descendants("Postage")
                           group item by (string)item.Element("MailService") into g
                           select new
                           {
                               // CommercialRate is zero for the whole group when the first entry
                               // lacks it; otherwise each entry's value, or zero when absent, is summed.
                               // Commitment date, time and name come from the first entry only.
                               Name = g.Key,
                               TotalCharges = g.Sum(x => decimal.Parse((string)x.Element("Rate"))),
                               CommercialRate = (g.Select(x => (string)x.Element("CommercialRate")).FirstOrDefault() == null ? decimal.Zero : g.Sum(x => (string)x.Element("CommercialRate") == null ? decimal.Zero : decimal.Parse((string)x.Element("CommercialRate")))),
                               DeliveryDate = g.Select(x => (string)x.Element("CommitmentDate")).FirstOrDefault(),
                               DeliveryTime = g.Select(x => (string)x.Element("CommitmentTime")).FirstOrDefault(),
                               NumberOfDays = g.Select(x => (string)x.Element("CommitmentName")).FirstOrDefault(),
                               SpecialServices = g.Select(x => x.Element("SpecialServices")).FirstOrDefault()
                           }).ToList();

            //if includeSpecialServices, add SpecialService Price in TotalCharges
            foreach (var service in Services)
            {
                CarrierApiRateModel individualUspsRate = new CarrierApiRateModel();
                var addSpecialServiceCost = 0.0m;
                // Only prices whose ServiceID appears in includeSpecialServiceCodes are added.
                if (includeSpecialServiceCodes != null && includeSpecialServiceCodes.Count > 0)
                {
                    if (service.SpecialServices != null)
                    {
                        var specialServiceList = service.SpecialServices.XPathSelectElements("SpecialService").ToList();

                        if (specialServiceList.Count > 0)
                        {
                            foreach (XElement specialService in specialServiceList)
                            {
                                String serviceCode = (string)specialService.Element("ServiceID");
                                decimal serviceRate = decimal.Parse((string)specialService.Element("Price"));
                                if (includeSpecialServiceCodes.Contains(serviceCode.ToString()))
                                {
                                    addSpecialServiceCost += serviceRate;
                                }
                            }
                        }
                    }
                }

                individualUspsRate.Carrier = ApiCarriers.USPS.ToString();

                // A commitment date marks the rate Guaranteed. NumberOfDays is set only when the
                // commitment name yields a leading token.
                if (service.DeliveryDate != null)
                {
                    individualUspsRate.DeliveryDate = service.DeliveryDate;
                    individualUspsRate.Guaranteed = true;
                    var number_of_days = ParseNumberOfDays(service.NumberOfDays);
                    if (!String.IsNullOrEmpty(number_of_days))
                    {
                        individualUspsRate.NumberOfDays = number_of_days;
                    } 
                }
                if (service.DeliveryTime != null)
                {
                    individualUspsRate.DeliveryTime = service.DeliveryTime;
                }

                individualUspsRate.Rate = (service.TotalCharges + addSpecialServiceCost).ToString();
                individualUspsRate.NegotiatedRate = service.CommercialRate.ToString();

                // The match is greedy: everything from the first "&lt" to the last "&gt;" is
                // removed, including any text between separate markup runs. ServiceCode then
                // replaces each space with an underscore, e.g. "Priority Mail" becomes
                // "Priority_Mail", the form FilterUspsServices compares.
                individualUspsRate.Service = Regex.Replace(service.Name, "&lt.*&gt;", "");
                individualUspsRate.ServiceCode = individualUspsRate.Service.Replace(" ", "_");

                lstUspsRates.Add(individualUspsRate);
            }

            //Error
            if (xmlResponse.Descendants("Error").Any())
            {
                hasError = true;
                var errors = (from item in xmlResponse.Descendants("Error") select new { Description = item.Element("Description").ToString(), Source = item.Element("Source").ToString(), HelpContext = item.Element("HelpContext").ToString(), HelpFile = item.Element("HelpFile").ToString(), Number = item.Element("Number").ToString() }).ToList();

                foreach (var error in errors)
                {
                    LogHelper.CarrierApiLogMessage("---------USPS Domestic Rate Service returns error----------------");
                    LogHelper.CarrierApiLogMessage(String.Format("Error Number: {0}, Description: {1}, Source: {2}", error.Number, error.Description, error.Source));
                }
            }

            // FirstNode's parent is the root itself, so this tests whether the whole reply is an
            // Error element. If so, Number, Description and Source are read from the root.
            if (xmlResponse.FirstNode.Parent.Name == "Error")
            {
                hasError = true;
                LogHelper.CarrierApiLogMessage("---------USPS Domestic Rate Service returns error----------------");
                LogHelper.CarrierApiLogMessage(String.Format("Error Number: {0}, Description: {1}, Source: {2}", xmlResponse.Element("Number").Value, xmlResponse.Element("Description").Value, xmlResponse.Element("Source").Value));
            }

            return !hasError;
        }

        /// <summary>
        /// Returns the text before the first '-' or, if there is none, before the first space, e.g.
        /// "2-Day" gives "2" and "1 Day" gives "1". Text with neither gives an empty string.
        /// </summary>
        private String ParseNumberOfDays(string numberOfDays)
        {
            var daysValue = string.Empty;
            if (numberOfDays.Contains("-")){
                var split = numberOfDays.Split('-');
                if (split.Length >= 1)
                {
                    daysValue = split[0];
                };
            }
            else if (numberOfDays.Contains(" "))
            {
                var split = numberOfDays.Split(' ');
                if (split.Length >= 1)
                {
                    daysValue = split[0];
                };
            }

            return daysValue;
         }

        /// <summary>
        /// Groups Service entries by SvcDescription and sums Postage over packages, and
        /// NegotiatedRate copies Rate. ServiceCode is not set, and no result signals errors to the
        /// caller.
        /// </summary>
        private void ParseIntlResult(String response, ref List<CarrierApiRateModel> lstUspsRates)
        {
            XElement xmlResponse = XElement.Parse(response);

            var Services = (from item in xmlResponse.Descendants("Service")
                            group item by (string)item.Element("SvcDescription") into g
                            select new
                            {
                                Name = g.Key,
                                TotalCharges = g.Sum(x => decimal.Parse((string)x.Element("Postage")))
                            }).ToList();

            foreach (var service in Services)
            {
                CarrierApiRateModel individualUspsRate = new CarrierApiRateModel();

                individualUspsRate.Carrier = ApiCarriers.USPS.ToString();
                individualUspsRate.Rate = service.TotalCharges.ToString();
                individualUspsRate.NegotiatedRate = individualUspsRate.Rate;
                individualUspsRate.Service = Regex.Replace(service.Name, "&lt.*&gt;", "");
                lstUspsRates.Add(individualUspsRate);
            }

            //Error
            if (xmlResponse.Descendants("Error").Any())
            {
                var errors = (from item in xmlResponse.Descendants("Error") select new { Description = item.Element("Description").ToString(), Source = item.Element("Source").ToString(), HelpContext = item.Element("HelpContext").ToString(), HelpFile = item.Element("HelpFile").ToString(), Number = item.Element("Number").ToString() }).ToList();

                foreach (var error in errors)
                {
                    LogHelper.CarrierApiLogMessage("---------USPS Intl Rate Service returns error----------------");
                    LogHelper.CarrierApiLogMessage(String.Format("Error Number: {0}, Description: {1}, Source: {2}", error.Number, error.Description, error.Source));
                }
            }
        }
    }
}
