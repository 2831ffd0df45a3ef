namespace EvlaVia.LA.Banyan.PendingImport {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ConsigneeDockAccessorialType {
        
        private ConsigneeDockAccessorialTypeAppointmentRequired appointmentRequiredField;
        
        private bool appointmentRequiredFieldSpecified;
        
        private ConsigneeDockAccessorialTypeInsideDelivery insideDeliveryField;
        
        private bool insideDeliveryFieldSpecified;
        
        private ConsigneeDockAccessorialTypeSortSegregate sortSegregateField;
        
        private bool sortSegregateFieldSpecified;
        
        private ConsigneeDockAccessorialTypePalletJack palletJackField;
        
        private bool palletJackFieldSpecified;
        
        private ConsigneeDockAccessorialTypeResidentialDelivery residentialDeliveryField;
        
        private bool residentialDeliveryFieldSpecified;
        
        private ConsigneeDockAccessorialTypeLiftgateDelivery liftgateDeliveryField;
        
        private bool liftgateDeliveryFieldSpecified;
        
        private ConsigneeDockAccessorialTypeMarkingTagging markingTaggingField;
        
        private bool markingTaggingFieldSpecified;
        
        private ConsigneeDockAccessorialTypeNYCMetro nYCMetroField;
        
        private bool nYCMetroFieldSpecified;

        private LoadAccessorialTypeTradeShowDelivery tradeShowDeliveryField;

        private bool tradeShowDeliveryFieldSpecified;

        public ConsigneeDockAccessorialTypeAppointmentRequired AppointmentRequired {
            get {
                return this.appointmentRequiredField;
            }
            set {
                this.appointmentRequiredField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AppointmentRequiredSpecified {
            get {
                return this.appointmentRequiredFieldSpecified;
            }
            set {
                this.appointmentRequiredFieldSpecified = value;
            }
        }
        
        public ConsigneeDockAccessorialTypeInsideDelivery InsideDelivery {
            get {
                return this.insideDeliveryField;
            }
            set {
                this.insideDeliveryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InsideDeliverySpecified {
            get {
                return this.insideDeliveryFieldSpecified;
            }
            set {
                this.insideDeliveryFieldSpecified = value;
            }
        }
        
        public ConsigneeDockAccessorialTypeSortSegregate SortSegregate {
            get {
                return this.sortSegregateField;
            }
            set {
                this.sortSegregateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SortSegregateSpecified {
            get {
                return this.sortSegregateFieldSpecified;
            }
            set {
                this.sortSegregateFieldSpecified = value;
            }
        }
        
        public ConsigneeDockAccessorialTypePalletJack PalletJack {
            get {
                return this.palletJackField;
            }
            set {
                this.palletJackField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PalletJackSpecified {
            get {
                return this.palletJackFieldSpecified;
            }
            set {
                this.palletJackFieldSpecified = value;
            }
        }
        
        public ConsigneeDockAccessorialTypeResidentialDelivery ResidentialDelivery {
            get {
                return this.residentialDeliveryField;
            }
            set {
                this.residentialDeliveryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ResidentialDeliverySpecified {
            get {
                return this.residentialDeliveryFieldSpecified;
            }
            set {
                this.residentialDeliveryFieldSpecified = value;
            }
        }
        
        public ConsigneeDockAccessorialTypeLiftgateDelivery LiftgateDelivery {
            get {
                return this.liftgateDeliveryField;
            }
            set {
                this.liftgateDeliveryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LiftgateDeliverySpecified {
            get {
                return this.liftgateDeliveryFieldSpecified;
            }
            set {
                this.liftgateDeliveryFieldSpecified = value;
            }
        }
        
        public ConsigneeDockAccessorialTypeMarkingTagging MarkingTagging {
            get {
                return this.markingTaggingField;
            }
            set {
                this.markingTaggingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MarkingTaggingSpecified {
            get {
                return this.markingTaggingFieldSpecified;
            }
            set {
                this.markingTaggingFieldSpecified = value;
            }
        }
        
        public ConsigneeDockAccessorialTypeNYCMetro NYCMetro {
            get {
                return this.nYCMetroField;
            }
            set {
                this.nYCMetroField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NYCMetroSpecified {
            get {
                return this.nYCMetroFieldSpecified;
            }
            set {
                this.nYCMetroFieldSpecified = value;
            }
        }

        public LoadAccessorialTypeTradeShowDelivery TradeShowDelivery {
            get {
                return this.tradeShowDeliveryField;
            }
            set {
                this.tradeShowDeliveryField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TradeShowDeliverySpecified {
            get {
                return this.tradeShowDeliveryFieldSpecified;
            }
            set {
                this.tradeShowDeliveryFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ShipperDockAccessorialType {
        
        private ShipperDockAccessorialTypeAppointmentRequired appointmentRequiredField;
        
        private bool appointmentRequiredFieldSpecified;
        
        private ShipperDockAccessorialTypeInsidePickup insidePickupField;
        
        private bool insidePickupFieldSpecified;
        
        private ShipperDockAccessorialTypeSortSegregate sortSegregateField;
        
        private bool sortSegregateFieldSpecified;
        
        private ShipperDockAccessorialTypePalletJack palletJackField;
        
        private bool palletJackFieldSpecified;
        
        private ShipperDockAccessorialTypeResidentialPickup residentialPickupField;
        
        private bool residentialPickupFieldSpecified;
        
        private ShipperDockAccessorialTypeLiftgatePickup liftgatePickupField;
        
        private bool liftgatePickupFieldSpecified;
        
        private ShipperDockAccessorialTypeMarkingTagging markingTaggingField;
        
        private bool markingTaggingFieldSpecified;
        
        private ShipperDockAccessorialTypeNYCMetro nYCMetroField;
        
        private bool nYCMetroFieldSpecified;
        
        public ShipperDockAccessorialTypeAppointmentRequired AppointmentRequired {
            get {
                return this.appointmentRequiredField;
            }
            set {
                this.appointmentRequiredField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AppointmentRequiredSpecified {
            get {
                return this.appointmentRequiredFieldSpecified;
            }
            set {
                this.appointmentRequiredFieldSpecified = value;
            }
        }
        
        public ShipperDockAccessorialTypeInsidePickup InsidePickup {
            get {
                return this.insidePickupField;
            }
            set {
                this.insidePickupField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InsidePickupSpecified {
            get {
                return this.insidePickupFieldSpecified;
            }
            set {
                this.insidePickupFieldSpecified = value;
            }
        }
        
        public ShipperDockAccessorialTypeSortSegregate SortSegregate {
            get {
                return this.sortSegregateField;
            }
            set {
                this.sortSegregateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SortSegregateSpecified {
            get {
                return this.sortSegregateFieldSpecified;
            }
            set {
                this.sortSegregateFieldSpecified = value;
            }
        }
        
        public ShipperDockAccessorialTypePalletJack PalletJack {
            get {
                return this.palletJackField;
            }
            set {
                this.palletJackField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PalletJackSpecified {
            get {
                return this.palletJackFieldSpecified;
            }
            set {
                this.palletJackFieldSpecified = value;
            }
        }
        
        public ShipperDockAccessorialTypeResidentialPickup ResidentialPickup {
            get {
                return this.residentialPickupField;
            }
            set {
                this.residentialPickupField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ResidentialPickupSpecified {
            get {
                return this.residentialPickupFieldSpecified;
            }
            set {
                this.residentialPickupFieldSpecified = value;
            }
        }
        
        public ShipperDockAccessorialTypeLiftgatePickup LiftgatePickup {
            get {
                return this.liftgatePickupField;
            }
            set {
                this.liftgatePickupField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LiftgatePickupSpecified {
            get {
                return this.liftgatePickupFieldSpecified;
            }
            set {
                this.liftgatePickupFieldSpecified = value;
            }
        }
        
        public ShipperDockAccessorialTypeMarkingTagging MarkingTagging {
            get {
                return this.markingTaggingField;
            }
            set {
                this.markingTaggingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MarkingTaggingSpecified {
            get {
                return this.markingTaggingFieldSpecified;
            }
            set {
                this.markingTaggingFieldSpecified = value;
            }
        }
        
        public ShipperDockAccessorialTypeNYCMetro NYCMetro {
            get {
                return this.nYCMetroField;
            }
            set {
                this.nYCMetroField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NYCMetroSpecified {
            get {
                return this.nYCMetroFieldSpecified;
            }
            set {
                this.nYCMetroFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ProductType {
        
        private int quantityField;
        
        private string productDescriptionField;
        
        private string classField;
        
        private double weightField;
        
        private string sKUField;
        
        private ProductTypePackageType packageTypeField;
        
        private bool packageTypeFieldSpecified;
        
        private string nMFCField;
        
        private ProductTypeIsHazmat isHazmatField;
        
        private bool isHazmatFieldSpecified;
        
        private string phoneNumberField;
        
        private string phoneExtField;
        
        private double lengthField;
        
        private bool lengthFieldSpecified;
        
        private double widthField;
        
        private bool widthFieldSpecified;
        
        private double heightField;
        
        private bool heightFieldSpecified;
        
        private ProductTypeSizeUOM sizeUOMField;
        
        private bool sizeUOMFieldSpecified;
        
        private ProductTypeWeightUOM weightUOMField;
        
        private bool weightUOMFieldSpecified;
        
        private int sortOrderField;
        
        private bool sortOrderFieldSpecified;
        
        public ProductType() {
            this.classField = "0";
            this.weightField = 0D;
        }
        
        public int Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        public string ProductDescription {
            get {
                return this.productDescriptionField;
            }
            set {
                this.productDescriptionField = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute("0")]
        public string Class {
            get {
                return this.classField;
            }
            set {
                this.classField = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(0)]
        public double Weight {
            get {
                return this.weightField;
            }
            set {
                this.weightField = value;
            }
        }
        
        public string SKU {
            get {
                return this.sKUField;
            }
            set {
                this.sKUField = value;
            }
        }
        
        public ProductTypePackageType PackageType {
            get {
                return this.packageTypeField;
            }
            set {
                this.packageTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PackageTypeSpecified {
            get {
                return this.packageTypeFieldSpecified;
            }
            set {
                this.packageTypeFieldSpecified = value;
            }
        }
        
        public string NMFC {
            get {
                return this.nMFCField;
            }
            set {
                this.nMFCField = value;
            }
        }
        
        public ProductTypeIsHazmat IsHazmat {
            get {
                return this.isHazmatField;
            }
            set {
                this.isHazmatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsHazmatSpecified {
            get {
                return this.isHazmatFieldSpecified;
            }
            set {
                this.isHazmatFieldSpecified = value;
            }
        }
        
        public string PhoneNumber {
            get {
                return this.phoneNumberField;
            }
            set {
                this.phoneNumberField = value;
            }
        }
        
        public string PhoneExt {
            get {
                return this.phoneExtField;
            }
            set {
                this.phoneExtField = value;
            }
        }
        
        public double Length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LengthSpecified {
            get {
                return this.lengthFieldSpecified;
            }
            set {
                this.lengthFieldSpecified = value;
            }
        }
        
        public double Width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WidthSpecified {
            get {
                return this.widthFieldSpecified;
            }
            set {
                this.widthFieldSpecified = value;
            }
        }
        
        public double Height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HeightSpecified {
            get {
                return this.heightFieldSpecified;
            }
            set {
                this.heightFieldSpecified = value;
            }
        }
        
        public ProductTypeSizeUOM SizeUOM {
            get {
                return this.sizeUOMField;
            }
            set {
                this.sizeUOMField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SizeUOMSpecified {
            get {
                return this.sizeUOMFieldSpecified;
            }
            set {
                this.sizeUOMFieldSpecified = value;
            }
        }
        
        public ProductTypeWeightUOM WeightUOM {
            get {
                return this.weightUOMField;
            }
            set {
                this.weightUOMField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WeightUOMSpecified {
            get {
                return this.weightUOMFieldSpecified;
            }
            set {
                this.weightUOMFieldSpecified = value;
            }
        }
        
        public int SortOrder {
            get {
                return this.sortOrderField;
            }
            set {
                this.sortOrderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SortOrderSpecified {
            get {
                return this.sortOrderFieldSpecified;
            }
            set {
                this.sortOrderFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class BillingType {
        
        private BillingTypeUseDefaultBillTo useDefaultBillToField;
        
        private string companyNameField;
        
        private string noteField;
        
        private string billToIDField;
        
        private string firstNameField;
        
        private string lastNameField;
        
        private object address1Field;
        
        private string address2Field;
        
        private string cityField;
        
        private string stateField;
        
        private string zipcodeField;
        
        private object countryField;
        
        private string contactNameField;
        
        private string phoneField;
        
        private string phoneExtField;
        
        private string faxField;
        
        private string emailField;
        
        public BillingType() {
            this.useDefaultBillToField = BillingTypeUseDefaultBillTo.N;
        }
        
        [System.ComponentModel.DefaultValueAttribute(BillingTypeUseDefaultBillTo.N)]
        public BillingTypeUseDefaultBillTo UseDefaultBillTo {
            get {
                return this.useDefaultBillToField;
            }
            set {
                this.useDefaultBillToField = value;
            }
        }
        
        public string CompanyName {
            get {
                return this.companyNameField;
            }
            set {
                this.companyNameField = value;
            }
        }
        
        public string Note {
            get {
                return this.noteField;
            }
            set {
                this.noteField = value;
            }
        }
        
        public string BillToID {
            get {
                return this.billToIDField;
            }
            set {
                this.billToIDField = value;
            }
        }
        
        public string FirstName {
            get {
                return this.firstNameField;
            }
            set {
                this.firstNameField = value;
            }
        }
        
        public string LastName {
            get {
                return this.lastNameField;
            }
            set {
                this.lastNameField = value;
            }
        }
        
        public object Address1 {
            get {
                return this.address1Field;
            }
            set {
                this.address1Field = value;
            }
        }
        
        public string Address2 {
            get {
                return this.address2Field;
            }
            set {
                this.address2Field = value;
            }
        }
        
        public string City {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
            }
        }
        
        public string State {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        public string Zipcode {
            get {
                return this.zipcodeField;
            }
            set {
                this.zipcodeField = value;
            }
        }
        
        public object Country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }
        
        public string ContactName {
            get {
                return this.contactNameField;
            }
            set {
                this.contactNameField = value;
            }
        }
        
        public string Phone {
            get {
                return this.phoneField;
            }
            set {
                this.phoneField = value;
            }
        }
        
        public string PhoneExt {
            get {
                return this.phoneExtField;
            }
            set {
                this.phoneExtField = value;
            }
        }
        
        public string Fax {
            get {
                return this.faxField;
            }
            set {
                this.faxField = value;
            }
        }
        
        public string Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ConsigneeType {
        
        private string companyNameField;
        
        private string companyIDField;
        
        private string firstNameField;
        
        private string lastNameField;
        
        private string locationNameField;
        
        private string locationIDField;
        
        private string address1Field;
        
        private string address2Field;
        
        private string cityField;
        
        private string stateField;
        
        private string zipcodeField;
        
        private string countryField;
        
        private string contactNameField;
        
        private string phoneField;
        
        private string phoneExtField;
        
        private string faxField;
        
        private string emailField;
        
        private string consigneeNoteField;
        
        private string dockNameField;
        
        private string dockIDField;
        
        private string dockOpenTimeField;
        
        private string dockCloseTimeField;
        
        private string deliveryDateTimeField;
        
        private string deliveryNumberField;
        
        private string dockNoteField;
        
        private ConsigneeTypeDockLimitedAccessType dockLimitedAccessTypeField;
        
        private bool dockLimitedAccessTypeFieldSpecified;
        
        public string CompanyName {
            get {
                return this.companyNameField;
            }
            set {
                this.companyNameField = value;
            }
        }
        
        public string CompanyID {
            get {
                return this.companyIDField;
            }
            set {
                this.companyIDField = value;
            }
        }
        
        public string FirstName {
            get {
                return this.firstNameField;
            }
            set {
                this.firstNameField = value;
            }
        }
        
        public string LastName {
            get {
                return this.lastNameField;
            }
            set {
                this.lastNameField = value;
            }
        }
        
        public string LocationName {
            get {
                return this.locationNameField;
            }
            set {
                this.locationNameField = value;
            }
        }
        
        public string LocationID {
            get {
                return this.locationIDField;
            }
            set {
                this.locationIDField = value;
            }
        }
        
        public string Address1 {
            get {
                return this.address1Field;
            }
            set {
                this.address1Field = value;
            }
        }
        
        public string Address2 {
            get {
                return this.address2Field;
            }
            set {
                this.address2Field = value;
            }
        }
        
        public string City {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
            }
        }
        
        public string State {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        public string Zipcode {
            get {
                return this.zipcodeField;
            }
            set {
                this.zipcodeField = value;
            }
        }
        
        public string Country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }
        
        public string ContactName {
            get {
                return this.contactNameField;
            }
            set {
                this.contactNameField = value;
            }
        }
        
        public string Phone {
            get {
                return this.phoneField;
            }
            set {
                this.phoneField = value;
            }
        }
        
        public string PhoneExt {
            get {
                return this.phoneExtField;
            }
            set {
                this.phoneExtField = value;
            }
        }
        
        public string Fax {
            get {
                return this.faxField;
            }
            set {
                this.faxField = value;
            }
        }
        
        public string Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        public string ConsigneeNote {
            get {
                return this.consigneeNoteField;
            }
            set {
                this.consigneeNoteField = value;
            }
        }
        
        public string DockName {
            get {
                return this.dockNameField;
            }
            set {
                this.dockNameField = value;
            }
        }
        
        public string DockID {
            get {
                return this.dockIDField;
            }
            set {
                this.dockIDField = value;
            }
        }
        
        public string DockOpenTime {
            get {
                return this.dockOpenTimeField;
            }
            set {
                this.dockOpenTimeField = value;
            }
        }
        
        public string DockCloseTime {
            get {
                return this.dockCloseTimeField;
            }
            set {
                this.dockCloseTimeField = value;
            }
        }
        
        public string DeliveryDateTime {
            get {
                return this.deliveryDateTimeField;
            }
            set {
                this.deliveryDateTimeField = value;
            }
        }
        
        public string DeliveryNumber {
            get {
                return this.deliveryNumberField;
            }
            set {
                this.deliveryNumberField = value;
            }
        }
        
        public string DockNote {
            get {
                return this.dockNoteField;
            }
            set {
                this.dockNoteField = value;
            }
        }
        
        public ConsigneeTypeDockLimitedAccessType DockLimitedAccessType {
            get {
                return this.dockLimitedAccessTypeField;
            }
            set {
                this.dockLimitedAccessTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DockLimitedAccessTypeSpecified {
            get {
                return this.dockLimitedAccessTypeFieldSpecified;
            }
            set {
                this.dockLimitedAccessTypeFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ShipperType {
        
        private string companyNameField;
        
        private string companyIDField;
        
        private string firstNameField;
        
        private string lastNameField;
        
        private string locationNameField;
        
        private string locationIDField;
        
        private string address1Field;
        
        private string address2Field;
        
        private string cityField;
        
        private string stateField;
        
        private string zipcodeField;
        
        private string countryField;
        
        private string contactNameField;
        
        private string phoneField;
        
        private string phoneExtField;
        
        private string faxField;
        
        private string emailField;
        
        private string shipperNoteField;
        
        private string dockNameField;
        
        private string dockIDField;
        
        private string dockOpenTimeField;
        
        private string dockCloseTimeField;
        
        private string pickupDateTimeField;
        
        private string pickupNumberField;
        
        private string dockNoteField;
        
        private ShipperTypeDockLimitedAccessType dockLimitedAccessTypeField;
        
        private bool dockLimitedAccessTypeFieldSpecified;
        
        public ShipperType() {
            this.dockNameField = "Dock 1";
        }
        
        public string CompanyName {
            get {
                return this.companyNameField;
            }
            set {
                this.companyNameField = value;
            }
        }
        
        public string CompanyID {
            get {
                return this.companyIDField;
            }
            set {
                this.companyIDField = value;
            }
        }
        
        public string FirstName {
            get {
                return this.firstNameField;
            }
            set {
                this.firstNameField = value;
            }
        }
        
        public string LastName {
            get {
                return this.lastNameField;
            }
            set {
                this.lastNameField = value;
            }
        }
        
        public string LocationName {
            get {
                return this.locationNameField;
            }
            set {
                this.locationNameField = value;
            }
        }
        
        public string LocationID {
            get {
                return this.locationIDField;
            }
            set {
                this.locationIDField = value;
            }
        }
        
        public string Address1 {
            get {
                return this.address1Field;
            }
            set {
                this.address1Field = value;
            }
        }
        
        public string Address2 {
            get {
                return this.address2Field;
            }
            set {
                this.address2Field = value;
            }
        }
        
        public string City {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
            }
        }
        
        public string State {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        public string Zipcode {
            get {
                return this.zipcodeField;
            }
            set {
                this.zipcodeField = value;
            }
        }
        
        public string Country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }
        
        public string ContactName {
            get {
                return this.contactNameField;
            }
            set {
                this.contactNameField = value;
            }
        }
        
        public string Phone {
            get {
                return this.phoneField;
            }
            set {
                this.phoneField = value;
            }
        }
        
        public string PhoneExt {
            get {
                return this.phoneExtField;
            }
            set {
                this.phoneExtField = value;
            }
        }
        
        public string Fax {
            get {
                return this.faxField;
            }
            set {
                this.faxField = value;
            }
        }
        
        public string Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        public string ShipperNote {
            get {
                return this.shipperNoteField;
            }
            set {
                this.shipperNoteField = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute("Dock 1")]
        public string DockName {
            get {
                return this.dockNameField;
            }
            set {
                this.dockNameField = value;
            }
        }
        
        public string DockID {
            get {
                return this.dockIDField;
            }
            set {
                this.dockIDField = value;
            }
        }
        
        public string DockOpenTime {
            get {
                return this.dockOpenTimeField;
            }
            set {
                this.dockOpenTimeField = value;
            }
        }
        
        public string DockCloseTime {
            get {
                return this.dockCloseTimeField;
            }
            set {
                this.dockCloseTimeField = value;
            }
        }
        
        public string PickupDateTime {
            get {
                return this.pickupDateTimeField;
            }
            set {
                this.pickupDateTimeField = value;
            }
        }
        
        public string PickupNumber {
            get {
                return this.pickupNumberField;
            }
            set {
                this.pickupNumberField = value;
            }
        }
        
        public string DockNote {
            get {
                return this.dockNoteField;
            }
            set {
                this.dockNoteField = value;
            }
        }
        
        public ShipperTypeDockLimitedAccessType DockLimitedAccessType {
            get {
                return this.dockLimitedAccessTypeField;
            }
            set {
                this.dockLimitedAccessTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DockLimitedAccessTypeSpecified {
            get {
                return this.dockLimitedAccessTypeFieldSpecified;
            }
            set {
                this.dockLimitedAccessTypeFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class UserDefinedFieldsTypeUserDefined {
        
        private string nameField;
        
        private string valueField;
        
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
}
