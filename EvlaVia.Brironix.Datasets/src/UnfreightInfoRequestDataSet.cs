// The unfreight request message of Brironix WebService mode: the packs whose freight is to be taken back, as
// BrironixWebServiceWorkstationWindow reads it with XmlSerializer.
using System;
using System.Data;
using System.Xml;
using System.Xml.Schema;

namespace EvlaVia.Brironix.Datasets {

    [Serializable()]
    [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [System.Xml.Serialization.XmlRootAttribute("UnfreightInfoRequestDataSet")]
    public partial class UnfreightInfoRequestDataSet : DataSet {

        private UnfreightCartonRequestDataTable tableUnfreightCartonRequest;

        public UnfreightInfoRequestDataSet() {
            this.DataSetName = "UnfreightInfoRequestDataSet";
            this.tableUnfreightCartonRequest = new UnfreightCartonRequestDataTable();
            base.Tables.Add(this.tableUnfreightCartonRequest);
        }

        public UnfreightCartonRequestDataTable UnfreightCartonRequest {
            get { return this.tableUnfreightCartonRequest; }
        }

        protected override void ReadXmlSerializable(XmlReader reader) {
            this.ReadXml(reader);
        }

        public static XmlSchemaComplexType GetTypedDataSetSchema(XmlSchemaSet xs) {
            UnfreightInfoRequestDataSet ds = new UnfreightInfoRequestDataSet();
            XmlSchemaComplexType type = new XmlSchemaComplexType();
            XmlSchemaSequence sequence = new XmlSchemaSequence();
            XmlSchemaAny any = new XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            var stream = new System.IO.MemoryStream();
            ds.WriteXmlSchema(new XmlTextWriter(stream, null));
            stream.Position = 0;
            XmlSchema dsSchema = XmlSchema.Read(new XmlTextReader(stream), null);
            if (!xs.Contains(dsSchema.TargetNamespace)) {
                xs.Add(dsSchema);
            }
            return type;
        }

        public partial class UnfreightCartonRequestDataTable : TypedTableBase<UnfreightCartonRequestRow> {

            public UnfreightCartonRequestDataTable() {
                this.TableName = "UnfreightCartonRequest";
                this.Columns.Add("PackID", typeof(int));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new UnfreightCartonRequestRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(UnfreightCartonRequestRow);
            }

            protected override DataTable CreateInstance() {
                return new UnfreightCartonRequestDataTable();
            }
        }

        public partial class UnfreightCartonRequestRow : DataRow {

            internal UnfreightCartonRequestRow(DataRowBuilder rb) : base(rb) {
            }
        }
    }
}
