namespace EVMETEC.UI.Service.Model.Full.V1.Extensibility
{
    public class MenuDesignerListResponse
    {
        public string Type { get; set; }
        public bool EnableNew { get; set; }
        public bool AddUsers { get; set; }
        public ValueList Result { get; set; }
    }
}
