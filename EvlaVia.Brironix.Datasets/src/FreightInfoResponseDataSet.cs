// The answer message of Brironix WebService mode: freight per carton and tracking per pack, as
// BrironixWebServiceResultsReporter fills it and serializes it with XmlSerializer.
using System;
using System.Data;
using System.Xml;
using System.Xml.Schema;

namespace EvlaVia.Brironix.Datasets {

    [Serializable()]
    [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [System.Xml.Serialization.XmlRootAttribute("FreightInfoResponseDataSet")]
    public partial class FreightInfoResponseDataSet : DataSet {

        private FreightCartonResponseDataTable tableFreightCartonResponse;

        private FreightCartonResponseTrackingDataTable tableFreightCartonResponseTracking;

        public FreightInfoResponseDataSet() {
            this.DataSetName = "FreightInfoResponseDataSet";
            this.tableFreightCartonResponse = new FreightCartonResponseDataTable();
            this.tableFreightCartonResponseTracking = new FreightCartonResponseTrackingDataTable();
            base.Tables.Add(this.tableFreightCartonResponse);
            base.Tables.Add(this.tableFreightCartonResponseTracking);
        }

        public FreightCartonResponseDataTable FreightCartonResponse {
            get { return this.tableFreightCartonResponse; }
        }

        public FreightCartonResponseTrackingDataTable FreightCartonResponseTracking {
            get { return this.tableFreightCartonResponseTracking; }
        }

        protected override void ReadXmlSerializable(XmlReader reader) {
            this.ReadXml(reader);
        }

        public static XmlSchemaComplexType GetTypedDataSetSchema(XmlSchemaSet xs) {
            FreightInfoResponseDataSet ds = new FreightInfoResponseDataSet();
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

        public partial class FreightCartonResponseDataTable : TypedTableBase<FreightCartonResponseRow> {

            public FreightCartonResponseDataTable() {
                this.TableName = "FreightCartonResponse";
                this.Columns.Add("ErrorFlag", typeof(bool));
                this.Columns.Add("ErrorMessage", typeof(string));
                this.Columns.Add("TransactionNumber", typeof(string));
                this.Columns.Add("ShipDate", typeof(DateTime));
                this.Columns.Add("OtherAmount", typeof(decimal));
                this.Columns.Add("DimWeight", typeof(decimal));
                this.Columns.Add("FreightedShipVia", typeof(string));
                this.Columns.Add("DiscountFreightAmount", typeof(decimal));
                this.Columns.Add("PublishedFreightAmount", typeof(decimal));
            }

            public FreightCartonResponseRow NewFreightCartonResponseRow() {
                return ((FreightCartonResponseRow)(this.NewRow()));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new FreightCartonResponseRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(FreightCartonResponseRow);
            }

            protected override DataTable CreateInstance() {
                return new FreightCartonResponseDataTable();
            }
        }

        public partial class FreightCartonResponseTrackingDataTable : TypedTableBase<FreightCartonResponseTrackingRow> {

            public FreightCartonResponseTrackingDataTable() {
                this.TableName = "FreightCartonResponseTracking";
                this.Columns.Add("PackID", typeof(int));
                this.Columns.Add("CaseNum", typeof(string));
                this.Columns.Add("ShipmentType", typeof(string));
                this.Columns.Add("TrackingNumber", typeof(string));
                this.Columns.Add("PublishedFreightAmt", typeof(decimal));
                this.Columns.Add("DiscountFreightAmt", typeof(decimal));
            }

            public FreightCartonResponseTrackingRow NewFreightCartonResponseTrackingRow() {
                return ((FreightCartonResponseTrackingRow)(this.NewRow()));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new FreightCartonResponseTrackingRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(FreightCartonResponseTrackingRow);
            }

            protected override DataTable CreateInstance() {
                return new FreightCartonResponseTrackingDataTable();
            }
        }

        public partial class FreightCartonResponseRow : DataRow {

            internal FreightCartonResponseRow(DataRowBuilder rb) : base(rb) {
            }

            public bool ErrorFlag { get { return (bool)this["ErrorFlag"]; } set { this["ErrorFlag"] = value; } }
            public string ErrorMessage { get { return (string)this["ErrorMessage"]; } set { this["ErrorMessage"] = value; } }
            public string TransactionNumber { get { return (string)this["TransactionNumber"]; } set { this["TransactionNumber"] = value; } }
            public DateTime ShipDate { get { return (DateTime)this["ShipDate"]; } set { this["ShipDate"] = value; } }
            public decimal OtherAmount { get { return (decimal)this["OtherAmount"]; } set { this["OtherAmount"] = value; } }
            public decimal DimWeight { get { return (decimal)this["DimWeight"]; } set { this["DimWeight"] = value; } }
            public string FreightedShipVia { get { return (string)this["FreightedShipVia"]; } set { this["FreightedShipVia"] = value; } }
            public decimal DiscountFreightAmount { get { return (decimal)this["DiscountFreightAmount"]; } set { this["DiscountFreightAmount"] = value; } }
            public decimal PublishedFreightAmount { get { return (decimal)this["PublishedFreightAmount"]; } set { this["PublishedFreightAmount"] = value; } }
        }

        public partial class FreightCartonResponseTrackingRow : DataRow {

            internal FreightCartonResponseTrackingRow(DataRowBuilder rb) : base(rb) {
            }

            public int PackID { get { return (int)this["PackID"]; } set { this["PackID"] = value; } }
            public string CaseNum { get { return (string)this["CaseNum"]; } set { this["CaseNum"] = value; } }
            public string ShipmentType { get { return (string)this["ShipmentType"]; } set { this["ShipmentType"] = value; } }
            public string TrackingNumber { get { return (string)this["TrackingNumber"]; } set { this["TrackingNumber"] = value; } }
            public decimal PublishedFreightAmt { get { return (decimal)this["PublishedFreightAmt"]; } set { this["PublishedFreightAmt"] = value; } }
            public decimal DiscountFreightAmt { get { return (decimal)this["DiscountFreightAmt"]; } set { this["DiscountFreightAmt"] = value; } }
        }
    }
}
