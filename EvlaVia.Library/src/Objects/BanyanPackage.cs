namespace EvlaVia.Configuration.Objects
{
    /// <summary>One package line of a Banyan load, as the Banyan writer turns it into a product.</summary>
    public class BanyanPackage
    {
        public int Qunatity { get; set; }
        public string PackageType { get; set; }
        public string Description { get; set; }
        public string NMFC { get; set; }
        public string FreightClass { get; set; }
        public string Weight { get; set; }
        public string Length { get; set; }
        public string Width { get; set; }
        public string Height { get; set; }
    }
}
