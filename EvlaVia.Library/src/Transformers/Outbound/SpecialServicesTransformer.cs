using EvlaVia.Configuration.Entities;

namespace EvlaVia.Library.Transformers.Outbound
{
    /// <summary>
    /// Carrier-specific changes to a ship result after the carrier answered.
    /// </summary>
    public abstract class SpecialServicesTransformer
    {
        protected ShipRequest shipRequest;
        protected ShipResult shipResult;

        public void Transform(ShipRequest shipRequest, ShipResult shipResult)
        {
            this.shipRequest = shipRequest;
            this.shipResult = shipResult;
            PerformCarrierSpecificTransformation();
        }

        internal abstract void PerformCarrierSpecificTransformation();
    }
}
