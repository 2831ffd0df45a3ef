namespace EvlaVia.Common.Models
{
    /// <summary>The SLC setting "AutoShipping": whether automated shipping is on, and on which PC of which site.</summary>
    public class AutoShippingModel
    {
        public bool IsEnabled { get; set; }
        public long SiteId { get; set; }
        public int PCId { get; set; }
        public string PCName { get; set; }
    }
}
