/*
 * Declares JSON conversion to text and back, either generic or by runtime Type.
 */
using System;

namespace EVMETEC.Common.Serialization;

public interface IJsonSerializer
{
    string ToJson(object o);
    T ToObject<T>(string json);
    object ToObject(string json, Type targetType);
}
