namespace EvlaVia.Library.Transformers.Inbound.UPS
{
    public class UpsAsnTransformer : ASNTransformer
    {
    }
}
