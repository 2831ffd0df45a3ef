using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;

namespace EvlaVia.Library.Transformers.Inbound
{
    /// <summary>
    /// Special services of a ship request (freight terms, signatures, declared value, COD). The carrier
    /// reads its rules into the fields below, then sets the request from them.
    /// </summary>
    public abstract class SpecialServicesTransfomer
    {
        protected ShipRequest shipRequest;

        protected bool isBillRecipient;
        protected bool isConsignee;
        protected bool isThirdParty;
        protected string billingAccount;
        protected bool isFreeFreightTakesPrecedence;

        protected bool isResidentialDelivery;
        protected bool isSignatureRequired;
        protected bool isAdultSignatureRequired;
        protected bool isNoSignatureRequired;

        protected bool isInsureShipment;
        protected bool isUseAlternateInsurer;
        protected double? insuranceAmount;

        protected bool isCodUnsecuredStandard;
        protected bool isCodSecuredCashOnly;
        protected double? codAmount;

        public void Transform(ShipRequest shipRequest)
        {
            this.shipRequest = shipRequest;
            isFreeFreightTakesPrecedence = Config.ERP.FreightCharges.FreeFreight.IsFreeFreightTakesPrecedence;
            InitializeConfigurationFields();
            PerformCODTermsTransformation();
            PerformCarrierSpecificTransformation();
        }

        internal abstract void InitializeConfigurationFields();

        internal abstract void PerformCarrierSpecificTransformation();

        internal abstract void PerformCODTermsTransformation();
    }
}
