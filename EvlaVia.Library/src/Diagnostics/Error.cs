namespace EvlaVia.Library.Diagnostics
{
    /// <summary>A setting that stops shipping until it is mended.</summary>
    public class Error
    {
        public string Description { get; set; }
    }
}
