/*
 * Exposes the SpeeDee special-services options as string properties that read and write the shared
 * settings store on every access, so the object itself caches nothing. Each property pairs a
 * private key field with a getter that calls Config.GetKeyValue with an empty Default and a setter
 * that calls Config.SetKeyValue with Production: false. Values stay raw text and are never parsed
 * here, so the meaning of the If conditions and the amounts belongs to the code that reads them.
 * Two instances share the same keys, so a value saved through one is seen by the other on its next
 * read.
 */
namespace EvlaVia.Configuration.Carrier.SpeeDee.SpecialServices
{
    public class General
    {
        #region Properties

        #region InsureShipmentIf

        /// <summary>
        /// Key strings are the stored identity of each option: renaming one leaves values saved
        /// under the old key unread, and reusing a key in another property would make both share
        /// one value.
        /// </summary>
        private string InsureShipmentIfPropName = "SpeeDeeSpecialServicesGeneralInsureShipmentIf";

        public string InsureShipmentIf
        {
            get => Config.GetKeyValue(this.InsureShipmentIfPropName, "");

            set => Config.SetKeyValue(this.InsureShipmentIfPropName, value, false);
        }

        #endregion

        #region InsureAmount

        /// <summary>
        /// With an empty Default, an unset amount and one saved as an empty string both read back
        /// as "", so callers cannot tell the two apart from this property.
        /// </summary>
        private string InsureAmountPropName = "SpeeDeeSpecialServicesGeneralInsureAmount";

        public string InsureAmount
        {
            get => Config.GetKeyValue(this.InsureAmountPropName, "");

            set => Config.SetKeyValue(this.InsureAmountPropName, value, false);
        }

        #endregion

        #region CODIf

        private string CODIfPropName = "SpeeDeeSpecialServicesGeneralCODIf";

        public string CODIf
        {
            get => Config.GetKeyValue(this.CODIfPropName, "");

            set => Config.SetKeyValue(this.CODIfPropName, value, false);
        }

        #endregion
        
        #region SecuredCODIf

        private string SecuredCODIfPropName = "SpeeDeeSpecialServicesGeneralSecuredCODIf";

        public string SecuredCODIf
        {
            get => Config.GetKeyValue(this.SecuredCODIfPropName, "");

            set => Config.SetKeyValue(this.SecuredCODIfPropName, value, false);
        }

        #endregion

        #region CODAmount

        /// <summary>
        /// CODAmount is kept as text, so a blank or non-numeric entry is stored exactly as given;
        /// no conversion or range check happens here.
        /// </summary>
        private string CODAmountPropName = "SpeeDeeSpecialServicesGeneralCODAmount";

        public string CODAmount
        {
            get => Config.GetKeyValue(this.CODAmountPropName, "");

            set => Config.SetKeyValue(this.CODAmountPropName, value, false);
        }

        #endregion

        #region IndirectDeliverySignatureIf

        private string IndirectDeliverySignatureIfPropName = "SpeeDeeSpecialServicesGeneralIndirectDeliverySignatureIf";

        public string IndirectDeliverySignatureIf
        {
            get => Config.GetKeyValue(this.IndirectDeliverySignatureIfPropName, "");

            set => Config.SetKeyValue(this.IndirectDeliverySignatureIfPropName, value, false);
        }

        #endregion
        
        #region DirectDeliverySignatureIf

        private string DirectDeliverySignatureIfPropName = "SpeeDeeSpecialServicesGeneralDirectDeliverySignatureIf";

        public string DirectDeliverySignatureIf
        {
            get => Config.GetKeyValue(this.DirectDeliverySignatureIfPropName, "");

            set => Config.SetKeyValue(this.DirectDeliverySignatureIfPropName, value, false);
        }

        #endregion

        #region AdultSignatureRequiredIf

        private string AdultSignatureRequiredIfPropName = "SpeeDeeSpecialServicesGeneralAdultSignatureRequiredIf";

        public string AdultSignatureRequiredIf
        {
            get => Config.GetKeyValue(this.AdultSignatureRequiredIfPropName, "");

            set => Config.SetKeyValue(this.AdultSignatureRequiredIfPropName, value, false);
        }

        #endregion

        #region SpeeDeeWindowTitle

        /// <summary>
        /// The window title and database path keys share the SpeeDeeSpecialServicesGeneral prefix
        /// with the service rules, and must keep it exactly to find values already saved.
        /// </summary>
        private string SpeeDeeWindowTitlePropName = "SpeeDeeSpecialServicesGeneralSpeeDeeWindowTitle";

        public string SpeeDeeWindowTitle
        {
            get => Config.GetKeyValue(this.SpeeDeeWindowTitlePropName, "");

            set => Config.SetKeyValue(this.SpeeDeeWindowTitlePropName, value, false);
        }

        #endregion

        #region SpeeDeeDatabaseDirPath

        private string SpeeDeeDatabaseDirPathPropName = "SpeeDeeSpecialServicesGeneralSpeeDeeDatabaseDirPath";

        public string SpeeDeeDatabaseDirPath
        {
            get => Config.GetKeyValue(this.SpeeDeeDatabaseDirPathPropName, "");

            set => Config.SetKeyValue(this.SpeeDeeDatabaseDirPathPropName, value, false);
        }

        #endregion

        #endregion Properties
    }
}
