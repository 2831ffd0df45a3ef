#pragma warning disable 1591

namespace EvlaVia.CarrierApi.UPS.TNTWebReference {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ups.com/XMLSchema/XOLTWS/tnt/v1.0")]
    public partial class TimeInTransitRequest {
        
        private RequestType requestField;
        
        private RequestShipFromType shipFromField;
        
        private RequestShipToType shipToField;
        
        private PickupType pickupField;
        
        private ShipmentWeightType shipmentWeightField;
        
        private string totalPackagesInShipmentField;
        
        private InvoiceLineTotalType invoiceLineTotalField;
        
        private string documentsOnlyIndicatorField;
        
        private string billTypeField;
        
        private string maximumListSizeField;
        
        private string saturdayDeliveryInfoRequestIndicatorField;
        
        private string dropOffAtFacilityIndicatorField;
        
        private string holdForPickupIndicatorField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Common/v1.0")]
        public RequestType Request {
            get {
                return this.requestField;
            }
            set {
                this.requestField = value;
            }
        }
        
        /// <remarks/>
        public RequestShipFromType ShipFrom {
            get {
                return this.shipFromField;
            }
            set {
                this.shipFromField = value;
            }
        }
        
        /// <remarks/>
        public RequestShipToType ShipTo {
            get {
                return this.shipToField;
            }
            set {
                this.shipToField = value;
            }
        }
        
        /// <remarks/>
        public PickupType Pickup {
            get {
                return this.pickupField;
            }
            set {
                this.pickupField = value;
            }
        }
        
        /// <remarks/>
        public ShipmentWeightType ShipmentWeight {
            get {
                return this.shipmentWeightField;
            }
            set {
                this.shipmentWeightField = value;
            }
        }
        
        /// <remarks/>
        public string TotalPackagesInShipment {
            get {
                return this.totalPackagesInShipmentField;
            }
            set {
                this.totalPackagesInShipmentField = value;
            }
        }
        
        /// <remarks/>
        public InvoiceLineTotalType InvoiceLineTotal {
            get {
                return this.invoiceLineTotalField;
            }
            set {
                this.invoiceLineTotalField = value;
            }
        }
        
        /// <remarks/>
        public string DocumentsOnlyIndicator {
            get {
                return this.documentsOnlyIndicatorField;
            }
            set {
                this.documentsOnlyIndicatorField = value;
            }
        }
        
        /// <remarks/>
        public string BillType {
            get {
                return this.billTypeField;
            }
            set {
                this.billTypeField = value;
            }
        }
        
        /// <remarks/>
        public string MaximumListSize {
            get {
                return this.maximumListSizeField;
            }
            set {
                this.maximumListSizeField = value;
            }
        }
        
        /// <remarks/>
        public string SaturdayDeliveryInfoRequestIndicator {
            get {
                return this.saturdayDeliveryInfoRequestIndicatorField;
            }
            set {
                this.saturdayDeliveryInfoRequestIndicatorField = value;
            }
        }
        
        /// <remarks/>
        public string DropOffAtFacilityIndicator {
            get {
                return this.dropOffAtFacilityIndicatorField;
            }
            set {
                this.dropOffAtFacilityIndicatorField = value;
            }
        }
        
        /// <remarks/>
        public string HoldForPickupIndicator {
            get {
                return this.holdForPickupIndicatorField;
            }
            set {
                this.holdForPickupIndicatorField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ups.com/XMLSchema/XOLTWS/tnt/v1.0")]
    public partial class TimeInTransitResponse {
        
        private ResponseType responseField;
        
        private object itemField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Common/v1.0")]
        public ResponseType Response {
            get {
                return this.responseField;
            }
            set {
                this.responseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CandidateResponse", typeof(CandidateResponseType))]
        [System.Xml.Serialization.XmlElementAttribute("TransitResponse", typeof(TransitResponseType))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ProcessTimeInTransitCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal ProcessTimeInTransitCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public TimeInTransitResponse Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((TimeInTransitResponse)(this.results[0]));
            }
        }
    }
}

#pragma warning restore 1591
