/*
 * Carries one pick-ticket line, with its ticket number, line ID and quantities all kept as
 * strings.
 */
namespace EvlaViaDynaChangeRules.Models
{
    public class P21LineItem
    {
        public string PickTicketNumber { get; set; }
        public string DBUnitQuanity { get; set; }
        public string UnitQuantity { get; set; }
        public string LineId { get; set; }
    }
}
