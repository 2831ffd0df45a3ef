/*
 * Defines the association-type enum, a string-to-string dictionary that reads and writes itself as
 * XML, and the interfaces for an association and its metadata. WriteXml emits one entry element
 * per key, each holding a key element and a value element. Each string goes through an
 * XmlSerializer for string, so it is nested in its own string element. ReadXml consumes exactly
 * that shape and adds each pair back into the dictionary. The private name constants drive both
 * the attributes and the read/write code, which keeps the two formats in step.
 */
using EVMETEC.FormsAndReporting.Model.Common;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace EVMETEC.FormsAndReporting.Model.Client
{
    /// <summary>
    /// Has a single member, LinkedDocument, which is value 0 and so the default for any unset
    /// association type.
    /// </summary>
    [DataContract]
    public enum DocumentAssociationType
    {
        [EnumMember]
        LinkedDocument
    }

    /// <summary>
    /// Gives data contract serialization the same root, entry, key and value names that ReadXml and
    /// WriteXml use.
    /// </summary>
    [CollectionDataContract(Name = DocumentAssociationMeta.ROOT_NAME,
        ItemName = DocumentAssociationMeta.ITEM_NAME,
        KeyName = DocumentAssociationMeta.KEY_NAME,
        ValueName = DocumentAssociationMeta.VALUE_NAME)]
    [XmlRoot(DocumentAssociationMeta.ROOT_NAME)]
    public class DocumentAssociationMeta : Dictionary<string, string>, IDocumentAssociationMeta
    {
        /// <summary>
        /// These four properties expose the private constants through IDocumentAssociationMeta, so
        /// callers can read the element names without access to the constants.
        /// </summary>
        public virtual string RootName
        {
            get
            {
                return DocumentAssociationMeta.ROOT_NAME;
            }
        }

        public virtual string ItemName
        {
            get
            {
                return DocumentAssociationMeta.ITEM_NAME;
            }
        }

        public virtual string KeyName
        {
            get
            {
                return DocumentAssociationMeta.KEY_NAME;
            }
        }

        public virtual string ValueName
        {
            get
            {
                return DocumentAssociationMeta.VALUE_NAME;
            }
        }

        /// <summary>
        /// Renaming any of these changes both the data contract and the XML wire format at once.
        /// </summary>
        private const string ROOT_NAME = "Meta";
        private const string ITEM_NAME = "entry";
        private const string KEY_NAME = "key";
        private const string VALUE_NAME = "value";

        /// <summary>
        /// Returns no schema; the XML shape is defined only by ReadXml and WriteXml.
        /// </summary>
        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(System.Xml.XmlReader reader)
        {
            var keySerializer = new XmlSerializer(typeof(string));
            var valueSerializer = new XmlSerializer(typeof(string));

            // Must be captured before Read, because Read moves the reader off the element and
            // IsEmptyElement would then describe the next node.
            bool wasEmpty = reader.IsEmptyElement;
            reader.Read();

            if (wasEmpty)
                return;

            // Skips whitespace and comments so the loop test sees either the next entry element or
            // the wrapper's end tag.
            reader.MoveToContent();

            while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                reader.ReadStartElement(ITEM_NAME);

                reader.ReadStartElement(KEY_NAME);
                // Expects a string element inside key, matching what WriteXml writes through the
                // same kind of serializer.
                var key = (string)keySerializer.Deserialize(reader);
                reader.ReadEndElement();

                reader.ReadStartElement(VALUE_NAME);
                var value = (string)valueSerializer.Deserialize(reader);
                reader.ReadEndElement();

                // Dictionary.Add throws on a duplicate key, so a document that repeats a key fails
                // to load rather than keeping one value.
                this.Add(key, value);

                reader.ReadEndElement();
                reader.MoveToContent();
            }
            // Consumes the wrapper's end tag so the caller's reader is left just past this
            // element.
            reader.ReadEndElement();
        }

        public void WriteXml(System.Xml.XmlWriter writer)
        {
            var keySerializer = new XmlSerializer(typeof(string));
            var valueSerializer = new XmlSerializer(typeof(string));

            // Writes no wrapper element of its own, because the calling serializer writes the
            // surrounding element. An empty dictionary produces no entries.
            foreach (var key in this.Keys)
            {
                writer.WriteStartElement(ITEM_NAME);

                writer.WriteStartElement(KEY_NAME);
                keySerializer.Serialize(writer, key);
                writer.WriteEndElement();

                writer.WriteStartElement(VALUE_NAME);
                var value = this[key];
                valueSerializer.Serialize(writer, value);
                writer.WriteEndElement();

                writer.WriteEndElement();

            }
        }
    }

    public interface IDocumentAssociation : IHasDocumentId
    {
        DocumentAssociationType AssociationType { get; set; }
        string Name { get; set; }
        string Uri { get; set; }
        DocumentAssociationMeta Meta { get; set; }
    }

    /// <summary>
    /// Extending IXmlSerializable means XmlSerializer uses ReadXml and WriteXml for
    /// DocumentAssociationMeta instead of its default dictionary handling.
    /// </summary>
    public interface IDocumentAssociationMeta : IDictionary<string, string>, IXmlSerializable
    {
        string RootName { get; }
        string ItemName { get; }
        string KeyName { get; }
        string ValueName { get; }
    }
}
