namespace EvlaVia.CarrierApi.UPS.UpsShipWebReference
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void ProcessShipConfirmCompletedEventHandler(object sender, ProcessShipConfirmCompletedEventArgs e);
}
