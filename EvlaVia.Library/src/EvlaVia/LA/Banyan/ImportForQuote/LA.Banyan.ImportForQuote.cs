namespace EvlaVia.LA.Banyan.ImportForQuote {
    using System.Xml.Serialization;
    using EvlaVia.LA.Banyan.PendingImport;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ShipperType {
        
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
    public class UserDefinedFieldsTypeUserDefined {
        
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
