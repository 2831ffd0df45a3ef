/*
 * Lets a JSON value be either a single object or an array of objects, and reads both into a
 * List<T>. The value is written back unchanged.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EvlaVia.Common.JsonConverters
{
    public class DynamicArrayConverter<T> : JsonConverter where T : class
    {
        public override bool CanConvert(Type objectType)
        {
            // Accepts every type, so it converts whatever it is attached to.
            return true;
        }

        public override Object ReadJson(JsonReader reader, Type objectType,
                                      Object existingValue, JsonSerializer serializer)
        {
            var obj = new List<T>();
            JToken token = JToken.Load(reader);
            if (token == null) { return obj; }

            if (token.Type == JTokenType.Array)
            {
                return token.ToObject<List<T>>();
            }
            else
            {
                // A single object such as {"id":1} becomes a one-element list.
                obj.Add(token.ToObject<T>());
                return obj;
            }
        }


        public override void WriteJson(JsonWriter writer, Object value, JsonSerializer serializer)
        {
            // The value is written as it is, so a list stays a JSON array even if it was read from
            // one object. FromObject here uses a default serializer, not the one passed in.
            JToken o = JToken.FromObject(value);
            o.WriteTo(writer);
        }
    }
}
