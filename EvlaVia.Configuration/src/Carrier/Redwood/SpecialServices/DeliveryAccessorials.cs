/*
 * Keeps the Redwood delivery accessorial rules, such as residential, liftgate or appointment
 * delivery, as text values in the shared settings store. Every read calls Config.GetKeyValue with
 * an empty Default and every write calls Config.SetKeyValue with Production: false, so the object
 * holds no state beyond its key names. The rule text is never parsed or checked here; its meaning
 * belongs to whatever code evaluates it.
 */
namespace EvlaVia.Configuration.Carrier.Redwood.SpecialServices
{
    public class DeliveryAccessorials
    {
        #region Properties

        #region ResidentialDeliveryIf

        /// <summary>
        /// Keys share the prefix RedwoodSpecialServicesDeliveryAccessorials; renaming a key leaves
        /// values saved under the old one unread.
        /// </summary>
        private string ResidentialDeliveryIfPropName = "RedwoodSpecialServicesDeliveryAccessorialsResidentialDeliveryIf";

        public string ResidentialDeliveryIf
        {
            get => Config.GetKeyValue(this.ResidentialDeliveryIfPropName, "");

            set => Config.SetKeyValue(this.ResidentialDeliveryIfPropName, value, false);
        }

        #endregion

        #region InsideDeliveryIf

        private string InsideDeliveryIfPropName = "RedwoodSpecialServicesDeliveryAccessorialsInsideDeliveryIf";

        public string InsideDeliveryIf
        {
            get => Config.GetKeyValue(this.InsideDeliveryIfPropName, "");

            set => Config.SetKeyValue(this.InsideDeliveryIfPropName, value, false);
        }

        #endregion

        #region LiftgateDeliveryIf

        private string LiftgateDeliveryIfPropName = "RedwoodSpecialServicesDeliveryAccessorialsLiftgateDeliveryIf";

        public string LiftgateDeliveryIf
        {
            get => Config.GetKeyValue(this.LiftgateDeliveryIfPropName, "");

            set => Config.SetKeyValue(this.LiftgateDeliveryIfPropName, value, false);
        }

        #endregion

        #region LimitedAccessDeliveryIf

        private string LimitedAccessDeliveryIfPropName = "RedwoodSpecialServicesDeliveryAccessorialsLimitedAccessDeliveryIf";

        public string LimitedAccessDeliveryIf
        {
            get => Config.GetKeyValue(this.LimitedAccessDeliveryIfPropName, "");

            set => Config.SetKeyValue(this.LimitedAccessDeliveryIfPropName, value, false);
        }

        #endregion

        #region AppointmentRequiredIf

        private string AppointmentRequiredIfPropName = "RedwoodSpecialServicesDeliveryAccessorialsAppointmentRequiredIf";

        public string AppointmentRequiredIf
        {
            get => Config.GetKeyValue(this.AppointmentRequiredIfPropName, "");

            set => Config.SetKeyValue(this.AppointmentRequiredIfPropName, value, false);
        }

        #endregion

        #region SortSegregateIf

        /// <summary>
        /// Nothing here ties the rules to each other, so any number of them can hold text at once
        /// and no conflict check runs.
        /// </summary>
        private string SortSegregateIfPropName = "RedwoodSpecialServicesDeliveryAccessorialsSortSegregateIf";

        public string SortSegregateIf
        {
            get => Config.GetKeyValue(this.SortSegregateIfPropName, "");

            set => Config.SetKeyValue(this.SortSegregateIfPropName, value, false);
        }

        #endregion

        #region ExhibitionSitesDeliveryIf

        private string ExhibitionSitesDeliveryIfPropName = "RedwoodSpecialServicesDeliveryAccessorialsExhibitionSitesDeliveryIf";

        public string ExhibitionSitesDeliveryIf
        {
            get => Config.GetKeyValue(this.ExhibitionSitesDeliveryIfPropName, "");

            set => Config.SetKeyValue(this.ExhibitionSitesDeliveryIfPropName, value, false);
        }

        #endregion

        #region FreezableIf

        /// <summary>
        /// As with the other rules, an unset value and one saved as an empty string both read back
        /// as the empty Default.
        /// </summary>
        private string FreezableIfPropName = "RedwoodSpecialServicesDeliveryAccessorialsFreezableIf";

        public string FreezableIf
        {
            get => Config.GetKeyValue(this.FreezableIfPropName, "");

            set => Config.SetKeyValue(this.FreezableIfPropName, value, false);
        }

        #endregion

        #endregion Properties
    }
}
