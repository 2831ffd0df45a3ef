/*
 * Request and response shapes for the carrier's order calls, mapped to JSON through Newtonsoft
 * property names. An order request nests two addresses, optional contact blocks, extra fees,
 * metadata and items, and each item can carry user fields. The order response reads back the
 * priced order, and its Total and each charge's Name are computed from the charge list rather than
 * read from JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace EvlaVia.CarrierApi.SpeeDeePortal.Models
{
    /// <summary>
    /// PickupAddress, DropoffAddress, ServiceLevelId and Items have no Ignore flag, so whether a
    /// null one is written as null or dropped depends on the serializer settings in use.
    /// </summary>
    public class SpeeDeePortalOrderRequest
    {
        [JsonProperty("pickupAddress")]
        public SpeeDeePortalAddress PickupAddress { get; set; }

        [JsonProperty("pickupContactInfo", NullValueHandling = NullValueHandling.Ignore)]
        public SpeeDeePortalContact PickupContactInfo { get; set; }

        [JsonProperty("dropoffAddress")]
        public SpeeDeePortalAddress DropoffAddress { get; set; }

        [JsonProperty("dropoffContactInfo", NullValueHandling = NullValueHandling.Ignore)]
        public SpeeDeePortalContact DropoffContactInfo { get; set; }

        // Delivery instructions for the courier. Omitted when null.
        [JsonProperty("dropoffNotes", NullValueHandling = NullValueHandling.Ignore)]
        public string DropoffNotes { get; set; }

        [JsonProperty("serviceLevelId")]
        public string ServiceLevelId { get; set; }

        [JsonProperty("vehicleTypeId", NullValueHandling = NullValueHandling.Ignore)]
        public string VehicleTypeId { get; set; }

        // Pickup time; omitted when null.
        [JsonProperty("readyAt", NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeOffset? ReadyAt { get; set; }

        [JsonProperty("referenceNumber1", NullValueHandling = NullValueHandling.Ignore)]
        public string ReferenceNumber1 { get; set; }

        [JsonProperty("referenceNumber3", NullValueHandling = NullValueHandling.Ignore)]
        public string ReferenceNumber3 { get; set; }

        /// <summary>
        /// A null list drops the key, but an empty list is still written as an empty array;
        /// Metadata behaves the same way.
        /// </summary>
        [JsonProperty("extraFees", NullValueHandling = NullValueHandling.Ignore)]
        public List<SpeeDeePortalExtraFee> ExtraFees { get; set; }

        [JsonProperty("metadata", NullValueHandling = NullValueHandling.Ignore)]
        public Dictionary<string, string> Metadata { get; set; }

        /// <summary>
        /// Starts as an empty list so items can be added at once and the request carries [] rather
        /// than null; assigning null replaces that default.
        /// </summary>
        [JsonProperty("items")]
        public List<SpeeDeePortalItem> Items { get; set; } = new List<SpeeDeePortalItem>();
    }

    /// <summary>
    /// Only Company and AddressLine2 vanish from the JSON when null.
    /// </summary>
    public class SpeeDeePortalAddress
    {
        [JsonProperty("company", NullValueHandling = NullValueHandling.Ignore)]
        public string Company { get; set; }

        [JsonProperty("addressLine1")]
        public string AddressLine1 { get; set; }

        [JsonProperty("addressLine2", NullValueHandling = NullValueHandling.Ignore)]
        public string AddressLine2 { get; set; }

        [JsonProperty("city")]
        public string City { get; set; }

        [JsonProperty("stateProvince")]
        public string StateProvince { get; set; }

        [JsonProperty("postalCode")]
        public string PostalCode { get; set; }
    }

    public class SpeeDeePortalContact
    {
        // The language defaults to "en" so the block always carries one.
        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("phoneNumber", NullValueHandling = NullValueHandling.Ignore)]
        public string PhoneNumber { get; set; }

        [JsonProperty("email", NullValueHandling = NullValueHandling.Ignore)]
        public string Email { get; set; }

        /// <summary>
        /// Setting Language to null removes the default, and the key is then dropped.
        /// </summary>
        [JsonProperty("language", NullValueHandling = NullValueHandling.Ignore)]
        public string Language { get; set; } = "en";
    }

    public class SpeeDeePortalExtraFee
    {
        [JsonProperty("extraFeeId")]
        public string ExtraFeeId { get; set; }

        /// <summary>
        /// Defaults to 1, so a fee given only its id is sent with quantity 1.
        /// </summary>
        [JsonProperty("quantity")]
        public double Quantity { get; set; } = 1;
    }

    /// <summary>
    /// Weight and dimensions are non-nullable doubles, so an unset one is sent as 0 rather than
    /// left out.
    /// </summary>
    public class SpeeDeePortalItem
    {
        [JsonProperty("parcelTypeId")]
        public string ParcelTypeId { get; set; }

        [JsonProperty("weight")]
        public double Weight { get; set; }

        [JsonProperty("length")]
        public double Length { get; set; }

        [JsonProperty("width")]
        public double Width { get; set; }

        [JsonProperty("height")]
        public double Height { get; set; }

        [JsonProperty("userFields", NullValueHandling = NullValueHandling.Ignore)]
        public List<SpeeDeePortalUserField> UserFields { get; set; }
    }

    public class SpeeDeePortalUserField
    {
        [JsonProperty("userFieldId")]
        public string UserFieldId { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }
    }

    // Order detail.
    public class SpeeDeePortalOrderResponse
    {
        [JsonProperty("validationErrors")]
        public List<string> ValidationErrors { get; set; }

        [JsonProperty("serviceLevelId")]
        public string ServiceLevelId { get; set; }

        /// <summary>
        /// NumberOfPieces, Weight and CollectOnDelivery are nullable, so a missing or null value in
        /// the reply stays null instead of reading as 0.
        /// </summary>
        [JsonProperty("numberOfPieces")]
        public int? NumberOfPieces { get; set; }

        [JsonProperty("weight")]
        public double? Weight { get; set; }

        [JsonProperty("weightUnits")]
        public string WeightUnits { get; set; }

        [JsonProperty("collectOnDelivery")]
        public double? CollectOnDelivery { get; set; }

        [JsonProperty("referenceNumber1")]
        public string ReferenceNumber1 { get; set; }

        [JsonProperty("referenceNumber3")]
        public string ReferenceNumber3 { get; set; }

        [JsonProperty("charges")]
        public List<SpeeDeePortalCharge> Charges { get; set; }

        [JsonIgnore]
        public double Total
        {
            // Computed on each read and never serialized: sums every charge price and rounds to
            // two places with Math.Round's default midpoint-to-even rule, e.g. 12.5 and 3.257 give
            // 15.757, returned as 15.76. A null or empty Charges list gives 0.
            get { return Charges != null ? Math.Round(Charges.Sum(c => c.Price), 2) : 0; }
        }
    }

    public class SpeeDeePortalCharge
    {
        // Carrier-side charge type.
        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("price")]
        public double Price { get; set; }

        [JsonProperty("quantity")]
        public double? Quantity { get; set; }

        // Present when the charge is an extra fee, e.g. AODINDIRECT.
        [JsonProperty("extraFeeTypeId")]
        public string ExtraFeeTypeId { get; set; }

        [JsonIgnore]
        public string Name
        {
            // Prefers ExtraFeeTypeId and falls back to Type when it is null, empty or whitespace;
            // e.g. Type "X" with ExtraFeeTypeId "AOD" gives "AOD", but with " " gives "X".
            get { return !string.IsNullOrWhiteSpace(ExtraFeeTypeId) ? ExtraFeeTypeId : Type; }
        }
    }
}
