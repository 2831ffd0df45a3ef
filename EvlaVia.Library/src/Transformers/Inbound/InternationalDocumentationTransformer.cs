using EvlaVia.Configuration.Entities;

namespace EvlaVia.Library.Transformers.Inbound
{
    /// <summary>
    /// International documents of a ship request: commercial invoice, NAFTA and EEI headers. The
    /// carrier reads its settings into the fields below and fills the documentation from them.
    /// </summary>
    public abstract class InternationalDocumentationTransformer
    {
        protected ShipRequest shipRequest;

        protected string billDutiesTaxTo;
        protected bool isCommercialInvoice;
        protected bool isImporterSameAsShipTo;
        protected string termsOfSale;
        protected string currencyCode;
        protected string additionalComments;

        protected string produceNAFTAField;
        protected bool isProduceNAFTA;
        protected string producerDocument;
        protected string netCost;

        protected string fillingMethod;
        protected string partiesToTransaction;
        protected bool isRoutedTransaction;
        protected bool isConsigneeSameAsShipTo;
        protected string ultimateConsigneeType;
        protected bool isEmailNotification;
        protected string emailAddress;

        public void Transform(ShipRequest shipRequest)
        {
            this.shipRequest = shipRequest;
            if (!shipRequest.IsInternational)
            {
                return;
            }

            shipRequest.InternationalDocumentation = shipRequest.InternationalDocumentation ?? new SLInternationalDocumentation();
            InitializeConfigurationFields();
            SetCreateInvoice();
            PerformCarrierSpecificTransformation();
        }

        /// <summary>Runs the NAFTA part again, after the operator changed the goods.</summary>
        public void TransformNafta(ShipRequest shipRequest)
        {
            this.shipRequest = shipRequest;
            InitializeConfigurationFields();
            PerformCarrierspecificNaftaTransformation();
        }

        public virtual void SetCreateInvoice()
        {
            shipRequest.InternationalDocumentation.IsCreateAnInvoice = isCommercialInvoice;
        }

        internal abstract void InitializeConfigurationFields();

        internal abstract void PerformCarrierSpecificTransformation();

        internal abstract void PerformCarrierspecificNaftaTransformation();
    }
}
