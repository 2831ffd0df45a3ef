/*
 * Plain data classes for the XmlSerializer that map the Rate response body and some of the shared
 * Common elements of the UPS XML web service onto object graphs. Each class only holds private
 * fields behind get/set properties: it does no checks, no parsing and no sums. Nested element
 * types hang off one another: a rated shipment refers to charge, tax, freight and package types,
 * and the freight type refers in turn to transportation, density and handling-unit types. Amounts,
 * counts and measures are kept as strings exactly as they appear in the XML, so converting and
 * validating them is left to the code that reads these objects.
 */
namespace EvlaVia.CarrierApi.UPS.UpsRateWebReference {
    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Rate/v1.1")]
    public class TotalChargeType {
        /// <summary>
        /// Holds one set of charges for a shipment: an itemized list, a tax list and two totals.
        /// Here it is used by RatedShipmentType.NegotiatedRateCharges. Because of the XmlElement
        /// attribute on ItemizedCharges, each ItemizedCharges element is read straight into this
        /// array, with no wrapper element around the list.
        /// </summary>
        private ChargesType[] itemizedChargesField;

        /// <summary>
        /// Filled from repeated TaxCharges elements in the same flattened way, so a response with
        /// three taxes gives an array of length three. Callers should check for null and for empty
        /// before indexing.
        /// </summary>
        private TaxChargeType[] taxChargesField;

        /// <summary>
        /// Singular name TotalCharge. RatedShipmentType uses the plural TotalCharges, and since the
        /// XML element name comes from the property name, the two names cannot be swapped.
        /// </summary>
        private ChargesType totalChargeField;

        /// <summary>
        /// Kept separately from TotalCharge. No relationship between the two amounts is computed or
        /// enforced here; each holds whatever the response sent.
        /// </summary>
        private ChargesType totalChargesWithTaxesField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("ItemizedCharges")]
        public ChargesType[] ItemizedCharges {
            // A getter returns the stored array reference itself, so changing its items changes
            // this object's state.
            get {
                return this.itemizedChargesField;
            }
            set {
                this.itemizedChargesField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("TaxCharges")]
        public TaxChargeType[] TaxCharges {
            get {
                return this.taxChargesField;
            }
            set {
                this.taxChargesField = value;
            }
        }
        
        /// <remarks/>
        public ChargesType TotalCharge {
            get {
                return this.totalChargeField;
            }
            set {
                this.totalChargeField = value;
            }
        }
        
        /// <remarks/>
        public ChargesType TotalChargesWithTaxes {
            get {
                return this.totalChargesWithTaxesField;
            }
            set {
                this.totalChargesWithTaxesField = value;
            }
        }
    }

    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Rate/v1.1")]
    public class TaxChargeType {
        /// <summary>
        /// One tax line: a type string and an amount string, each read from the child element of
        /// the same name.
        /// </summary>
        private string typeField;

        /// <summary>
        /// Stored as text, not decimal, so a value such as "12.50" stays exactly as sent. Callers
        /// must parse it, and a missing element leaves it null.
        /// </summary>
        private string monetaryValueField;
        
        /// <remarks/>
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        public string MonetaryValue {
            get {
                return this.monetaryValueField;
            }
            set {
                this.monetaryValueField = value;
            }
        }
    }

    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Rate/v1.1")]
    public class HandlingUnitsResponseType {
        
        /// <summary>
        /// Describes one handling unit in a freight rate response: how many, what kind, its
        /// dimensions and an adjusted height. Every member is a reference, so any element missing
        /// from the XML stays null.
        /// </summary>
        private string quantityField;
        
        private CodeDescriptionType typeField;

        /// <summary>
        /// Comes from a nested Dimensions element whose unit is given by its own UnitOfMeasurement
        /// child.
        /// </summary>
        private HandlingUnitsDimensionsType dimensionsField;
        
        /// <summary>
        /// Kept apart from Dimensions.Height. It carries its own unit, so the two heights may be in
        /// different units and should not be compared without checking both units.
        /// </summary>
        private AdjustedHeightType adjustedHeightField;
        
        /// <remarks/>
        public string Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        /// <remarks/>
        public CodeDescriptionType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        public HandlingUnitsDimensionsType Dimensions {
            get {
                return this.dimensionsField;
            }
            set {
                this.dimensionsField = value;
            }
        }
        
        /// <remarks/>
        public AdjustedHeightType AdjustedHeight {
            get {
                return this.adjustedHeightField;
            }
            set {
                this.adjustedHeightField = value;
            }
        }
    }

    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Rate/v1.1")]
    public class HandlingUnitsDimensionsType {
        
        /// <summary>
        /// Length, width and height share the one unit held here. Reading a number without this
        /// unit leaves its scale unknown.
        /// </summary>
        private CodeDescriptionType unitOfMeasurementField;
        
