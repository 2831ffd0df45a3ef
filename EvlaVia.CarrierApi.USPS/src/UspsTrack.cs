/*
 * Fetches the current USPS tracking status for one number and maps it onto a TrackResponseModel.
 * GetTrackStatus builds a single-ID TrackFieldRequest, sends it by HTTP GET, and logs the
 * exchange. It then hands the raw XML to ParseResult, which first lets ParseError detect an error
 * reply and otherwise reads the first TrackInfo and TrackSummary values. One model instance is
 * filled along the whole path, and any exception from the network or from parsing is caught in
 * GetTrackStatus and returned as a failure.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Common.Models;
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

namespace EvlaVia.CarrierApi.USPS
{
    public class UspsTrack : BaseUsps
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UspsTrack"/> class.
        /// </summary>
        public UspsTrack()
        {
            // Both URLs are the same, so _ApiMode does not change where tracking requests go.
            _WebServiceDemoUrl = "https://production.shippingapis.com/ShippingAPI.dll";
            _WebServiceLiveUrl = "https://production.shippingapis.com/ShippingAPI.dll";
            _Url = _ApiMode == ApiMode.Live ? _WebServiceLiveUrl : _WebServiceDemoUrl;
        }

        /// <summary>
        /// Get track status
        /// </summary>
        /// <param name="TrackingNumber"></param>
        /// <returns></returns>
        public TrackResponseModel GetTrackStatus(string TrackingNumber)
        {
            var response = new TrackResponseModel();
            response.Carrier = ApiCarriers.USPS.ToString();

            try
            {
                var TrackRequestXml = new StringBuilder();
                var settings = new XmlWriterSettings
                {
                    Indent = false,
                    OmitXmlDeclaration = true,
                    NewLineHandling = NewLineHandling.None
                };

                using (var xmlWriter = XmlWriter.Create(TrackRequestXml, settings))
                {
                    xmlWriter.WriteStartElement("TrackFieldRequest");
                    xmlWriter.WriteAttributeString("USERID", _UserId);
                    xmlWriter.WriteElementString("Revision", "1");
                    xmlWriter.WriteElementString("ClientIp", "127.0.0.1");
                    xmlWriter.WriteElementString("SourceId", "XYZ");
                    xmlWriter.WriteStartElement("TrackID");
                    // Only one TrackID is written, so each call tracks exactly one number, passed
                    // through as given.
                    xmlWriter.WriteAttributeString("ID", TrackingNumber);
                    xmlWriter.WriteEndElement();
                    xmlWriter.Flush();
                }

                string uspsRequestAPI = _Url + "?API=TrackV2&XML=" + Uri.EscapeDataString(TrackRequestXml.ToString());

                // The USERID value is masked before logging, while the response is logged in full.
                var requestString = JsonSerializationHelper.SerializeObject(Regex.Replace(TrackRequestXml.ToString(), "USERID=\"[^\"]*\"", "USERID=\"********\""));
                LogHelper.CarrierApiLogMessage("---------USPS Track Service request data----------------");
                LogHelper.CarrierApiLogMessage(requestString);

                string trackResponse;
                using (WebClient wc = new WebClient())
                {
                    trackResponse = wc.DownloadString(uspsRequestAPI);
                }

                var responseString = JsonSerializationHelper.SerializeObject(trackResponse);
                LogHelper.CarrierApiLogMessage("---------USPS Track Service response data----------------");
                LogHelper.CarrierApiLogMessage(responseString);

                // ParseResult fills response through ref, and its outcome is read back from
                // IsSuccess.
                ParseResult(trackResponse, ref response);
                if (!response.IsSuccess)
                {
                    return response;
                }
            }
            catch (Exception e)
            {
                // Failures from building, sending or parsing all end here. The partly filled model
                // is returned with the message and the stack trace.
                response.IsSuccess = false;
                response.Message = e.Message;
                response.Exception = e.StackTrace;

                LogHelper.CarrierApiLogMessage("---------Exception caught while calling USPS Track Service----------------");
                LogHelper.CarrierApiLogMessage("General Exception= " + e.Message);
                LogHelper.CarrierApiLogMessage("General Exception-StackTrace= " + e.StackTrace);
            }

            return response;
        }

        /// <summary>
        /// Parse the result
        /// </summary>
        /// <param name="response"></param>
        /// <param name="trackResponse"></param>
        private void ParseResult(string response, ref TrackResponseModel trackResponse)
        {
            // For an error reply ParseError has already set IsSuccess, Message, StatusDescription
            // and Exception, so parsing stops.
            if (ParseError(response, ref trackResponse))
                return;

            XElement rss = XElement.Parse(response, LoadOptions.None);

            //Get TrackInfo details
            var firstInk = from item in rss.Descendants("TrackInfo")
                           select item;

            // Elements on the TrackInfo sequence gathers that child from every TrackInfo, and
            // FirstOrDefault takes the first. The delivery date is optional, but when present it
            // must be eight digits of year, month and day, or ParseExact throws into
            // GetTrackStatus's catch.
            if (firstInk.Elements("ExpectedDeliveryDate").FirstOrDefault() != null)
            {
                trackResponse.DeliveryDate = DateTime.ParseExact(firstInk.Elements("ExpectedDeliveryDate").FirstOrDefault().Value,
                    "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
            }

            // StatusCategory and the summary fields below are read with no null check, so a reply
            // missing one throws and GetTrackStatus reports failure.
            trackResponse.StatusCode = firstInk.Elements("StatusCategory").FirstOrDefault().Value;

            //Get TrackSummary details
            var secondLtink = from item in rss.Descendants("TrackSummary")
                              select item;

            // Success is set before the summary is read. If a summary field throws, the catch in
            // GetTrackStatus sets it back to false.
            trackResponse.IsSuccess = true;
            trackResponse.Message = "Success";

            trackResponse.StatusDescription = secondLtink.Elements("Event").FirstOrDefault().Value;
            // The format is "city, state zip", and the trim below strips separators left by blank
            // ends. City "X", state "Y" and no ZIP give "X, Y", and all-blank parts give "".
            trackResponse.ActivityLocation = string.Format("{0}, {1} {2}", secondLtink.Elements("EventCity").FirstOrDefault().Value,
               secondLtink.Elements("EventState").FirstOrDefault().Value, secondLtink.Elements("EventZIPCode").FirstOrDefault().Value);
            trackResponse.ActivityLocation = trackResponse.ActivityLocation.Trim(',', ' ');
        }

        /// <summary>
        /// Parse Error
        /// </summary>
        /// <param name="response"></param>
        /// <param name="trackResponse"></param>
        /// <returns></returns>
        private bool ParseError(string response, ref TrackResponseModel trackResponse)
        {
            bool isError = false;

            // A body that is not well-formed XML throws here, before ParseResult parses it a
            // second time.
            XElement error = XElement.Parse(response, LoadOptions.None);

            // FirstNode's parent is the root element itself, so this tests whether the whole reply
            // is an Error document.
            if (error.FirstNode.Parent.Name == "Error")
            {
                isError = true;
                trackResponse.IsSuccess = false;
                trackResponse.Message = "Error";
                trackResponse.StatusDescription = error.Element("Description").Value;
                trackResponse.Exception = error.Element("Number").Value;

                LogHelper.CarrierApiLogMessage("---------USPS Tracking Service returns error----------------");
                LogHelper.CarrierApiLogMessage(string.Format("Error Number: {0}, Description: {1}, Source: {2}", trackResponse.Exception, trackResponse.StatusDescription, error.Element("Source").Value));

            }


            // Descendants excludes the root, so this gathers only Error elements nested below it.
            // A child that is missing yields null.
            List<(string Description, string HelpContext, string HelpFile, string Number)> result = error
              .Descendants("Error")
              .Select(item => (
                  (string)item.Element("Description"),
                  (string)item.Element("HelpContext"),
                  (string)item.Element("HelpFile"),
                  (string)item.Element("Number")
              ))
              .ToList();

            // Each nested error overwrites the model, so the last one's Number and Description
            // remain, replacing any root-level values.
            foreach (var item in result)
            {
                isError = true;
                LogHelper.CarrierApiLogMessage("---------USPS Track Service returns error----------------");
                LogHelper.CarrierApiLogMessage(string.Format("Error Number: {0}, Description: {1}", item.Number, item.Description));

                trackResponse.IsSuccess = false;
                trackResponse.Message = "Error";
                trackResponse.Exception = item.Number;
                trackResponse.StatusDescription = item.Description;
            }

            // The result is true when the root or any nested element is an Error, which makes
            // ParseResult return early.
            return isError;
        }

    }

}
