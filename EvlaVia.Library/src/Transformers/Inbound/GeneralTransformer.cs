using EvlaVia.Configuration.Entities;
using EvlaVia.Expressions;

namespace EvlaVia.Library.Transformers.Inbound
{
    /// <summary>
    /// Fills the carrier's general fields of a ship request: the alternate sender profile and account
    /// (fixed or by formula), then the carrier's own fields.
    /// </summary>
    public abstract class GeneralTransformer
    {
        protected ShipRequest shipRequest;
        protected bool isFixedAccountNumber;
        protected bool isFixedProfile;
        protected string accountNumberField;
        protected string profileField;

        public void Transform(ShipRequest shipRequest)
        {
            this.shipRequest = shipRequest;
            InitializeConfigurationFields();
            PerformProfileAndAccountTransformation();
            CarrierSpecificTransformation();
        }

        private void PerformProfileAndAccountTransformation()
        {
            string profile = isFixedProfile ? profileField : FormulaHelper.GetStringResult(profileField, shipRequest);
            if (!string.IsNullOrWhiteSpace(profile))
            {
                shipRequest.ShipmentInformation.ShipperProfile = profile;
            }

            string account = isFixedAccountNumber ? accountNumberField : FormulaHelper.GetStringResult(accountNumberField, shipRequest);
            if (!string.IsNullOrWhiteSpace(account))
            {
                shipRequest.ShipmentInformation.ShipperAccount = account;
            }
        }

        internal abstract void InitializeConfigurationFields();

        internal abstract void CarrierSpecificTransformation();
    }
}