        /// <summary>
        /// Like the other dimensions, this is the raw element text. A value of "48" means 48 of
        /// whatever UnitOfMeasurement names.
        /// </summary>
        private string lengthField;
        
        private string widthField;
        
        private string heightField;
        
        /// <remarks/>
        public CodeDescriptionType UnitOfMeasurement {
            get {
                return this.unitOfMeasurementField;
            }
            set {
                this.unitOfMeasurementField = value;
            }
        }
        
        /// <remarks/>
        public string Length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
            }
        }
        
        /// <remarks/>
        public string Width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        /// <remarks/>
        public string Height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
    }

    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Rate/v1.1")]
    public class AdjustedHeightType {
        
        /// <summary>
        /// A value and its unit from the AdjustedHeight element. Value is raw text and may be null
        /// when the element has no such child.
        /// </summary>
        private string valueField;
        
        private CodeDescriptionType unitOfMeasurementField;
        
        /// <remarks/>
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        /// <remarks/>
        public CodeDescriptionType UnitOfMeasurement {
            get {
                return this.unitOfMeasurementField;
            }
            set {
                this.unitOfMeasurementField = value;
            }
        }
    }

    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Rate/v1.1")]
    public class FreightDensityRateType {
        
        /// <summary>
        /// Density and total cubic feet, both kept as unparsed strings. No arithmetic links the two
        /// here.
        /// </summary>
        private string densityField;
        
        private string totalCubicFeetField;
        
        /// <remarks/>
        public string Density {
            get {
                return this.densityField;
            }
            set {
                this.densityField = value;
            }
        }
        
        /// <remarks/>
        public string TotalCubicFeet {
            get {
                return this.totalCubicFeetField;
            }
            set {
                this.totalCubicFeetField = value;
            }
        }
    }

    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Rate/v1.1")]
    public class TransportationChargesType {
        
        /// <summary>
        /// Freight transportation charges given as gross, discount, percentage and net. Each amount
        /// is read as sent, so net is not checked to equal gross minus discount.
        /// </summary>
        private ChargesType grossChargeField;
        
        /// <summary>
        /// Absent when the response carries no DiscountAmount element, in which case it stays null
        /// rather than a zero charge.
        /// </summary>
        private ChargesType discountAmountField;
        
        /// <summary>
        /// A bare string, not a ChargesType, so it has no currency. It keeps whatever text form the
        /// response uses, for example "10" or "10.00".
        /// </summary>
        private string discountPercentageField;
        
        /// <summary>
        /// The element name is NetCharge, taken from this property's name.
        /// </summary>
        private ChargesType netChargeField;
        
        /// <remarks/>
        public ChargesType GrossCharge {
            get {
                return this.grossChargeField;
            }
            set {
                this.grossChargeField = value;
            }
        }
        
        /// <remarks/>
        public ChargesType DiscountAmount {
            get {
                return this.discountAmountField;
            }
            set {
                this.discountAmountField = value;
            }
        }
        
        /// <remarks/>
        public string DiscountPercentage {
            get {
                return this.discountPercentageField;
            }
            set {
                this.discountPercentageField = value;
            }
        }
        
        /// <remarks/>
        public ChargesType NetCharge {
            get {
                return this.netChargeField;
            }
            set {
                this.netChargeField = value;
            }
        }
    }

    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Rate/v1.1")]
    public class FRSShipmentType {
        
        /// <summary>
        /// Groups the freight-specific parts of a rated shipment. RatedShipmentType exposes an
        /// instance through its FRSShipmentData property.
        /// </summary>
        private TransportationChargesType transportationChargesField;

        private FreightDensityRateType freightDensityRateField;
        
        /// <summary>
        /// Flattened like the other XmlElement arrays: each HandlingUnits element adds one item,
        /// with no wrapper element.
        /// </summary>
        private HandlingUnitsResponseType[] handlingUnitsField;
        
        /// <remarks/>
        public TransportationChargesType TransportationCharges {
            get {
                return this.transportationChargesField;
            }
            set {
                this.transportationChargesField = value;
            }
        }
        
        /// <remarks/>
        public FreightDensityRateType FreightDensityRate {
            get {
                return this.freightDensityRateField;
            }
            set {
                this.freightDensityRateField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("HandlingUnits")]
        public HandlingUnitsResponseType[] HandlingUnits {
            get {
                return this.handlingUnitsField;
            }
            set {
                this.handlingUnitsField = value;
            }
        }
    }

    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Rate/v1.1")]
    public class RatedShipmentType {
        
        /// <summary>
        /// One rated option in the Rate response. When the XmlSerializer writes XML, the elements
        /// appear in the order the properties are declared, so reordering members changes the
        /// output. Properties without an XmlElement attribute use the property name as the element
        /// name.
        /// </summary>
        private DisclaimerType[] disclaimerField;
        
        /// <summary>
        /// The service this rate applies to, given as a code and description pair.
        /// </summary>
        private CodeDescriptionType serviceField;
        
        /// <summary>
        /// A plain string with no enum or check, so any value the response carries is accepted.
        /// </summary>
        private string rateChartField;
        
        /// <summary>
        /// Each RatedShipmentAlert element becomes one array item. An empty alert list still needs
        /// a null check before the array is indexed.
        /// </summary>
        private RatedShipmentInfoType[] ratedShipmentAlertField;
        
        /// <summary>
        /// Stored as raw text. Nothing here interprets which calculation method was used.
        /// </summary>
        private string billableWeightCalculationMethodField;

        private string ratingMethodField;
        
        /// <summary>
        /// Billing weight detail, held as a single nested element.
        /// </summary>
        private BillingWeightType billingWeightField;
        
        /// <summary>
        /// A single ChargesType, unlike the structured TransportationChargesType in
        /// FRSShipmentType. The two share the element name TransportationCharges but sit at
        /// different depths, so they do not clash.
        /// </summary>
        private ChargesType transportationChargesField;

        /// <summary>
        /// Left null unless the response includes a BaseServiceCharge element.
        /// </summary>
        private ChargesType baseServiceChargeField;
        
        /// <summary>
        /// Same flattened mapping as in TotalChargeType, bound by the XmlElement attribute to the
        /// ItemizedCharges element name.
        /// </summary>
        private ChargesType[] itemizedChargesField;

        /// <summary>
        /// Set only when the XML contains an FRSShipmentData element, so a null here means no
        /// freight data was read.
        /// </summary>
        private FRSShipmentType fRSShipmentDataField;

        /// <summary>
        /// Charges for service options, given as one ChargesType with no breakdown.
        /// </summary>
        private ChargesType serviceOptionsChargesField;
        
        /// <summary>
        /// Each TaxCharges element becomes one TaxChargeType. Its MonetaryValue strings still have
        /// to be parsed before any sum is taken.
        /// </summary>
        private TaxChargeType[] taxChargesField;
        
        /// <summary>
        /// Plural name TotalCharges, which maps to an element of that exact name. Renaming this
        /// property would stop the element from binding.
        /// </summary>
        private ChargesType totalChargesField;
        
        private ChargesType totalChargesWithTaxesField;

        /// <summary>
        /// A complete TotalChargeType with its own itemized, tax and total members. It stays null
        /// when the response has no NegotiatedRateCharges element.
        /// </summary>
        private TotalChargeType negotiatedRateChargesField;

        /// <summary>
        /// Guaranteed delivery detail for this rate, present only when sent.
        /// </summary>
        private GuaranteedDeliveryType guaranteedDeliveryField;

        /// <summary>
        /// One RatedPackageType per RatedPackage element. Package and shipment totals are both
        /// kept, and nothing here checks that they agree.
        /// </summary>
        private RatedPackageType[] ratedPackageField;

        /// <summary>
        /// Time-in-transit detail for this rate. Its type is referenced here but defined elsewhere.
        /// </summary>
        private TimeInTransitResponseType timeInTransitField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("Disclaimer")]
        public DisclaimerType[] Disclaimer {
            // Each Disclaimer element adds one item to this array. If disclaimers are passed on to
            // users, they should be shown in array order, which follows document order.
            get {
                return this.disclaimerField;
            }
            set {
                this.disclaimerField = value;
            }
        }
        
        /// <remarks/>
        public CodeDescriptionType Service {
            get {
                return this.serviceField;
            }
            set {
                this.serviceField = value;
            }
        }

        /// <remarks/>
        public string RateChart {
            get {
                return this.rateChartField;
            }
            set {
                this.rateChartField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("RatedShipmentAlert")]
        public RatedShipmentInfoType[] RatedShipmentAlert {
            get {
                return this.ratedShipmentAlertField;
            }
            set {
                this.ratedShipmentAlertField = value;
            }
        }
        
        /// <remarks/>
        public string BillableWeightCalculationMethod {
            get {
                return this.billableWeightCalculationMethodField;
            }
            set {
                this.billableWeightCalculationMethodField = value;
            }
        }

        /// <remarks/>
        public string RatingMethod {
            get {
                return this.ratingMethodField;
            }
            set {
                this.ratingMethodField = value;
            }
        }
        
        /// <remarks/>
        public BillingWeightType BillingWeight {
            get {
                return this.billingWeightField;
            }
            set {
                this.billingWeightField = value;
            }
        }

        /// <remarks/>
        public ChargesType TransportationCharges {
            get {
                return this.transportationChargesField;
            }
            set {
                this.transportationChargesField = value;
            }
        }

        /// <remarks/>
        public ChargesType BaseServiceCharge {
            get {
                return this.baseServiceChargeField;
            }
            set {
                this.baseServiceChargeField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("ItemizedCharges")]
        public ChargesType[] ItemizedCharges {
            get {
                return this.itemizedChargesField;
            }
            set {
                this.itemizedChargesField = value;
            }
        }

        /// <remarks/>
        public FRSShipmentType FRSShipmentData {
            get {
                return this.fRSShipmentDataField;
            }
            set {
                this.fRSShipmentDataField = value;
            }
        }

        /// <remarks/>
        public ChargesType ServiceOptionsCharges {
            get {
                return this.serviceOptionsChargesField;
            }
            set {
                this.serviceOptionsChargesField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("TaxCharges")]
        public TaxChargeType[] TaxCharges {
            get {
                return this.taxChargesField;
            }
            set {
                this.taxChargesField = value;
            }
        }
        
        /// <remarks/>
        public ChargesType TotalCharges {
            get {
                return this.totalChargesField;
            }
            set {
                this.totalChargesField = value;
            }
        }
        
        /// <remarks/>
        public ChargesType TotalChargesWithTaxes {
            get {
                return this.totalChargesWithTaxesField;
            }
            set {
                this.totalChargesWithTaxesField = value;
            }
        }

        /// <remarks/>
        public TotalChargeType NegotiatedRateCharges {
            get {
                return this.negotiatedRateChargesField;
            }
            set {
                this.negotiatedRateChargesField = value;
            }
        }

        /// <remarks/>
        public GuaranteedDeliveryType GuaranteedDelivery {
            get {
                return this.guaranteedDeliveryField;
            }
            set {
                this.guaranteedDeliveryField = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("RatedPackage")]
        public RatedPackageType[] RatedPackage {
            get {
                return this.ratedPackageField;
            }
            set {
                this.ratedPackageField = value;
            }
        }

        /// <remarks/>
        public TimeInTransitResponseType TimeInTransit {
            get {
                return this.timeInTransitField;
            }
            set {
                this.timeInTransitField = value;
            }
        }
    }

    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Common/v1.0")]
    public class ElementIdentifierType {
        
        /// <summary>
        /// A code and value pair in the Common schema namespace, not the Rate namespace. This
        /// namespace affects which XML elements bind to this type.
        /// </summary>
        private string codeField;
        
        /// <summary>
        /// Raw identifier text. It has no meaning of its own without Code.
        /// </summary>
        private string valueField;
        
        /// <remarks/>
        public string Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        /// <remarks/>
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Common/v1.0")]
    public class ElementLevelInformationType {
        
        /// <summary>
        /// Level is a free string and is not checked against any set of values.
        /// </summary>
        private string levelField;
        
        /// <summary>
        /// Flattened array of ElementIdentifier elements belonging to this level.
        /// </summary>
        private ElementIdentifierType[] elementIdentifierField;
        
        /// <remarks/>
        public string Level {
            get {
                return this.levelField;
            }
            set {
                this.levelField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("ElementIdentifier")]
        public ElementIdentifierType[] ElementIdentifier {
            get {
                return this.elementIdentifierField;
            }
            set {
                this.elementIdentifierField = value;
            }
        }
    }

    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Common/v1.0")]
    public class ResponseType {
        
        /// <summary>
        /// Common response header carrying status, alerts, alert details and the transaction
        /// reference. It uses CodeDescriptionType1, a separate type from the CodeDescriptionType
        /// used in the Rate classes, so the two are not interchangeable.
        /// </summary>
        private CodeDescriptionType1 responseStatusField;
        
        /// <summary>
        /// Repeated Alert elements map one by one into this array. A successful status can still
        /// come with alerts, so reading ResponseStatus alone does not show them.
        /// </summary>
        private CodeDescriptionType1[] alertField;
        
        /// <summary>
        /// Holds the AlertDetail elements, kept apart from the plain Alert list.
        /// </summary>
        private DetailType[] alertDetailField;
        
        /// <summary>
        /// Reference data sent back with the response. It is stored as given and is not compared
        /// here with any request.
        /// </summary>
        private TransactionReferenceType transactionReferenceField;
        
        /// <remarks/>
        public CodeDescriptionType1 ResponseStatus {
            get {
                return this.responseStatusField;
            }
            set {
                this.responseStatusField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("Alert")]
        public CodeDescriptionType1[] Alert {
            get {
                return this.alertField;
            }
            set {
                this.alertField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("AlertDetail")]
        public DetailType[] AlertDetail {
            get {
                return this.alertDetailField;
            }
            set {
                this.alertDetailField = value;
            }
        }
        
        /// <remarks/>
        public TransactionReferenceType TransactionReference {
            get {
                return this.transactionReferenceField;
            }
            set {
                this.transactionReferenceField = value;
            }
        }
    }
}
