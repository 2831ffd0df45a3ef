/*
 * Data contract for a V2 add-row call: a fully qualified datawindow path plus the list of column
 * changes to apply.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EVMETEC.UI.Service.Model.Common.V2
{
    [DataContract]
    public class AddRowRequest
    {
        [DataMember]
        public FqDatawindowPath Path { get; set; }

        [DataMember]
        public List<ChangeDataValue> Changes { get; set; }
    }
}
