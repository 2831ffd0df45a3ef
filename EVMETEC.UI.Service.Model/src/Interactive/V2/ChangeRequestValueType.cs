/*
 * Display or Data, the two kinds of value a change request can carry.
 */
using System.Runtime.Serialization;

namespace EVMETEC.UI.Service.Model.Interactive.V2
{
    public enum ChangeRequestValueType
    {
        [EnumMember]
        Display,
        [EnumMember]
        Data
    }
}
