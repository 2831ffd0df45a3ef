using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Helpers.Serialization
{
    public static class JsonSerializationHelper
    {
        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore
        };

        /// <summary>JSON of an object for the logs; navigation loops of entities are cut.</summary>
        public static string SerializeObject(object value)
        {
            return JsonConvert.SerializeObject(value, settings);
        }

        /// <summary>JSON of a dynamic (expando) object or an entity graph, as stored with a shipment and read back by <see cref="DeserializeExpandoObject"/>.</summary>
        public static string SerializeExpandoObject(object value)
        {
            return JsonConvert.SerializeObject(value, settings);
        }

        /// <summary>
        /// Reads JSON into plain values: an object becomes a <c>Dictionary&lt;string, object&gt;</c>, an array an <c>object[]</c>
        /// (the shapes <see cref="DictionaryToClassMapper"/> maps onto classes).
        /// </summary>
        public static object DeserializeExpandoObject(string json)
        {
            return ToPlainValue(JToken.Parse(json));
        }

        private static object ToPlainValue(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    var dictionary = new Dictionary<string, object>();
                    foreach (var property in ((JObject)token).Properties())
                        dictionary[property.Name] = ToPlainValue(property.Value);
                    return dictionary;
                case JTokenType.Array:
                    return token.Select(ToPlainValue).ToArray();
                case JTokenType.Null:
                case JTokenType.Undefined:
                    return null;
                default:
                    return ((JValue)token).Value;
            }
        }
    }
}
