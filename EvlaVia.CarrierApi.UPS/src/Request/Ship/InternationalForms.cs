/*
 * Forms data for international shipping; FormType and Product are List collections that start
 * null, so callers must create them before adding entries.
 */
using System.Collections.Generic;

namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class InternationalForms
    {
        public List<string> FormType { get; set; }
        public string FormGroupIdName { get; set; }
        public Contacts Contacts { get; set; }
        public List<Product> Product { get; set; }
        public BlanketPeriod BlanketPeriod { get; set; }
    }
}
