using Newtonsoft.Json;
using EvlaVia.CarrierApi.Common.Enums;
using EvlaVia.CarrierApi.DhlEcommerce.Models;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Serialization;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace EvlaVia.CarrierApi.DhlEcommerce
{
    public class DhlLabelApi : BaseDhl
    {
        string method = "shipping/v4/label";

        public DhlLabelApi(Mode mode)
        {
            _BaseUrl = mode == Mode.Live ? _BaseUrlLive : _BaseUrlDemo;
        }
        public AuthResponse GetAccessToken(string clientId, string clientSecret)
        {
            var response = "";


            using (var client = new HttpClient())
            {
                var formContent = new FormUrlEncodedContent(new[]
                {
                new KeyValuePair<string, string>("grant_type", "client_credentials"),
                new KeyValuePair<string, string>("client_id", clientId),
                new KeyValuePair<string, string>("client_secret", clientSecret)
               });

                formContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/x-www-form-urlencoded");

                var url = "/auth/v4/accesstoken";

                HttpResponseMessage responseMessage = client.PostAsync(_BaseUrl + url, formContent).Result;

                response = responseMessage.Content.ReadAsStringAsync().Result;

                return JsonConvert.DeserializeObject<AuthResponse>(response);
            }
        }

        public void CreateDomesticLabel(string accessToken, ShipRequest shipRequest)
        {
            var LabelRequest = new InternationLabelRequest() { customsDetails = new List<CustomsDetail>(), packageDetail = new PackageDetail() };
            LabelRequest.packageDetail.shippingCost = new ShippingCost();
            var response = new EvlaVia.Common.Models.ServiceResponse();
            string content = String.Empty;

            var domesticLabelRequest = new DomesticLabelRequest()
            {
                pickup = "",
                distributionCenter = "",
                orderedProductId = "1"

            };

            var shipTo = shipRequest.ShipTo;

            domesticLabelRequest.consigneeAddress = new ConsigneeAddress();

            domesticLabelRequest.consigneeAddress.name = shipTo.Attention;
            domesticLabelRequest.consigneeAddress.companyName = shipTo.Company;
            domesticLabelRequest.consigneeAddress.address1 = shipTo.Address1;
            domesticLabelRequest.consigneeAddress.address2 = shipTo.Address2;
            domesticLabelRequest.consigneeAddress.city = shipTo.City;
            domesticLabelRequest.consigneeAddress.state = shipTo.StateProvinceCounty;
            domesticLabelRequest.consigneeAddress.country = shipTo.CountryName;
            domesticLabelRequest.consigneeAddress.postalCode = shipTo.PostalCode;
            domesticLabelRequest.consigneeAddress.phone = shipTo.Telephone;

            var shipFrom = shipRequest.ShipFrom;

            domesticLabelRequest.returnAddress = new ReturnAddress();

            domesticLabelRequest.returnAddress.name = shipFrom.Attention;
            domesticLabelRequest.returnAddress.companyName = shipFrom.Company;
            domesticLabelRequest.returnAddress.address1 = shipFrom.Address1;
            domesticLabelRequest.returnAddress.address2 = shipFrom.Address2;
            domesticLabelRequest.returnAddress.city = shipFrom.City;
            domesticLabelRequest.returnAddress.state = shipFrom.StateProvinceCounty;
            domesticLabelRequest.returnAddress.country = shipFrom.CountryName;
            domesticLabelRequest.returnAddress.postalCode = shipFrom.PostalCode;
            domesticLabelRequest.returnAddress.phone = shipFrom.Telephone;
            domesticLabelRequest.returnAddress.email = shipFrom.Email;

            domesticLabelRequest.packageDetail = new PackageDetail();
            domesticLabelRequest.packageDetail.packageDescription = shipRequest.ShipmentInformation.DescOfGoods;
            domesticLabelRequest.packageDetail.weight = new Weight();
            domesticLabelRequest.packageDetail.weight.unitOfMeasure = "lbs";
            domesticLabelRequest.packageDetail.weight.value = Convert.ToDouble(shipRequest.ShipmentInformation.ShipActualWeight);
            domesticLabelRequest.packageDetail.service = "";

            content = JsonSerializationHelper.SerializeObject(domesticLabelRequest);

            LogHelper.CarrierApiLogMessage("---------DHL Label request data----------------");
            LogHelper.CarrierApiLogMessage(content);

            LabelResponse domesticLabelResponse;
            string labelFilePath;

            using (HttpClient httpClient = new HttpClient())
            {
                httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", accessToken);
                using (var httpContent = new StringContent(content, Encoding.UTF8, "application/json"))
                {
                    var uri = _BaseUrl + "/shipping/v4/label";
                    using (var request = new HttpRequestMessage(HttpMethod.Post, uri) { Content = httpContent })
                    {
                        using (var apiResponse = httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead).Result)
                        {
                            response.Message = apiResponse.Content.ReadAsStringAsync().Result;
                            response.IsSucceeded = apiResponse.IsSuccessStatusCode;
                            response.StatusCode = apiResponse.StatusCode;
                        }
                    }
                }
            }
            LogHelper.CarrierApiLogMessage("---------DHL Label response data----------------");
            LogHelper.CarrierApiLogMessage(response.Message.ToString());

            if (!response.IsSucceeded)
            {
                LogHelper.LogMessage(response.Message.ToString(), "", "CreateDomesticLabel");
                shipRequest.ShipmentInformation.Reference5 = "FirstMile_Failed";
                shipRequest.IsCancelled = true;
                return;
            }

            domesticLabelResponse = JsonConvert.DeserializeObject<LabelResponse>(response.Message.ToString());

            if (!string.IsNullOrWhiteSpace(domesticLabelResponse.title))
            {
                LogHelper.LogMessage(response.Message.ToString(), "", "CreateDomesticLabel");
                shipRequest.ShipmentInformation.Reference5 = "FirstMile_Failed";
                shipRequest.IsCancelled = true;
                return;
            }

            string base64String = domesticLabelResponse.labels.FirstOrDefault().labelData;

            labelFilePath = shipRequest.ShipmentInformation.MultiOrderId.ToString() + ".png";

            byte[] bytes = System.Convert.FromBase64String(base64String);

            using (var imageFile = new MemoryStream(bytes))
            {
                using (var labelImage = System.Drawing.Image.FromStream(imageFile))
                {
                    labelImage.Save(labelFilePath);
                }
            };


        }

    }
}
