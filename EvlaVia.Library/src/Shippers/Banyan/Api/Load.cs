#pragma warning disable 1591

namespace EvlaVia.Library.Shippers.Banyan.Api {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.banyantechnology.com/Services/ConnectivityPlatform/")]
    public partial class LoadAccessorials {
        
        private bool guaranteedField;

        private bool timeDefiniteField;

        private bool expeditedField;

        private bool holidayPickupField;

        private bool holidayDeliveryField;

        private bool weightDeterminationField;

        private bool blindShipmentField;

        private bool blanketServiceField;

        private bool singleShipmentField;

        private bool customsInBondField;

        private bool overDimensionField;

        private bool stackableField;

        private bool turnkeyField;

        private bool foodGradeProductsField;

        private bool tSAField;

        private bool bulkheadField;

        private bool signatureRequiredField;

        private bool blanketServiceChilledField;

        private bool blanketServiceFrozenField;

        /// <remarks/>
        public bool Guaranteed {
            get {
                return this.guaranteedField;
            }
            set {
                this.guaranteedField = value;
            }
        }
        
        /// <remarks/>
        public bool TimeDefinite {
            get {
                return this.timeDefiniteField;
            }
            set {
                this.timeDefiniteField = value;
            }
        }
        
        /// <remarks/>
        public bool Expedited {
            get {
                return this.expeditedField;
            }
            set {
                this.expeditedField = value;
            }
        }
        
        /// <remarks/>
        public bool HolidayPickup {
            get {
                return this.holidayPickupField;
            }
            set {
                this.holidayPickupField = value;
            }
        }
        
        /// <remarks/>
        public bool HolidayDelivery {
            get {
                return this.holidayDeliveryField;
            }
            set {
                this.holidayDeliveryField = value;
            }
        }
        
        /// <remarks/>
        public bool WeightDetermination {
            get {
                return this.weightDeterminationField;
            }
            set {
                this.weightDeterminationField = value;
            }
        }
        
        /// <remarks/>
        public bool BlindShipment {
            get {
                return this.blindShipmentField;
            }
            set {
                this.blindShipmentField = value;
            }
        }
        
        /// <remarks/>
        public bool BlanketService {
            get {
                return this.blanketServiceField;
            }
            set {
                this.blanketServiceField = value;
            }
        }
        
        /// <remarks/>
        public bool SingleShipment {
            get {
                return this.singleShipmentField;
            }
            set {
                this.singleShipmentField = value;
            }
        }
        
        /// <remarks/>
        public bool CustomsInBond {
            get {
                return this.customsInBondField;
            }
            set {
                this.customsInBondField = value;
            }
        }
        
        /// <remarks/>
        public bool OverDimension {
            get {
                return this.overDimensionField;
            }
            set {
                this.overDimensionField = value;
            }
        }
        
        /// <remarks/>
        public bool Stackable {
            get {
                return this.stackableField;
            }
            set {
                this.stackableField = value;
            }
        }
        
        /// <remarks/>
        public bool Turnkey {
            get {
                return this.turnkeyField;
            }
            set {
                this.turnkeyField = value;
            }
        }
        
        /// <remarks/>
        public bool FoodGradeProducts {
            get {
                return this.foodGradeProductsField;
            }
            set {
                this.foodGradeProductsField = value;
            }
        }
        
        /// <remarks/>
        public bool TSA {
            get {
                return this.tSAField;
            }
            set {
                this.tSAField = value;
            }
        }
        
        /// <remarks/>
        public bool Bulkhead {
            get {
                return this.bulkheadField;
            }
            set {
                this.bulkheadField = value;
            }
        }
        
        /// <remarks/>
        public bool SignatureRequired {
            get {
                return this.signatureRequiredField;
            }
            set {
                this.signatureRequiredField = value;
            }
        }
        
        /// <remarks/>
        public bool BlanketServiceChilled {
            get {
                return this.blanketServiceChilledField;
            }
            set {
                this.blanketServiceChilledField = value;
            }
        }
        
        /// <remarks/>
        public bool BlanketServiceFrozen {
            get {
                return this.blanketServiceFrozenField;
            }
            set {
                this.blanketServiceFrozenField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.banyantechnology.com/Services/ConnectivityPlatform/")]
    public partial class UserDefined {
        
        private string nameField;
        
        private string valueField;
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.banyantechnology.com/Services/ConnectivityPlatform/")]
    public partial class ReferenceField {
        
        private string valueField;
        
        private string typeField;
        
        private bool printOnBOLField;

        private bool printOnShippingLabelField;
        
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
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        public bool PrintOnBOL {
            get {
                return this.printOnBOLField;
            }
            set {
                this.printOnBOLField = value;
            }
        }
        
        /// <remarks/>
        public bool PrintOnShippingLabel {
            get {
                return this.printOnShippingLabelField;
            }
            set {
                this.printOnShippingLabelField = value;
            }
        }
    }
}

#pragma warning restore 1591
