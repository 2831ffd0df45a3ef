namespace EvlaVia.Library.Transformers.Inbound.SwanLeapLTL
{
    public class SwanLeapLTLAsnTransformer : ASNTransformer
    {
    }
}
