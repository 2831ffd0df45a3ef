/*
 * Holds the freight broker's special-service settings, gathered under SpecialServiceConfig:
 * delivery extras, freight billing terms and six pickup reference fields. Each property passes
 * straight through to the static Config.GetKeyValue and Config.SetKeyValue with its own key and an
 * empty default. Values therefore live only in the shared store, and every instance reads the same
 * data. Nothing is parsed or checked here. The delivery and billing entries are free text, not
 * flags, and callers decide what their content means.
 */
using System;

namespace EvlaVia.Configuration.Carrier.FreightPOP.SpecialServices
{
    /// <summary>
    /// No bool conversion is done for these entries; whatever text was saved comes back exactly as
    /// it was written.
    /// </summary>
    public class DeliveryAccessorials
    {
        /// <summary>
        /// All keys share the FreightPOPSpecialServicesDeliveryAccessorials prefix. Each must stay
        /// unique, since two properties on one key would overwrite each other's value.
        /// </summary>
        private string ResidentialDeliveryIfPropName = "FreightPOPSpecialServicesDeliveryAccessorialsResidentialDeliveryIf";
        private string InsideDeliveryIfPropName = "FreightPOPSpecialServicesDeliveryAccessorialsInsideDeliveryIf";
        private string LiftgateDeliveryIfPropName = "FreightPOPSpecialServicesDeliveryAccessorialsLiftgateDeliveryIf";
        private string LimitedAccessDeliveryIfPropName = "FreightPOPSpecialServicesDeliveryAccessorialsLimitedAccessDeliveryIf";
        private string AppointmentRequiredIfPropName = "FreightPOPSpecialServicesDeliveryAccessorialsAppointmentRequiredIf";
        private string SortSegregateIfPropName = "FreightPOPSpecialServicesDeliveryAccessorialsSortSegregateIf";
        private string ExhibitionSitesDeliveryIfPropName = "FreightPOPSpecialServicesDeliveryAccessorialsExhibitionSitesDeliveryIf";
        private string FreezableIfPropName = "FreightPOPSpecialServicesDeliveryAccessorialsFreezableIf";

        public String ResidentialDeliveryIf
        {
            get { return Config.GetKeyValue(ResidentialDeliveryIfPropName, ""); }
            // A null value is handed to SetKeyValue unchanged; how it is stored depends on that
            // method.
            set { Config.SetKeyValue(ResidentialDeliveryIfPropName, value); }
        }

        public String InsideDeliveryIf
        {
            get { return Config.GetKeyValue(InsideDeliveryIfPropName, ""); }
            set { Config.SetKeyValue(InsideDeliveryIfPropName, value); }
        }

        public String LiftgateDeliveryIf
        {
            get { return Config.GetKeyValue(LiftgateDeliveryIfPropName, ""); }
            set { Config.SetKeyValue(LiftgateDeliveryIfPropName, value); }
        }

        public String LimitedAccessDeliveryIf
        {
            get { return Config.GetKeyValue(LimitedAccessDeliveryIfPropName, ""); }
            set { Config.SetKeyValue(LimitedAccessDeliveryIfPropName, value); }
        }

        public String AppointmentRequiredIf
        {
            get { return Config.GetKeyValue(AppointmentRequiredIfPropName, ""); }
            set { Config.SetKeyValue(AppointmentRequiredIfPropName, value); }
        }

        public String SortSegregateIf
        {
            get { return Config.GetKeyValue(SortSegregateIfPropName, ""); }
            set { Config.SetKeyValue(SortSegregateIfPropName, value); }
        }

        public String ExhibitionSitesDeliveryIf
        {
            get { return Config.GetKeyValue(ExhibitionSitesDeliveryIfPropName, ""); }
            set { Config.SetKeyValue(ExhibitionSitesDeliveryIfPropName, value); }
        }

