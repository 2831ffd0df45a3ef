namespace EvlaVia.CarrierApi.UPS.TNTWebReference
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void ProcessTimeInTransitCompletedEventHandler(object sender, ProcessTimeInTransitCompletedEventArgs e);
}
