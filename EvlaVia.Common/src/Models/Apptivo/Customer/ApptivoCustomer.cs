/*
 * Plain property classes for customer records. GetCustomerResponse holds a list of CustomerData,
 * and CustomerDetail is a fuller record. Both use Address and CustomerEmailAddress. CustomerDetail
 * also pairs its phone, email and label lists with matching removal lists, and CustomAttribute
 * holds either one value or a list of AttributeValue entries. The classes contain no logic, so any
 * rule about allowed values lies with the code that fills them.
 */
using System.Collections.Generic;

namespace EvlaVia.Common.Models.Apptivo.Customer
{
    /// <summary>
    /// Used by CustomerDetail, CustomerData and the invoice billing address, so a change here
    /// affects all three.
    /// </summary>
    public class Address
    {
        public string id { get; set; }
        /// <summary>
        /// Numeric ids are doubles, which hold whole numbers exactly only up to 2^53
        /// (9,007,199,254,740,992). The id field above is kept as text.
        /// </summary>
        public double addressId { get; set; }
        public double accountAddressId { get; set; }
        public string addressAttributeId { get; set; }
        public string addressType { get; set; }
        public string addressTypeCode { get; set; }
        public string addressLine1 { get; set; }
        public string addressLine2 { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        public string stateCode { get; set; }
        public double countryId { get; set; }
        public string countryName { get; set; }
        public string countryCode { get; set; }
        public string zipCode { get; set; }
        public string addressGroupName { get; set; }
    }

    public class CustomAttribute
    {
        public string customAttributeId { get; set; }
        public string customAttributeName { get; set; }
        public string customAttributeValue { get; set; }
        /// <summary>
        /// Holds several values, while customAttributeValue holds one; nothing here requires that
        /// only one of the two is set.
        /// </summary>
        public List<AttributeValue> attributeValues { get; set; }
        public string customAttributeType { get; set; }
        /// <summary>
        /// The element type is object, so each row must be inspected by whoever reads it.
        /// </summary>
        public List<object> rows { get; set; }
        public string customAttributeValueId { get; set; }
    }

    public class AttributeValue
    {
        public string attributeId { get; set; }
        public string attributeValue { get; set; }
    }

    /// <summary>
    /// Ids and counters here are doubles, unlike the int fields of CustomerData, so an id may need
    /// converting when it moves between the two.
    /// </summary>
    public class CustomerDetail
    {
        public double customerId { get; set; }
        public string customerNumber { get; set; }
        public string customerName { get; set; }
        public string customerCategory { get; set; }
        public string assigneeObjectRefName { get; set; }
        public double assigneeObjectRefId { get; set; }
        public double assigneeObjectId { get; set; }
        public string skypeName { get; set; }
        public string description { get; set; }
        public string parentCustomerName { get; set; }
        public string employeeRange { get; set; }
        public string website { get; set; }
        public string tickerSymbol { get; set; }
        public string campaignName { get; set; }
        public string creditRating { get; set; }
        public string marketName { get; set; }
        public string segmentName { get; set; }
        public string industryName { get; set; }
        public string paymentTerm { get; set; }
        public double paymentTermId { get; set; }
        public string ownership { get; set; }
        /// <summary>
        /// These is-prefixed fields are strings, not bool, so each keeps whatever text was set. The
        /// Rendered flags below are real bools.
        /// </summary>
        public string isAffiliate { get; set; }
        public string isExistingCustomer { get; set; }
        public string faceBookURL { get; set; }
        public string twitterURL { get; set; }
        public string linkedInURL { get; set; }
        public string objectStatus { get; set; }
        public string slaName { get; set; }
        public string defaultBillingCurrency { get; set; }
        public string isUnsubscribed { get; set; }
        public double updatedBy { get; set; }
        public double statusId { get; set; }
        public string statusName { get; set; }
        /// <summary>
        /// The element type is object, so nothing checks what these lists contain.
        /// </summary>
        public List<object> territories { get; set; }
        public List<object> notes { get; set; }
        public List<object> accounts { get; set; }
        public string isBounced { get; set; }
        public bool deActivateRendered { get; set; }
        public bool reInstateRendered { get; set; }
        public bool isApproveRendered { get; set; }
        public string isResponded { get; set; }
        public string syncToGoogle { get; set; }
        public string supportPlanName { get; set; }
        public string currencyCode { get; set; }
        /// <summary>
        /// A single phone string next to the phoneNumbers list below; nothing links the two.
        /// </summary>
        public string phoneNumber { get; set; }
        public List<CustomAttribute> customAttributes { get; set; }
        public List<object> labels { get; set; }
        /// <summary>
        /// removeLabels, removePhoneNumbers and removeEmailAddresses sit beside the matching lists.
        /// Their item types keep id and type fields but not the number or address itself.
        /// </summary>
        public List<object> removeLabels { get; set; }
        public List<Address> addresses { get; set; }
        public List<PhoneNumber> phoneNumbers { get; set; }
        public List<RemovePhoneNumber> removePhoneNumbers { get; set; }
        public List<CustomerEmailAddress> emailAddresses { get; set; }
        public List<RemoveEmailAddress> removeEmailAddresses { get; set; }
        public double createdBy { get; set; }
        public string createdByName { get; set; }
        /// <summary>
        /// Dates are strings and are never parsed here, so their format is whatever the source
        /// supplies.
        /// </summary>
        public string creationDate { get; set; }
        public string lastUpdateDate { get; set; }
        public string lastUpdatedByName { get; set; }
        public double version { get; set; }
        public string ERPName { get; set; }
        public string carriersList { get; set; }
    }

