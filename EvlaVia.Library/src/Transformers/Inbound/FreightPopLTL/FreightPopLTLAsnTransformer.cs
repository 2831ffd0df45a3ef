namespace EvlaVia.Library.Transformers.Inbound.FreightPopLTL
{
    public class FreightPopLTLAsnTransformer : ASNTransformer
    {
    }
}
