namespace EvlaVia.Library.Transformers.Inbound.Purolator
{
    public class PurolatorUAsnTransformer : ASNTransformer
    {
    }
}
