namespace EvlaVia.Prinetra.Library.Entities
{
    public class contact
    {
        public string id { get; set; }
        public string first_name { get; set; }
        public string last_name { get; set; }
    }
}
