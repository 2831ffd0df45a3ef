namespace EvlaVia.Configuration.ERP.Syteline.FreightCharges
{
    /// <summary>
    /// Syteline freight-charge settings (the page that edits them names no members yet).
    /// </summary>
    public class FreightChargesConfig
    {
    }
}
