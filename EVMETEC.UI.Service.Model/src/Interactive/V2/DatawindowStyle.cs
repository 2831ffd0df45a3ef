/*
 * Datawindow layout style, list or form; Undefined is zero and the default.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EVMETEC.UI.Service.Model.Interactive.V2
{
    [DataContract]
    public enum DatawindowStyle
    {
        [EnumMember]
        Undefined,
        [EnumMember]
        List,
        [EnumMember]
        Form
    }
}
