#pragma warning disable 1591

namespace EvlaVia.Library.Shippers.Banyan.Api {
    using System.Xml.Serialization;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.banyantechnology.com/Services/ConnectivityPlatform/")]
    internal class ConsigneeAccessorials {
        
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
        
        internal bool AppointmentRequired {
            get {
                return this.appointmentRequiredField;
            }
            set {
                this.appointmentRequiredField = value;
            }
        }

        internal bool InsideDelivery {
            get {
                return this.insideDeliveryField;
            }
            set {
                this.insideDeliveryField = value;
            }
        }

        internal bool SortSegregate {
            get {
                return this.sortSegregateField;
            }
            set {
                this.sortSegregateField = value;
            }
        }

        internal bool PalletJack {
            get {
                return this.palletJackField;
            }
            set {
                this.palletJackField = value;
            }
        }

        internal bool ResidentialDelivery {
            get {
                return this.residentialDeliveryField;
            }
            set {
                this.residentialDeliveryField = value;
            }
        }

        internal bool LiftgateDelivery {
            get {
                return this.liftgateDeliveryField;
            }
            set {
                this.liftgateDeliveryField = value;
            }
        }

        internal bool MarkingTagging {
            get {
                return this.markingTaggingField;
            }
            set {
                this.markingTaggingField = value;
            }
        }

        internal bool TradeShowDelivery {
            get {
                return this.tradeShowDeliveryField;
            }
            set {
                this.tradeShowDeliveryField = value;
            }
        }

        internal bool NYCMetro {
            get {
                return this.nYCMetroField;
            }
            set {
                this.nYCMetroField = value;
            }
        }

        internal bool DeliveryNotification {
            get {
                return this.deliveryNotificationField;
            }
            set {
                this.deliveryNotificationField = value;
            }
        }

        internal bool TwoHourSpecialDelivery {
            get {
                return this.twoHourSpecialDeliveryField;
            }
            set {
                this.twoHourSpecialDeliveryField = value;
            }
        }

        internal string LimitedAccessType {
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
