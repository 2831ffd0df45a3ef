using EvlaVia.Library.Transformers.Inbound.Endicia;

namespace EvlaVia.Library.Transformers.Inbound.StampsDotCom
{
    /// <summary>USPS through the stamps program: the same USPS settings and rules as Endicia.</summary>
    public class StampsInternationalComplianceTransformer : EndiciaInternationalComplianceTransformer
    {
    }
}
