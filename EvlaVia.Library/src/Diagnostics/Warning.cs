namespace EvlaVia.Library.Diagnostics
{
    /// <summary>A setting that shipping can go on without, but likely not as meant.</summary>
    public class Warning
    {
        public string Description { get; set; }
    }
}
