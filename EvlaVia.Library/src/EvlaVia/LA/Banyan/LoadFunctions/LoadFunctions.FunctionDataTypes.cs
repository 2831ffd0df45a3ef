namespace EvlaVia.LA.Banyan.LoadFunctions
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BookLoadType
    {
        private string quoteIDField;
        private string pickupDateField;
        private string pickupTimeField;
        private string manifestIDField;
        private string bOLIDField;
        private double customerChargeField;
        private bool customerChargeFieldSpecified;
        private bool submitPickupField;
        private bool submitPickupFieldSpecified;
        private bool returnLatestLoadDataField;
        private bool returnLatestLoadDataFieldSpecified;
        public BookLoadType() {
            this.pickupTimeField = "12:00";
        }
        public string QuoteID
        {
            get
            {
                return this.quoteIDField;
            }
            set
            {
                this.quoteIDField = value;
            }
        }
        public string PickupDate
        {
            get
            {
                return this.pickupDateField;
            }
            set
            {
                this.pickupDateField = value;
            }
        }
        [System.ComponentModel.DefaultValueAttribute("12:00")]
        public string PickupTime
        {
            get
            {
                return this.pickupTimeField;
            }
            set
            {
                this.pickupTimeField = value;
            }
        }
        public string ManifestID
        {
            get
            {
                return this.manifestIDField;
            }
            set
            {
                this.manifestIDField = value;
            }
        }
        public string BOLID
        {
            get
            {
                return this.bOLIDField;
            }
            set
            {
                this.bOLIDField = value;
            }
        }
        public double CustomerCharge
        {
            get
            {
                return this.customerChargeField;
            }
            set
            {
                this.customerChargeField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CustomerChargeSpecified
        {
            get
            {
                return this.customerChargeFieldSpecified;
            }
            set
            {
                this.customerChargeFieldSpecified = value;
            }
        }
        public bool SubmitPickup
        {
            get
            {
                return this.submitPickupField;
            }
            set
            {
                this.submitPickupField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SubmitPickupSpecified
        {
            get
            {
                return this.submitPickupFieldSpecified;
            }
            set
            {
                this.submitPickupFieldSpecified = value;
            }
        }
        public bool ReturnLatestLoadData
        {
            get
            {
                return this.returnLatestLoadDataField;
            }
            set
            {
                this.returnLatestLoadDataField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReturnLatestLoadDataSpecified
        {
            get
            {
                return this.returnLatestLoadDataFieldSpecified;
            }
            set
            {
                this.returnLatestLoadDataFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DataType
    {
        private string valueField;
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class LL_Date
    {
        private string startField;
        private string endField;
        public string Start
        {
            get
            {
                return this.startField;
            }
            set
            {
                this.startField = value;
            }
        }
        public string End
        {
            get
            {
                return this.endField;
            }
            set
            {
                this.endField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class LL_StatusType
    {
        private LL_StatusTypeStatus statusField;
        public LL_StatusTypeStatus Status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                this.statusField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class LookupByType
    {
        private LL_StatusType statusesField;
        private LL_Date createdDateField;
        public LL_StatusType Statuses
        {
            get
            {
                return this.statusesField;
            }
            set
            {
                this.statusesField = value;
            }
        }
        public LL_Date CreatedDate
        {
            get
            {
                return this.createdDateField;
            }
            set
            {
                this.createdDateField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class UpdateLoadType
    {
        private UpdateLoadTypeField fieldField;
        public UpdateLoadTypeField Field
        {
            get
            {
                return this.fieldField;
            }
            set
            {
                this.fieldField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class UpdateLoadTypeField
    {
        private string nameField;
        private string valueField;
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class LoadStatusType
    {
        private bool latestField;
        private bool latestFieldSpecified;
        public bool Latest
        {
            get
            {
                return this.latestField;
            }
            set
            {
                this.latestField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LatestSpecified
        {
            get
            {
                return this.latestFieldSpecified;
            }
            set
            {
                this.latestFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TrackLoadType
    {
        private string showBOLField;
        private string showPROField;
        public string ShowBOL
        {
            get
            {
                return this.showBOLField;
            }
            set
            {
                this.showBOLField = value;
            }
        }
        public string ShowPRO
        {
            get
            {
                return this.showPROField;
            }
            set
            {
                this.showPROField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DeliverLoadType
    {
        private string noteField;
        private string actualDeliverDateField;
        private string proNumberField;
        private string aNEmailAddressesField;
        private string aNNotesField;
        public string Note
        {
            get
            {
                return this.noteField;
            }
            set
            {
                this.noteField = value;
            }
        }
        public string ActualDeliverDate
        {
            get
            {
                return this.actualDeliverDateField;
            }
            set
            {
                this.actualDeliverDateField = value;
            }
        }
        public string ProNumber
        {
            get
            {
                return this.proNumberField;
            }
            set
            {
                this.proNumberField = value;
            }
        }
        public string ANEmailAddresses
        {
            get
            {
                return this.aNEmailAddressesField;
            }
            set
            {
                this.aNEmailAddressesField = value;
            }
        }
        public string ANNotes
        {
            get
            {
                return this.aNNotesField;
            }
            set
            {
                this.aNNotesField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PickUpLoadType
    {
        private string actualCarrierNameField;
        private string pickupDateField;
        private string proNumberField;
        private string bolNumberField;
        private string aNEmailaddressesField;
        private string aNNotesField;
        public string ActualCarrierName
        {
            get
            {
                return this.actualCarrierNameField;
            }
            set
            {
                this.actualCarrierNameField = value;
            }
        }
        public string PickupDate
        {
            get
            {
                return this.pickupDateField;
            }
            set
            {
                this.pickupDateField = value;
            }
        }
        public string ProNumber
        {
            get
            {
                return this.proNumberField;
            }
            set
            {
                this.proNumberField = value;
            }
        }
        public string BolNumber
        {
            get
            {
                return this.bolNumberField;
            }
            set
            {
                this.bolNumberField = value;
            }
        }
        public string ANEmailaddresses
        {
            get
            {
                return this.aNEmailaddressesField;
            }
            set
            {
                this.aNEmailaddressesField = value;
            }
        }
        public string ANNotes
        {
            get
            {
                return this.aNNotesField;
            }
            set
            {
                this.aNNotesField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DispatchLoadType
    {
        private string proNumberField;
        private string bolNumberField;
        private string actualCarrierNameField;
        private bool submitPickupField;
        private bool submitPickupFieldSpecified;
        public string ProNumber
        {
            get
            {
                return this.proNumberField;
            }
            set
            {
                this.proNumberField = value;
            }
        }
        public string BolNumber
        {
            get
            {
                return this.bolNumberField;
            }
            set
            {
                this.bolNumberField = value;
            }
        }
        public string ActualCarrierName
        {
            get
            {
                return this.actualCarrierNameField;
            }
            set
            {
                this.actualCarrierNameField = value;
            }
        }
        public bool SubmitPickup
        {
            get
            {
                return this.submitPickupField;
            }
            set
            {
                this.submitPickupField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SubmitPickupSpecified
        {
            get
            {
                return this.submitPickupFieldSpecified;
            }
            set
            {
                this.submitPickupFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ResolveAnIssueType
    {
        private string noteTypeField;
        private string noteTextField;
        private string resolvedNoteIDField;
        public string NoteType
        {
            get
            {
                return this.noteTypeField;
            }
            set
            {
                this.noteTypeField = value;
            }
        }
        public string NoteText
        {
            get
            {
                return this.noteTextField;
            }
            set
            {
                this.noteTextField = value;
            }
        }
        public string ResolvedNoteID
        {
            get
            {
                return this.resolvedNoteIDField;
            }
            set
            {
                this.resolvedNoteIDField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AddManualQuoteType
    {
        private string carrierIDField;
        private string carrierNameField;
        private string personIDField;
        private string personNameField;
        private string quoteNoteField;
        private string quoteNumberField;
        private int transitTimeField;
        private int serviceIDField;
        private double fuelSurchargeField;
        private bool fuelSurchargeFieldSpecified;
        private double accessorialsFeeField;
        private bool accessorialsFeeFieldSpecified;
        private double lineHaulFeeField;
        private bool lineHaulFeeFieldSpecified;
        private double detentionFeeField;
        private bool detentionFeeFieldSpecified;
        private double stopOffFeeField;
        private bool stopOffFeeFieldSpecified;
        private double totalPriceField;
        private string carrierPhoneField;
        private string carrierFaxField;
        private string carrierMCNumberField;
        public string CarrierID
        {
            get
            {
                return this.carrierIDField;
            }
            set
            {
                this.carrierIDField = value;
            }
        }
        public string CarrierName
        {
            get
            {
                return this.carrierNameField;
            }
            set
            {
                this.carrierNameField = value;
            }
        }
        public string PersonID
        {
            get
            {
                return this.personIDField;
            }
            set
            {
                this.personIDField = value;
            }
        }
        public string PersonName
        {
            get
            {
                return this.personNameField;
            }
            set
            {
                this.personNameField = value;
            }
        }
        public string QuoteNote
        {
            get
            {
                return this.quoteNoteField;
            }
            set
            {
                this.quoteNoteField = value;
            }
        }
        public string QuoteNumber
        {
            get
            {
                return this.quoteNumberField;
            }
            set
            {
                this.quoteNumberField = value;
            }
        }
        public int TransitTime
        {
            get
            {
                return this.transitTimeField;
            }
            set
            {
                this.transitTimeField = value;
            }
        }
        public int ServiceID
        {
            get
            {
                return this.serviceIDField;
            }
            set
            {
                this.serviceIDField = value;
            }
        }
        public double FuelSurcharge
        {
            get
            {
                return this.fuelSurchargeField;
            }
            set
            {
                this.fuelSurchargeField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FuelSurchargeSpecified
        {
            get
            {
                return this.fuelSurchargeFieldSpecified;
            }
            set
            {
                this.fuelSurchargeFieldSpecified = value;
            }
        }
        public double AccessorialsFee
        {
            get
            {
                return this.accessorialsFeeField;
            }
            set
            {
                this.accessorialsFeeField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AccessorialsFeeSpecified
        {
            get
            {
                return this.accessorialsFeeFieldSpecified;
            }
            set
            {
                this.accessorialsFeeFieldSpecified = value;
            }
        }
        public double LineHaulFee
        {
            get
            {
                return this.lineHaulFeeField;
            }
            set
            {
                this.lineHaulFeeField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LineHaulFeeSpecified
        {
            get
            {
                return this.lineHaulFeeFieldSpecified;
            }
            set
            {
                this.lineHaulFeeFieldSpecified = value;
            }
        }
        public double DetentionFee
        {
            get
            {
                return this.detentionFeeField;
            }
            set
            {
                this.detentionFeeField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DetentionFeeSpecified
        {
            get
            {
                return this.detentionFeeFieldSpecified;
            }
            set
            {
                this.detentionFeeFieldSpecified = value;
            }
        }
        public double StopOffFee
        {
            get
            {
                return this.stopOffFeeField;
            }
            set
            {
                this.stopOffFeeField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StopOffFeeSpecified
        {
            get
            {
                return this.stopOffFeeFieldSpecified;
            }
            set
            {
                this.stopOffFeeFieldSpecified = value;
            }
        }
        public double TotalPrice
        {
            get
            {
                return this.totalPriceField;
            }
            set
            {
                this.totalPriceField = value;
            }
        }
        public string CarrierPhone
        {
            get
            {
                return this.carrierPhoneField;
            }
            set
            {
                this.carrierPhoneField = value;
            }
        }
        public string CarrierFax
        {
            get
            {
                return this.carrierFaxField;
            }
            set
            {
                this.carrierFaxField = value;
            }
        }
        public string CarrierMCNumber
        {
            get
            {
                return this.carrierMCNumberField;
            }
            set
            {
                this.carrierMCNumberField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetManualQuoteType
    {
        private int serviceIDField;
        public int ServiceID
        {
            get
            {
                return this.serviceIDField;
            }
            set
            {
                this.serviceIDField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ChangeLoadStatusType
    {
        private string newStatusField;
        public string NewStatus
        {
            get
            {
                return this.newStatusField;
            }
            set
            {
                this.newStatusField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AddIssueType
    {
        private string noteTypeField;
        private string issueTypeField;
        private string noteTextField;
        public string NoteType
        {
            get
            {
                return this.noteTypeField;
            }
            set
            {
                this.noteTypeField = value;
            }
        }
        public string IssueType
        {
            get
            {
                return this.issueTypeField;
            }
            set
            {
                this.issueTypeField = value;
            }
        }
        public string NoteText
        {
            get
            {
                return this.noteTextField;
            }
            set
            {
                this.noteTextField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AddNoteType
    {
        private string noteTypeField;
        private string noteTextField;
        public string NoteType
        {
            get
            {
                return this.noteTypeField;
            }
            set
            {
                this.noteTypeField = value;
            }
        }
        public string NoteText
        {
            get
            {
                return this.noteTextField;
            }
            set
            {
                this.noteTextField = value;
            }
        }
    }
}
