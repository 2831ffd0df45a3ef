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
    public partial class Status {
        
        private System.Nullable<int> loadIDField;
        
        private string bOLField;
        
        private string proNumberField;
        
        private System.Nullable<System.DateTime> dateTimeField;
        
        private string codeField;
        
        private string carrierMessageField;
        
        private string banyanMessageField;
        
        private string cityField;

        private string stateField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> LoadID {
            get {
                return this.loadIDField;
            }
            set {
                this.loadIDField = value;
            }
        }
        
        /// <remarks/>
        public string BOL {
            get {
                return this.bOLField;
            }
            set {
                this.bOLField = value;
            }
        }
        
        /// <remarks/>
        public string ProNumber {
            get {
                return this.proNumberField;
            }
            set {
                this.proNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> DateTime {
            get {
                return this.dateTimeField;
            }
            set {
                this.dateTimeField = value;
            }
        }
        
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
        public string CarrierMessage {
            get {
                return this.carrierMessageField;
            }
            set {
                this.carrierMessageField = value;
            }
        }
        
        /// <remarks/>
        public string BanyanMessage {
            get {
                return this.banyanMessageField;
            }
            set {
                this.banyanMessageField = value;
            }
        }
        
        /// <remarks/>
        public string City {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
            }
        }
        
        /// <remarks/>
        public string State {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
    }
}

#pragma warning restore 1591
