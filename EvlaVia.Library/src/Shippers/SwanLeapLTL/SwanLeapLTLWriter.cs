using EvlaVia.Library.Shippers.SwanLeapParcel;

namespace EvlaVia.Library.Shippers.SwanLeapLTL
{
    /// <summary>
    /// SwanLeap LTL shipments go through the same "api/v5/shipment/create" call, from the same SwanLeapLTL settings, as parcel ones.
    /// </summary>
    class SwanLeapLTLWriter : SwanLeapParcelWriter
    {
        internal SwanLeapLTLWriter(string apiKey) : base(apiKey)
        {
        }
    }
}
