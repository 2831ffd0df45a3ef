using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Dynamic;

namespace EvlaVia.Helpers.Dynamic
{
    /// <summary>
    /// An ERP record as a dynamic object: its fields are read and written by name (<c>obj["co_num"]</c> or <c>obj.co_num</c>),
    /// listed by <see cref="GetProperties"/> and serialized as a JSON object of fields.
    /// </summary>
    public class Expando : DynamicObject
    {
        [JsonIgnore]
        public Dictionary<string, object> Properties { get; } = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public object this[string key]
        {
            get
            {
                object value;
                return Properties.TryGetValue(key, out value) ? value : null;
            }
            set { Properties[key] = value; }
        }

        public IEnumerable<KeyValuePair<string, object>> GetProperties()
        {
            return Properties;
        }

        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            return Properties.TryGetValue(binder.Name, out result);
        }

        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            Properties[binder.Name] = value;
            return true;
        }

        public override IEnumerable<string> GetDynamicMemberNames()
        {
            return Properties.Keys;
        }
    }
}
