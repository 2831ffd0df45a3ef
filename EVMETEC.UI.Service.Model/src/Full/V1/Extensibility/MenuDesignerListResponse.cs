/*
 * Response for a menu designer list: a type string, two boolean flags and a DataValueList result.
 */
using EVMETEC.UI.Service.Model.Common.V1;

namespace EVMETEC.UI.Service.Model.Full.V1.Extensibility
{
    public class MenuDesignerListResponse
    {
        public string Type { get; set; }
        public bool EnableNew { get; set; }
        public bool AddUsers { get; set; }
        public DataValueList Result { get; set; }
    }
}
