using System;

namespace EvlaVia.WPF.UserControls.Windows.Carriers.SpeeDeePortal
{
    /// <summary>
    /// Host-supplied values for the portal shipment.
    /// </summary>
    public class SpeeDeePortalShipmentDefaults
    {
        /// <summary>Resolves a configured printer name to a local printer queue name.</summary>
        public Func<string, string> ResolvePrinterQueue { get; set; }
    }
}
