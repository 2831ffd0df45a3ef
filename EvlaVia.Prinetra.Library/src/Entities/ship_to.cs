namespace EvlaVia.Prinetra.Library.Entities
{
    public class ship_to
    {
        public string company_id { get; set; }
        public decimal ship_to_id { get; set; }
        public decimal customer_id { get; set; }
    }
}
