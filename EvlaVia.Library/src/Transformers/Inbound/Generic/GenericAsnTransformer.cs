namespace EvlaVia.Library.Transformers.Inbound.Generic
{
    public class GenericAsnTransformer : ASNTransformer
    {
    }
}
