using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace EvlaVia.Helpers.Serialization
{
    public static class JsonSerializationHelper
    {
        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            ContractResolver = new PropertiesContractResolver()
        };

        // Entities marked with ExpandableObjectConverter (ShipRequest) are written with their properties, not as their type name;
        // properties the entities mark [ScriptIgnore] (derived ones such as ParentOrder) are not written.
        private class PropertiesContractResolver : DefaultContractResolver
        {
            protected override JsonContract CreateContract(Type objectType)
            {
                return TypeDescriptor.GetConverter(objectType) is ExpandableObjectConverter ? CreateObjectContract(objectType) : base.CreateContract(objectType);
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var property = base.CreateProperty(member, memberSerialization);
                property.Ignored |= member.GetCustomAttributes(true).Any(a => a.GetType().Name == "ScriptIgnoreAttribute");
                return property;
            }
        }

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