        /// <summary>
        /// Like the others, this is read and written immediately on each access, with no caching
        /// between calls.
        /// </summary>
        public String FreezableIf
        {
            get { return Config.GetKeyValue(FreezableIfPropName, ""); }
            set { Config.SetKeyValue(FreezableIfPropName, value); }
        }
    }

    /// <summary>
    /// Three billing alternatives, each under its own text key; nothing here prevents more than one
    /// from being filled at the same time.
    /// </summary>
    public class FreightPaymentTerms
    {
        private string BillRecipientIfPropName = "FreightPOPSpecialServicesFreightPaymentTermsBillRecipientIf";
        private string Bill3rdPartyIfPropName = "FreightPOPSpecialServicesFreightPaymentTermsBill3rdPartyIf";
        private string BillConsigneeIfPropName = "FreightPOPSpecialServicesFreightPaymentTermsBillConsigneeIf";

        public string BillRecipientIf
        {
            get { return Config.GetKeyValue(BillRecipientIfPropName, ""); }
            set { Config.SetKeyValue(BillRecipientIfPropName, value); }
        }

        public string Bill3rdPartyIf
        {
            get { return Config.GetKeyValue(Bill3rdPartyIfPropName, ""); }
            set { Config.SetKeyValue(Bill3rdPartyIfPropName, value); }
        }

        public string BillConsigneeIf
        {
            get { return Config.GetKeyValue(BillConsigneeIfPropName, ""); }
            set { Config.SetKeyValue(BillConsigneeIfPropName, value); }
        }
    }

    /// <summary>
    /// Six reference slots with identical behaviour. The keys drop the Accessorials word used in
    /// the class name, so search by the key text when tracing stored values.
    /// </summary>
    public class PickUpAccessorials
    {
        private string Reference1PropName = "FreightPOPSpecialServicesPickupReference1";
        private string Reference2PropName = "FreightPOPSpecialServicesPickupReference2";
        private string Reference3PropName = "FreightPOPSpecialServicesPickupReference3";
        private string Reference4PropName = "FreightPOPSpecialServicesPickupReference4";
        private string Reference5PropName = "FreightPOPSpecialServicesPickupReference5";
        private string Reference6PropName = "FreightPOPSpecialServicesPickupReference6";

        public String Reference1
        {
            get { return Config.GetKeyValue(Reference1PropName, ""); }
            set { Config.SetKeyValue(Reference1PropName, value); }
        }

        public String Reference2
        {
            get { return Config.GetKeyValue(Reference2PropName, ""); }
            set { Config.SetKeyValue(Reference2PropName, value); }
        }

        public String Reference3
        {
            get { return Config.GetKeyValue(Reference3PropName, ""); }
            set { Config.SetKeyValue(Reference3PropName, value); }
        }

        public String Reference4
        {
            get { return Config.GetKeyValue(Reference4PropName, ""); }
            set { Config.SetKeyValue(Reference4PropName, value); }
        }

        public String Reference5
        {
            get { return Config.GetKeyValue(Reference5PropName, ""); }
            set { Config.SetKeyValue(Reference5PropName, value); }
        }

        /// <summary>
        /// The last slot; a seventh would need a new key field and property pair in the same
        /// pattern.
        /// </summary>
        public String Reference6
        {
            get { return Config.GetKeyValue(Reference6PropName, ""); }
            set { Config.SetKeyValue(Reference6PropName, value); }
        }
    }

    /// <summary>
    /// Creating the three groups here lets callers reach any entry without a null check after
    /// construction. The setters can still swap a group out, which changes no stored value because
    /// groups keep none.
    /// </summary>
    public class SpecialServiceConfig
    {
        public SpecialServiceConfig()
        {
            FreightPaymentTerms = new FreightPaymentTerms();
            PickUpAccessorials = new PickUpAccessorials();
            DeliveryAccessorials = new DeliveryAccessorials();
        }

        public FreightPaymentTerms FreightPaymentTerms { get; set; }
        public PickUpAccessorials PickUpAccessorials { get; set; }
        public DeliveryAccessorials DeliveryAccessorials { get; set; }
    }

}
