using EvlaVia.Library.Transformers.Inbound.FedEx;

namespace EvlaVia.Library.Transformers.Inbound.FedEx_EU
{
    /// <summary>FedEx through the file hand-off: the same FedEx settings and rules as the FedEx set.</summary>
    public class FedexEUInternationalDocumentationTransformer : FedexInternationalDocumentationTransformer
    {
    }
}
