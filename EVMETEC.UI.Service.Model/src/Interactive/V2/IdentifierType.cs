/*
 * Identifier kinds: menu id, name, service name or title, each serialized by member name.
 */
using System.Runtime.Serialization;

namespace EVMETEC.UI.Service.Model.Interactive.V2
{
    public enum IdentifierType
    {
        [EnumMember]
        MenuId,
        [EnumMember]
        Name,
        [EnumMember]
        ServiceName,
        [EnumMember]
        Title
    }
}
