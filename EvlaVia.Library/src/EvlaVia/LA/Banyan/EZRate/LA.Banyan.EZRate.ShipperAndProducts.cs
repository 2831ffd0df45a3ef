namespace EvlaVia.LA.Banyan.EZRate {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:banyantechnology.com/ezrate")]
    public class ShipperDockAccessorialType {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:banyantechnology.com/ezrate")]
    public class ShipperType {
        
        private string cityField;
        
        private string stateField;
        
        private string zipcodeField;
        
        private string countryField;
        
        private ShipperDockAccessorialType pickupAccessorialsField;
        
        private ShipperTypeDockLimitedAccessType dockLimitedAccessTypeField;
        
        private bool dockLimitedAccessTypeFieldSpecified;
        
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
        
        public ShipperDockAccessorialType PickupAccessorials {
            get {
                return this.pickupAccessorialsField;
            }
            set {
                this.pickupAccessorialsField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:banyantechnology.com/ezrate")]
    public class ProductsTypeProduct {
        
        private int quantityField;
        
        private string productDescriptionField;
        
        private double classField;
        
        private double weightField;
        
        private string sKUField;
        
        private ProductsTypeProductPackageType packageTypeField;
        
        private string nMFCField;
        
        private ProductsTypeProductIsHazmat isHazmatField;
        
        private bool isHazmatFieldSpecified;
        
        private string phoneNumberField;
        
        private string phoneExtField;
        
        private double lengthField;
        
        private bool lengthFieldSpecified;
        
        private double widthField;
        
        private bool widthFieldSpecified;
        
        private double heightField;
        
        private bool heightFieldSpecified;
        
        private ProductsTypeProductSizeUOM sizeUOMField;
        
        private bool sizeUOMFieldSpecified;
        
        private ProductsTypeProductWeightUOM weightUOMField;
        
        private bool weightUOMFieldSpecified;
        
        public ProductsTypeProduct() {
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
        
        public double Class {
            get {
                return this.classField;
            }
            set {
                this.classField = value;
            }
        }
        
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
        
        public ProductsTypeProductPackageType PackageType {
            get {
                return this.packageTypeField;
            }
            set {
                this.packageTypeField = value;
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
        
        public ProductsTypeProductIsHazmat IsHazmat {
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
        
        public ProductsTypeProductSizeUOM SizeUOM {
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
        
        public ProductsTypeProductWeightUOM WeightUOM {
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
    }
}
