#pragma warning disable 1591

namespace EvlaVia.Library.Shippers.Banyan.Api {
    using System.Xml.Serialization;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.banyantechnology.com/Services/ConnectivityPlatform/")]
    public class ConsigneeAccessorials {
        
        private bool appointmentRequiredField;
        
        private bool insideDeliveryField;
        
        private bool sortSegregateField;
        
        private bool palletJackField;
        
        private bool residentialDeliveryField;
        
        private bool liftgateDeliveryField;
        
        private bool markingTaggingField;
        
        private bool tradeShowDeliveryField;
        
        private bool nYCMetroField;
        
        private bool deliveryNotificationField;
        
        private bool twoHourSpecialDeliveryField;
        
        private string limitedAccessTypeField;
        
        public bool AppointmentRequired {
            get {
                return this.appointmentRequiredField;
            }
            set {
                this.appointmentRequiredField = value;
            }
        }

        public bool InsideDelivery {
            get {
                return this.insideDeliveryField;
            }
            set {
                this.insideDeliveryField = value;
            }
        }

        public bool SortSegregate {
            get {
                return this.sortSegregateField;
            }
            set {
                this.sortSegregateField = value;
            }
        }

        public bool PalletJack {
            get {
                return this.palletJackField;
            }
            set {
                this.palletJackField = value;
            }
        }

        public bool ResidentialDelivery {
            get {
                return this.residentialDeliveryField;
            }
            set {
                this.residentialDeliveryField = value;
            }
        }

        public bool LiftgateDelivery {
            get {
                return this.liftgateDeliveryField;
            }
            set {
                this.liftgateDeliveryField = value;
            }
        }

        public bool MarkingTagging {
            get {
                return this.markingTaggingField;
            }
            set {
                this.markingTaggingField = value;
            }
        }

        public bool TradeShowDelivery {
            get {
                return this.tradeShowDeliveryField;
            }
            set {
                this.tradeShowDeliveryField = value;
            }
        }

        public bool NYCMetro {
            get {
                return this.nYCMetroField;
            }
            set {
                this.nYCMetroField = value;
            }
        }

        public bool DeliveryNotification {
            get {
                return this.deliveryNotificationField;
            }
            set {
                this.deliveryNotificationField = value;
            }
        }

        public bool TwoHourSpecialDelivery {
            get {
                return this.twoHourSpecialDeliveryField;
            }
            set {
                this.twoHourSpecialDeliveryField = value;
            }
        }

        public string LimitedAccessType {
            get {
                return this.limitedAccessTypeField;
            }
            set {
                this.limitedAccessTypeField = value;
            }
        }
    }
}

#pragma warning restore 1591
