/*
 * Stores the export reason as text; its setter is the only one here that passes false as a third
 * argument to SetKeyValue.
 */
namespace EvlaVia.Configuration.Carrier.DHL.InternationalDocuments
{
    public class General
    {
        string ExportReasonPropName = "DHLInternationalDocumentsGeneralExportReason";
        public string ExportReason
        {
            get { return Config.GetKeyValue(ExportReasonPropName, ""); }
            set { Config.SetKeyValue(ExportReasonPropName, value, false); }
        }
    }
}
