/*
 * Message severity: information, warning or error, with Undefined as zero and the default.
 */
using System.Runtime.Serialization;

namespace EVMETEC.UI.Service.Model.Interactive.V2
{
    [DataContract]
	public enum MessageType
	{
        [EnumMember]
        Undefined,
        [EnumMember]
        Information,
        [EnumMember]
        Warning,
        [EnumMember]
		Error
	}
}
