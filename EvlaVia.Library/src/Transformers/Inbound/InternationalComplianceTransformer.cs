using EvlaVia.Configuration.Entities;

namespace EvlaVia.Library.Transformers.Inbound
{
    /// <summary>
    /// Export compliance of an international ship request; the carrier sets what it needs.
    /// </summary>
    public abstract class InternationalComplianceTransformer
    {
        protected ShipRequest shipRequest;

        public void Transform(ShipRequest shipRequest)
        {
            this.shipRequest = shipRequest;
            if (!shipRequest.IsInternational)
            {
                return;
            }

            InitializeConfigurationFields();
            PerformCarrierSpecificTransformation();
            PerformCarrierspecificNaftaTransformation();
        }

        internal abstract void InitializeConfigurationFields();

        internal abstract void PerformCarrierspecificNaftaTransformation();

        internal abstract void PerformCarrierSpecificTransformation();
    }
}
