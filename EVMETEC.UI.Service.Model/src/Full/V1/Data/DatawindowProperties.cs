/*
 * Data contract pairing a name string with a whole DataSet of properties, which travels as one
 * data member.
 */
using System.Data;
using System.Runtime.Serialization;

namespace EVMETEC.UI.Service.Model.Full.V1.Data
{
    [DataContract]
    public class DatawindowProperties
    {
        [DataMember]
        public DataSet PropertiesSet { get; set; }

        [DataMember]
        public string Name { get; set; }
    }
}
