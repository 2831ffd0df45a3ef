namespace EvlaVia.Prinetra.Library.Entities
{
    public class address
    {
        public decimal id { get; set; }
        public string name { get; set; }
    }
}
