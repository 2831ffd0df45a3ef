namespace EvlaVia.Common.Models.Licensing
{
    public class CustomerPC
    {
        public int Id { get; set; }
        public long CustomerSiteId { get; set; }
        public int? GroupId { get; set; }
        public string ConfigMode { get; set; }
        public string PCName { get; set; }
        public string AID { get; set; }
        public string OSFullName { get; set; }
        public string OSPlatform { get; set; }
        public string HardwareID { get; set; }
        public bool? IsSLCSecurityEnable { get; set; }
        public bool? IsAutoUpdateIgnore { get; set; }
        public bool? CanDownloadInstaller { get; set; }
        public string AutoUpdateComments { get; set; }
    }
}
