using System.Runtime.Serialization;

namespace EVMETEC.UI.Service.Model.Full.V1.Ribbon
{
    [DataContract]
    public class RibbonItem
    {
    }
}
