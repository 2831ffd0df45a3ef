namespace EvlaVia.Library.Transformers.Inbound.Purolator_C
{
    public class PurolatorCAsnTransformer : ASNTransformer
    {
    }
}