    public class CustomerEmailAddress
    {
        public string id { get; set; }
        public string emailType { get; set; }
        public string emailTypeCode { get; set; }
        public string emailAddress { get; set; }
        public double communicationId { get; set; }
    }

    public class RemoveEmailAddress
    {
        public string id { get; set; }
        public string emailType { get; set; }
        public string emailTypeCode { get; set; }
        /// <summary>
        /// Carries attributeId in place of the emailAddress and communicationId of
        /// CustomerEmailAddress.
        /// </summary>
        public string attributeId { get; set; }
    }

    public class RemovePhoneNumber
    {
        public string id { get; set; }
        public string phoneType { get; set; }
        public string phoneTypeCode { get; set; }
    }

    public class PhoneNumber
    {
        public string id { get; set; }
        public string phoneType { get; set; }
        public string phoneTypeCode { get; set; }
        public string phoneNumber { get; set; }
    }

    public class GetCustomerResponse
    {
        public List<CustomerData> data { get; set; }
        /// <summary>
        /// Set independently of data, so nothing here keeps it equal to data.Count.
        /// </summary>
        public int countOfRecords { get; set; }
    }

    /// <summary>
    /// Numeric ids are int, so a value above 2,147,483,647 or with a fraction does not fit, unlike
    /// the double ids of CustomerDetail.
    /// </summary>
    public class CustomerData
    {
        public string id { get; set; }
        public int objectId { get; set; }
        public int customerId { get; set; }
        public string customerNumber { get; set; }
        public string customerName { get; set; }
        public string assigneeObjectRefName { get; set; }
        public int assigneeObjectRefId { get; set; }
        public int assigneeObjectId { get; set; }
        public string objectStatus { get; set; }
        public int updatedBy { get; set; }
        public List<object> territories { get; set; }
        public List<object> notes { get; set; }
        public bool deActivateRendered { get; set; }
        public bool reInstateRendered { get; set; }
        public bool isApproveRendered { get; set; }
        public int firmId { get; set; }
        public string lastContactedDate { get; set; }
        public List<CustomerEmailAddress> emailAddresses { get; set; }
        public int createdBy { get; set; }
        public int lastUpdatedBy { get; set; }
        public string createdByName { get; set; }
        public string creationDate { get; set; }
        public string lastUpdateDate { get; set; }
        public string lastUpdatedByName { get; set; }
        public int version { get; set; }
        public string customerNameNotAnalysed { get; set; }
        /// <summary>
        /// The only nullable number here: a missing status stays null, while missing int fields
        /// default to 0.
        /// </summary>
        public int? statusId { get; set; }
        public string statusName { get; set; }
        /// <summary>
        /// A string flag, kept as the text given.
        /// </summary>
        public string isActive { get; set; }
        public string syncToGoogle { get; set; }
        public string textColor { get; set; }
        public string bgColor { get; set; }
        public string sortNumber { get; set; }
        public string website { get; set; }
        public List<Address> addresses { get; set; }
    }
}
