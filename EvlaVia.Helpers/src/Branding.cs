namespace EvlaVia.Helpers
{
    /// <summary>The product's name as the program shows it in captions.</summary>
    public static class Branding
    {
        public const string SystemName = "EvlaVia";
    }
}
