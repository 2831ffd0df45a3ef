/*
 * Dictionary type marked obsolete as an error, whose IXmlSerializable members all throw
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace EVMETEC.Common.Collections
{
    /// <summary>
    /// Because the error flag is set, any reference to this type fails to compile.
    /// </summary>
    [Obsolete("This type is no longer supported.", true), XmlRoot(ElementName = "dictionary")]
    public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
    {
        public XmlSchema GetSchema() => throw new NotSupportedException();

        public void ReadXml(System.Xml.XmlReader reader) => throw new NotSupportedException();

        public void WriteXml(System.Xml.XmlWriter writer) => throw new NotSupportedException();
    }
}
