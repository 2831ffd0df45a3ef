namespace EvlaVia.Library.Transformers.Inbound.SpeeDee
{
    public class SpeeDeeAsnTransformer : ASNTransformer
    {
    }
}
