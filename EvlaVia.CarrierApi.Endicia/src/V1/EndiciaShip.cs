/*
 * Builds Endicia label requests from the shared address, parcel and shipment models, posts them to
 * the labels endpoint, and voids labels by ID. CreateShipmentRequest validates its input, maps
 * addresses, and normalizes the service type and units. It also fills defaults for label format,
 * references, delivery confirmation and declared-value insurance, and it logs and rethrows any
 * error. Ship and VoidShipment do not throw: they call the overridable SendRequest, copy status
 * and body onto the result with SetResponse, and turn any exception into a failed result with
 * SetException. Every call shares the access token, base URL and default units set in the
 * constructor.
 */
using Newtonsoft.Json;
using EvlaVia.CarrierApi.Common.Models;
using EvlaVia.CarrierApi.Endicia.Models;
using EvlaVia.CarrierApi.Endicia.V1.Request.Ship;
using EvlaVia.CarrierApi.Endicia.V1.Response.Ship;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace EvlaVia.CarrierApi.Endicia.V1
{
    public class EndiciaShip : BaseEndiciaApi
    {
        /// <summary>
        /// Relative path joined to the base URL by SendRequest; VoidShipment builds its own path
        /// under the same prefix.
        /// </summary>
        private const string LabelsMethod = "sera/v1/labels";

        /// <summary>
        /// The default units are stored as given and only normalized when a request is built, so an
        /// unsupported default fails in CreateShipmentRequest, not here.
        /// </summary>
        public EndiciaShip(string accessToken, CarrierApi.Common.Enums.Mode mode,
                           string weightUnit = "LB", string dimensionUnit = "IN")
        {
            _AccessToken = accessToken;
            _Mode = mode;
            // Only Mode.Live selects the live URL; any other mode value selects the demo URL.
            _BaseUrl = mode == CarrierApi.Common.Enums.Mode.Live ? _BaseUrlLive : _BaseUrlDemo;
            _BaseWeightUnit = weightUnit;
            _BaseDimensionUnit = dimensionUnit;
        }

        public ShipmentRequestModel CreateShipmentRequest(
            ShipFromModel fromAddress, ShipToModel toAddress, ParcelModel box,
            SERAShipmentInformationModel endiciaShipmentInformation)
        {
            // Errors here are logged and rethrown, so callers get the exception itself, unlike
            // Ship and VoidShipment, which return a failed result.
            try
            {
                if (fromAddress == null) throw new ArgumentNullException(nameof(fromAddress));
                if (toAddress == null) throw new ArgumentNullException(nameof(toAddress));
                if (box == null) throw new ArgumentNullException(nameof(box));
                if (endiciaShipmentInformation == null)
                    throw new ArgumentNullException(nameof(endiciaShipmentInformation));
                if (string.IsNullOrWhiteSpace(endiciaShipmentInformation.ServiceType))
                    throw new ArgumentException("Endicia service type is required.",
                        nameof(endiciaShipmentInformation));
                // The explicit NaN test is needed because NaN <= 0 is false and would otherwise
                // pass.
                if (!box.ParActualWeight.HasValue || box.ParActualWeight.Value <= 0 ||
                    double.IsNaN(box.ParActualWeight.Value) || double.IsInfinity(box.ParActualWeight.Value))
                    throw new ArgumentException("Package actual weight must be positive and finite.", nameof(box));

                // A parcel's own packaging and units override the shipment-level packaging and the
                // constructor defaults. An explicit DeliveryConfirmationType wins; otherwise the
                // first set flag in the order adult, direct, signature, no-signature picks
                // adult_signature, direct_signature, signature or tracking, else null. Missing
                // label options are replaced with a new object so later steps can dereference it.
                var request = new ShipmentRequestModel
                {
                    from_address = CreateFromAddress(fromAddress),
                    to_address = new CarrierApi.Endicia.V1.Request.Ship.ToAddress
                    {
                        name = toAddress.Attention,
                        company_name = toAddress.Company,
                        address_line1 = toAddress.Address1,
                        address_line2 = toAddress.Address2,
                        address_line3 = toAddress.Address3,
                        city = toAddress.City,
                        state_province = toAddress.StateProvinceCounty,
                        postal_code = toAddress.PostalCode,
                        country_code = toAddress.CountryCodeIso,
                        phone = toAddress.Telephone,
                        email = toAddress.Email,
                        residential_indicator = toAddress.IsResidential ? "yes" : "no"
                    },
                    service_type = NormalizeServiceType(endiciaShipmentInformation.ServiceType),
                    ship_date = endiciaShipmentInformation.ShipDateTime
                        .ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                    package = new CarrierApi.Endicia.V1.Request.Ship.Package
                    {
                        packaging_type = string.IsNullOrWhiteSpace(box.Packaging) ?
                            endiciaShipmentInformation.PackagingType : box.Packaging,
                        weight = box.ParActualWeight.Value,
                        weight_unit = NormalizeUnit(string.IsNullOrWhiteSpace(box.WeightUnit) ?
                            _BaseWeightUnit : box.WeightUnit, true),
                        dimension_unit = NormalizeUnit(string.IsNullOrWhiteSpace(box.DimensionUnit) ?
                            _BaseDimensionUnit : box.DimensionUnit, false),
                        length = PositiveDimension(box.Length),
                        width = PositiveDimension(box.Width),
                        height = PositiveDimension(box.Height)
                    },
                    delivery_confirmation_type = endiciaShipmentInformation.DeliveryConfirmationType ??
                        (box.IsDelConfirmAdultSig ? "adult_signature" :
                         box.IsDelConfirmDirectSig ? "direct_signature" :
                         box.IsDelConfirmSig ? "signature" : box.IsDelConfirmNoSig ? "tracking" : null),
                    insurance = endiciaShipmentInformation.Insurance,
                    customs = endiciaShipmentInformation.Customs,
                    advanced_options = endiciaShipmentInformation.AdvancedOptions,
                    label_options = endiciaShipmentInformation.LabelOptions ?? new LabelOptions(),
                    email_label = endiciaShipmentInformation.EmailLabel,
                    references = endiciaShipmentInformation.References,
                    order_details = endiciaShipmentInformation.OrderDetails,
                    is_return_label = endiciaShipmentInformation.IsReturnLabel,
                    is_test_label = endiciaShipmentInformation.IsTestLabel
                };
                // The return address uses the same field mapping as the sender address.
                if (endiciaShipmentInformation.ReturnAddress != null)
                    request.return_address = CreateFromAddress(endiciaShipmentInformation.ReturnAddress);
                // When the caller supplied LabelOptions, this writes zpl into that same object,
                // not a copy.
                if (string.IsNullOrWhiteSpace(request.label_options.label_format))
                    request.label_options.label_format = "zpl";
                // References fall back to the four parcel reference fields only when the shipment
                // information gave none.
                if (request.references == null)
                    request.references = new References
                    {
                        reference1 = box.Reference1,
                        reference2 = box.Reference2,
                        reference3 = box.Reference3,
                        reference4 = box.Reference4
                    };
                // Insurance is derived from the parcel only when none was supplied and a carrier
                // or alternate declared-value flag is set.
                if (request.insurance == null && (box.IsCarrierDV || box.IsAltDV))
                {
                    // The alternate amount takes precedence whenever IsAltDV is set, even if
                    // IsCarrierDV is also set.
                    double? amount = box.IsAltDV ? box.AltDvAmount : box.DvAmount;
                    if (!amount.HasValue || amount.Value <= 0)
                        throw new ArgumentException("An insured package requires a positive insured value.", nameof(box));
                    // Example: IsCarrierDV true, IsAltDV false, DvAmount 150, DvCurrency "USD"
                    // gives provider carrier, amount 150 and currency usd. With IsAltDV set, the
                    // provider comes from the shipment information.
                    request.insurance = new Insurance
                    {
                        insurance_provider = box.IsCarrierDV && !box.IsAltDV ?
                            "carrier" : endiciaShipmentInformation.InsuranceProvider,
                        insured_value = new InsuredValue
                        {
                            amount = Convert.ToDecimal(amount.Value),
                            currency = string.IsNullOrWhiteSpace(box.DvCurrency) ?
                                "usd" : box.DvCurrency.ToLowerInvariant()
                        }
                    };
                }
                return request;
            }
            catch (Exception ex)
            {
                Log("CreateShipmentRequest error", ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Accepts a list but allows exactly one parcel; an empty list or several parcels throw
        /// before any mapping.
        /// </summary>
        public ShipmentRequestModel CreateShipmentRequest(
            ShipFromModel fromAddress, ShipToModel toAddress, List<ParcelModel> boxes,
            SERAShipmentInformationModel endiciaShipmentInformation)
        {
            if (boxes == null) throw new ArgumentNullException(nameof(boxes));
            if (boxes.Count != 1)
                throw new ArgumentException(
                    "Endicia requires one parcel per label request. Build a separate request for each parcel.",
                    nameof(boxes));
            return CreateShipmentRequest(fromAddress, toAddress, boxes[0], endiciaShipmentInformation);
        }

        /// <summary>
        /// Repeated calls give the same result because an already prefixed value passes through.
        /// Example: " Priority_Mail " becomes usps_priority_mail, and USPS_First_Class becomes
        /// usps_first_class. Throws on null, which callers rule out beforehand.
        /// </summary>
        private static string NormalizeServiceType(string serviceType)
        {
            string normalized = serviceType.Trim().ToLowerInvariant();
            return normalized.StartsWith("usps_", StringComparison.Ordinal) ?
                normalized : "usps_" + normalized;
        }

        /// <summary>
        /// Residential status is sent as the strings yes or no.
        /// </summary>
        private static FromAddress CreateFromAddress(ShipFromModel address) =>
            new FromAddress
            {
                name = address.Attention,
                company_name = address.Company,
                address_line1 = address.Address1,
                address_line2 = address.Address2,
                address_line3 = address.Address3,
                city = address.City,
                state_province = address.StateProvinceCounty,
                postal_code = address.PostalCode,
                country_code = address.CountryCodeIso,
                phone = address.Telephone,
                email = address.Email,
                residential_indicator = address.IsResidential ? "yes" : "no"
            };

        /// <summary>
        /// Null or zero means the dimension is absent and maps to null. A negative, NaN or infinite
        /// value throws; NaN gets past the zero and negative tests and is caught by IsNaN.
        /// </summary>
        private static double? PositiveDimension(double? value)
        {
            if (!value.HasValue || value.Value == 0) return null;
            if (value.Value < 0 || double.IsNaN(value.Value) || double.IsInfinity(value.Value))
                throw new ArgumentException("Package dimensions must be positive and finite.");
            return value;
        }

        /// <summary>
        /// Matching ignores case and surrounding space. Example: " lbs " with weight true gives
        /// pound. IN with weight true reaches the end and throws, as does null, which becomes an
        /// empty string.
        /// </summary>
        private static string NormalizeUnit(string unit, bool weight)
        {
            switch ((unit ?? string.Empty).Trim().ToUpperInvariant())
            {
                case "LB":
                case "LBS":
                case "POUND":
                    if (weight) return "pound";
                    break;
                case "OZ":
                case "OUNCE":
                    if (weight) return "ounce";
                    break;
                case "KG":
                case "KILOGRAM":
                    if (weight) return "kilogram";
                    break;
                case "G":
                case "GRAM":
                    if (weight) return "gram";
                    break;
                case "IN":
                case "INCH":
                    if (!weight) return "inch";
                    break;
                case "CM":
                case "CENTIMETER":
                    if (!weight) return "centimeter";
                    break;
            }
            throw new ArgumentException("Unsupported Endicia " + (weight ? "weight" : "dimension") +
                " unit: " + unit);
        }

        /// <summary>
        /// Returns the label result on success, or a result with IsSuccess false carrying the
        /// status, body or exception text, and always the idempotency key used.
        /// </summary>
        public ShipmentResponseModel Ship(ShipmentRequestModel request, string idempotencyKey = null)
        {
            // The key is set before the try block so that a failed result still carries it for a
            // retry.
            var response = new ShipmentResponseModel
            {
                IdempotencyKey = idempotencyKey ?? Guid.NewGuid().ToString("D")
            };
            try
            {
                if (request == null) throw new ArgumentNullException(nameof(request));
                Guid parsedKey;
                // In the 36-character D format, index 14 holds the UUID version digit, which must
                // be 4, and index 19 holds the variant digit, which must be 8, 9, a or b.
                if (!Guid.TryParseExact(response.IdempotencyKey, "D", out parsedKey) ||
                    response.IdempotencyKey[14] != '4' ||
                    "89ab".IndexOf(char.ToLowerInvariant(response.IdempotencyKey[19])) < 0)
                    throw new ArgumentException("Idempotency key must be a version-4 UUID.", nameof(idempotencyKey));
                if (request.from_address == null || request.to_address == null ||
                    request.package == null || string.IsNullOrWhiteSpace(request.service_type))
                    throw new ArgumentException(
                        "From address, to address, package and service type are required.", nameof(request));
                // Normalized again so that requests built without CreateShipmentRequest also get
                // the usps_ prefix.
                request.service_type = NormalizeServiceType(request.service_type);
                var json = JsonConvert.SerializeObject(request);
                Log("Ship API request", json);
                using (var httpResponse = SendRequest(HttpMethod.Post, LabelsMethod, json,
                    response.IdempotencyKey))
                {
                    // A missing content object is treated as an empty body.
                    var body = httpResponse.Content == null ? string.Empty :
                        httpResponse.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    SetResponse(response, httpResponse, body);
                    // On a non-success status the result carries only the status and raw body, not
                    // a parsed label.
                    if (!response.IsSuccess) return response;
                    var result = JsonConvert.DeserializeObject<ShipmentResponseModel>(body);
                    // The resulting exception is caught below, so the caller sees IsSuccess false,
                    // the key and the status already copied by SetResponse.
                    if (result == null || string.IsNullOrWhiteSpace(result.label_id))
                        throw new InvalidOperationException(
                            "Endicia returned no label ID. Retain the idempotency key when retrying.");
                    // The parsed result is a new object, so the key and the HTTP details must be
                    // copied onto it again.
                    result.IdempotencyKey = response.IdempotencyKey;
                    SetResponse(result, httpResponse, body);
                    return result;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including argument and parse errors, becomes a returned result
                // instead of an exception.
                SetException(response, ex);
                return response;
            }
        }

        public VoidResponse VoidShipment(string labelId) =>
            VoidShipment(new VoidRequest { label_id = labelId });

        /// <summary>
        /// The label ID is copied to the result before validation so that it appears even on
        /// failure; a null request leaves it null and records the ArgumentNullException.
        /// </summary>
        public VoidResponse VoidShipment(VoidRequest request)
        {
            var response = new VoidResponse { label_id = request == null ? null : request.label_id };
            try
            {
                if (request == null) throw new ArgumentNullException(nameof(request));
                if (string.IsNullOrWhiteSpace(request.label_id))
                    throw new ArgumentException("Label ID is required.", nameof(request));
                // Escaping keeps the ID inside one path segment; for example, a slash in the ID
                // becomes %2F.
                var method = "sera/v1/labels/" + Uri.EscapeDataString(request.label_id) + "/void";
                Log("Void API request", method);
                // The void call is a PUT with no body and no idempotency key header.
                using (var httpResponse = SendRequest(HttpMethod.Put, method, null, null))
                {
                    var body = httpResponse.Content == null ? string.Empty :
                        httpResponse.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    SetResponse(response, httpResponse, body);
                }
            }
            catch (Exception ex) { SetException(response, ex); }
            return response;
        }

        /// <summary>
        /// Returns the undisposed response, which callers dispose. Can be overridden to replace the
        /// HTTP call.
        /// </summary>
        protected virtual HttpResponseMessage SendRequest(HttpMethod method, string path,
            string json, string idempotencyKey)
        {
            // Trimming the base URL's trailing slash means the join always has exactly one slash
            // before the path.
            using (var httpClient = new HttpClient())
            using (var httpRequest = new HttpRequestMessage(method, _BaseUrl.TrimEnd('/') + "/" + path))
            {
                httpClient.DefaultRequestHeaders.Authorization =
                    new AuthenticationHeaderValue("Bearer", _AccessToken);
                httpRequest.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                // The Idempotency-key header and the JSON content are each added only when
                // non-null.
                if (idempotencyKey != null)
                    httpRequest.Headers.Add("Idempotency-key", idempotencyKey);
                if (json != null)
                    httpRequest.Content = new StringContent(json, Encoding.UTF8, "application/json");
                // SendAsync with the default completion option buffers the whole body, so callers
                // can still read the content after this client and request are disposed.
                return httpClient.SendAsync(httpRequest).GetAwaiter().GetResult();
            }
        }

        /// <summary>
        /// Both RawResponse and Message receive the raw body. The status is logged as an integer,
        /// for example 400.
        /// </summary>
        private void SetResponse(ApiResponse result, HttpResponseMessage response, string body)
        {
            result.StatusCode = response.StatusCode;
            result.RawResponse = body;
            result.IsSuccess = response.IsSuccessStatusCode;
            result.Message = body;
            // On failure, Exception holds the status name, for example BadRequest.
            if (!result.IsSuccess) result.Exception = response.StatusCode.ToString();
            Log("API response (" + ((int)response.StatusCode) + ")", body);
        }

        /// <summary>
        /// StatusCode is left untouched, so a status set earlier by SetResponse survives.
        /// </summary>
        private void SetException(ApiResponse result, Exception exception)
        {
            result.IsSuccess = false;
            result.Message = exception.Message;
            result.Exception = exception.ToString();
            Log("API error", exception.ToString());
        }

        /// <summary>
        /// Writes a banner line naming the operation, then the data on its own line.
        /// </summary>
        private void Log(string operation, string data)
        {
            logHelper.CarrierApiLogMessage("---------Endicia " + operation + "----------------");
            logHelper.CarrierApiLogMessage(data);
        }
    }
}
