using System.Collections.Generic;

namespace EvlaVia.WPF.UserControls.Windows.Carriers.SpeeDeePortal
{
    /// <summary>
    /// SpeeDee charges split for the screens: the base rate, the options, the total, and one text line a charge.
    /// </summary>
    public class SpeeDeePortalChargeSummary
    {
        public double Total { get; set; }
        public double Base { get; set; }
        public double Extras { get; set; }
        public List<string> Lines { get; set; } = new List<string>();
    }
}
