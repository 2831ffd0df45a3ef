// The members of the typed FreightInfoRequestDataSet that its pieces lack: the data set itself (tables,
// relations, XML schema), and per table the column fields, constructor, indexer and the row members its callers use.
#pragma warning disable 1591
using System;
using System.Data;
using System.Xml;
using System.Xml.Schema;

namespace EvlaVia.Brironix.Datasets {
    public partial class FreightInfoRequestDataSet : DataSet {

        private OrderInfoDataTable tableOrderInfo;
        private MasterPackInfoDataTable tableMasterPackInfo;
        private PackInfoDataTable tablePackInfo;
        private OrderLineDataTable tableOrderLine;
        private KitComponentDataTable tableKitComponent;
        private COODataTable tableCOO;
        private PhantomPackDataTable tablePhantomPack;
        private UPSQVDataTable tableUPSQV;
        private MasterUPSQVDataTable tableMasterUPSQV;

        private DataRelation relationMasterpackToPack;
        private DataRelation relationOrderToKit;
        private DataRelation relationOrderLineToCOO;

        public FreightInfoRequestDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        public OrderInfoDataTable OrderInfo {
            get { return this.tableOrderInfo; }
        }

        public MasterPackInfoDataTable MasterPackInfo {
            get { return this.tableMasterPackInfo; }
        }

        public PackInfoDataTable PackInfo {
            get { return this.tablePackInfo; }
        }

        public OrderLineDataTable OrderLine {
            get { return this.tableOrderLine; }
        }

        public KitComponentDataTable KitComponent {
            get { return this.tableKitComponent; }
        }

        public COODataTable COO {
            get { return this.tableCOO; }
        }

        public PhantomPackDataTable PhantomPack {
            get { return this.tablePhantomPack; }
        }

        public UPSQVDataTable UPSQV {
            get { return this.tableUPSQV; }
        }

        public MasterUPSQVDataTable MasterUPSQV {
            get { return this.tableMasterUPSQV; }
        }

        public override DataSet Clone() {
            FreightInfoRequestDataSet cln = ((FreightInfoRequestDataSet)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override void ReadXmlSerializable(XmlReader reader) {
            this.ReadXml(reader);
            this.InitVars();
        }

        protected override XmlSchema GetSchemaSerializable() {
            var stream = new System.IO.MemoryStream();
            this.WriteXmlSchema(new XmlTextWriter(stream, null));
            stream.Position = 0;
            return XmlSchema.Read(new XmlTextReader(stream), null);
        }

        internal void InitVars() {
            this.tableOrderInfo = (((OrderInfoDataTable)(base.Tables["OrderInfo"])));
            if ((this.tableOrderInfo != null)) {
                this.tableOrderInfo.InitVars();
            }
            this.tableMasterPackInfo = (((MasterPackInfoDataTable)(base.Tables["MasterPackInfo"])));
            if ((this.tableMasterPackInfo != null)) {
                this.tableMasterPackInfo.InitVars();
            }
            this.tablePackInfo = (((PackInfoDataTable)(base.Tables["PackInfo"])));
            if ((this.tablePackInfo != null)) {
                this.tablePackInfo.InitVars();
            }
            this.tableOrderLine = (((OrderLineDataTable)(base.Tables["OrderLine"])));
            if ((this.tableOrderLine != null)) {
                this.tableOrderLine.InitVars();
            }
            this.tableKitComponent = (((KitComponentDataTable)(base.Tables["KitComponent"])));
            if ((this.tableKitComponent != null)) {
                this.tableKitComponent.InitVars();
            }
            this.tableCOO = (((COODataTable)(base.Tables["COO"])));
            if ((this.tableCOO != null)) {
                this.tableCOO.InitVars();
            }
            this.tablePhantomPack = (((PhantomPackDataTable)(base.Tables["PhantomPack"])));
            if ((this.tablePhantomPack != null)) {
                this.tablePhantomPack.InitVars();
            }
            this.tableUPSQV = (((UPSQVDataTable)(base.Tables["UPSQV"])));
            if ((this.tableUPSQV != null)) {
                this.tableUPSQV.InitVars();
            }
            this.tableMasterUPSQV = (((MasterUPSQVDataTable)(base.Tables["MasterUPSQV"])));
            if ((this.tableMasterUPSQV != null)) {
                this.tableMasterUPSQV.InitVars();
            }
            this.relationMasterpackToPack = this.Relations["MasterpackToPack"];
            this.relationOrderToKit = this.Relations["OrderToKit"];
            this.relationOrderLineToCOO = this.Relations["OrderLineToCOO"];
        }

        private void InitClass() {
            this.DataSetName = "FreightInfoRequestDataSet";
            this.EnforceConstraints = true;
            this.tableOrderInfo = new OrderInfoDataTable();
            base.Tables.Add(this.tableOrderInfo);
            this.tableMasterPackInfo = new MasterPackInfoDataTable();
            base.Tables.Add(this.tableMasterPackInfo);
            this.tablePackInfo = new PackInfoDataTable();
            base.Tables.Add(this.tablePackInfo);
            this.tableOrderLine = new OrderLineDataTable();
            base.Tables.Add(this.tableOrderLine);
            this.tableKitComponent = new KitComponentDataTable();
            base.Tables.Add(this.tableKitComponent);
            this.tableCOO = new COODataTable();
            base.Tables.Add(this.tableCOO);
            this.tablePhantomPack = new PhantomPackDataTable();
            base.Tables.Add(this.tablePhantomPack);
            this.tableUPSQV = new UPSQVDataTable();
            base.Tables.Add(this.tableUPSQV);
            this.tableMasterUPSQV = new MasterUPSQVDataTable();
            base.Tables.Add(this.tableMasterUPSQV);
            this.relationMasterpackToPack = new DataRelation("MasterpackToPack", new DataColumn[] {
                        this.tableMasterPackInfo.CompanyColumn,
                        this.tableMasterPackInfo.PackIDColumn}, new DataColumn[] {
                        this.tablePackInfo.CompanyColumn,
                        this.tablePackInfo.MasterpackPackIDColumn}, false);
            this.Relations.Add(this.relationMasterpackToPack);
            this.relationOrderToKit = new DataRelation("OrderToKit", new DataColumn[] {
                        this.tableOrderLine.CompanyColumn,
                        this.tableOrderLine.MasterpackPackIDColumn,
                        this.tableOrderLine.PackIDColumn,
                        this.tableOrderLine.OrderNumColumn,
                        this.tableOrderLine.OrderLineNumColumn,
                        this.tableOrderLine.OrderRelNumColumn}, new DataColumn[] {
                        this.tableKitComponent.CompanyColumn,
                        this.tableKitComponent.MasterpackPackIDColumn,
                        this.tableKitComponent.PackIDColumn,
                        this.tableKitComponent.OrderNumColumn,
                        this.tableKitComponent.OrderLineColumn,
                        this.tableKitComponent.OrderRelNumColumn}, false);
            this.Relations.Add(this.relationOrderToKit);
            this.relationOrderLineToCOO = new DataRelation("OrderLineToCOO", new DataColumn[] {
                        this.tableOrderLine.CompanyColumn,
                        this.tableOrderLine.MasterpackPackIDColumn,
                        this.tableOrderLine.PackIDColumn,
                        this.tableOrderLine.OrderNumColumn,
                        this.tableOrderLine.OrderLineNumColumn,
                        this.tableOrderLine.OrderRelNumColumn}, new DataColumn[] {
                        this.tableCOO.CompanyColumn,
                        this.tableCOO.MasterpackPackIDColumn,
                        this.tableCOO.PackIDColumn,
                        this.tableCOO.OrderNumColumn,
                        this.tableCOO.OrderLineNumColumn,
                        this.tableCOO.OrderRelNumColumn}, false);
            this.Relations.Add(this.relationOrderLineToCOO);
        }

        /// <summary>The schema that XmlSerializer asks for (XmlSchemaProvider on the class).</summary>
        public static XmlSchemaComplexType GetTypedDataSetSchema(XmlSchemaSet xs) {
            FreightInfoRequestDataSet ds = new FreightInfoRequestDataSet();
            XmlSchemaComplexType type = new XmlSchemaComplexType();
            XmlSchemaSequence sequence = new XmlSchemaSequence();
            XmlSchemaAny any = new XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            XmlSchema dsSchema = ds.GetSchemaSerializable();
            if (!xs.Contains(dsSchema.TargetNamespace)) {
                xs.Add(dsSchema);
            }
            return type;
        }

        public delegate void OrderInfoRowChangeEventHandler(object sender, OrderInfoRowChangeEvent e);

        public partial class OrderInfoDataTable : TypedTableBase<OrderInfoRow> {

            private DataColumn columnCertOfOrigin;
            private DataColumn columnCommercialInvoice;
            private DataColumn columnCustPONumber;
            private DataColumn columnDropShip;
            private DataColumn columnFFCity;
            private DataColumn columnFFCompName;
            private DataColumn columnFFContact;
            private DataColumn columnFFCountry;
            private DataColumn columnFFID;
            private DataColumn columnFFPhoneNum;
            private DataColumn columnFFAddress1;
            private DataColumn columnFFAddress2;
            private DataColumn columnFFState;
            private DataColumn columnFFZip;
            private DataColumn columnIntrntlShip;
            private DataColumn columnJobNumber;
            private DataColumn columnLetterOfInstr;
            private DataColumn columnOrderNum;
            private DataColumn columnPayAccount;
            private DataColumn columnPayBTCity;
            private DataColumn columnPayBTCountry;
            private DataColumn columnPayBTAddress1;
            private DataColumn columnPayBTAddress2;
            private DataColumn columnPayBTState;
            private DataColumn columnPayBTZip;
            private DataColumn columnPayFlag;
            private DataColumn columnShipExprtDeclartn;
            private DataColumn columnTotalOrderValue;
            private DataColumn columnTotalOrderValueCurrencyUOM;
            private DataColumn columnOrderType;
            private DataColumn columnPartList;
            private DataColumn columnCustID;
            private DataColumn columnPayBTName;
            private DataColumn columnPayBTAddress3;
            private DataColumn columnFFAddress3;
            private DataColumn columnPayBTPhone;
            private DataColumn columnCompany;
            private DataColumn columnMasterpackPackID;
            private DataColumn columnPackID;
            private DataColumn columnPackslipComments;
            private DataColumn columnCharacter01;
            private DataColumn columnCharacter02;
            private DataColumn columnCharacter03;
            private DataColumn columnCharacter04;
            private DataColumn columnCharacter05;
            private DataColumn columnCharacter06;
            private DataColumn columnCharacter07;
            private DataColumn columnCharacter08;
            private DataColumn columnCharacter09;
            private DataColumn columnCharacter10;
            private DataColumn columnNumber01;
            private DataColumn columnNumber02;
            private DataColumn columnNumber03;
            private DataColumn columnNumber04;
            private DataColumn columnNumber05;
            private DataColumn columnNumber06;
            private DataColumn columnNumber07;
            private DataColumn columnNumber08;
            private DataColumn columnNumber09;
            private DataColumn columnNumber10;
            private DataColumn columnNumber11;
            private DataColumn columnNumber12;
            private DataColumn columnNumber13;
            private DataColumn columnNumber14;
            private DataColumn columnNumber15;
            private DataColumn columnNumber16;
            private DataColumn columnNumber17;
            private DataColumn columnNumber18;
            private DataColumn columnNumber19;
            private DataColumn columnNumber20;
            private DataColumn columnDate01;
            private DataColumn columnDate02;
            private DataColumn columnDate03;
            private DataColumn columnDate04;
            private DataColumn columnDate05;
            private DataColumn columnDate06;
            private DataColumn columnDate07;
            private DataColumn columnDate08;
            private DataColumn columnDate09;
            private DataColumn columnDate10;
            private DataColumn columnDate11;
            private DataColumn columnDate12;
            private DataColumn columnDate13;
            private DataColumn columnDate14;
            private DataColumn columnDate15;
            private DataColumn columnDate16;
            private DataColumn columnDate17;
            private DataColumn columnDate18;
            private DataColumn columnDate19;
            private DataColumn columnDate20;
            private DataColumn columnCheckBox01;
            private DataColumn columnCheckBox02;
            private DataColumn columnCheckBox03;
            private DataColumn columnCheckBox04;
            private DataColumn columnCheckBox05;
            private DataColumn columnCheckBox06;
            private DataColumn columnCheckBox07;
            private DataColumn columnCheckBox08;
            private DataColumn columnCheckBox09;
            private DataColumn columnCheckBox10;
            private DataColumn columnCheckBox11;
            private DataColumn columnCheckBox12;
            private DataColumn columnCheckBox13;
            private DataColumn columnCheckBox14;
            private DataColumn columnCheckBox15;
            private DataColumn columnCheckBox16;
            private DataColumn columnCheckBox17;
            private DataColumn columnCheckBox18;
            private DataColumn columnCheckBox20;
            private DataColumn columnShortChar01;
            private DataColumn columnShortChar02;
            private DataColumn columnShortChar03;
            private DataColumn columnShortChar04;
            private DataColumn columnShortChar05;
            private DataColumn columnShortChar06;
            private DataColumn columnShortChar07;
            private DataColumn columnShortChar08;
            private DataColumn columnShortChar09;
            private DataColumn columnShortChar10;
            private DataColumn columnCheckBox19;
            private DataColumn columnRowIdent;
            private DataColumn columnRowMod;
            private DataColumn columnDBRowIdent;

            public OrderInfoDataTable() {
                this.TableName = "OrderInfo";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public DataColumn CustPONumberColumn {
                get { return this.columnCustPONumber; }
            }

            public DataColumn IntrntlShipColumn {
                get { return this.columnIntrntlShip; }
            }

            public DataColumn OrderNumColumn {
                get { return this.columnOrderNum; }
            }

            public DataColumn PayAccountColumn {
                get { return this.columnPayAccount; }
            }

            public DataColumn PayBTCountryColumn {
                get { return this.columnPayBTCountry; }
            }

            public DataColumn PayFlagColumn {
                get { return this.columnPayFlag; }
            }

            public DataColumn CustIDColumn {
                get { return this.columnCustID; }
            }

            public DataColumn CompanyColumn {
                get { return this.columnCompany; }
            }

            public DataColumn MasterpackPackIDColumn {
                get { return this.columnMasterpackPackID; }
            }

            public DataColumn PackIDColumn {
                get { return this.columnPackID; }
            }

            public DataColumn Character01Column {
                get { return this.columnCharacter01; }
            }

            public DataColumn Character02Column {
                get { return this.columnCharacter02; }
            }

            public DataColumn Character03Column {
                get { return this.columnCharacter03; }
            }

            public DataColumn Character04Column {
                get { return this.columnCharacter04; }
            }

            public DataColumn Character05Column {
                get { return this.columnCharacter05; }
            }

            public DataColumn Character06Column {
                get { return this.columnCharacter06; }
            }

            public DataColumn Character07Column {
                get { return this.columnCharacter07; }
            }

            public DataColumn Character08Column {
                get { return this.columnCharacter08; }
            }

            public DataColumn Character09Column {
                get { return this.columnCharacter09; }
            }

            public DataColumn Character10Column {
                get { return this.columnCharacter10; }
            }

            public DataColumn Number01Column {
                get { return this.columnNumber01; }
            }

            public DataColumn Number02Column {
                get { return this.columnNumber02; }
            }

            public DataColumn Number03Column {
                get { return this.columnNumber03; }
            }

            public DataColumn Number04Column {
                get { return this.columnNumber04; }
            }

            public DataColumn Number05Column {
                get { return this.columnNumber05; }
            }

            public DataColumn Number06Column {
                get { return this.columnNumber06; }
            }

            public DataColumn Number07Column {
                get { return this.columnNumber07; }
            }

            public DataColumn Number08Column {
                get { return this.columnNumber08; }
            }

            public DataColumn Number09Column {
                get { return this.columnNumber09; }
            }

            public DataColumn Number10Column {
                get { return this.columnNumber10; }
            }

            public DataColumn Date01Column {
                get { return this.columnDate01; }
            }

            public DataColumn Date02Column {
                get { return this.columnDate02; }
            }

            public DataColumn Date03Column {
                get { return this.columnDate03; }
            }

            public DataColumn Date04Column {
                get { return this.columnDate04; }
            }

            public DataColumn Date05Column {
                get { return this.columnDate05; }
            }

            public DataColumn Date06Column {
                get { return this.columnDate06; }
            }

            public DataColumn Date07Column {
                get { return this.columnDate07; }
            }

            public DataColumn Date08Column {
                get { return this.columnDate08; }
            }

            public DataColumn Date09Column {
                get { return this.columnDate09; }
            }

            public DataColumn Date10Column {
                get { return this.columnDate10; }
            }

            public DataColumn Date11Column {
                get { return this.columnDate11; }
            }

            public DataColumn Date12Column {
                get { return this.columnDate12; }
            }

            public DataColumn Date13Column {
                get { return this.columnDate13; }
            }

            public DataColumn Date14Column {
                get { return this.columnDate14; }
            }

            public DataColumn Date15Column {
                get { return this.columnDate15; }
            }

            public DataColumn Date16Column {
                get { return this.columnDate16; }
            }

            public DataColumn Date17Column {
                get { return this.columnDate17; }
            }

            public DataColumn Date18Column {
                get { return this.columnDate18; }
            }

            public DataColumn Date19Column {
                get { return this.columnDate19; }
            }

            public DataColumn Date20Column {
                get { return this.columnDate20; }
            }

            public DataColumn CheckBox01Column {
                get { return this.columnCheckBox01; }
            }

            public DataColumn CheckBox02Column {
                get { return this.columnCheckBox02; }
            }

            public DataColumn CheckBox03Column {
                get { return this.columnCheckBox03; }
            }

            public DataColumn CheckBox04Column {
                get { return this.columnCheckBox04; }
            }

            public DataColumn CheckBox05Column {
                get { return this.columnCheckBox05; }
            }

            public DataColumn CheckBox06Column {
                get { return this.columnCheckBox06; }
            }

            public DataColumn CheckBox07Column {
                get { return this.columnCheckBox07; }
            }

            public DataColumn CheckBox08Column {
                get { return this.columnCheckBox08; }
            }

            public DataColumn CheckBox09Column {
                get { return this.columnCheckBox09; }
            }

            public DataColumn CheckBox10Column {
                get { return this.columnCheckBox10; }
            }

            public DataColumn CheckBox11Column {
                get { return this.columnCheckBox11; }
            }

            public DataColumn CheckBox12Column {
                get { return this.columnCheckBox12; }
            }

            public DataColumn CheckBox13Column {
                get { return this.columnCheckBox13; }
            }

            public DataColumn CheckBox14Column {
                get { return this.columnCheckBox14; }
            }

            public DataColumn CheckBox15Column {
                get { return this.columnCheckBox15; }
            }

            public DataColumn CheckBox16Column {
                get { return this.columnCheckBox16; }
            }

            public DataColumn CheckBox17Column {
                get { return this.columnCheckBox17; }
            }

            public DataColumn CheckBox18Column {
                get { return this.columnCheckBox18; }
            }

            public DataColumn CheckBox20Column {
                get { return this.columnCheckBox20; }
            }

            public DataColumn ShortChar01Column {
                get { return this.columnShortChar01; }
            }

            public DataColumn ShortChar02Column {
                get { return this.columnShortChar02; }
            }

            public DataColumn ShortChar03Column {
                get { return this.columnShortChar03; }
            }

            public DataColumn ShortChar04Column {
                get { return this.columnShortChar04; }
            }

            public DataColumn ShortChar05Column {
                get { return this.columnShortChar05; }
            }

            public DataColumn ShortChar06Column {
                get { return this.columnShortChar06; }
            }

            public DataColumn ShortChar07Column {
                get { return this.columnShortChar07; }
            }

            public DataColumn ShortChar08Column {
                get { return this.columnShortChar08; }
            }

            public DataColumn ShortChar09Column {
                get { return this.columnShortChar09; }
            }

            public DataColumn ShortChar10Column {
                get { return this.columnShortChar10; }
            }

            public DataColumn CheckBox19Column {
                get { return this.columnCheckBox19; }
            }

            public DataColumn RowIdentColumn {
                get { return this.columnRowIdent; }
            }

            public DataColumn RowModColumn {
                get { return this.columnRowMod; }
            }

            public DataColumn DBRowIdentColumn {
                get { return this.columnDBRowIdent; }
            }

            public int Count {
                get { return this.Rows.Count; }
            }

            public OrderInfoRow this[int index] {
                get { return ((OrderInfoRow)(this.Rows[index])); }
            }

            public event OrderInfoRowChangeEventHandler OrderInfoRowChanging;
            public event OrderInfoRowChangeEventHandler OrderInfoRowChanged;
            public event OrderInfoRowChangeEventHandler OrderInfoRowDeleted;

            public override DataTable Clone() {
                OrderInfoDataTable cln = ((OrderInfoDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new OrderInfoDataTable();
            }
        }

        public partial class OrderInfoRow : DataRow {

            private OrderInfoDataTable tableOrderInfo;

            internal OrderInfoRow(DataRowBuilder rb) : base(rb) {
                this.tableOrderInfo = ((OrderInfoDataTable)(this.Table));
            }

            public string CustPONumber {
                get {
                    try {
                        return ((string)(this[this.tableOrderInfo.CustPONumberColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'CustPONumber' in table 'OrderInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrderInfo.CustPONumberColumn] = value;
                }
            }

            public bool IsCustPONumberNull() {
                return this.IsNull(this.tableOrderInfo.CustPONumberColumn);
            }

            public bool IntrntlShip {
                get {
                    try {
                        return ((bool)(this[this.tableOrderInfo.IntrntlShipColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'IntrntlShip' in table 'OrderInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrderInfo.IntrntlShipColumn] = value;
                }
            }

            public bool IsIntrntlShipNull() {
                return this.IsNull(this.tableOrderInfo.IntrntlShipColumn);
            }

            public string OrderNum {
                get {
                    try {
                        return ((string)(this[this.tableOrderInfo.OrderNumColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'OrderNum' in table 'OrderInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrderInfo.OrderNumColumn] = value;
                }
            }

            public string PayAccount {
                get {
                    try {
                        return ((string)(this[this.tableOrderInfo.PayAccountColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'PayAccount' in table 'OrderInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrderInfo.PayAccountColumn] = value;
                }
            }

            public bool IsPayAccountNull() {
                return this.IsNull(this.tableOrderInfo.PayAccountColumn);
            }

            public bool IsPayBTCountryNull() {
                return this.IsNull(this.tableOrderInfo.PayBTCountryColumn);
            }

            public string PayFlag {
                get {
                    try {
                        return ((string)(this[this.tableOrderInfo.PayFlagColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'PayFlag' in table 'OrderInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrderInfo.PayFlagColumn] = value;
                }
            }

            public bool IsPayFlagNull() {
                return this.IsNull(this.tableOrderInfo.PayFlagColumn);
            }

            public string CustID {
                get {
                    try {
                        return ((string)(this[this.tableOrderInfo.CustIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'CustID' in table 'OrderInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrderInfo.CustIDColumn] = value;
                }
            }

            public bool IsCustIDNull() {
                return this.IsNull(this.tableOrderInfo.CustIDColumn);
            }

            public string Company {
                get {
                    try {
                        return ((string)(this[this.tableOrderInfo.CompanyColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'Company' in table 'OrderInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrderInfo.CompanyColumn] = value;
                }
            }

            public int PackID {
                get {
                    try {
                        return ((int)(this[this.tableOrderInfo.PackIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'PackID' in table 'OrderInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrderInfo.PackIDColumn] = value;
                }
            }
        }

        public class OrderInfoRowChangeEvent : EventArgs {

            private OrderInfoRow eventRow;

            private DataRowAction eventAction;

            public OrderInfoRowChangeEvent(OrderInfoRow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            public OrderInfoRow Row {
                get { return this.eventRow; }
            }

            public DataRowAction Action {
                get { return this.eventAction; }
            }
        }

        public partial class MasterPackInfoDataTable : TypedTableBase<MasterPackInfoRow> {

            private DataColumn columnAddFreightToAmountFlag;
            private DataColumn columnAODFlag;
            private DataColumn columnAutoPODFlag;
            private DataColumn columnCertOfOrigin;
            private DataColumn columnCommercialInvoice;
            private DataColumn columnContentValue;
            private DataColumn columnDeclaredValue;
            private DataColumn columnDeclaredValueCurrencyUOM;
            private DataColumn columnDeclaredValueFlag;
            private DataColumn columnDocumentsOnlyFlag;
            private DataColumn columnEmailNotificationAddresses;
            private DataColumn columnEmailNotificationFlag;
            private DataColumn columnFFCity;
            private DataColumn columnFFCompName;
            private DataColumn columnFFContact;
            private DataColumn columnFFCountry;
            private DataColumn columnFFID;
            private DataColumn columnFFPhoneNum;
            private DataColumn columnFFAddress1;
            private DataColumn columnFFAddress2;
            private DataColumn columnFFState;
            private DataColumn columnFFZip;
            private DataColumn columnFreightCarrier;
            private DataColumn columnFreightType;
            private DataColumn columnGroundCollectionTypeCode;
            private DataColumn columnHandlingCharge;
            private DataColumn columnHandlingChargeCurrencyUOM;
            private DataColumn columnHandlingChargeFlag;
            private DataColumn columnHazardousShipment;
            private DataColumn columnHeight;
            private DataColumn columnHeightUOM;
            private DataColumn columnHomeDeliveryDate;
            private DataColumn columnHomeDeliveryFlag;
            private DataColumn columnHomeDeliveryInstr;
            private DataColumn columnHomeDeliveryPhone;
            private DataColumn columnIntrntlShip;
            private DataColumn columnLength;
            private DataColumn columnLengthUOM;
            private DataColumn columnLetterOfInstr;
            private DataColumn columnMoneyOrderAmount;
            private DataColumn columnMoneyOrderAmountCurrUOM;
            private DataColumn columnMoneyOrderRequiredFlag;
            private DataColumn columnPackID;
            private DataColumn columnPayAccount;
            private DataColumn columnPayBTCity;
            private DataColumn columnPayBTCountry;
            private DataColumn columnPayBTAddress1;
            private DataColumn columnPayBTAddress2;
            private DataColumn columnPayBTState;
            private DataColumn columnPayFlag;
            private DataColumn columnPriorityAlertFlag;
            private DataColumn columnReference1;
            private DataColumn columnReference2;
            private DataColumn columnReference3;
            private DataColumn columnReference4;
            private DataColumn columnReference5;
            private DataColumn columnReferenceNotes;
            private DataColumn columnReleaseAuthNumber;
            private DataColumn columnReleaseOnFileFlag;
            private DataColumn columnResidentialDeliveryFlag;
            private DataColumn columnSaturdayDeliveryFlag;
            private DataColumn columnSaturdayPickupFlag;
            private DataColumn columnSequenceNum;
            private DataColumn columnServiceSaturdayDeliveryFlag;
            private DataColumn columnServiceSaturdayPickupFlag;
            private DataColumn columnShipDate;
            private DataColumn columnShipExportDeclartn;
            private DataColumn columnShipToAddress;
            private DataColumn columnShipToAddress2;
            private DataColumn columnShipToAttention;
            private DataColumn columnShipToCity;
            private DataColumn columnShipToCountry;
            private DataColumn columnShipToFax;
            private DataColumn columnShipToID;
            private DataColumn columnShipToName;
            private DataColumn columnShipToPhone;
            private DataColumn columnShipToPostalCode;
            private DataColumn columnShipToRegion;
            private DataColumn columnShipToTerritory;
            private DataColumn columnSignatureRequiredFlag;
            private DataColumn columnSoldToAddress;
            private DataColumn columnSoldToAddress2;
            private DataColumn columnSoldToAttention;
            private DataColumn columnSoldToCity;
            private DataColumn columnSoldToCountry;
            private DataColumn columnSoldToFax;
            private DataColumn columnSoldToID;
            private DataColumn columnSoldToName;
            private DataColumn columnSoldToPhone;
            private DataColumn columnSoldToPostalCode;
            private DataColumn columnSoldToRegion;
            private DataColumn columnSoldToTerritory;
            private DataColumn columnStationID;
            private DataColumn columnTemplateCode;
            private DataColumn columnVerbalConfirmationFlag;
            private DataColumn columnWeight;
            private DataColumn columnWeightUOM;
            private DataColumn columnWidth;
            private DataColumn columnWidthUOM;
            private DataColumn columnPackIDList;
            private DataColumn columnUserEntryID;
            private DataColumn columnPayBTZip;
            private DataColumn columnCompany;
            private DataColumn columnShipmentType;
            private DataColumn columnShipToAddress3;
            private DataColumn columnSoldToAddress3;
            private DataColumn columnIndividualPackIds;
            private DataColumn columnServSignature;
            private DataColumn columnDeliveryConf;
            private DataColumn columnFFAddress3;
            private DataColumn columnNonStdPkg;
            private DataColumn columnPayBTAddress3;
            private DataColumn columnPayBTPhone;
            private DataColumn columnAddlHdlgFlag;
            private DataColumn columnPkgCode;
            private DataColumn columnManifestType;
            private DataColumn columnCharacter01;
            private DataColumn columnCharacter02;
            private DataColumn columnCharacter03;
            private DataColumn columnCharacter04;
            private DataColumn columnCharacter05;
            private DataColumn columnCharacter06;
            private DataColumn columnCharacter07;
            private DataColumn columnCharacter08;
            private DataColumn columnCharacter09;
            private DataColumn columnCharacter10;
            private DataColumn columnNumber01;
            private DataColumn columnNumber02;
            private DataColumn columnNumber03;
            private DataColumn columnNumber04;
            private DataColumn columnNumber05;
            private DataColumn columnNumber06;
            private DataColumn columnNumber07;
            private DataColumn columnNumber08;
            private DataColumn columnNumber09;
            private DataColumn columnNumber10;
            private DataColumn columnNumber11;
            private DataColumn columnNumber12;
            private DataColumn columnNumber13;
            private DataColumn columnNumber14;
            private DataColumn columnNumber15;
            private DataColumn columnNumber16;
            private DataColumn columnNumber17;
            private DataColumn columnNumber18;
            private DataColumn columnNumber19;
            private DataColumn columnNumber20;
            private DataColumn columnDate01;
            private DataColumn columnDate02;
            private DataColumn columnDate03;
            private DataColumn columnDate04;
            private DataColumn columnDate05;
            private DataColumn columnDate06;
            private DataColumn columnDate07;
            private DataColumn columnDate08;
            private DataColumn columnDate09;
            private DataColumn columnDate10;
            private DataColumn columnDate11;
            private DataColumn columnDate12;
            private DataColumn columnDate13;
            private DataColumn columnDate14;
            private DataColumn columnDate15;
            private DataColumn columnDate16;
            private DataColumn columnDate17;
            private DataColumn columnDate18;
            private DataColumn columnDate19;
            private DataColumn columnDate20;
            private DataColumn columnCheckBox01;
            private DataColumn columnCheckBox02;
            private DataColumn columnCheckBox03;
            private DataColumn columnCheckBox04;
            private DataColumn columnCheckBox05;
            private DataColumn columnCheckBox06;
            private DataColumn columnCheckBox07;
            private DataColumn columnCheckBox08;
            private DataColumn columnCheckBox09;
            private DataColumn columnCheckBox10;
            private DataColumn columnCheckBox11;
            private DataColumn columnCheckBox12;
            private DataColumn columnCheckBox13;
            private DataColumn columnCheckBox14;
            private DataColumn columnCheckBox15;
            private DataColumn columnCheckBox16;
            private DataColumn columnCheckBox17;
            private DataColumn columnCheckBox18;
            private DataColumn columnCheckBox19;
            private DataColumn columnCheckBox20;
            private DataColumn columnShortChar01;
            private DataColumn columnShortChar02;
            private DataColumn columnShortChar03;
            private DataColumn columnShortChar04;
            private DataColumn columnShortChar05;
            private DataColumn columnShortChar06;
            private DataColumn columnShortChar07;
            private DataColumn columnShortChar08;
            private DataColumn columnShortChar09;
            private DataColumn columnShortChar10;
            private DataColumn columnRowIdent;
            private DataColumn columnRowMod;
            private DataColumn columnDBRowIdent;

            public MasterPackInfoDataTable() {
                this.TableName = "MasterPackInfo";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public DataColumn AddFreightToAmountFlagColumn {
                get { return this.columnAddFreightToAmountFlag; }
            }

            public DataColumn AODFlagColumn {
                get { return this.columnAODFlag; }
            }

            public DataColumn EmailNotificationAddressesColumn {
                get { return this.columnEmailNotificationAddresses; }
            }

            public DataColumn FreightCarrierColumn {
                get { return this.columnFreightCarrier; }
            }

            public DataColumn HeightColumn {
                get { return this.columnHeight; }
            }

            public DataColumn IntrntlShipColumn {
                get { return this.columnIntrntlShip; }
            }

            public DataColumn LengthColumn {
                get { return this.columnLength; }
            }

            public DataColumn PackIDColumn {
                get { return this.columnPackID; }
            }

            public DataColumn PayAccountColumn {
                get { return this.columnPayAccount; }
            }

            public DataColumn PayBTCountryColumn {
                get { return this.columnPayBTCountry; }
            }

            public DataColumn PayFlagColumn {
                get { return this.columnPayFlag; }
            }

            public DataColumn Reference1Column {
                get { return this.columnReference1; }
            }

            public DataColumn Reference2Column {
                get { return this.columnReference2; }
            }

            public DataColumn Reference3Column {
                get { return this.columnReference3; }
            }

            public DataColumn Reference4Column {
                get { return this.columnReference4; }
            }

            public DataColumn Reference5Column {
                get { return this.columnReference5; }
            }

            public DataColumn ReferenceNotesColumn {
                get { return this.columnReferenceNotes; }
            }

            public DataColumn ResidentialDeliveryFlagColumn {
                get { return this.columnResidentialDeliveryFlag; }
            }

            public DataColumn SaturdayDeliveryFlagColumn {
                get { return this.columnSaturdayDeliveryFlag; }
            }

            public DataColumn ShipDateColumn {
                get { return this.columnShipDate; }
            }

            public DataColumn ShipToAddressColumn {
                get { return this.columnShipToAddress; }
            }

            public DataColumn ShipToAddress2Column {
                get { return this.columnShipToAddress2; }
            }

            public DataColumn ShipToAttentionColumn {
                get { return this.columnShipToAttention; }
            }

            public DataColumn ShipToCityColumn {
                get { return this.columnShipToCity; }
            }

            public DataColumn ShipToCountryColumn {
                get { return this.columnShipToCountry; }
            }

            public DataColumn ShipToNameColumn {
                get { return this.columnShipToName; }
            }

            public DataColumn ShipToPhoneColumn {
                get { return this.columnShipToPhone; }
            }

            public DataColumn ShipToPostalCodeColumn {
                get { return this.columnShipToPostalCode; }
            }

            public DataColumn ShipToRegionColumn {
                get { return this.columnShipToRegion; }
            }

            public DataColumn SignatureRequiredFlagColumn {
                get { return this.columnSignatureRequiredFlag; }
            }

            public DataColumn SoldToAddressColumn {
                get { return this.columnSoldToAddress; }
            }

            public DataColumn SoldToAddress2Column {
                get { return this.columnSoldToAddress2; }
            }

            public DataColumn SoldToCityColumn {
                get { return this.columnSoldToCity; }
            }

            public DataColumn SoldToCountryColumn {
                get { return this.columnSoldToCountry; }
            }

            public DataColumn SoldToNameColumn {
                get { return this.columnSoldToName; }
            }

            public DataColumn SoldToPostalCodeColumn {
                get { return this.columnSoldToPostalCode; }
            }

            public DataColumn SoldToRegionColumn {
                get { return this.columnSoldToRegion; }
            }

            public DataColumn WeightColumn {
                get { return this.columnWeight; }
            }

            public DataColumn WeightUOMColumn {
                get { return this.columnWeightUOM; }
            }

            public DataColumn WidthColumn {
                get { return this.columnWidth; }
            }

            public DataColumn CompanyColumn {
                get { return this.columnCompany; }
            }

            public DataColumn ShipToAddress3Column {
                get { return this.columnShipToAddress3; }
            }

            public DataColumn SoldToAddress3Column {
                get { return this.columnSoldToAddress3; }
            }

            public DataColumn DeliveryConfColumn {
                get { return this.columnDeliveryConf; }
            }

            public DataColumn PkgCodeColumn {
                get { return this.columnPkgCode; }
            }

            public DataColumn ManifestTypeColumn {
                get { return this.columnManifestType; }
            }

            public DataColumn Character01Column {
                get { return this.columnCharacter01; }
            }

            public DataColumn Character02Column {
                get { return this.columnCharacter02; }
            }

            public DataColumn Character03Column {
                get { return this.columnCharacter03; }
            }

            public DataColumn Character04Column {
                get { return this.columnCharacter04; }
            }

            public DataColumn Character05Column {
                get { return this.columnCharacter05; }
            }

            public DataColumn Character06Column {
                get { return this.columnCharacter06; }
            }

            public DataColumn Character07Column {
                get { return this.columnCharacter07; }
            }

            public DataColumn Character08Column {
                get { return this.columnCharacter08; }
            }

            public DataColumn Character09Column {
                get { return this.columnCharacter09; }
            }

            public DataColumn Character10Column {
                get { return this.columnCharacter10; }
            }

            public DataColumn Number01Column {
                get { return this.columnNumber01; }
            }

            public DataColumn Number02Column {
                get { return this.columnNumber02; }
            }

            public DataColumn Number03Column {
                get { return this.columnNumber03; }
            }

            public DataColumn Number04Column {
                get { return this.columnNumber04; }
            }

            public DataColumn Number05Column {
                get { return this.columnNumber05; }
            }

            public DataColumn Number06Column {
                get { return this.columnNumber06; }
            }

            public DataColumn Number07Column {
                get { return this.columnNumber07; }
            }

            public DataColumn Number08Column {
                get { return this.columnNumber08; }
            }

            public DataColumn Number09Column {
                get { return this.columnNumber09; }
            }

            public DataColumn Number10Column {
                get { return this.columnNumber10; }
            }

            public DataColumn Date01Column {
                get { return this.columnDate01; }
            }

            public DataColumn Date02Column {
                get { return this.columnDate02; }
            }

            public DataColumn Date03Column {
                get { return this.columnDate03; }
            }

            public DataColumn Date04Column {
                get { return this.columnDate04; }
            }

            public DataColumn Date05Column {
                get { return this.columnDate05; }
            }

            public DataColumn Date06Column {
                get { return this.columnDate06; }
            }

            public DataColumn Date07Column {
                get { return this.columnDate07; }
            }

            public DataColumn Date08Column {
                get { return this.columnDate08; }
            }

            public DataColumn Date09Column {
                get { return this.columnDate09; }
            }

            public DataColumn Date10Column {
                get { return this.columnDate10; }
            }

            public DataColumn Date11Column {
                get { return this.columnDate11; }
            }

            public DataColumn Date12Column {
                get { return this.columnDate12; }
            }

            public DataColumn Date13Column {
                get { return this.columnDate13; }
            }

            public DataColumn Date14Column {
                get { return this.columnDate14; }
            }

            public DataColumn Date15Column {
                get { return this.columnDate15; }
            }

            public DataColumn Date16Column {
                get { return this.columnDate16; }
            }

            public DataColumn Date17Column {
                get { return this.columnDate17; }
            }

            public DataColumn Date18Column {
                get { return this.columnDate18; }
            }

            public DataColumn Date19Column {
                get { return this.columnDate19; }
            }

            public DataColumn Date20Column {
                get { return this.columnDate20; }
            }

            public DataColumn CheckBox01Column {
                get { return this.columnCheckBox01; }
            }

            public DataColumn CheckBox02Column {
                get { return this.columnCheckBox02; }
            }

            public DataColumn CheckBox03Column {
                get { return this.columnCheckBox03; }
            }

            public DataColumn CheckBox04Column {
                get { return this.columnCheckBox04; }
            }

            public DataColumn CheckBox05Column {
                get { return this.columnCheckBox05; }
            }

            public DataColumn CheckBox06Column {
                get { return this.columnCheckBox06; }
            }

            public DataColumn CheckBox07Column {
                get { return this.columnCheckBox07; }
            }

            public DataColumn CheckBox08Column {
                get { return this.columnCheckBox08; }
            }

            public DataColumn CheckBox09Column {
                get { return this.columnCheckBox09; }
            }

            public DataColumn CheckBox10Column {
                get { return this.columnCheckBox10; }
            }

            public DataColumn CheckBox11Column {
                get { return this.columnCheckBox11; }
            }

            public DataColumn CheckBox12Column {
                get { return this.columnCheckBox12; }
            }

            public DataColumn CheckBox13Column {
                get { return this.columnCheckBox13; }
            }

            public DataColumn CheckBox14Column {
                get { return this.columnCheckBox14; }
            }

            public DataColumn CheckBox15Column {
                get { return this.columnCheckBox15; }
            }

            public DataColumn CheckBox16Column {
                get { return this.columnCheckBox16; }
            }

            public DataColumn CheckBox17Column {
                get { return this.columnCheckBox17; }
            }

            public DataColumn CheckBox18Column {
                get { return this.columnCheckBox18; }
            }

            public DataColumn CheckBox19Column {
                get { return this.columnCheckBox19; }
            }

            public DataColumn CheckBox20Column {
                get { return this.columnCheckBox20; }
            }

            public DataColumn ShortChar01Column {
                get { return this.columnShortChar01; }
            }

            public DataColumn ShortChar02Column {
                get { return this.columnShortChar02; }
            }

            public DataColumn ShortChar03Column {
                get { return this.columnShortChar03; }
            }

            public DataColumn ShortChar04Column {
                get { return this.columnShortChar04; }
            }

            public DataColumn ShortChar05Column {
                get { return this.columnShortChar05; }
            }

            public DataColumn ShortChar06Column {
                get { return this.columnShortChar06; }
            }

            public DataColumn ShortChar07Column {
                get { return this.columnShortChar07; }
            }

            public DataColumn ShortChar08Column {
                get { return this.columnShortChar08; }
            }

            public DataColumn ShortChar09Column {
                get { return this.columnShortChar09; }
            }

            public DataColumn ShortChar10Column {
                get { return this.columnShortChar10; }
            }

            public DataColumn RowIdentColumn {
                get { return this.columnRowIdent; }
            }

            public DataColumn RowModColumn {
                get { return this.columnRowMod; }
            }

            public DataColumn DBRowIdentColumn {
                get { return this.columnDBRowIdent; }
            }

            public int Count {
                get { return this.Rows.Count; }
            }

            public MasterPackInfoRow this[int index] {
                get { return ((MasterPackInfoRow)(this.Rows[index])); }
            }

            public override DataTable Clone() {
                MasterPackInfoDataTable cln = ((MasterPackInfoDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new MasterPackInfoDataTable();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new MasterPackInfoRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(MasterPackInfoRow);
            }
        }

        public partial class MasterPackInfoRow : DataRow {

            private MasterPackInfoDataTable tableMasterPackInfo;

            internal MasterPackInfoRow(DataRowBuilder rb) : base(rb) {
                this.tableMasterPackInfo = ((MasterPackInfoDataTable)(this.Table));
            }

            public string EmailNotificationAddresses {
                get {
                    try {
                        return ((string)(this[this.tableMasterPackInfo.EmailNotificationAddressesColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'EmailNotificationAddresses' in table 'MasterPackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterPackInfo.EmailNotificationAddressesColumn] = value;
                }
            }

            public string FreightCarrier {
                get {
                    try {
                        return ((string)(this[this.tableMasterPackInfo.FreightCarrierColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'FreightCarrier' in table 'MasterPackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterPackInfo.FreightCarrierColumn] = value;
                }
            }

            public bool IsFreightCarrierNull() {
                return this.IsNull(this.tableMasterPackInfo.FreightCarrierColumn);
            }

            public decimal Height {
                get {
                    try {
                        return ((decimal)(this[this.tableMasterPackInfo.HeightColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'Height' in table 'MasterPackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterPackInfo.HeightColumn] = value;
                }
            }

            public bool IsHeightNull() {
                return this.IsNull(this.tableMasterPackInfo.HeightColumn);
            }

            public bool IntrntlShip {
                get {
                    try {
                        return ((bool)(this[this.tableMasterPackInfo.IntrntlShipColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'IntrntlShip' in table 'MasterPackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterPackInfo.IntrntlShipColumn] = value;
                }
            }

            public bool IsIntrntlShipNull() {
                return this.IsNull(this.tableMasterPackInfo.IntrntlShipColumn);
            }

            public decimal Length {
                get {
                    try {
                        return ((decimal)(this[this.tableMasterPackInfo.LengthColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'Length' in table 'MasterPackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterPackInfo.LengthColumn] = value;
                }
            }

            public bool IsLengthNull() {
                return this.IsNull(this.tableMasterPackInfo.LengthColumn);
            }

            public int PackID {
                get {
                    try {
                        return ((int)(this[this.tableMasterPackInfo.PackIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'PackID' in table 'MasterPackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterPackInfo.PackIDColumn] = value;
                }
            }

            public string PayAccount {
                get {
                    try {
                        return ((string)(this[this.tableMasterPackInfo.PayAccountColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'PayAccount' in table 'MasterPackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterPackInfo.PayAccountColumn] = value;
                }
            }

            public bool IsPayAccountNull() {
                return this.IsNull(this.tableMasterPackInfo.PayAccountColumn);
            }

            public bool IsPayBTCountryNull() {
                return this.IsNull(this.tableMasterPackInfo.PayBTCountryColumn);
            }

            public string PayFlag {
                get {
                    try {
                        return ((string)(this[this.tableMasterPackInfo.PayFlagColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'PayFlag' in table 'MasterPackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterPackInfo.PayFlagColumn] = value;
                }
            }

            public bool IsPayFlagNull() {
                return this.IsNull(this.tableMasterPackInfo.PayFlagColumn);
            }

            public string Reference1 {
                get {
                    try {
                        return ((string)(this[this.tableMasterPackInfo.Reference1Column]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'Reference1' in table 'MasterPackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterPackInfo.Reference1Column] = value;
                }
            }

            public bool IsReference1Null() {
                return this.IsNull(this.tableMasterPackInfo.Reference1Column);
            }

            public string Reference2 {
                get {
                    try {
                        return ((string)(this[this.tableMasterPackInfo.Reference2Column]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'Reference2' in table 'MasterPackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterPackInfo.Reference2Column] = value;
                }
            }

            public bool IsReference2Null() {
                return this.IsNull(this.tableMasterPackInfo.Reference2Column);
            }

            public string Reference3 {
                get {
                    try {
                        return ((string)(this[this.tableMasterPackInfo.Reference3Column]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'Reference3' in table 'MasterPackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterPackInfo.Reference3Column] = value;
                }
            }

            public bool IsReference3Null() {
                return this.IsNull(this.tableMasterPackInfo.Reference3Column);
            }

            public string Reference4 {
                get {
                    try {
                        return ((string)(this[this.tableMasterPackInfo.Reference4Column]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'Reference4' in table 'MasterPackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterPackInfo.Reference4Column] = value;
                }
            }

            public bool IsReference4Null() {
                return this.IsNull(this.tableMasterPackInfo.Reference4Column);
            }

            public string Reference5 {
                get {
                    try {
                        return ((string)(this[this.tableMasterPackInfo.Reference5Column]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'Reference5' in table 'MasterPackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterPackInfo.Reference5Column] = value;
                }
            }

            public bool IsReference5Null() {
                return this.IsNull(this.tableMasterPackInfo.Reference5Column);
            }

            public string ReferenceNotes {
                get {
                    try {
                        return ((string)(this[this.tableMasterPackInfo.ReferenceNotesColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'ReferenceNotes' in table 'MasterPackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterPackInfo.ReferenceNotesColumn] = value;
                }
            }

            public bool ResidentialDeliveryFlag {
                get {
                    try {
                        return ((bool)(this[this.tableMasterPackInfo.ResidentialDeliveryFlagColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'ResidentialDeliveryFlag' in table 'MasterPackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterPackInfo.ResidentialDeliveryFlagColumn] = value;
                }
            }

            public bool IsResidentialDeliveryFlagNull() {
                return this.IsNull(this.tableMasterPackInfo.ResidentialDeliveryFlagColumn);
            }

            public bool SaturdayDeliveryFlag {
                get {
                    try {
                        return ((bool)(this[this.tableMasterPackInfo.SaturdayDeliveryFlagColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'SaturdayDeliveryFlag' in table 'MasterPackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterPackInfo.SaturdayDeliveryFlagColumn] = value;
                }
            }

            public bool IsSaturdayDeliveryFlagNull() {
                return this.IsNull(this.tableMasterPackInfo.SaturdayDeliveryFlagColumn);
            }

            public System.DateTime ShipDate {
                get {
                    try {
                        return ((System.DateTime)(this[this.tableMasterPackInfo.ShipDateColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'ShipDate' in table 'MasterPackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterPackInfo.ShipDateColumn] = value;
                }
            }

            public bool IsShipDateNull() {
                return this.IsNull(this.tableMasterPackInfo.ShipDateColumn);
            }

            public string ShipToAddress {
                get {
                    try {
                        return ((string)(this[this.tableMasterPackInfo.ShipToAddressColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'ShipToAddress' in table 'MasterPackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterPackInfo.ShipToAddressColumn] = value;
                }
            }

            public bool IsShipToAddressNull() {
                return this.IsNull(this.tableMasterPackInfo.ShipToAddressColumn);
            }

            public string ShipToAddress2 {
                get {
                    try {
                        return ((string)(this[this.tableMasterPackInfo.ShipToAddress2Column]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'ShipToAddress2' in table 'MasterPackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterPackInfo.ShipToAddress2Column] = value;
                }
            }

            public bool IsShipToAddress2Null() {
                return this.IsNull(this.tableMasterPackInfo.ShipToAddress2Column);
            }

            public string ShipToAttention {
                get {
                    try {
                        return ((string)(this[this.tableMasterPackInfo.ShipToAttentionColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'ShipToAttention' in table 'MasterPackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterPackInfo.ShipToAttentionColumn] = value;
                }
            }

            public bool IsShipToAttentionNull() {
                return this.IsNull(this.tableMasterPackInfo.ShipToAttentionColumn);
            }

            public string ShipToCity {
                get {
                    try {
                        return ((string)(this[this.tableMasterPackInfo.ShipToCityColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'ShipToCity' in table 'MasterPackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterPackInfo.ShipToCityColumn] = value;
                }
            }

            public bool IsShipToCityNull() {
                return this.IsNull(this.tableMasterPackInfo.ShipToCityColumn);
            }

            public string ShipToCountry {
                get {
                    try {
                        return ((string)(this[this.tableMasterPackInfo.ShipToCountryColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'ShipToCountry' in table 'MasterPackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterPackInfo.ShipToCountryColumn] = value;
                }
            }

            public bool IsShipToCountryNull() {
                return this.IsNull(this.tableMasterPackInfo.ShipToCountryColumn);
            }

            public string ShipToName {
                get {
                    try {
                        return ((string)(this[this.tableMasterPackInfo.ShipToNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'ShipToName' in table 'MasterPackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterPackInfo.ShipToNameColumn] = value;
                }
            }

            public bool IsShipToNameNull() {
                return this.IsNull(this.tableMasterPackInfo.ShipToNameColumn);
            }

            public string ShipToPhone {
                get {
                    try {
                        return ((string)(this[this.tableMasterPackInfo.ShipToPhoneColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'ShipToPhone' in table 'MasterPackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterPackInfo.ShipToPhoneColumn] = value;
                }
            }

            public bool IsShipToPhoneNull() {
                return this.IsNull(this.tableMasterPackInfo.ShipToPhoneColumn);
            }

            public string ShipToPostalCode {
                get {
                    try {
                        return ((string)(this[this.tableMasterPackInfo.ShipToPostalCodeColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'ShipToPostalCode' in table 'MasterPackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterPackInfo.ShipToPostalCodeColumn] = value;
                }
            }

            public bool IsShipToPostalCodeNull() {
                return this.IsNull(this.tableMasterPackInfo.ShipToPostalCodeColumn);
            }

            public string ShipToRegion {
                get {
                    try {
                        return ((string)(this[this.tableMasterPackInfo.ShipToRegionColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'ShipToRegion' in table 'MasterPackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterPackInfo.ShipToRegionColumn] = value;
                }
            }

            public bool IsShipToRegionNull() {
                return this.IsNull(this.tableMasterPackInfo.ShipToRegionColumn);
            }

            public bool SignatureRequiredFlag {
                get {
                    try {
                        return ((bool)(this[this.tableMasterPackInfo.SignatureRequiredFlagColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'SignatureRequiredFlag' in table 'MasterPackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterPackInfo.SignatureRequiredFlagColumn] = value;
                }
            }

            public bool IsSignatureRequiredFlagNull() {
                return this.IsNull(this.tableMasterPackInfo.SignatureRequiredFlagColumn);
            }

            public string SoldToAddress {
                get {
                    try {
                        return ((string)(this[this.tableMasterPackInfo.SoldToAddressColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'SoldToAddress' in table 'MasterPackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterPackInfo.SoldToAddressColumn] = value;
                }
            }

            public bool IsSoldToAddressNull() {
                return this.IsNull(this.tableMasterPackInfo.SoldToAddressColumn);
            }

            public string SoldToAddress2 {
                get {
                    try {
                        return ((string)(this[this.tableMasterPackInfo.SoldToAddress2Column]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'SoldToAddress2' in table 'MasterPackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterPackInfo.SoldToAddress2Column] = value;
                }
            }

            public bool IsSoldToAddress2Null() {
                return this.IsNull(this.tableMasterPackInfo.SoldToAddress2Column);
            }

            public string SoldToCity {
                get {
                    try {
                        return ((string)(this[this.tableMasterPackInfo.SoldToCityColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'SoldToCity' in table 'MasterPackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterPackInfo.SoldToCityColumn] = value;
                }
            }

            public bool IsSoldToCityNull() {
                return this.IsNull(this.tableMasterPackInfo.SoldToCityColumn);
            }

            public string SoldToCountry {
                get {
                    try {
                        return ((string)(this[this.tableMasterPackInfo.SoldToCountryColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'SoldToCountry' in table 'MasterPackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterPackInfo.SoldToCountryColumn] = value;
                }
            }

            public bool IsSoldToCountryNull() {
                return this.IsNull(this.tableMasterPackInfo.SoldToCountryColumn);
            }

            public string SoldToName {
                get {
                    try {
                        return ((string)(this[this.tableMasterPackInfo.SoldToNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'SoldToName' in table 'MasterPackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterPackInfo.SoldToNameColumn] = value;
                }
            }

            public bool IsSoldToNameNull() {
                return this.IsNull(this.tableMasterPackInfo.SoldToNameColumn);
            }

            public string SoldToPostalCode {
                get {
                    try {
                        return ((string)(this[this.tableMasterPackInfo.SoldToPostalCodeColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'SoldToPostalCode' in table 'MasterPackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterPackInfo.SoldToPostalCodeColumn] = value;
                }
            }

            public bool IsSoldToPostalCodeNull() {
                return this.IsNull(this.tableMasterPackInfo.SoldToPostalCodeColumn);
            }

            public string SoldToRegion {
                get {
                    try {
                        return ((string)(this[this.tableMasterPackInfo.SoldToRegionColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'SoldToRegion' in table 'MasterPackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterPackInfo.SoldToRegionColumn] = value;
                }
            }

            public bool IsSoldToRegionNull() {
                return this.IsNull(this.tableMasterPackInfo.SoldToRegionColumn);
            }

            public decimal Weight {
                get {
                    try {
                        return ((decimal)(this[this.tableMasterPackInfo.WeightColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'Weight' in table 'MasterPackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterPackInfo.WeightColumn] = value;
                }
            }

            public bool IsWeightNull() {
                return this.IsNull(this.tableMasterPackInfo.WeightColumn);
            }

            public string WeightUOM {
                get {
                    try {
                        return ((string)(this[this.tableMasterPackInfo.WeightUOMColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'WeightUOM' in table 'MasterPackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterPackInfo.WeightUOMColumn] = value;
                }
            }

            public decimal Width {
                get {
                    try {
                        return ((decimal)(this[this.tableMasterPackInfo.WidthColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'Width' in table 'MasterPackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterPackInfo.WidthColumn] = value;
                }
            }

            public bool IsWidthNull() {
                return this.IsNull(this.tableMasterPackInfo.WidthColumn);
            }

            public string Company {
                get {
                    try {
                        return ((string)(this[this.tableMasterPackInfo.CompanyColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'Company' in table 'MasterPackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterPackInfo.CompanyColumn] = value;
                }
            }

            public string ShipToAddress3 {
                get {
                    try {
                        return ((string)(this[this.tableMasterPackInfo.ShipToAddress3Column]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'ShipToAddress3' in table 'MasterPackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterPackInfo.ShipToAddress3Column] = value;
                }
            }

            public bool IsShipToAddress3Null() {
                return this.IsNull(this.tableMasterPackInfo.ShipToAddress3Column);
            }

            public string SoldToAddress3 {
                get {
                    try {
                        return ((string)(this[this.tableMasterPackInfo.SoldToAddress3Column]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'SoldToAddress3' in table 'MasterPackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterPackInfo.SoldToAddress3Column] = value;
                }
            }

            public bool IsSoldToAddress3Null() {
                return this.IsNull(this.tableMasterPackInfo.SoldToAddress3Column);
            }

            public int DeliveryConf {
                get {
                    try {
                        return ((int)(this[this.tableMasterPackInfo.DeliveryConfColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'DeliveryConf' in table 'MasterPackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterPackInfo.DeliveryConfColumn] = value;
                }
            }

            public bool IsDeliveryConfNull() {
                return this.IsNull(this.tableMasterPackInfo.DeliveryConfColumn);
            }

            public string PkgCode {
                get {
                    try {
                        return ((string)(this[this.tableMasterPackInfo.PkgCodeColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'PkgCode' in table 'MasterPackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterPackInfo.PkgCodeColumn] = value;
                }
            }

            public bool IsPkgCodeNull() {
                return this.IsNull(this.tableMasterPackInfo.PkgCodeColumn);
            }

            public string ManifestType {
                get {
                    try {
                        return ((string)(this[this.tableMasterPackInfo.ManifestTypeColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'ManifestType' in table 'MasterPackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterPackInfo.ManifestTypeColumn] = value;
                }
            }
        }

        public partial class PackInfoDataTable : TypedTableBase<PackInfoRow> {

            private DataColumn columnAddFreightToAmountFlag;
            private DataColumn columnAODFlag;
            private DataColumn columnAutoPODflag;
            private DataColumn columnCertOfOrigin;
            private DataColumn columnCommercialInvoice;
            private DataColumn columnContentValue;
            private DataColumn columnContentValueCurrencyUOM;
            private DataColumn columnConZip;
            private DataColumn columnDeclaredValue;
            private DataColumn columnDeclaredValueCurrencyUOM;
            private DataColumn columnDeclaredValueFlag;
            private DataColumn columnDocumentsOnlyFlag;
            private DataColumn columnEmailNotificationAddresses;
            private DataColumn columnEmailNotificationFlag;
            private DataColumn columnFFCity;
            private DataColumn columnFFCompName;
            private DataColumn columnFFContact;
            private DataColumn columnFFCountry;
            private DataColumn columnFFID;
            private DataColumn columnFFPhoneNum;
            private DataColumn columnFFAddress1;
            private DataColumn columnFFAddress2;
            private DataColumn columnFFState;
            private DataColumn columnFFZip;
            private DataColumn columnFreightCarrier;
            private DataColumn columnFreightType;
            private DataColumn columnGroundCollectionTypeCode;
            private DataColumn columnHandlingCharge;
            private DataColumn columnHandlingChargeCurrencyUOM;
            private DataColumn columnHandlingChargeFlag;
            private DataColumn columnHazardousShipment;
            private DataColumn columnHeightUOM;
            private DataColumn columnHomeDeliveryDate;
            private DataColumn columnHomeDeliveryFlag;
            private DataColumn columnHomeDeliveryInstr;
            private DataColumn columnHomeDeliveryPhone;
            private DataColumn columnIntrntlShip;
            private DataColumn columnLength;
            private DataColumn columnLengthUOM;
            private DataColumn columnLetterOfInstr;
            private DataColumn columnMoneyOrderAmount;
            private DataColumn columnMoneyOrderAmountCurrUOM;
            private DataColumn columnMoneyOrderRequiredFlag;
            private DataColumn columnPackID;
            private DataColumn columnPayAccount;
            private DataColumn columnPayBTCity;
            private DataColumn columnPayBTCountry;
            private DataColumn columnPayBTAddress1;
            private DataColumn columnPayBTAddress2;
            private DataColumn columnPayBTState;
            private DataColumn columnPayFlag;
            private DataColumn columnPriorityAlertFlag;
            private DataColumn columnReference1;
            private DataColumn columnReference2;
            private DataColumn columnReference3;
            private DataColumn columnReference4;
            private DataColumn columnReference5;
            private DataColumn columnReferenceNotes;
            private DataColumn columnReleaseAuthNumber;
            private DataColumn columnReleaseOnFileFlag;
            private DataColumn columnResidentialDeliveryFlag;
            private DataColumn columnSaturdayDeliveryFlag;
            private DataColumn columnSaturdayPickupFlag;
            private DataColumn columnSequenceNum;
            private DataColumn columnServiceSaturdayDeliveryFlag;
            private DataColumn columnServiceSaturdayPickupFlag;
            private DataColumn columnShipDate;
            private DataColumn columnShipExprtDeclartn;
            private DataColumn columnShipToAddress;
            private DataColumn columnShipToAddress2;
            private DataColumn columnShipToAttention;
            private DataColumn columnShipToCity;
            private DataColumn columnShipToCountry;
            private DataColumn columnShipToFax;
            private DataColumn columnShipToID;
            private DataColumn columnShipToName;
            private DataColumn columnShipToPhone;
            private DataColumn columnShipToPostalCode;
            private DataColumn columnShipToRegion;
            private DataColumn columnShipToTerritory;
            private DataColumn columnSignatureRequiredFlag;
            private DataColumn columnSoldToAddress;
            private DataColumn columnSoldToAddress2;
            private DataColumn columnSoldToAttention;
            private DataColumn columnSoldToCity;
            private DataColumn columnSoldToCountry;
            private DataColumn columnSoldToFax;
            private DataColumn columnSoldToID;
            private DataColumn columnSoldToName;
            private DataColumn columnSoldToPhone;
            private DataColumn columnSoldToPostalCode;
            private DataColumn columnSoldToRegion;
            private DataColumn columnSoldToTerritory;
            private DataColumn columnStationID;
            private DataColumn columnTemplateCode;
            private DataColumn columnVerbalConfirmationFlag;
            private DataColumn columnWeight;
            private DataColumn columnWeightUOM;
            private DataColumn columnWidth;
            private DataColumn columnWidthUOM;
            private DataColumn columnOrderList;
            private DataColumn columnUserEntryID;
            private DataColumn columnPayBTZip;
            private DataColumn columnHeight;
            private DataColumn columnCompany;
            private DataColumn columnShipmentType;
            private DataColumn columnSoldToAddress3;
            private DataColumn columnShipToAddress3;
            private DataColumn columnDeliveryConf;
            private DataColumn columnAddlHdlgFlag;
            private DataColumn columnFFAddress3;
            private DataColumn columnPayBTPhone;
            private DataColumn columnPayBTAddress3;
            private DataColumn columnNonStdPkg;
            private DataColumn columnPkgCode;
            private DataColumn columnCaseNum;
            private DataColumn columnMasterpackPackID;
            private DataColumn columnCharacter01;
            private DataColumn columnCharacter02;
            private DataColumn columnCharacter03;
            private DataColumn columnCharacter04;
            private DataColumn columnCharacter05;
            private DataColumn columnCharacter06;
            private DataColumn columnCharacter07;
            private DataColumn columnCharacter08;
            private DataColumn columnCharacter09;
            private DataColumn columnCharacter10;
            private DataColumn columnNumber01;
            private DataColumn columnNumber02;
            private DataColumn columnNumber03;
            private DataColumn columnNumber04;
            private DataColumn columnNumber05;
            private DataColumn columnNumber06;
            private DataColumn columnNumber07;
            private DataColumn columnNumber08;
            private DataColumn columnNumber09;
            private DataColumn columnNumber10;
            private DataColumn columnNumber11;
            private DataColumn columnNumber12;
            private DataColumn columnNumber13;
            private DataColumn columnNumber14;
            private DataColumn columnNumber15;
            private DataColumn columnNumber16;
            private DataColumn columnNumber17;
            private DataColumn columnNumber18;
            private DataColumn columnNumber19;
            private DataColumn columnNumber20;
            private DataColumn columnDate01;
            private DataColumn columnDate02;
            private DataColumn columnDate03;
            private DataColumn columnDate04;
            private DataColumn columnDate05;
            private DataColumn columnDate06;
            private DataColumn columnDate07;
            private DataColumn columnDate08;
            private DataColumn columnDate09;
            private DataColumn columnDate10;
            private DataColumn columnDate11;
            private DataColumn columnDate12;
            private DataColumn columnDate13;
            private DataColumn columnDate14;
            private DataColumn columnDate15;
            private DataColumn columnDate16;
            private DataColumn columnDate17;
            private DataColumn columnDate18;
            private DataColumn columnDate19;
            private DataColumn columnDate20;
            private DataColumn columnCheckBox01;
            private DataColumn columnCheckBox02;
            private DataColumn columnCheckBox03;
            private DataColumn columnCheckBox04;
            private DataColumn columnCheckBox05;
            private DataColumn columnCheckBox06;
            private DataColumn columnCheckBox07;
            private DataColumn columnCheckBox08;
            private DataColumn columnCheckBox09;
            private DataColumn columnCheckBox10;
            private DataColumn columnCheckBox11;
            private DataColumn columnCheckBox12;
            private DataColumn columnCheckBox13;
            private DataColumn columnCheckBox14;
            private DataColumn columnCheckBox15;
            private DataColumn columnCheckBox16;
            private DataColumn columnCheckBox17;
            private DataColumn columnCheckBox18;
            private DataColumn columnCheckBox19;
            private DataColumn columnCheckBox20;
            private DataColumn columnShortChar01;
            private DataColumn columnShortChar02;
            private DataColumn columnShortChar03;
            private DataColumn columnShortChar04;
            private DataColumn columnShortChar05;
            private DataColumn columnShortChar06;
            private DataColumn columnShortChar07;
            private DataColumn columnShortChar08;
            private DataColumn columnShortChar09;
            private DataColumn columnShortChar10;
            private DataColumn columnRowIdent;
            private DataColumn columnRowMod;
            private DataColumn columnDBRowIdent;

            public PackInfoDataTable() {
                this.TableName = "PackInfo";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public DataColumn AddFreightToAmountFlagColumn {
                get { return this.columnAddFreightToAmountFlag; }
            }

            public DataColumn AODFlagColumn {
                get { return this.columnAODFlag; }
            }

            public DataColumn AutoPODflagColumn {
                get { return this.columnAutoPODflag; }
            }

            public DataColumn EmailNotificationAddressesColumn {
                get { return this.columnEmailNotificationAddresses; }
            }

            public DataColumn FreightCarrierColumn {
                get { return this.columnFreightCarrier; }
            }

            public DataColumn IntrntlShipColumn {
                get { return this.columnIntrntlShip; }
            }

            public DataColumn LengthColumn {
                get { return this.columnLength; }
            }

            public DataColumn PackIDColumn {
                get { return this.columnPackID; }
            }

            public DataColumn PayAccountColumn {
                get { return this.columnPayAccount; }
            }

            public DataColumn PayBTCountryColumn {
                get { return this.columnPayBTCountry; }
            }

            public DataColumn PayFlagColumn {
                get { return this.columnPayFlag; }
            }

            public DataColumn Reference1Column {
                get { return this.columnReference1; }
            }

            public DataColumn Reference2Column {
                get { return this.columnReference2; }
            }

            public DataColumn Reference3Column {
                get { return this.columnReference3; }
            }

            public DataColumn Reference4Column {
                get { return this.columnReference4; }
            }

            public DataColumn Reference5Column {
                get { return this.columnReference5; }
            }

            public DataColumn ReferenceNotesColumn {
                get { return this.columnReferenceNotes; }
            }

            public DataColumn ResidentialDeliveryFlagColumn {
                get { return this.columnResidentialDeliveryFlag; }
            }

            public DataColumn SaturdayDeliveryFlagColumn {
                get { return this.columnSaturdayDeliveryFlag; }
            }

            public DataColumn ShipDateColumn {
                get { return this.columnShipDate; }
            }

            public DataColumn ShipToAddressColumn {
                get { return this.columnShipToAddress; }
            }

            public DataColumn ShipToAddress2Column {
                get { return this.columnShipToAddress2; }
            }

            public DataColumn ShipToAttentionColumn {
                get { return this.columnShipToAttention; }
            }

            public DataColumn ShipToCityColumn {
                get { return this.columnShipToCity; }
            }

            public DataColumn ShipToCountryColumn {
                get { return this.columnShipToCountry; }
            }

            public DataColumn ShipToNameColumn {
                get { return this.columnShipToName; }
            }

            public DataColumn ShipToPhoneColumn {
                get { return this.columnShipToPhone; }
            }

            public DataColumn ShipToPostalCodeColumn {
                get { return this.columnShipToPostalCode; }
            }

            public DataColumn ShipToRegionColumn {
                get { return this.columnShipToRegion; }
            }

            public DataColumn SignatureRequiredFlagColumn {
                get { return this.columnSignatureRequiredFlag; }
            }

            public DataColumn SoldToAddressColumn {
                get { return this.columnSoldToAddress; }
            }

            public DataColumn SoldToAddress2Column {
                get { return this.columnSoldToAddress2; }
            }

            public DataColumn SoldToCityColumn {
                get { return this.columnSoldToCity; }
            }

            public DataColumn SoldToCountryColumn {
                get { return this.columnSoldToCountry; }
            }

            public DataColumn SoldToNameColumn {
                get { return this.columnSoldToName; }
            }

            public DataColumn SoldToPostalCodeColumn {
                get { return this.columnSoldToPostalCode; }
            }

            public DataColumn SoldToRegionColumn {
                get { return this.columnSoldToRegion; }
            }

            public DataColumn WeightColumn {
                get { return this.columnWeight; }
            }

            public DataColumn WeightUOMColumn {
                get { return this.columnWeightUOM; }
            }

            public DataColumn WidthColumn {
                get { return this.columnWidth; }
            }

            public DataColumn HeightColumn {
                get { return this.columnHeight; }
            }

            public DataColumn CompanyColumn {
                get { return this.columnCompany; }
            }

            public DataColumn SoldToAddress3Column {
                get { return this.columnSoldToAddress3; }
            }

            public DataColumn ShipToAddress3Column {
                get { return this.columnShipToAddress3; }
            }

            public DataColumn DeliveryConfColumn {
                get { return this.columnDeliveryConf; }
            }

            public DataColumn PkgCodeColumn {
                get { return this.columnPkgCode; }
            }

            public DataColumn MasterpackPackIDColumn {
                get { return this.columnMasterpackPackID; }
            }

            public DataColumn Character01Column {
                get { return this.columnCharacter01; }
            }

            public DataColumn Character02Column {
                get { return this.columnCharacter02; }
            }

            public DataColumn Character03Column {
                get { return this.columnCharacter03; }
            }

            public DataColumn Character04Column {
                get { return this.columnCharacter04; }
            }

            public DataColumn Character05Column {
                get { return this.columnCharacter05; }
            }

            public DataColumn Character06Column {
                get { return this.columnCharacter06; }
            }

            public DataColumn Character07Column {
                get { return this.columnCharacter07; }
            }

            public DataColumn Character08Column {
                get { return this.columnCharacter08; }
            }

            public DataColumn Character09Column {
                get { return this.columnCharacter09; }
            }

            public DataColumn Character10Column {
                get { return this.columnCharacter10; }
            }

            public DataColumn Number01Column {
                get { return this.columnNumber01; }
            }

            public DataColumn Number02Column {
                get { return this.columnNumber02; }
            }

            public DataColumn Number03Column {
                get { return this.columnNumber03; }
            }

            public DataColumn Number04Column {
                get { return this.columnNumber04; }
            }

            public DataColumn Number05Column {
                get { return this.columnNumber05; }
            }

            public DataColumn Number06Column {
                get { return this.columnNumber06; }
            }

            public DataColumn Number07Column {
                get { return this.columnNumber07; }
            }

            public DataColumn Number08Column {
                get { return this.columnNumber08; }
            }

            public DataColumn Number09Column {
                get { return this.columnNumber09; }
            }

            public DataColumn Number10Column {
                get { return this.columnNumber10; }
            }

            public DataColumn Date01Column {
                get { return this.columnDate01; }
            }

            public DataColumn Date02Column {
                get { return this.columnDate02; }
            }

            public DataColumn Date03Column {
                get { return this.columnDate03; }
            }

            public DataColumn Date04Column {
                get { return this.columnDate04; }
            }

            public DataColumn Date05Column {
                get { return this.columnDate05; }
            }

            public DataColumn Date06Column {
                get { return this.columnDate06; }
            }

            public DataColumn Date07Column {
                get { return this.columnDate07; }
            }

            public DataColumn Date08Column {
                get { return this.columnDate08; }
            }

            public DataColumn Date09Column {
                get { return this.columnDate09; }
            }

            public DataColumn Date10Column {
                get { return this.columnDate10; }
            }

            public DataColumn Date11Column {
                get { return this.columnDate11; }
            }

            public DataColumn Date12Column {
                get { return this.columnDate12; }
            }

            public DataColumn Date13Column {
                get { return this.columnDate13; }
            }

            public DataColumn Date14Column {
                get { return this.columnDate14; }
            }

            public DataColumn Date15Column {
                get { return this.columnDate15; }
            }

            public DataColumn Date16Column {
                get { return this.columnDate16; }
            }

            public DataColumn Date17Column {
                get { return this.columnDate17; }
            }

            public DataColumn Date18Column {
                get { return this.columnDate18; }
            }

            public DataColumn Date19Column {
                get { return this.columnDate19; }
            }

            public DataColumn Date20Column {
                get { return this.columnDate20; }
            }

            public DataColumn CheckBox01Column {
                get { return this.columnCheckBox01; }
            }

            public DataColumn CheckBox02Column {
                get { return this.columnCheckBox02; }
            }

            public DataColumn CheckBox03Column {
                get { return this.columnCheckBox03; }
            }

            public DataColumn CheckBox04Column {
                get { return this.columnCheckBox04; }
            }

            public DataColumn CheckBox05Column {
                get { return this.columnCheckBox05; }
            }

            public DataColumn CheckBox06Column {
                get { return this.columnCheckBox06; }
            }

            public DataColumn CheckBox07Column {
                get { return this.columnCheckBox07; }
            }

            public DataColumn CheckBox08Column {
                get { return this.columnCheckBox08; }
            }

            public DataColumn CheckBox09Column {
                get { return this.columnCheckBox09; }
            }

            public DataColumn CheckBox10Column {
                get { return this.columnCheckBox10; }
            }

            public DataColumn CheckBox11Column {
                get { return this.columnCheckBox11; }
            }

            public DataColumn CheckBox12Column {
                get { return this.columnCheckBox12; }
            }

            public DataColumn CheckBox13Column {
                get { return this.columnCheckBox13; }
            }

            public DataColumn CheckBox14Column {
                get { return this.columnCheckBox14; }
            }

            public DataColumn CheckBox15Column {
                get { return this.columnCheckBox15; }
            }

            public DataColumn CheckBox16Column {
                get { return this.columnCheckBox16; }
            }

            public DataColumn CheckBox17Column {
                get { return this.columnCheckBox17; }
            }

            public DataColumn CheckBox18Column {
                get { return this.columnCheckBox18; }
            }

            public DataColumn CheckBox19Column {
                get { return this.columnCheckBox19; }
            }

            public DataColumn CheckBox20Column {
                get { return this.columnCheckBox20; }
            }

            public DataColumn ShortChar01Column {
                get { return this.columnShortChar01; }
            }

            public DataColumn ShortChar02Column {
                get { return this.columnShortChar02; }
            }

            public DataColumn ShortChar03Column {
                get { return this.columnShortChar03; }
            }

            public DataColumn ShortChar04Column {
                get { return this.columnShortChar04; }
            }

            public DataColumn ShortChar05Column {
                get { return this.columnShortChar05; }
            }

            public DataColumn ShortChar06Column {
                get { return this.columnShortChar06; }
            }

            public DataColumn ShortChar07Column {
                get { return this.columnShortChar07; }
            }

            public DataColumn ShortChar08Column {
                get { return this.columnShortChar08; }
            }

            public DataColumn ShortChar09Column {
                get { return this.columnShortChar09; }
            }

            public DataColumn ShortChar10Column {
                get { return this.columnShortChar10; }
            }

            public DataColumn RowIdentColumn {
                get { return this.columnRowIdent; }
            }

            public DataColumn RowModColumn {
                get { return this.columnRowMod; }
            }

            public DataColumn DBRowIdentColumn {
                get { return this.columnDBRowIdent; }
            }

            public int Count {
                get { return this.Rows.Count; }
            }

            public PackInfoRow this[int index] {
                get { return ((PackInfoRow)(this.Rows[index])); }
            }

            public override DataTable Clone() {
                PackInfoDataTable cln = ((PackInfoDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new PackInfoDataTable();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new PackInfoRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(PackInfoRow);
            }
        }

        public partial class PackInfoRow : DataRow {

            private PackInfoDataTable tablePackInfo;

            internal PackInfoRow(DataRowBuilder rb) : base(rb) {
                this.tablePackInfo = ((PackInfoDataTable)(this.Table));
            }

            public string EmailNotificationAddresses {
                get {
                    try {
                        return ((string)(this[this.tablePackInfo.EmailNotificationAddressesColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'EmailNotificationAddresses' in table 'PackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.EmailNotificationAddressesColumn] = value;
                }
            }

            public string FreightCarrier {
                get {
                    try {
                        return ((string)(this[this.tablePackInfo.FreightCarrierColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'FreightCarrier' in table 'PackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.FreightCarrierColumn] = value;
                }
            }

            public bool IsFreightCarrierNull() {
                return this.IsNull(this.tablePackInfo.FreightCarrierColumn);
            }

            public bool IntrntlShip {
                get {
                    try {
                        return ((bool)(this[this.tablePackInfo.IntrntlShipColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'IntrntlShip' in table 'PackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.IntrntlShipColumn] = value;
                }
            }

            public bool IsIntrntlShipNull() {
                return this.IsNull(this.tablePackInfo.IntrntlShipColumn);
            }

            public decimal Length {
                get {
                    try {
                        return ((decimal)(this[this.tablePackInfo.LengthColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'Length' in table 'PackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.LengthColumn] = value;
                }
            }

            public bool IsLengthNull() {
                return this.IsNull(this.tablePackInfo.LengthColumn);
            }

            public int PackID {
                get {
                    try {
                        return ((int)(this[this.tablePackInfo.PackIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'PackID' in table 'PackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.PackIDColumn] = value;
                }
            }

            public string PayAccount {
                get {
                    try {
                        return ((string)(this[this.tablePackInfo.PayAccountColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'PayAccount' in table 'PackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.PayAccountColumn] = value;
                }
            }

            public bool IsPayAccountNull() {
                return this.IsNull(this.tablePackInfo.PayAccountColumn);
            }

            public bool IsPayBTCountryNull() {
                return this.IsNull(this.tablePackInfo.PayBTCountryColumn);
            }

            public string PayFlag {
                get {
                    try {
                        return ((string)(this[this.tablePackInfo.PayFlagColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'PayFlag' in table 'PackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.PayFlagColumn] = value;
                }
            }

            public bool IsPayFlagNull() {
                return this.IsNull(this.tablePackInfo.PayFlagColumn);
            }

            public string Reference1 {
                get {
                    try {
                        return ((string)(this[this.tablePackInfo.Reference1Column]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'Reference1' in table 'PackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.Reference1Column] = value;
                }
            }

            public bool IsReference1Null() {
                return this.IsNull(this.tablePackInfo.Reference1Column);
            }

            public string Reference2 {
                get {
                    try {
                        return ((string)(this[this.tablePackInfo.Reference2Column]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'Reference2' in table 'PackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.Reference2Column] = value;
                }
            }

            public bool IsReference2Null() {
                return this.IsNull(this.tablePackInfo.Reference2Column);
            }

            public string Reference3 {
                get {
                    try {
                        return ((string)(this[this.tablePackInfo.Reference3Column]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'Reference3' in table 'PackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.Reference3Column] = value;
                }
            }

            public bool IsReference3Null() {
                return this.IsNull(this.tablePackInfo.Reference3Column);
            }

            public string Reference4 {
                get {
                    try {
                        return ((string)(this[this.tablePackInfo.Reference4Column]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'Reference4' in table 'PackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.Reference4Column] = value;
                }
            }

            public bool IsReference4Null() {
                return this.IsNull(this.tablePackInfo.Reference4Column);
            }

            public string Reference5 {
                get {
                    try {
                        return ((string)(this[this.tablePackInfo.Reference5Column]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'Reference5' in table 'PackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.Reference5Column] = value;
                }
            }

            public bool IsReference5Null() {
                return this.IsNull(this.tablePackInfo.Reference5Column);
            }

            public string ReferenceNotes {
                get {
                    try {
                        return ((string)(this[this.tablePackInfo.ReferenceNotesColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'ReferenceNotes' in table 'PackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.ReferenceNotesColumn] = value;
                }
            }

            public bool ResidentialDeliveryFlag {
                get {
                    try {
                        return ((bool)(this[this.tablePackInfo.ResidentialDeliveryFlagColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'ResidentialDeliveryFlag' in table 'PackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.ResidentialDeliveryFlagColumn] = value;
                }
            }

            public bool IsResidentialDeliveryFlagNull() {
                return this.IsNull(this.tablePackInfo.ResidentialDeliveryFlagColumn);
            }

            public bool SaturdayDeliveryFlag {
                get {
                    try {
                        return ((bool)(this[this.tablePackInfo.SaturdayDeliveryFlagColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'SaturdayDeliveryFlag' in table 'PackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.SaturdayDeliveryFlagColumn] = value;
                }
            }

            public bool IsSaturdayDeliveryFlagNull() {
                return this.IsNull(this.tablePackInfo.SaturdayDeliveryFlagColumn);
            }

            public System.DateTime ShipDate {
                get {
                    try {
                        return ((System.DateTime)(this[this.tablePackInfo.ShipDateColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'ShipDate' in table 'PackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.ShipDateColumn] = value;
                }
            }

            public bool IsShipDateNull() {
                return this.IsNull(this.tablePackInfo.ShipDateColumn);
            }

            public string ShipToAddress {
                get {
                    try {
                        return ((string)(this[this.tablePackInfo.ShipToAddressColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'ShipToAddress' in table 'PackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.ShipToAddressColumn] = value;
                }
            }

            public bool IsShipToAddressNull() {
                return this.IsNull(this.tablePackInfo.ShipToAddressColumn);
            }

            public string ShipToAddress2 {
                get {
                    try {
                        return ((string)(this[this.tablePackInfo.ShipToAddress2Column]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'ShipToAddress2' in table 'PackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.ShipToAddress2Column] = value;
                }
            }

            public bool IsShipToAddress2Null() {
                return this.IsNull(this.tablePackInfo.ShipToAddress2Column);
            }

            public string ShipToAttention {
                get {
                    try {
                        return ((string)(this[this.tablePackInfo.ShipToAttentionColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'ShipToAttention' in table 'PackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.ShipToAttentionColumn] = value;
                }
            }

            public bool IsShipToAttentionNull() {
                return this.IsNull(this.tablePackInfo.ShipToAttentionColumn);
            }

            public string ShipToCity {
                get {
                    try {
                        return ((string)(this[this.tablePackInfo.ShipToCityColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'ShipToCity' in table 'PackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.ShipToCityColumn] = value;
                }
            }

            public bool IsShipToCityNull() {
                return this.IsNull(this.tablePackInfo.ShipToCityColumn);
            }

            public string ShipToCountry {
                get {
                    try {
                        return ((string)(this[this.tablePackInfo.ShipToCountryColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'ShipToCountry' in table 'PackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.ShipToCountryColumn] = value;
                }
            }

            public bool IsShipToCountryNull() {
                return this.IsNull(this.tablePackInfo.ShipToCountryColumn);
            }

            public string ShipToName {
                get {
                    try {
                        return ((string)(this[this.tablePackInfo.ShipToNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'ShipToName' in table 'PackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.ShipToNameColumn] = value;
                }
            }

            public bool IsShipToNameNull() {
                return this.IsNull(this.tablePackInfo.ShipToNameColumn);
            }

            public string ShipToPhone {
                get {
                    try {
                        return ((string)(this[this.tablePackInfo.ShipToPhoneColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'ShipToPhone' in table 'PackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.ShipToPhoneColumn] = value;
                }
            }

            public bool IsShipToPhoneNull() {
                return this.IsNull(this.tablePackInfo.ShipToPhoneColumn);
            }

            public string ShipToPostalCode {
                get {
                    try {
                        return ((string)(this[this.tablePackInfo.ShipToPostalCodeColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'ShipToPostalCode' in table 'PackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.ShipToPostalCodeColumn] = value;
                }
            }

            public bool IsShipToPostalCodeNull() {
                return this.IsNull(this.tablePackInfo.ShipToPostalCodeColumn);
            }

            public string ShipToRegion {
                get {
                    try {
                        return ((string)(this[this.tablePackInfo.ShipToRegionColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'ShipToRegion' in table 'PackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.ShipToRegionColumn] = value;
                }
            }

            public bool IsShipToRegionNull() {
                return this.IsNull(this.tablePackInfo.ShipToRegionColumn);
            }

            public bool SignatureRequiredFlag {
                get {
                    try {
                        return ((bool)(this[this.tablePackInfo.SignatureRequiredFlagColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'SignatureRequiredFlag' in table 'PackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.SignatureRequiredFlagColumn] = value;
                }
            }

            public bool IsSignatureRequiredFlagNull() {
                return this.IsNull(this.tablePackInfo.SignatureRequiredFlagColumn);
            }

            public string SoldToAddress {
                get {
                    try {
                        return ((string)(this[this.tablePackInfo.SoldToAddressColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'SoldToAddress' in table 'PackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.SoldToAddressColumn] = value;
                }
            }

            public bool IsSoldToAddressNull() {
                return this.IsNull(this.tablePackInfo.SoldToAddressColumn);
            }

            public string SoldToAddress2 {
                get {
                    try {
                        return ((string)(this[this.tablePackInfo.SoldToAddress2Column]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'SoldToAddress2' in table 'PackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.SoldToAddress2Column] = value;
                }
            }

            public bool IsSoldToAddress2Null() {
                return this.IsNull(this.tablePackInfo.SoldToAddress2Column);
            }

            public string SoldToCity {
                get {
                    try {
                        return ((string)(this[this.tablePackInfo.SoldToCityColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'SoldToCity' in table 'PackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.SoldToCityColumn] = value;
                }
            }

            public bool IsSoldToCityNull() {
                return this.IsNull(this.tablePackInfo.SoldToCityColumn);
            }

            public string SoldToCountry {
                get {
                    try {
                        return ((string)(this[this.tablePackInfo.SoldToCountryColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'SoldToCountry' in table 'PackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.SoldToCountryColumn] = value;
                }
            }

            public bool IsSoldToCountryNull() {
                return this.IsNull(this.tablePackInfo.SoldToCountryColumn);
            }

            public string SoldToName {
                get {
                    try {
                        return ((string)(this[this.tablePackInfo.SoldToNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'SoldToName' in table 'PackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.SoldToNameColumn] = value;
                }
            }

            public bool IsSoldToNameNull() {
                return this.IsNull(this.tablePackInfo.SoldToNameColumn);
            }

            public string SoldToPostalCode {
                get {
                    try {
                        return ((string)(this[this.tablePackInfo.SoldToPostalCodeColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'SoldToPostalCode' in table 'PackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.SoldToPostalCodeColumn] = value;
                }
            }

            public bool IsSoldToPostalCodeNull() {
                return this.IsNull(this.tablePackInfo.SoldToPostalCodeColumn);
            }

            public string SoldToRegion {
                get {
                    try {
                        return ((string)(this[this.tablePackInfo.SoldToRegionColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'SoldToRegion' in table 'PackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.SoldToRegionColumn] = value;
                }
            }

            public bool IsSoldToRegionNull() {
                return this.IsNull(this.tablePackInfo.SoldToRegionColumn);
            }

            public decimal Weight {
                get {
                    try {
                        return ((decimal)(this[this.tablePackInfo.WeightColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'Weight' in table 'PackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.WeightColumn] = value;
                }
            }

            public bool IsWeightNull() {
                return this.IsNull(this.tablePackInfo.WeightColumn);
            }

            public string WeightUOM {
                get {
                    try {
                        return ((string)(this[this.tablePackInfo.WeightUOMColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'WeightUOM' in table 'PackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.WeightUOMColumn] = value;
                }
            }

            public decimal Width {
                get {
                    try {
                        return ((decimal)(this[this.tablePackInfo.WidthColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'Width' in table 'PackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.WidthColumn] = value;
                }
            }

            public bool IsWidthNull() {
                return this.IsNull(this.tablePackInfo.WidthColumn);
            }

            public decimal Height {
                get {
                    try {
                        return ((decimal)(this[this.tablePackInfo.HeightColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'Height' in table 'PackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.HeightColumn] = value;
                }
            }

            public bool IsHeightNull() {
                return this.IsNull(this.tablePackInfo.HeightColumn);
            }

            public string Company {
                get {
                    try {
                        return ((string)(this[this.tablePackInfo.CompanyColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'Company' in table 'PackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.CompanyColumn] = value;
                }
            }

            public string SoldToAddress3 {
                get {
                    try {
                        return ((string)(this[this.tablePackInfo.SoldToAddress3Column]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'SoldToAddress3' in table 'PackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.SoldToAddress3Column] = value;
                }
            }

            public bool IsSoldToAddress3Null() {
                return this.IsNull(this.tablePackInfo.SoldToAddress3Column);
            }

            public string ShipToAddress3 {
                get {
                    try {
                        return ((string)(this[this.tablePackInfo.ShipToAddress3Column]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'ShipToAddress3' in table 'PackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.ShipToAddress3Column] = value;
                }
            }

            public bool IsShipToAddress3Null() {
                return this.IsNull(this.tablePackInfo.ShipToAddress3Column);
            }

            public int DeliveryConf {
                get {
                    try {
                        return ((int)(this[this.tablePackInfo.DeliveryConfColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'DeliveryConf' in table 'PackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.DeliveryConfColumn] = value;
                }
            }

            public bool IsDeliveryConfNull() {
                return this.IsNull(this.tablePackInfo.DeliveryConfColumn);
            }

            public string PkgCode {
                get {
                    try {
                        return ((string)(this[this.tablePackInfo.PkgCodeColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'PkgCode' in table 'PackInfo' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePackInfo.PkgCodeColumn] = value;
                }
            }

            public bool IsPkgCodeNull() {
                return this.IsNull(this.tablePackInfo.PkgCodeColumn);
            }
        }

        public partial class OrderLineDataTable : TypedTableBase<OrderLineRow> {

            private DataColumn columnCompany;
            private DataColumn columnMasterpackPackID;
            private DataColumn columnPackID;
            private DataColumn columnOrderNum;
            private DataColumn columnOrderRelNum;
            private DataColumn columnUnitPrice;
            private DataColumn columnQTYShipUOM;
            private DataColumn columnKit;
            private DataColumn columnKitPrintCompPack;
            private DataColumn columnKitPrintCompCust;
            private DataColumn columnAESExp;
            private DataColumn columnECNNumber;
            private DataColumn columnExpLicType;
            private DataColumn columnExpLicNumber;
            private DataColumn columnHazClass;
            private DataColumn columnHazGvrnmtID;
            private DataColumn columnHazItem;
            private DataColumn columnHazPackInstr;
            private DataColumn columnHazSub;
            private DataColumn columnHazTechName;
            private DataColumn columnHTS;
            private DataColumn columnNAFTAOrigCountry;
            private DataColumn columnNAFTAPref;
            private DataColumn columnNAFTAProd;
            private DataColumn columnOrigCountry;
            private DataColumn columnSchedBcode;
            private DataColumn columnUseHTSDesc;
            private DataColumn columnPartNum;
            private DataColumn columnPartDescription;
            private DataColumn columnQtyShip;
            private DataColumn columnOrderLineNum;
            private DataColumn columnBaseCurrSymbol;
            private DataColumn columnCurrSymbol;
            private DataColumn columnCharacter01;
            private DataColumn columnCharacter02;
            private DataColumn columnCharacter03;
            private DataColumn columnCharacter04;
            private DataColumn columnCharacter05;
            private DataColumn columnCharacter06;
            private DataColumn columnCharacter07;
            private DataColumn columnCharacter08;
            private DataColumn columnCharacter09;
            private DataColumn columnCharacter10;
            private DataColumn columnNumber01;
            private DataColumn columnNumber02;
            private DataColumn columnNumber03;
            private DataColumn columnNumber04;
            private DataColumn columnNumber05;
            private DataColumn columnNumber06;
            private DataColumn columnNumber07;
            private DataColumn columnNumber08;
            private DataColumn columnNumber09;
            private DataColumn columnNumber10;
            private DataColumn columnNumber11;
            private DataColumn columnNumber12;
            private DataColumn columnNumber13;
            private DataColumn columnNumber14;
            private DataColumn columnNumber15;
            private DataColumn columnNumber16;
            private DataColumn columnNumber17;
            private DataColumn columnNumber18;
            private DataColumn columnNumber19;
            private DataColumn columnNumber20;
            private DataColumn columnDate01;
            private DataColumn columnDate02;
            private DataColumn columnDate03;
            private DataColumn columnDate04;
            private DataColumn columnDate05;
            private DataColumn columnDate06;
            private DataColumn columnDate07;
            private DataColumn columnDate08;
            private DataColumn columnDate09;
            private DataColumn columnDate10;
            private DataColumn columnDate11;
            private DataColumn columnDate12;
            private DataColumn columnDate13;
            private DataColumn columnDate14;
            private DataColumn columnDate15;
            private DataColumn columnDate16;
            private DataColumn columnDate17;
            private DataColumn columnDate18;
            private DataColumn columnDate19;
            private DataColumn columnDate20;
            private DataColumn columnCheckBox01;
            private DataColumn columnCheckBox02;
            private DataColumn columnCheckBox03;
            private DataColumn columnCheckBox04;
            private DataColumn columnCheckBox05;
            private DataColumn columnCheckBox06;
            private DataColumn columnCheckBox07;
            private DataColumn columnCheckBox08;
            private DataColumn columnCheckBox09;
            private DataColumn columnCheckBox10;
            private DataColumn columnCheckBox11;
            private DataColumn columnCheckBox12;
            private DataColumn columnCheckBox13;
            private DataColumn columnCheckBox14;
            private DataColumn columnCheckBox15;
            private DataColumn columnCheckBox16;
            private DataColumn columnCheckBox17;
            private DataColumn columnCheckBox18;
            private DataColumn columnCheckBox19;
            private DataColumn columnCheckBox20;
            private DataColumn columnShortChar01;
            private DataColumn columnShortChar02;
            private DataColumn columnShortChar03;
            private DataColumn columnShortChar04;
            private DataColumn columnShortChar05;
            private DataColumn columnShortChar06;
            private DataColumn columnShortChar07;
            private DataColumn columnShortChar08;
            private DataColumn columnShortChar09;
            private DataColumn columnShortChar10;
            private DataColumn columnPartCharacter01;
            private DataColumn columnPartCharacter02;
            private DataColumn columnPartCharacter03;
            private DataColumn columnPartCharacter04;
            private DataColumn columnPartCharacter05;
            private DataColumn columnPartCharacter06;
            private DataColumn columnPartCharacter07;
            private DataColumn columnPartCharacter08;
            private DataColumn columnPartCharacter09;
            private DataColumn columnPartCharacter10;
            private DataColumn columnPartCheckBox01;
            private DataColumn columnPartCheckBox02;
            private DataColumn columnPartCheckBox03;
            private DataColumn columnPartCheckBox04;
            private DataColumn columnPartCheckBox05;
            private DataColumn columnPartCheckBox06;
            private DataColumn columnPartCheckBox07;
            private DataColumn columnPartCheckBox08;
            private DataColumn columnPartCheckBox09;
            private DataColumn columnPartCheckBox10;
            private DataColumn columnPartCheckBox11;
            private DataColumn columnPartCheckBox12;
            private DataColumn columnPartCheckBox13;
            private DataColumn columnPartCheckBox14;
            private DataColumn columnPartCheckBox15;
            private DataColumn columnPartCheckBox16;
            private DataColumn columnPartCheckBox17;
            private DataColumn columnPartCheckBox18;
            private DataColumn columnPartCheckBox19;
            private DataColumn columnPartCheckBox20;
            private DataColumn columnPartDate01;
            private DataColumn columnPartDate02;
            private DataColumn columnPartDate03;
            private DataColumn columnPartDate04;
            private DataColumn columnPartDate05;
            private DataColumn columnPartDate06;
            private DataColumn columnPartDate07;
            private DataColumn columnPartDate08;
            private DataColumn columnPartDate09;
            private DataColumn columnPartDate10;
            private DataColumn columnPartDate11;
            private DataColumn columnPartDate12;
            private DataColumn columnPartDate13;
            private DataColumn columnPartDate14;
            private DataColumn columnPartDate15;
            private DataColumn columnPartDate16;
            private DataColumn columnPartDate17;
            private DataColumn columnPartDate18;
            private DataColumn columnPartDate19;
            private DataColumn columnPartDate20;
            private DataColumn columnPartNumber01;
            private DataColumn columnPartNumber02;
            private DataColumn columnPartNumber03;
            private DataColumn columnPartNumber04;
            private DataColumn columnPartNumber05;
            private DataColumn columnPartNumber06;
            private DataColumn columnPartNumber07;
            private DataColumn columnPartNumber08;
            private DataColumn columnPartNumber09;
            private DataColumn columnPartNumber10;
            private DataColumn columnPartNumber11;
            private DataColumn columnPartNumber12;
            private DataColumn columnPartNumber13;
            private DataColumn columnPartNumber14;
            private DataColumn columnPartNumber15;
            private DataColumn columnPartNumber16;
            private DataColumn columnPartNumber17;
            private DataColumn columnPartNumber18;
            private DataColumn columnPartNumber19;
            private DataColumn columnPartNumber20;
            private DataColumn columnPartShortChar01;
            private DataColumn columnPartShortChar02;
            private DataColumn columnPartShortChar03;
            private DataColumn columnPartShortChar04;
            private DataColumn columnPartShortChar05;
            private DataColumn columnPartShortChar06;
            private DataColumn columnPartShortChar07;
            private DataColumn columnPartShortChar08;
            private DataColumn columnPartShortChar09;
            private DataColumn columnPartShortChar10;
            private DataColumn columnRowIdent;
            private DataColumn columnRowMod;
            private DataColumn columnBOLClass;
            private DataColumn columnFairMarketValue;
            private DataColumn columnNetWeight;
            private DataColumn columnNetWeightUOM;
            private DataColumn columnGrossWeight;
            private DataColumn columnGrossWeightUOM;
            private DataColumn columnDBRowIdent;

            public OrderLineDataTable() {
                this.TableName = "OrderLine";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public DataColumn CompanyColumn {
                get { return this.columnCompany; }
            }

            public DataColumn MasterpackPackIDColumn {
                get { return this.columnMasterpackPackID; }
            }

            public DataColumn PackIDColumn {
                get { return this.columnPackID; }
            }

            public DataColumn OrderNumColumn {
                get { return this.columnOrderNum; }
            }

            public DataColumn OrderRelNumColumn {
                get { return this.columnOrderRelNum; }
            }

            public DataColumn UnitPriceColumn {
                get { return this.columnUnitPrice; }
            }

            public DataColumn QTYShipUOMColumn {
                get { return this.columnQTYShipUOM; }
            }

            public DataColumn HTSColumn {
                get { return this.columnHTS; }
            }

            public DataColumn NAFTAOrigCountryColumn {
                get { return this.columnNAFTAOrigCountry; }
            }

            public DataColumn OrigCountryColumn {
                get { return this.columnOrigCountry; }
            }

            public DataColumn PartNumColumn {
                get { return this.columnPartNum; }
            }

            public DataColumn PartDescriptionColumn {
                get { return this.columnPartDescription; }
            }

            public DataColumn QtyShipColumn {
                get { return this.columnQtyShip; }
            }

            public DataColumn OrderLineNumColumn {
                get { return this.columnOrderLineNum; }
            }

            public DataColumn Character01Column {
                get { return this.columnCharacter01; }
            }

            public DataColumn Character02Column {
                get { return this.columnCharacter02; }
            }

            public DataColumn Character03Column {
                get { return this.columnCharacter03; }
            }

            public DataColumn Character04Column {
                get { return this.columnCharacter04; }
            }

            public DataColumn Character05Column {
                get { return this.columnCharacter05; }
            }

            public DataColumn Character06Column {
                get { return this.columnCharacter06; }
            }

            public DataColumn Character07Column {
                get { return this.columnCharacter07; }
            }

            public DataColumn Character08Column {
                get { return this.columnCharacter08; }
            }

            public DataColumn Character09Column {
                get { return this.columnCharacter09; }
            }

            public DataColumn Character10Column {
                get { return this.columnCharacter10; }
            }

            public DataColumn Number01Column {
                get { return this.columnNumber01; }
            }

            public DataColumn Number02Column {
                get { return this.columnNumber02; }
            }

            public DataColumn Number03Column {
                get { return this.columnNumber03; }
            }

            public DataColumn Number04Column {
                get { return this.columnNumber04; }
            }

            public DataColumn Number05Column {
                get { return this.columnNumber05; }
            }

            public DataColumn Number06Column {
                get { return this.columnNumber06; }
            }

            public DataColumn Number07Column {
                get { return this.columnNumber07; }
            }

            public DataColumn Number08Column {
                get { return this.columnNumber08; }
            }

            public DataColumn Number09Column {
                get { return this.columnNumber09; }
            }

            public DataColumn Number10Column {
                get { return this.columnNumber10; }
            }

            public DataColumn Date01Column {
                get { return this.columnDate01; }
            }

            public DataColumn Date02Column {
                get { return this.columnDate02; }
            }

            public DataColumn Date03Column {
                get { return this.columnDate03; }
            }

            public DataColumn Date04Column {
                get { return this.columnDate04; }
            }

            public DataColumn Date05Column {
                get { return this.columnDate05; }
            }

            public DataColumn Date06Column {
                get { return this.columnDate06; }
            }

            public DataColumn Date07Column {
                get { return this.columnDate07; }
            }

            public DataColumn Date08Column {
                get { return this.columnDate08; }
            }

            public DataColumn Date09Column {
                get { return this.columnDate09; }
            }

            public DataColumn Date10Column {
                get { return this.columnDate10; }
            }

            public DataColumn Date11Column {
                get { return this.columnDate11; }
            }

            public DataColumn Date12Column {
                get { return this.columnDate12; }
            }

            public DataColumn Date13Column {
                get { return this.columnDate13; }
            }

            public DataColumn Date14Column {
                get { return this.columnDate14; }
            }

            public DataColumn Date15Column {
                get { return this.columnDate15; }
            }

            public DataColumn Date16Column {
                get { return this.columnDate16; }
            }

            public DataColumn Date17Column {
                get { return this.columnDate17; }
            }

            public DataColumn Date18Column {
                get { return this.columnDate18; }
            }

            public DataColumn Date19Column {
                get { return this.columnDate19; }
            }

            public DataColumn Date20Column {
                get { return this.columnDate20; }
            }

            public DataColumn CheckBox01Column {
                get { return this.columnCheckBox01; }
            }

            public DataColumn CheckBox02Column {
                get { return this.columnCheckBox02; }
            }

            public DataColumn CheckBox03Column {
                get { return this.columnCheckBox03; }
            }

            public DataColumn CheckBox04Column {
                get { return this.columnCheckBox04; }
            }

            public DataColumn CheckBox05Column {
                get { return this.columnCheckBox05; }
            }

            public DataColumn CheckBox06Column {
                get { return this.columnCheckBox06; }
            }

            public DataColumn CheckBox07Column {
                get { return this.columnCheckBox07; }
            }

            public DataColumn CheckBox08Column {
                get { return this.columnCheckBox08; }
            }

            public DataColumn CheckBox09Column {
                get { return this.columnCheckBox09; }
            }

            public DataColumn CheckBox10Column {
                get { return this.columnCheckBox10; }
            }

            public DataColumn CheckBox11Column {
                get { return this.columnCheckBox11; }
            }

            public DataColumn CheckBox12Column {
                get { return this.columnCheckBox12; }
            }

            public DataColumn CheckBox13Column {
                get { return this.columnCheckBox13; }
            }

            public DataColumn CheckBox14Column {
                get { return this.columnCheckBox14; }
            }

            public DataColumn CheckBox15Column {
                get { return this.columnCheckBox15; }
            }

            public DataColumn CheckBox16Column {
                get { return this.columnCheckBox16; }
            }

            public DataColumn CheckBox17Column {
                get { return this.columnCheckBox17; }
            }

            public DataColumn CheckBox18Column {
                get { return this.columnCheckBox18; }
            }

            public DataColumn CheckBox19Column {
                get { return this.columnCheckBox19; }
            }

            public DataColumn CheckBox20Column {
                get { return this.columnCheckBox20; }
            }

            public DataColumn ShortChar01Column {
                get { return this.columnShortChar01; }
            }

            public DataColumn ShortChar02Column {
                get { return this.columnShortChar02; }
            }

            public DataColumn ShortChar03Column {
                get { return this.columnShortChar03; }
            }

            public DataColumn ShortChar04Column {
                get { return this.columnShortChar04; }
            }

            public DataColumn ShortChar05Column {
                get { return this.columnShortChar05; }
            }

            public DataColumn ShortChar06Column {
                get { return this.columnShortChar06; }
            }

            public DataColumn ShortChar07Column {
                get { return this.columnShortChar07; }
            }

            public DataColumn ShortChar08Column {
                get { return this.columnShortChar08; }
            }

            public DataColumn ShortChar09Column {
                get { return this.columnShortChar09; }
            }

            public DataColumn ShortChar10Column {
                get { return this.columnShortChar10; }
            }

            public DataColumn PartShortChar09Column {
                get { return this.columnPartShortChar09; }
            }

            public DataColumn PartShortChar10Column {
                get { return this.columnPartShortChar10; }
            }

            public DataColumn RowIdentColumn {
                get { return this.columnRowIdent; }
            }

            public DataColumn RowModColumn {
                get { return this.columnRowMod; }
            }

            public DataColumn BOLClassColumn {
                get { return this.columnBOLClass; }
            }

            public DataColumn FairMarketValueColumn {
                get { return this.columnFairMarketValue; }
            }

            public DataColumn NetWeightColumn {
                get { return this.columnNetWeight; }
            }

            public DataColumn NetWeightUOMColumn {
                get { return this.columnNetWeightUOM; }
            }

            public DataColumn GrossWeightColumn {
                get { return this.columnGrossWeight; }
            }

            public DataColumn GrossWeightUOMColumn {
                get { return this.columnGrossWeightUOM; }
            }

            public DataColumn DBRowIdentColumn {
                get { return this.columnDBRowIdent; }
            }

            public int Count {
                get { return this.Rows.Count; }
            }

            public OrderLineRow this[int index] {
                get { return ((OrderLineRow)(this.Rows[index])); }
            }

            public override DataTable Clone() {
                OrderLineDataTable cln = ((OrderLineDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new OrderLineDataTable();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new OrderLineRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(OrderLineRow);
            }
        }

        public partial class OrderLineRow : DataRow {

            private OrderLineDataTable tableOrderLine;

            internal OrderLineRow(DataRowBuilder rb) : base(rb) {
                this.tableOrderLine = ((OrderLineDataTable)(this.Table));
            }

            public string Company {
                get {
                    try {
                        return ((string)(this[this.tableOrderLine.CompanyColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'Company' in table 'OrderLine' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrderLine.CompanyColumn] = value;
                }
            }

            public int PackID {
                get {
                    try {
                        return ((int)(this[this.tableOrderLine.PackIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'PackID' in table 'OrderLine' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrderLine.PackIDColumn] = value;
                }
            }

            public string OrderNum {
                get {
                    try {
                        return ((string)(this[this.tableOrderLine.OrderNumColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'OrderNum' in table 'OrderLine' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrderLine.OrderNumColumn] = value;
                }
            }

            public int OrderRelNum {
                get {
                    try {
                        return ((int)(this[this.tableOrderLine.OrderRelNumColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'OrderRelNum' in table 'OrderLine' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrderLine.OrderRelNumColumn] = value;
                }
            }

            public decimal UnitPrice {
                get {
                    try {
                        return ((decimal)(this[this.tableOrderLine.UnitPriceColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'UnitPrice' in table 'OrderLine' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrderLine.UnitPriceColumn] = value;
                }
            }

            public bool IsUnitPriceNull() {
                return this.IsNull(this.tableOrderLine.UnitPriceColumn);
            }

            public string QTYShipUOM {
                get {
                    try {
                        return ((string)(this[this.tableOrderLine.QTYShipUOMColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'QTYShipUOM' in table 'OrderLine' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrderLine.QTYShipUOMColumn] = value;
                }
            }

            public bool IsQTYShipUOMNull() {
                return this.IsNull(this.tableOrderLine.QTYShipUOMColumn);
            }

            public string HTS {
                get {
                    try {
                        return ((string)(this[this.tableOrderLine.HTSColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'HTS' in table 'OrderLine' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrderLine.HTSColumn] = value;
                }
            }

            public bool IsHTSNull() {
                return this.IsNull(this.tableOrderLine.HTSColumn);
            }

            public string NAFTAOrigCountry {
                get {
                    try {
                        return ((string)(this[this.tableOrderLine.NAFTAOrigCountryColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'NAFTAOrigCountry' in table 'OrderLine' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrderLine.NAFTAOrigCountryColumn] = value;
                }
            }

            public bool IsNAFTAOrigCountryNull() {
                return this.IsNull(this.tableOrderLine.NAFTAOrigCountryColumn);
            }

            public string OrigCountry {
                get {
                    try {
                        return ((string)(this[this.tableOrderLine.OrigCountryColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'OrigCountry' in table 'OrderLine' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrderLine.OrigCountryColumn] = value;
                }
            }

            public bool IsOrigCountryNull() {
                return this.IsNull(this.tableOrderLine.OrigCountryColumn);
            }

            public string PartNum {
                get {
                    try {
                        return ((string)(this[this.tableOrderLine.PartNumColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'PartNum' in table 'OrderLine' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrderLine.PartNumColumn] = value;
                }
            }

            public bool IsPartNumNull() {
                return this.IsNull(this.tableOrderLine.PartNumColumn);
            }

            public string PartDescription {
                get {
                    try {
                        return ((string)(this[this.tableOrderLine.PartDescriptionColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'PartDescription' in table 'OrderLine' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrderLine.PartDescriptionColumn] = value;
                }
            }

            public bool IsPartDescriptionNull() {
                return this.IsNull(this.tableOrderLine.PartDescriptionColumn);
            }

            public decimal QtyShip {
                get {
                    try {
                        return ((decimal)(this[this.tableOrderLine.QtyShipColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'QtyShip' in table 'OrderLine' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrderLine.QtyShipColumn] = value;
                }
            }

            public bool IsQtyShipNull() {
                return this.IsNull(this.tableOrderLine.QtyShipColumn);
            }

            public int OrderLineNum {
                get {
                    try {
                        return ((int)(this[this.tableOrderLine.OrderLineNumColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'OrderLineNum' in table 'OrderLine' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrderLine.OrderLineNumColumn] = value;
                }
            }

            public decimal NetWeight {
                get {
                    try {
                        return ((decimal)(this[this.tableOrderLine.NetWeightColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'NetWeight' in table 'OrderLine' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrderLine.NetWeightColumn] = value;
                }
            }

            public string NetWeightUOM {
                get {
                    try {
                        return ((string)(this[this.tableOrderLine.NetWeightUOMColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'NetWeightUOM' in table 'OrderLine' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrderLine.NetWeightUOMColumn] = value;
                }
            }

            public decimal GrossWeight {
                get {
                    try {
                        return ((decimal)(this[this.tableOrderLine.GrossWeightColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'GrossWeight' in table 'OrderLine' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrderLine.GrossWeightColumn] = value;
                }
            }

            public string GrossWeightUOM {
                get {
                    try {
                        return ((string)(this[this.tableOrderLine.GrossWeightUOMColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'GrossWeightUOM' in table 'OrderLine' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOrderLine.GrossWeightUOMColumn] = value;
                }
            }
        }

        public delegate void KitComponentRowChangeEventHandler(object sender, KitComponentRowChangeEvent e);

        public partial class KitComponentDataTable : TypedTableBase<KitComponentRow> {

            public DataColumn CompanyColumn {
                get { return this.columnCompany; }
            }

            public DataColumn MasterpackPackIDColumn {
                get { return this.columnMasterpackPackID; }
            }

            public DataColumn PackIDColumn {
                get { return this.columnPackID; }
            }

            public DataColumn OrderNumColumn {
                get { return this.columnOrderNum; }
            }

            public DataColumn OrderLineColumn {
                get { return this.columnOrderLine; }
            }

            public DataColumn HTSColumn {
                get { return this.columnHTS; }
            }

            public DataColumn NAFTAOrigCountryColumn {
                get { return this.columnNAFTAOrigCountry; }
            }

            public DataColumn OrigCountryColumn {
                get { return this.columnOrigCountry; }
            }

            public DataColumn PartDescriptionColumn {
                get { return this.columnPartDescription; }
            }

            public DataColumn QtyShipColumn {
                get { return this.columnQtyShip; }
            }

            public DataColumn UnitPriceColumn {
                get { return this.columnUnitPrice; }
            }

            public DataColumn Character01Column {
                get { return this.columnCharacter01; }
            }

            public DataColumn Character02Column {
                get { return this.columnCharacter02; }
            }

            public DataColumn Character03Column {
                get { return this.columnCharacter03; }
            }

            public DataColumn Character04Column {
                get { return this.columnCharacter04; }
            }

            public DataColumn Character05Column {
                get { return this.columnCharacter05; }
            }

            public DataColumn Character06Column {
                get { return this.columnCharacter06; }
            }

            public DataColumn Character07Column {
                get { return this.columnCharacter07; }
            }

            public DataColumn Character08Column {
                get { return this.columnCharacter08; }
            }

            public DataColumn Character09Column {
                get { return this.columnCharacter09; }
            }

            public DataColumn Character10Column {
                get { return this.columnCharacter10; }
            }

            public DataColumn Number01Column {
                get { return this.columnNumber01; }
            }

            public DataColumn Number02Column {
                get { return this.columnNumber02; }
            }

            public DataColumn Number03Column {
                get { return this.columnNumber03; }
            }

            public DataColumn Number04Column {
                get { return this.columnNumber04; }
            }

            public DataColumn Number05Column {
                get { return this.columnNumber05; }
            }

            public DataColumn Number06Column {
                get { return this.columnNumber06; }
            }

            public DataColumn Number07Column {
                get { return this.columnNumber07; }
            }

            public DataColumn Number08Column {
                get { return this.columnNumber08; }
            }

            public DataColumn Number09Column {
                get { return this.columnNumber09; }
            }

            public DataColumn Number10Column {
                get { return this.columnNumber10; }
            }

            public DataColumn Date01Column {
                get { return this.columnDate01; }
            }

            public DataColumn Date02Column {
                get { return this.columnDate02; }
            }

            public DataColumn Date03Column {
                get { return this.columnDate03; }
            }

            public DataColumn Date04Column {
                get { return this.columnDate04; }
            }

            public DataColumn Date05Column {
                get { return this.columnDate05; }
            }

            public DataColumn Date06Column {
                get { return this.columnDate06; }
            }

            public DataColumn Date07Column {
                get { return this.columnDate07; }
            }

            public DataColumn Date08Column {
                get { return this.columnDate08; }
            }

            public DataColumn Date09Column {
                get { return this.columnDate09; }
            }

            public DataColumn Date10Column {
                get { return this.columnDate10; }
            }

            public DataColumn Date11Column {
                get { return this.columnDate11; }
            }

            public DataColumn Date12Column {
                get { return this.columnDate12; }
            }

            public DataColumn Date13Column {
                get { return this.columnDate13; }
            }

            public DataColumn Date14Column {
                get { return this.columnDate14; }
            }

            public DataColumn Date15Column {
                get { return this.columnDate15; }
            }

            public DataColumn Date16Column {
                get { return this.columnDate16; }
            }

            public DataColumn Date17Column {
                get { return this.columnDate17; }
            }

            public DataColumn Date18Column {
                get { return this.columnDate18; }
            }

            public DataColumn Date19Column {
                get { return this.columnDate19; }
            }

            public DataColumn ShortChar01Column {
                get { return this.columnShortChar01; }
            }

            public DataColumn ShortChar02Column {
                get { return this.columnShortChar02; }
            }

            public DataColumn ShortChar03Column {
                get { return this.columnShortChar03; }
            }

            public DataColumn ShortChar04Column {
                get { return this.columnShortChar04; }
            }

            public DataColumn ShortChar05Column {
                get { return this.columnShortChar05; }
            }

            public DataColumn ShortChar06Column {
                get { return this.columnShortChar06; }
            }

            public DataColumn ShortChar07Column {
                get { return this.columnShortChar07; }
            }

            public DataColumn ShortChar08Column {
                get { return this.columnShortChar08; }
            }

            public DataColumn ShortChar09Column {
                get { return this.columnShortChar09; }
            }

            public DataColumn ShortChar10Column {
                get { return this.columnShortChar10; }
            }

            public DataColumn Date20Column {
                get { return this.columnDate20; }
            }

            public DataColumn CheckBox01Column {
                get { return this.columnCheckBox01; }
            }

            public DataColumn CheckBox02Column {
                get { return this.columnCheckBox02; }
            }

            public DataColumn CheckBox03Column {
                get { return this.columnCheckBox03; }
            }

            public DataColumn CheckBox04Column {
                get { return this.columnCheckBox04; }
            }

            public DataColumn CheckBox05Column {
                get { return this.columnCheckBox05; }
            }

            public DataColumn CheckBox08Column {
                get { return this.columnCheckBox08; }
            }

            public DataColumn CheckBox09Column {
                get { return this.columnCheckBox09; }
            }

            public DataColumn CheckBox10Column {
                get { return this.columnCheckBox10; }
            }

            public DataColumn CheckBox11Column {
                get { return this.columnCheckBox11; }
            }

            public DataColumn CheckBox12Column {
                get { return this.columnCheckBox12; }
            }

            public DataColumn CheckBox13Column {
                get { return this.columnCheckBox13; }
            }

            public DataColumn CheckBox14Column {
                get { return this.columnCheckBox14; }
            }

            public DataColumn CheckBox15Column {
                get { return this.columnCheckBox15; }
            }

            public DataColumn CheckBox16Column {
                get { return this.columnCheckBox16; }
            }

        }

        public partial class KitComponentRow : DataRow {

            private KitComponentDataTable tableKitComponent;

            internal KitComponentRow(DataRowBuilder rb) : base(rb) {
                this.tableKitComponent = ((KitComponentDataTable)(this.Table));
            }

            public string Company {
                get {
                    try {
                        return ((string)(this[this.tableKitComponent.CompanyColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'Company' in table 'KitComponent' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKitComponent.CompanyColumn] = value;
                }
            }

            public int PackID {
                get {
                    try {
                        return ((int)(this[this.tableKitComponent.PackIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'PackID' in table 'KitComponent' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKitComponent.PackIDColumn] = value;
                }
            }

            public string OrderNum {
                get {
                    try {
                        return ((string)(this[this.tableKitComponent.OrderNumColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'OrderNum' in table 'KitComponent' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKitComponent.OrderNumColumn] = value;
                }
            }

            public int OrderLine {
                get {
                    try {
                        return ((int)(this[this.tableKitComponent.OrderLineColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'OrderLine' in table 'KitComponent' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKitComponent.OrderLineColumn] = value;
                }
            }

            public string HTS {
                get {
                    try {
                        return ((string)(this[this.tableKitComponent.HTSColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'HTS' in table 'KitComponent' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKitComponent.HTSColumn] = value;
                }
            }

            public bool IsHTSNull() {
                return this.IsNull(this.tableKitComponent.HTSColumn);
            }

            public string NAFTAOrigCountry {
                get {
                    try {
                        return ((string)(this[this.tableKitComponent.NAFTAOrigCountryColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'NAFTAOrigCountry' in table 'KitComponent' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKitComponent.NAFTAOrigCountryColumn] = value;
                }
            }

            public bool IsNAFTAOrigCountryNull() {
                return this.IsNull(this.tableKitComponent.NAFTAOrigCountryColumn);
            }

            public string OrigCountry {
                get {
                    try {
                        return ((string)(this[this.tableKitComponent.OrigCountryColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'OrigCountry' in table 'KitComponent' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKitComponent.OrigCountryColumn] = value;
                }
            }

            public bool IsOrigCountryNull() {
                return this.IsNull(this.tableKitComponent.OrigCountryColumn);
            }

            public string PartDescription {
                get {
                    try {
                        return ((string)(this[this.tableKitComponent.PartDescriptionColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'PartDescription' in table 'KitComponent' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKitComponent.PartDescriptionColumn] = value;
                }
            }

            public bool IsPartDescriptionNull() {
                return this.IsNull(this.tableKitComponent.PartDescriptionColumn);
            }

            public decimal QtyShip {
                get {
                    try {
                        return ((decimal)(this[this.tableKitComponent.QtyShipColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'QtyShip' in table 'KitComponent' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKitComponent.QtyShipColumn] = value;
                }
            }

            public bool IsQtyShipNull() {
                return this.IsNull(this.tableKitComponent.QtyShipColumn);
            }

            public decimal UnitPrice {
                get {
                    try {
                        return ((decimal)(this[this.tableKitComponent.UnitPriceColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'UnitPrice' in table 'KitComponent' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKitComponent.UnitPriceColumn] = value;
                }
            }

            public bool IsUnitPriceNull() {
                return this.IsNull(this.tableKitComponent.UnitPriceColumn);
            }

            public int OrderRelNum {
                get {
                    try {
                        return ((int)(this[this.tableKitComponent.OrderRelNumColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'OrderRelNum' in table 'KitComponent' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKitComponent.OrderRelNumColumn] = value;
                }
            }
        }

        public class KitComponentRowChangeEvent : EventArgs {

            private KitComponentRow eventRow;

            private DataRowAction eventAction;

            public KitComponentRowChangeEvent(KitComponentRow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            public KitComponentRow Row {
                get { return this.eventRow; }
            }

            public DataRowAction Action {
                get { return this.eventAction; }
            }
        }

        public delegate void COORowChangeEventHandler(object sender, COORowChangeEvent e);

        public partial class COODataTable : TypedTableBase<COORow> {

            private DataColumn columnCompany;
            private DataColumn columnMasterpackPackID;
            private DataColumn columnPackID;
            private DataColumn columnOrderNum;
            private DataColumn columnOrderLineNum;
            private DataColumn columnOrderRelNum;
            private DataColumn columnOrigCountry;
            private DataColumn columnCountryDescription;
            private DataColumn columnPartNum;
            private DataColumn columnQtyPerc;
            private DataColumn columnValuePerc;
            private DataColumn columnPrimary;
            private DataColumn columnRelatedToFile;
            private DataColumn columnCharacter01;
            private DataColumn columnCharacter02;
            private DataColumn columnCharacter03;
            private DataColumn columnCharacter04;
            private DataColumn columnCharacter05;
            private DataColumn columnCharacter06;
            private DataColumn columnCharacter07;
            private DataColumn columnCharacter08;
            private DataColumn columnCharacter09;
            private DataColumn columnCharacter10;
            private DataColumn columnCheckBox01;
            private DataColumn columnCheckBox02;
            private DataColumn columnCheckBox03;
            private DataColumn columnCheckBox04;
            private DataColumn columnCheckBox05;
            private DataColumn columnDate01;
            private DataColumn columnDate02;
            private DataColumn columnDate03;
            private DataColumn columnDate04;
            private DataColumn columnDate05;
            private DataColumn columnNumber01;
            private DataColumn columnNumber02;
            private DataColumn columnNumber03;
            private DataColumn columnNumber04;
            private DataColumn columnNumber05;
            private DataColumn columnNumber06;
            private DataColumn columnNumber07;
            private DataColumn columnNumber08;
            private DataColumn columnNumber09;
            private DataColumn columnNumber10;
            private DataColumn columnShortChar01;
            private DataColumn columnShortChar02;
            private DataColumn columnShortChar03;
            private DataColumn columnShortChar04;
            private DataColumn columnShortChar05;
            private DataColumn columnShortChar06;
            private DataColumn columnShortChar07;
            private DataColumn columnShortChar08;
            private DataColumn columnShortChar09;
            private DataColumn columnShortChar10;
            private DataColumn columnRowIdent;
            private DataColumn columnRowMod;
            private DataColumn columnDBRowIdent;

            public COODataTable() {
                this.TableName = "COO";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public DataColumn CompanyColumn {
                get { return this.columnCompany; }
            }

            public DataColumn MasterpackPackIDColumn {
                get { return this.columnMasterpackPackID; }
            }

            public DataColumn PackIDColumn {
                get { return this.columnPackID; }
            }

            public DataColumn OrderNumColumn {
                get { return this.columnOrderNum; }
            }

            public DataColumn OrderLineNumColumn {
                get { return this.columnOrderLineNum; }
            }

            public DataColumn OrderRelNumColumn {
                get { return this.columnOrderRelNum; }
            }

            public DataColumn OrigCountryColumn {
                get { return this.columnOrigCountry; }
            }

            public DataColumn CountryDescriptionColumn {
                get { return this.columnCountryDescription; }
            }

            public DataColumn PartNumColumn {
                get { return this.columnPartNum; }
            }

            public DataColumn QtyPercColumn {
                get { return this.columnQtyPerc; }
            }

            public DataColumn ValuePercColumn {
                get { return this.columnValuePerc; }
            }

            public DataColumn PrimaryColumn {
                get { return this.columnPrimary; }
            }

            public DataColumn RelatedToFileColumn {
                get { return this.columnRelatedToFile; }
            }

            public DataColumn Character01Column {
                get { return this.columnCharacter01; }
            }

            public DataColumn Character02Column {
                get { return this.columnCharacter02; }
            }

            public DataColumn Character03Column {
                get { return this.columnCharacter03; }
            }

            public DataColumn Character04Column {
                get { return this.columnCharacter04; }
            }

            public DataColumn Character05Column {
                get { return this.columnCharacter05; }
            }

            public DataColumn Character06Column {
                get { return this.columnCharacter06; }
            }

            public DataColumn Character07Column {
                get { return this.columnCharacter07; }
            }

            public DataColumn Character08Column {
                get { return this.columnCharacter08; }
            }

            public DataColumn Character09Column {
                get { return this.columnCharacter09; }
            }

            public DataColumn Character10Column {
                get { return this.columnCharacter10; }
            }

            public DataColumn CheckBox01Column {
                get { return this.columnCheckBox01; }
            }

            public DataColumn CheckBox02Column {
                get { return this.columnCheckBox02; }
            }

            public DataColumn CheckBox03Column {
                get { return this.columnCheckBox03; }
            }

            public DataColumn CheckBox04Column {
                get { return this.columnCheckBox04; }
            }

            public DataColumn CheckBox05Column {
                get { return this.columnCheckBox05; }
            }

            public DataColumn Date01Column {
                get { return this.columnDate01; }
            }

            public DataColumn Date02Column {
                get { return this.columnDate02; }
            }

            public DataColumn Date03Column {
                get { return this.columnDate03; }
            }

            public DataColumn Date04Column {
                get { return this.columnDate04; }
            }

            public DataColumn Date05Column {
                get { return this.columnDate05; }
            }

            public DataColumn Number01Column {
                get { return this.columnNumber01; }
            }

            public DataColumn Number02Column {
                get { return this.columnNumber02; }
            }

            public DataColumn Number03Column {
                get { return this.columnNumber03; }
            }

            public DataColumn Number04Column {
                get { return this.columnNumber04; }
            }

            public DataColumn Number05Column {
                get { return this.columnNumber05; }
            }

            public DataColumn Number06Column {
                get { return this.columnNumber06; }
            }

            public DataColumn Number07Column {
                get { return this.columnNumber07; }
            }

            public DataColumn Number08Column {
                get { return this.columnNumber08; }
            }

            public DataColumn Number09Column {
                get { return this.columnNumber09; }
            }

            public DataColumn Number10Column {
                get { return this.columnNumber10; }
            }

            public DataColumn ShortChar01Column {
                get { return this.columnShortChar01; }
            }

            public DataColumn ShortChar02Column {
                get { return this.columnShortChar02; }
            }

            public DataColumn ShortChar03Column {
                get { return this.columnShortChar03; }
            }

            public DataColumn ShortChar04Column {
                get { return this.columnShortChar04; }
            }

            public DataColumn ShortChar05Column {
                get { return this.columnShortChar05; }
            }

            public DataColumn ShortChar06Column {
                get { return this.columnShortChar06; }
            }

            public DataColumn ShortChar07Column {
                get { return this.columnShortChar07; }
            }

            public DataColumn ShortChar08Column {
                get { return this.columnShortChar08; }
            }

            public DataColumn ShortChar09Column {
                get { return this.columnShortChar09; }
            }

            public DataColumn ShortChar10Column {
                get { return this.columnShortChar10; }
            }

            public DataColumn RowIdentColumn {
                get { return this.columnRowIdent; }
            }

            public DataColumn RowModColumn {
                get { return this.columnRowMod; }
            }

            public DataColumn DBRowIdentColumn {
                get { return this.columnDBRowIdent; }
            }

            public int Count {
                get { return this.Rows.Count; }
            }

            public COORow this[int index] {
                get { return ((COORow)(this.Rows[index])); }
            }

            public event COORowChangeEventHandler COORowChanging;
            public event COORowChangeEventHandler COORowChanged;
            public event COORowChangeEventHandler COORowDeleting;
            public event COORowChangeEventHandler COORowDeleted;
        }

        public partial class COORow : DataRow {

            public bool IsOrigCountryNull() {
                return this.IsNull(this.tableCOO.OrigCountryColumn);
            }

            public bool IsPartNumNull() {
                return this.IsNull(this.tableCOO.PartNumColumn);
            }
        }

        public class COORowChangeEvent : EventArgs {

            private COORow eventRow;

            private DataRowAction eventAction;

            public COORowChangeEvent(COORow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            public COORow Row {
                get { return this.eventRow; }
            }

            public DataRowAction Action {
                get { return this.eventAction; }
            }
        }

        public delegate void PhantomPackRowChangeEventHandler(object sender, PhantomPackRowChangeEvent e);

        public partial class PhantomPackDataTable : TypedTableBase<PhantomPackRow> {

            private DataColumn columnCompany;
            private DataColumn columnMasterpackPackID;
            private DataColumn columnPackID;
            private DataColumn columnCaseNumber;
            private DataColumn columnWeight;
            private DataColumn columnWeightUOM;
            private DataColumn columnLength;
            private DataColumn columnLengthUOM;
            private DataColumn columnWidth;
            private DataColumn columnWidthUOM;
            private DataColumn columnHeight;
            private DataColumn columnHeightUOM;
            private DataColumn columnCODAmount;
            private DataColumn columnDeclaredValue;
            private DataColumn columnDeclaredAmount;
            private DataColumn columnCheckMOReq;
            private DataColumn columnCharacter01;
            private DataColumn columnCharacter02;
            private DataColumn columnCharacter03;
            private DataColumn columnCharacter04;
            private DataColumn columnCharacter05;
            private DataColumn columnCharacter06;
            private DataColumn columnCharacter07;
            private DataColumn columnCharacter08;
            private DataColumn columnCharacter09;
            private DataColumn columnCharacter10;
            private DataColumn columnNumber01;
            private DataColumn columnNumber02;
            private DataColumn columnNumber03;
            private DataColumn columnNumber04;
            private DataColumn columnNumber05;
            private DataColumn columnNumber06;
            private DataColumn columnNumber07;
            private DataColumn columnNumber08;
            private DataColumn columnNumber09;
            private DataColumn columnNumber10;
            private DataColumn columnNumber11;
            private DataColumn columnNumber12;
            private DataColumn columnNumber13;
            private DataColumn columnNumber14;
            private DataColumn columnNumber15;
            private DataColumn columnNumber16;
            private DataColumn columnNumber17;
            private DataColumn columnNumber18;
            private DataColumn columnNumber19;
            private DataColumn columnNumber20;
            private DataColumn columnDate01;
            private DataColumn columnDate02;
            private DataColumn columnDate03;
            private DataColumn columnDate04;
            private DataColumn columnDate05;
            private DataColumn columnDate06;
            private DataColumn columnDate07;
            private DataColumn columnDate08;
            private DataColumn columnDate09;
            private DataColumn columnDate10;
            private DataColumn columnDate11;
            private DataColumn columnDate12;
            private DataColumn columnDate13;
            private DataColumn columnDate14;
            private DataColumn columnDate15;
            private DataColumn columnDate16;
            private DataColumn columnDate17;
            private DataColumn columnDate18;
            private DataColumn columnDate19;
            private DataColumn columnDate20;
            private DataColumn columnCheckBox01;
            private DataColumn columnCheckBox02;
            private DataColumn columnCheckBox03;
            private DataColumn columnCheckBox04;
            private DataColumn columnCheckBox05;
            private DataColumn columnCheckBox06;
            private DataColumn columnCheckBox07;
            private DataColumn columnCheckBox08;
            private DataColumn columnCheckBox09;
            private DataColumn columnCheckBox10;
            private DataColumn columnCheckBox11;
            private DataColumn columnCheckBox12;
            private DataColumn columnCheckBox13;
            private DataColumn columnCheckBox14;
            private DataColumn columnCheckBox15;
            private DataColumn columnCheckBox16;
            private DataColumn columnCheckBox17;
            private DataColumn columnCheckBox18;
            private DataColumn columnCheckBox19;
            private DataColumn columnCheckBox20;
            private DataColumn columnShortChar01;
            private DataColumn columnShortChar02;
            private DataColumn columnShortChar03;
            private DataColumn columnShortChar04;
            private DataColumn columnShortChar05;
            private DataColumn columnShortChar06;
            private DataColumn columnShortChar07;
            private DataColumn columnShortChar08;
            private DataColumn columnShortChar09;
            private DataColumn columnShortChar10;
            private DataColumn columnRowIdent;
            private DataColumn columnRowMod;
            private DataColumn columnDBRowIdent;

            public PhantomPackDataTable() {
                this.TableName = "PhantomPack";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public DataColumn CompanyColumn {
                get { return this.columnCompany; }
            }

            public DataColumn MasterpackPackIDColumn {
                get { return this.columnMasterpackPackID; }
            }

            public DataColumn PackIDColumn {
                get { return this.columnPackID; }
            }

            public DataColumn CaseNumberColumn {
                get { return this.columnCaseNumber; }
            }

            public DataColumn WeightColumn {
                get { return this.columnWeight; }
            }

            public DataColumn WeightUOMColumn {
                get { return this.columnWeightUOM; }
            }

            public DataColumn LengthColumn {
                get { return this.columnLength; }
            }

            public DataColumn WidthColumn {
                get { return this.columnWidth; }
            }

            public DataColumn HeightColumn {
                get { return this.columnHeight; }
            }

            public DataColumn CODAmountColumn {
                get { return this.columnCODAmount; }
            }

            public DataColumn DeclaredAmountColumn {
                get { return this.columnDeclaredAmount; }
            }

            public DataColumn Character01Column {
                get { return this.columnCharacter01; }
            }

            public DataColumn Character02Column {
                get { return this.columnCharacter02; }
            }

            public DataColumn Character03Column {
                get { return this.columnCharacter03; }
            }

            public DataColumn Character04Column {
                get { return this.columnCharacter04; }
            }

            public DataColumn Character05Column {
                get { return this.columnCharacter05; }
            }

            public DataColumn Character06Column {
                get { return this.columnCharacter06; }
            }

            public DataColumn Character07Column {
                get { return this.columnCharacter07; }
            }

            public DataColumn Character08Column {
                get { return this.columnCharacter08; }
            }

            public DataColumn Character09Column {
                get { return this.columnCharacter09; }
            }

            public DataColumn Character10Column {
                get { return this.columnCharacter10; }
            }

            public DataColumn Number01Column {
                get { return this.columnNumber01; }
            }

            public DataColumn Number02Column {
                get { return this.columnNumber02; }
            }

            public DataColumn Number03Column {
                get { return this.columnNumber03; }
            }

            public DataColumn Number04Column {
                get { return this.columnNumber04; }
            }

            public DataColumn Number05Column {
                get { return this.columnNumber05; }
            }

            public DataColumn Number06Column {
                get { return this.columnNumber06; }
            }

            public DataColumn Number07Column {
                get { return this.columnNumber07; }
            }

            public DataColumn Number08Column {
                get { return this.columnNumber08; }
            }

            public DataColumn Number09Column {
                get { return this.columnNumber09; }
            }

            public DataColumn Number10Column {
                get { return this.columnNumber10; }
            }

            public DataColumn Date01Column {
                get { return this.columnDate01; }
            }

            public DataColumn Date02Column {
                get { return this.columnDate02; }
            }

            public DataColumn Date03Column {
                get { return this.columnDate03; }
            }

            public DataColumn Date04Column {
                get { return this.columnDate04; }
            }

            public DataColumn Date05Column {
                get { return this.columnDate05; }
            }

            public DataColumn Date06Column {
                get { return this.columnDate06; }
            }

            public DataColumn Date07Column {
                get { return this.columnDate07; }
            }

            public DataColumn Date08Column {
                get { return this.columnDate08; }
            }

            public DataColumn Date09Column {
                get { return this.columnDate09; }
            }

            public DataColumn Date10Column {
                get { return this.columnDate10; }
            }

            public DataColumn Date11Column {
                get { return this.columnDate11; }
            }

            public DataColumn Date12Column {
                get { return this.columnDate12; }
            }

            public DataColumn Date13Column {
                get { return this.columnDate13; }
            }

            public DataColumn Date14Column {
                get { return this.columnDate14; }
            }

            public DataColumn Date15Column {
                get { return this.columnDate15; }
            }

            public DataColumn Date16Column {
                get { return this.columnDate16; }
            }

            public DataColumn Date17Column {
                get { return this.columnDate17; }
            }

            public DataColumn Date18Column {
                get { return this.columnDate18; }
            }

            public DataColumn Date19Column {
                get { return this.columnDate19; }
            }

            public DataColumn Date20Column {
                get { return this.columnDate20; }
            }

            public DataColumn CheckBox01Column {
                get { return this.columnCheckBox01; }
            }

            public DataColumn CheckBox02Column {
                get { return this.columnCheckBox02; }
            }

            public DataColumn CheckBox03Column {
                get { return this.columnCheckBox03; }
            }

            public DataColumn CheckBox04Column {
                get { return this.columnCheckBox04; }
            }

            public DataColumn CheckBox05Column {
                get { return this.columnCheckBox05; }
            }

            public DataColumn CheckBox06Column {
                get { return this.columnCheckBox06; }
            }

            public DataColumn CheckBox07Column {
                get { return this.columnCheckBox07; }
            }

            public DataColumn CheckBox08Column {
                get { return this.columnCheckBox08; }
            }

            public DataColumn CheckBox09Column {
                get { return this.columnCheckBox09; }
            }

            public DataColumn CheckBox10Column {
                get { return this.columnCheckBox10; }
            }

            public DataColumn CheckBox11Column {
                get { return this.columnCheckBox11; }
            }

            public DataColumn CheckBox12Column {
                get { return this.columnCheckBox12; }
            }

            public DataColumn CheckBox13Column {
                get { return this.columnCheckBox13; }
            }

            public DataColumn CheckBox14Column {
                get { return this.columnCheckBox14; }
            }

            public DataColumn CheckBox15Column {
                get { return this.columnCheckBox15; }
            }

            public DataColumn CheckBox16Column {
                get { return this.columnCheckBox16; }
            }

            public DataColumn CheckBox17Column {
                get { return this.columnCheckBox17; }
            }

            public DataColumn CheckBox18Column {
                get { return this.columnCheckBox18; }
            }

            public DataColumn CheckBox19Column {
                get { return this.columnCheckBox19; }
            }

            public DataColumn CheckBox20Column {
                get { return this.columnCheckBox20; }
            }

            public DataColumn ShortChar01Column {
                get { return this.columnShortChar01; }
            }

            public DataColumn ShortChar02Column {
                get { return this.columnShortChar02; }
            }

            public DataColumn ShortChar03Column {
                get { return this.columnShortChar03; }
            }

            public DataColumn ShortChar04Column {
                get { return this.columnShortChar04; }
            }

            public DataColumn ShortChar05Column {
                get { return this.columnShortChar05; }
            }

            public DataColumn ShortChar06Column {
                get { return this.columnShortChar06; }
            }

            public DataColumn ShortChar07Column {
                get { return this.columnShortChar07; }
            }

            public DataColumn ShortChar08Column {
                get { return this.columnShortChar08; }
            }

            public DataColumn ShortChar09Column {
                get { return this.columnShortChar09; }
            }

            public DataColumn ShortChar10Column {
                get { return this.columnShortChar10; }
            }

            public DataColumn RowIdentColumn {
                get { return this.columnRowIdent; }
            }

            public DataColumn RowModColumn {
                get { return this.columnRowMod; }
            }

            public DataColumn DBRowIdentColumn {
                get { return this.columnDBRowIdent; }
            }

            public int Count {
                get { return this.Rows.Count; }
            }

            public PhantomPackRow this[int index] {
                get { return ((PhantomPackRow)(this.Rows[index])); }
            }

            public event PhantomPackRowChangeEventHandler PhantomPackRowChanging;
            public event PhantomPackRowChangeEventHandler PhantomPackRowChanged;
            public event PhantomPackRowChangeEventHandler PhantomPackRowDeleting;
            public event PhantomPackRowChangeEventHandler PhantomPackRowDeleted;

            public override DataTable Clone() {
                PhantomPackDataTable cln = ((PhantomPackDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new PhantomPackDataTable();
            }

            internal void InitVars() {
                this.columnCompany = base.Columns["Company"];
                this.columnMasterpackPackID = base.Columns["MasterpackPackID"];
                this.columnPackID = base.Columns["PackID"];
                this.columnCaseNumber = base.Columns["CaseNumber"];
                this.columnWeight = base.Columns["Weight"];
                this.columnWeightUOM = base.Columns["WeightUOM"];
                this.columnLength = base.Columns["Length"];
                this.columnLengthUOM = base.Columns["LengthUOM"];
                this.columnWidth = base.Columns["Width"];
                this.columnWidthUOM = base.Columns["WidthUOM"];
                this.columnHeight = base.Columns["Height"];
                this.columnHeightUOM = base.Columns["HeightUOM"];
                this.columnCODAmount = base.Columns["CODAmount"];
                this.columnDeclaredValue = base.Columns["DeclaredValue"];
                this.columnDeclaredAmount = base.Columns["DeclaredAmount"];
                this.columnCheckMOReq = base.Columns["CheckMOReq"];
                this.columnCharacter01 = base.Columns["Character01"];
                this.columnCharacter02 = base.Columns["Character02"];
                this.columnCharacter03 = base.Columns["Character03"];
                this.columnCharacter04 = base.Columns["Character04"];
                this.columnCharacter05 = base.Columns["Character05"];
                this.columnCharacter06 = base.Columns["Character06"];
                this.columnCharacter07 = base.Columns["Character07"];
                this.columnCharacter08 = base.Columns["Character08"];
                this.columnCharacter09 = base.Columns["Character09"];
                this.columnCharacter10 = base.Columns["Character10"];
                this.columnNumber01 = base.Columns["Number01"];
                this.columnNumber02 = base.Columns["Number02"];
                this.columnNumber03 = base.Columns["Number03"];
                this.columnNumber04 = base.Columns["Number04"];
                this.columnNumber05 = base.Columns["Number05"];
                this.columnNumber06 = base.Columns["Number06"];
                this.columnNumber07 = base.Columns["Number07"];
                this.columnNumber08 = base.Columns["Number08"];
                this.columnNumber09 = base.Columns["Number09"];
                this.columnNumber10 = base.Columns["Number10"];
                this.columnNumber11 = base.Columns["Number11"];
                this.columnNumber12 = base.Columns["Number12"];
                this.columnNumber13 = base.Columns["Number13"];
                this.columnNumber14 = base.Columns["Number14"];
                this.columnNumber15 = base.Columns["Number15"];
                this.columnNumber16 = base.Columns["Number16"];
                this.columnNumber17 = base.Columns["Number17"];
                this.columnNumber18 = base.Columns["Number18"];
                this.columnNumber19 = base.Columns["Number19"];
                this.columnNumber20 = base.Columns["Number20"];
                this.columnDate01 = base.Columns["Date01"];
                this.columnDate02 = base.Columns["Date02"];
                this.columnDate03 = base.Columns["Date03"];
                this.columnDate04 = base.Columns["Date04"];
                this.columnDate05 = base.Columns["Date05"];
                this.columnDate06 = base.Columns["Date06"];
                this.columnDate07 = base.Columns["Date07"];
                this.columnDate08 = base.Columns["Date08"];
                this.columnDate09 = base.Columns["Date09"];
                this.columnDate10 = base.Columns["Date10"];
                this.columnDate11 = base.Columns["Date11"];
                this.columnDate12 = base.Columns["Date12"];
                this.columnDate13 = base.Columns["Date13"];
                this.columnDate14 = base.Columns["Date14"];
                this.columnDate15 = base.Columns["Date15"];
                this.columnDate16 = base.Columns["Date16"];
                this.columnDate17 = base.Columns["Date17"];
                this.columnDate18 = base.Columns["Date18"];
                this.columnDate19 = base.Columns["Date19"];
                this.columnDate20 = base.Columns["Date20"];
                this.columnCheckBox01 = base.Columns["CheckBox01"];
                this.columnCheckBox02 = base.Columns["CheckBox02"];
                this.columnCheckBox03 = base.Columns["CheckBox03"];
                this.columnCheckBox04 = base.Columns["CheckBox04"];
                this.columnCheckBox05 = base.Columns["CheckBox05"];
                this.columnCheckBox06 = base.Columns["CheckBox06"];
                this.columnCheckBox07 = base.Columns["CheckBox07"];
                this.columnCheckBox08 = base.Columns["CheckBox08"];
                this.columnCheckBox09 = base.Columns["CheckBox09"];
                this.columnCheckBox10 = base.Columns["CheckBox10"];
                this.columnCheckBox11 = base.Columns["CheckBox11"];
                this.columnCheckBox12 = base.Columns["CheckBox12"];
                this.columnCheckBox13 = base.Columns["CheckBox13"];
                this.columnCheckBox14 = base.Columns["CheckBox14"];
                this.columnCheckBox15 = base.Columns["CheckBox15"];
                this.columnCheckBox16 = base.Columns["CheckBox16"];
                this.columnCheckBox17 = base.Columns["CheckBox17"];
                this.columnCheckBox18 = base.Columns["CheckBox18"];
                this.columnCheckBox19 = base.Columns["CheckBox19"];
                this.columnCheckBox20 = base.Columns["CheckBox20"];
                this.columnShortChar01 = base.Columns["ShortChar01"];
                this.columnShortChar02 = base.Columns["ShortChar02"];
                this.columnShortChar03 = base.Columns["ShortChar03"];
                this.columnShortChar04 = base.Columns["ShortChar04"];
                this.columnShortChar05 = base.Columns["ShortChar05"];
                this.columnShortChar06 = base.Columns["ShortChar06"];
                this.columnShortChar07 = base.Columns["ShortChar07"];
                this.columnShortChar08 = base.Columns["ShortChar08"];
                this.columnShortChar09 = base.Columns["ShortChar09"];
                this.columnShortChar10 = base.Columns["ShortChar10"];
                this.columnRowIdent = base.Columns["RowIdent"];
                this.columnRowMod = base.Columns["RowMod"];
                this.columnDBRowIdent = base.Columns["DBRowIdent"];
            }
        }

        public partial class PhantomPackRow : DataRow {

            private PhantomPackDataTable tablePhantomPack;

            internal PhantomPackRow(DataRowBuilder rb) : base(rb) {
                this.tablePhantomPack = ((PhantomPackDataTable)(this.Table));
            }

            public string Company {
                get {
                    try {
                        return ((string)(this[this.tablePhantomPack.CompanyColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'Company' in table 'PhantomPack' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePhantomPack.CompanyColumn] = value;
                }
            }

            public int PackID {
                get {
                    try {
                        return ((int)(this[this.tablePhantomPack.PackIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'PackID' in table 'PhantomPack' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePhantomPack.PackIDColumn] = value;
                }
            }

            public string CaseNumber {
                get {
                    try {
                        return ((string)(this[this.tablePhantomPack.CaseNumberColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'CaseNumber' in table 'PhantomPack' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePhantomPack.CaseNumberColumn] = value;
                }
            }

            public decimal Weight {
                get {
                    try {
                        return ((decimal)(this[this.tablePhantomPack.WeightColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'Weight' in table 'PhantomPack' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePhantomPack.WeightColumn] = value;
                }
            }

            public bool IsWeightNull() {
                return this.IsNull(this.tablePhantomPack.WeightColumn);
            }

            public string WeightUOM {
                get {
                    try {
                        return ((string)(this[this.tablePhantomPack.WeightUOMColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'WeightUOM' in table 'PhantomPack' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePhantomPack.WeightUOMColumn] = value;
                }
            }

            public decimal Length {
                get {
                    try {
                        return ((decimal)(this[this.tablePhantomPack.LengthColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'Length' in table 'PhantomPack' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePhantomPack.LengthColumn] = value;
                }
            }

            public bool IsLengthNull() {
                return this.IsNull(this.tablePhantomPack.LengthColumn);
            }

            public decimal Width {
                get {
                    try {
                        return ((decimal)(this[this.tablePhantomPack.WidthColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'Width' in table 'PhantomPack' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePhantomPack.WidthColumn] = value;
                }
            }

            public bool IsWidthNull() {
                return this.IsNull(this.tablePhantomPack.WidthColumn);
            }

            public decimal Height {
                get {
                    try {
                        return ((decimal)(this[this.tablePhantomPack.HeightColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'Height' in table 'PhantomPack' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePhantomPack.HeightColumn] = value;
                }
            }

            public bool IsHeightNull() {
                return this.IsNull(this.tablePhantomPack.HeightColumn);
            }

            public decimal CODAmount {
                get {
                    try {
                        return ((decimal)(this[this.tablePhantomPack.CODAmountColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'CODAmount' in table 'PhantomPack' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePhantomPack.CODAmountColumn] = value;
                }
            }

            public bool IsCODAmountNull() {
                return this.IsNull(this.tablePhantomPack.CODAmountColumn);
            }

            public decimal DeclaredAmount {
                get {
                    try {
                        return ((decimal)(this[this.tablePhantomPack.DeclaredAmountColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'DeclaredAmount' in table 'PhantomPack' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePhantomPack.DeclaredAmountColumn] = value;
                }
            }

            public bool IsDeclaredAmountNull() {
                return this.IsNull(this.tablePhantomPack.DeclaredAmountColumn);
            }
        }

        public class PhantomPackRowChangeEvent : EventArgs {

            private PhantomPackRow eventRow;

            private DataRowAction eventAction;

            public PhantomPackRowChangeEvent(PhantomPackRow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            public PhantomPackRow Row {
                get { return this.eventRow; }
            }

            public DataRowAction Action {
                get { return this.eventAction; }
            }
        }

        public delegate void UPSQVRowChangeEventHandler(object sender, UPSQVRowChangeEvent e);

        public partial class UPSQVDataTable : TypedTableBase<UPSQVRow> {

            private DataColumn columnUPSQuantumView;
            private DataColumn columnUPSQVShipFromName;
            private DataColumn columnUPSQVMemo;
            private DataColumn columnUPSQVEmailAddrs;
            private DataColumn columnUPSQVShipNotList;
            private DataColumn columnUPSQVExceptNotList;
            private DataColumn columnUPSQVDelNotList;
            private DataColumn columnCompany;
            private DataColumn columnMasterpackPackID;
            private DataColumn columnPackID;
            private DataColumn columnUPSQVSeq;
            private DataColumn columnCharacter01;
            private DataColumn columnCharacter02;
            private DataColumn columnCharacter03;
            private DataColumn columnCharacter04;
            private DataColumn columnCharacter05;
            private DataColumn columnCharacter06;
            private DataColumn columnCharacter07;
            private DataColumn columnCharacter08;
            private DataColumn columnCharacter09;
            private DataColumn columnCharacter10;
            private DataColumn columnCharacter11;
            private DataColumn columnCharacter12;
            private DataColumn columnCharacter13;
            private DataColumn columnCharacter14;
            private DataColumn columnCharacter15;
            private DataColumn columnCharacter16;
            private DataColumn columnCharacter17;
            private DataColumn columnCharacter18;
            private DataColumn columnCharacter19;
            private DataColumn columnCharacter20;
            private DataColumn columnNumber01;
            private DataColumn columnNumber02;
            private DataColumn columnNumber03;
            private DataColumn columnNumber04;
            private DataColumn columnNumber05;
            private DataColumn columnNumber06;
            private DataColumn columnNumber07;
            private DataColumn columnNumber08;
            private DataColumn columnNumber09;
            private DataColumn columnNumber10;
            private DataColumn columnNumber11;
            private DataColumn columnNumber12;
            private DataColumn columnNumber13;
            private DataColumn columnNumber14;
            private DataColumn columnNumber15;
            private DataColumn columnNumber16;
            private DataColumn columnNumber17;
            private DataColumn columnNumber18;
            private DataColumn columnNumber19;
            private DataColumn columnNumber20;
            private DataColumn columnDate01;
            private DataColumn columnDate02;
            private DataColumn columnDate03;
            private DataColumn columnDate04;
            private DataColumn columnDate05;
            private DataColumn columnDate06;
            private DataColumn columnDate07;
            private DataColumn columnDate08;
            private DataColumn columnDate09;
            private DataColumn columnDate10;
            private DataColumn columnDate11;
            private DataColumn columnDate12;
            private DataColumn columnDate13;
            private DataColumn columnDate14;
            private DataColumn columnDate15;
            private DataColumn columnDate16;
            private DataColumn columnDate17;
            private DataColumn columnDate18;
            private DataColumn columnDate19;
            private DataColumn columnDate20;
            private DataColumn columnShortChar01;
            private DataColumn columnShortChar02;
            private DataColumn columnShortChar03;
            private DataColumn columnShortChar04;
            private DataColumn columnShortChar05;
            private DataColumn columnShortChar06;
            private DataColumn columnShortChar07;
            private DataColumn columnShortChar08;
            private DataColumn columnShortChar09;
            private DataColumn columnShortChar10;
            private DataColumn columnShortChar11;
            private DataColumn columnShortChar12;
            private DataColumn columnShortChar13;
            private DataColumn columnShortChar14;
            private DataColumn columnShortChar15;
            private DataColumn columnShortChar16;
            private DataColumn columnShortChar17;
            private DataColumn columnShortChar18;
            private DataColumn columnShortChar19;
            private DataColumn columnShortChar20;
            private DataColumn columnCheckBox01;
            private DataColumn columnCheckBox02;
            private DataColumn columnCheckBox03;
            private DataColumn columnCheckBox04;
            private DataColumn columnCheckBox05;
            private DataColumn columnCheckBox06;
            private DataColumn columnCheckBox07;
            private DataColumn columnCheckBox08;
            private DataColumn columnCheckBox09;
            private DataColumn columnCheckBox10;
            private DataColumn columnCheckBox11;
            private DataColumn columnCheckBox12;
            private DataColumn columnCheckBox13;
            private DataColumn columnCheckBox14;
            private DataColumn columnCheckBox15;
            private DataColumn columnCheckBox16;
            private DataColumn columnCheckBox17;
            private DataColumn columnCheckBox18;
            private DataColumn columnCheckBox19;
            private DataColumn columnCheckBox20;
            private DataColumn columnRowIdent;
            private DataColumn columnRowMod;
            private DataColumn columnDBRowIdent;

            public UPSQVDataTable() {
                this.TableName = "UPSQV";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public DataColumn UPSQuantumViewColumn {
                get { return this.columnUPSQuantumView; }
            }

            public DataColumn UPSQVShipFromNameColumn {
                get { return this.columnUPSQVShipFromName; }
            }

            public DataColumn UPSQVMemoColumn {
                get { return this.columnUPSQVMemo; }
            }

            public DataColumn UPSQVEmailAddrsColumn {
                get { return this.columnUPSQVEmailAddrs; }
            }

            public DataColumn CompanyColumn {
                get { return this.columnCompany; }
            }

            public DataColumn MasterpackPackIDColumn {
                get { return this.columnMasterpackPackID; }
            }

            public DataColumn PackIDColumn {
                get { return this.columnPackID; }
            }

            public DataColumn Character01Column {
                get { return this.columnCharacter01; }
            }

            public DataColumn Character02Column {
                get { return this.columnCharacter02; }
            }

            public DataColumn Character03Column {
                get { return this.columnCharacter03; }
            }

            public DataColumn Character04Column {
                get { return this.columnCharacter04; }
            }

            public DataColumn Character05Column {
                get { return this.columnCharacter05; }
            }

            public DataColumn Character06Column {
                get { return this.columnCharacter06; }
            }

            public DataColumn Character07Column {
                get { return this.columnCharacter07; }
            }

            public DataColumn Character08Column {
                get { return this.columnCharacter08; }
            }

            public DataColumn Character09Column {
                get { return this.columnCharacter09; }
            }

            public DataColumn Character10Column {
                get { return this.columnCharacter10; }
            }

            public DataColumn Number01Column {
                get { return this.columnNumber01; }
            }

            public DataColumn Number02Column {
                get { return this.columnNumber02; }
            }

            public DataColumn Number03Column {
                get { return this.columnNumber03; }
            }

            public DataColumn Number04Column {
                get { return this.columnNumber04; }
            }

            public DataColumn Number05Column {
                get { return this.columnNumber05; }
            }

            public DataColumn Number06Column {
                get { return this.columnNumber06; }
            }

            public DataColumn Number07Column {
                get { return this.columnNumber07; }
            }

            public DataColumn Number08Column {
                get { return this.columnNumber08; }
            }

            public DataColumn Number09Column {
                get { return this.columnNumber09; }
            }

            public DataColumn Number10Column {
                get { return this.columnNumber10; }
            }

            public DataColumn Date01Column {
                get { return this.columnDate01; }
            }

            public DataColumn Date02Column {
                get { return this.columnDate02; }
            }

            public DataColumn Date03Column {
                get { return this.columnDate03; }
            }

            public DataColumn Date04Column {
                get { return this.columnDate04; }
            }

            public DataColumn Date05Column {
                get { return this.columnDate05; }
            }

            public DataColumn Date06Column {
                get { return this.columnDate06; }
            }

            public DataColumn Date07Column {
                get { return this.columnDate07; }
            }

            public DataColumn Date08Column {
                get { return this.columnDate08; }
            }

            public DataColumn Date09Column {
                get { return this.columnDate09; }
            }

            public DataColumn Date10Column {
                get { return this.columnDate10; }
            }

            public DataColumn Date11Column {
                get { return this.columnDate11; }
            }

            public DataColumn Date12Column {
                get { return this.columnDate12; }
            }

            public DataColumn Date13Column {
                get { return this.columnDate13; }
            }

            public DataColumn Date14Column {
                get { return this.columnDate14; }
            }

            public DataColumn Date15Column {
                get { return this.columnDate15; }
            }

            public DataColumn Date16Column {
                get { return this.columnDate16; }
            }

            public DataColumn Date17Column {
                get { return this.columnDate17; }
            }

            public DataColumn Date18Column {
                get { return this.columnDate18; }
            }

            public DataColumn Date19Column {
                get { return this.columnDate19; }
            }

            public DataColumn Date20Column {
                get { return this.columnDate20; }
            }

            public DataColumn ShortChar01Column {
                get { return this.columnShortChar01; }
            }

            public DataColumn ShortChar02Column {
                get { return this.columnShortChar02; }
            }

            public DataColumn ShortChar03Column {
                get { return this.columnShortChar03; }
            }

            public DataColumn ShortChar04Column {
                get { return this.columnShortChar04; }
            }

            public DataColumn ShortChar05Column {
                get { return this.columnShortChar05; }
            }

            public DataColumn ShortChar06Column {
                get { return this.columnShortChar06; }
            }

            public DataColumn ShortChar07Column {
                get { return this.columnShortChar07; }
            }

            public DataColumn ShortChar08Column {
                get { return this.columnShortChar08; }
            }

            public DataColumn ShortChar09Column {
                get { return this.columnShortChar09; }
            }

            public DataColumn ShortChar10Column {
                get { return this.columnShortChar10; }
            }

            public DataColumn CheckBox01Column {
                get { return this.columnCheckBox01; }
            }

            public DataColumn CheckBox02Column {
                get { return this.columnCheckBox02; }
            }

            public DataColumn CheckBox03Column {
                get { return this.columnCheckBox03; }
            }

            public DataColumn CheckBox04Column {
                get { return this.columnCheckBox04; }
            }

            public DataColumn CheckBox05Column {
                get { return this.columnCheckBox05; }
            }

            public DataColumn CheckBox06Column {
                get { return this.columnCheckBox06; }
            }

            public DataColumn CheckBox07Column {
                get { return this.columnCheckBox07; }
            }

            public DataColumn CheckBox08Column {
                get { return this.columnCheckBox08; }
            }

            public DataColumn CheckBox09Column {
                get { return this.columnCheckBox09; }
            }

            public DataColumn CheckBox10Column {
                get { return this.columnCheckBox10; }
            }

            public DataColumn CheckBox11Column {
                get { return this.columnCheckBox11; }
            }

            public DataColumn CheckBox12Column {
                get { return this.columnCheckBox12; }
            }

            public DataColumn CheckBox13Column {
                get { return this.columnCheckBox13; }
            }

            public DataColumn CheckBox14Column {
                get { return this.columnCheckBox14; }
            }

            public DataColumn CheckBox15Column {
                get { return this.columnCheckBox15; }
            }

            public DataColumn CheckBox16Column {
                get { return this.columnCheckBox16; }
            }

            public DataColumn CheckBox17Column {
                get { return this.columnCheckBox17; }
            }

            public DataColumn CheckBox18Column {
                get { return this.columnCheckBox18; }
            }

            public DataColumn CheckBox19Column {
                get { return this.columnCheckBox19; }
            }

            public DataColumn CheckBox20Column {
                get { return this.columnCheckBox20; }
            }

            public DataColumn RowIdentColumn {
                get { return this.columnRowIdent; }
            }

            public DataColumn RowModColumn {
                get { return this.columnRowMod; }
            }

            public DataColumn DBRowIdentColumn {
                get { return this.columnDBRowIdent; }
            }

            public int Count {
                get { return this.Rows.Count; }
            }

            public UPSQVRow this[int index] {
                get { return ((UPSQVRow)(this.Rows[index])); }
            }

            public event UPSQVRowChangeEventHandler UPSQVRowChanging;
            public event UPSQVRowChangeEventHandler UPSQVRowChanged;
            public event UPSQVRowChangeEventHandler UPSQVRowDeleting;
            public event UPSQVRowChangeEventHandler UPSQVRowDeleted;

            public override DataTable Clone() {
                UPSQVDataTable cln = ((UPSQVDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new UPSQVDataTable();
            }

            internal void InitVars() {
                this.columnUPSQuantumView = base.Columns["UPSQuantumView"];
                this.columnUPSQVShipFromName = base.Columns["UPSQVShipFromName"];
                this.columnUPSQVMemo = base.Columns["UPSQVMemo"];
                this.columnUPSQVEmailAddrs = base.Columns["UPSQVEmailAddrs"];
                this.columnUPSQVShipNotList = base.Columns["UPSQVShipNotList"];
                this.columnUPSQVExceptNotList = base.Columns["UPSQVExceptNotList"];
                this.columnUPSQVDelNotList = base.Columns["UPSQVDelNotList"];
                this.columnCompany = base.Columns["Company"];
                this.columnMasterpackPackID = base.Columns["MasterpackPackID"];
                this.columnPackID = base.Columns["PackID"];
                this.columnUPSQVSeq = base.Columns["UPSQVSeq"];
                this.columnCharacter01 = base.Columns["Character01"];
                this.columnCharacter02 = base.Columns["Character02"];
                this.columnCharacter03 = base.Columns["Character03"];
                this.columnCharacter04 = base.Columns["Character04"];
                this.columnCharacter05 = base.Columns["Character05"];
                this.columnCharacter06 = base.Columns["Character06"];
                this.columnCharacter07 = base.Columns["Character07"];
                this.columnCharacter08 = base.Columns["Character08"];
                this.columnCharacter09 = base.Columns["Character09"];
                this.columnCharacter10 = base.Columns["Character10"];
                this.columnCharacter11 = base.Columns["Character11"];
                this.columnCharacter12 = base.Columns["Character12"];
                this.columnCharacter13 = base.Columns["Character13"];
                this.columnCharacter14 = base.Columns["Character14"];
                this.columnCharacter15 = base.Columns["Character15"];
                this.columnCharacter16 = base.Columns["Character16"];
                this.columnCharacter17 = base.Columns["Character17"];
                this.columnCharacter18 = base.Columns["Character18"];
                this.columnCharacter19 = base.Columns["Character19"];
                this.columnCharacter20 = base.Columns["Character20"];
                this.columnNumber01 = base.Columns["Number01"];
                this.columnNumber02 = base.Columns["Number02"];
                this.columnNumber03 = base.Columns["Number03"];
                this.columnNumber04 = base.Columns["Number04"];
                this.columnNumber05 = base.Columns["Number05"];
                this.columnNumber06 = base.Columns["Number06"];
                this.columnNumber07 = base.Columns["Number07"];
                this.columnNumber08 = base.Columns["Number08"];
                this.columnNumber09 = base.Columns["Number09"];
                this.columnNumber10 = base.Columns["Number10"];
                this.columnNumber11 = base.Columns["Number11"];
                this.columnNumber12 = base.Columns["Number12"];
                this.columnNumber13 = base.Columns["Number13"];
                this.columnNumber14 = base.Columns["Number14"];
                this.columnNumber15 = base.Columns["Number15"];
                this.columnNumber16 = base.Columns["Number16"];
                this.columnNumber17 = base.Columns["Number17"];
                this.columnNumber18 = base.Columns["Number18"];
                this.columnNumber19 = base.Columns["Number19"];
                this.columnNumber20 = base.Columns["Number20"];
                this.columnDate01 = base.Columns["Date01"];
                this.columnDate02 = base.Columns["Date02"];
                this.columnDate03 = base.Columns["Date03"];
                this.columnDate04 = base.Columns["Date04"];
                this.columnDate05 = base.Columns["Date05"];
                this.columnDate06 = base.Columns["Date06"];
                this.columnDate07 = base.Columns["Date07"];
                this.columnDate08 = base.Columns["Date08"];
                this.columnDate09 = base.Columns["Date09"];
                this.columnDate10 = base.Columns["Date10"];
                this.columnDate11 = base.Columns["Date11"];
                this.columnDate12 = base.Columns["Date12"];
                this.columnDate13 = base.Columns["Date13"];
                this.columnDate14 = base.Columns["Date14"];
                this.columnDate15 = base.Columns["Date15"];
                this.columnDate16 = base.Columns["Date16"];
                this.columnDate17 = base.Columns["Date17"];
                this.columnDate18 = base.Columns["Date18"];
                this.columnDate19 = base.Columns["Date19"];
                this.columnDate20 = base.Columns["Date20"];
                this.columnShortChar01 = base.Columns["ShortChar01"];
                this.columnShortChar02 = base.Columns["ShortChar02"];
                this.columnShortChar03 = base.Columns["ShortChar03"];
                this.columnShortChar04 = base.Columns["ShortChar04"];
                this.columnShortChar05 = base.Columns["ShortChar05"];
                this.columnShortChar06 = base.Columns["ShortChar06"];
                this.columnShortChar07 = base.Columns["ShortChar07"];
                this.columnShortChar08 = base.Columns["ShortChar08"];
                this.columnShortChar09 = base.Columns["ShortChar09"];
                this.columnShortChar10 = base.Columns["ShortChar10"];
                this.columnShortChar11 = base.Columns["ShortChar11"];
                this.columnShortChar12 = base.Columns["ShortChar12"];
                this.columnShortChar13 = base.Columns["ShortChar13"];
                this.columnShortChar14 = base.Columns["ShortChar14"];
                this.columnShortChar15 = base.Columns["ShortChar15"];
                this.columnShortChar16 = base.Columns["ShortChar16"];
                this.columnShortChar17 = base.Columns["ShortChar17"];
                this.columnShortChar18 = base.Columns["ShortChar18"];
                this.columnShortChar19 = base.Columns["ShortChar19"];
                this.columnShortChar20 = base.Columns["ShortChar20"];
                this.columnCheckBox01 = base.Columns["CheckBox01"];
                this.columnCheckBox02 = base.Columns["CheckBox02"];
                this.columnCheckBox03 = base.Columns["CheckBox03"];
                this.columnCheckBox04 = base.Columns["CheckBox04"];
                this.columnCheckBox05 = base.Columns["CheckBox05"];
                this.columnCheckBox06 = base.Columns["CheckBox06"];
                this.columnCheckBox07 = base.Columns["CheckBox07"];
                this.columnCheckBox08 = base.Columns["CheckBox08"];
                this.columnCheckBox09 = base.Columns["CheckBox09"];
                this.columnCheckBox10 = base.Columns["CheckBox10"];
                this.columnCheckBox11 = base.Columns["CheckBox11"];
                this.columnCheckBox12 = base.Columns["CheckBox12"];
                this.columnCheckBox13 = base.Columns["CheckBox13"];
                this.columnCheckBox14 = base.Columns["CheckBox14"];
                this.columnCheckBox15 = base.Columns["CheckBox15"];
                this.columnCheckBox16 = base.Columns["CheckBox16"];
                this.columnCheckBox17 = base.Columns["CheckBox17"];
                this.columnCheckBox18 = base.Columns["CheckBox18"];
                this.columnCheckBox19 = base.Columns["CheckBox19"];
                this.columnCheckBox20 = base.Columns["CheckBox20"];
                this.columnRowIdent = base.Columns["RowIdent"];
                this.columnRowMod = base.Columns["RowMod"];
                this.columnDBRowIdent = base.Columns["DBRowIdent"];
            }
        }

        public partial class UPSQVRow : DataRow {

            private UPSQVDataTable tableUPSQV;

            internal UPSQVRow(DataRowBuilder rb) : base(rb) {
                this.tableUPSQV = ((UPSQVDataTable)(this.Table));
            }

            public bool UPSQuantumView {
                get {
                    try {
                        return ((bool)(this[this.tableUPSQV.UPSQuantumViewColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'UPSQuantumView' in table 'UPSQV' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableUPSQV.UPSQuantumViewColumn] = value;
                }
            }

            public string UPSQVShipFromName {
                get {
                    try {
                        return ((string)(this[this.tableUPSQV.UPSQVShipFromNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'UPSQVShipFromName' in table 'UPSQV' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableUPSQV.UPSQVShipFromNameColumn] = value;
                }
            }

            public bool IsUPSQVShipFromNameNull() {
                return this.IsNull(this.tableUPSQV.UPSQVShipFromNameColumn);
            }

            public string UPSQVMemo {
                get {
                    try {
                        return ((string)(this[this.tableUPSQV.UPSQVMemoColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'UPSQVMemo' in table 'UPSQV' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableUPSQV.UPSQVMemoColumn] = value;
                }
            }

            public bool IsUPSQVMemoNull() {
                return this.IsNull(this.tableUPSQV.UPSQVMemoColumn);
            }

            public string UPSQVEmailAddrs {
                get {
                    try {
                        return ((string)(this[this.tableUPSQV.UPSQVEmailAddrsColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'UPSQVEmailAddrs' in table 'UPSQV' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableUPSQV.UPSQVEmailAddrsColumn] = value;
                }
            }

            public string Company {
                get {
                    try {
                        return ((string)(this[this.tableUPSQV.CompanyColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'Company' in table 'UPSQV' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableUPSQV.CompanyColumn] = value;
                }
            }

            public int PackID {
                get {
                    try {
                        return ((int)(this[this.tableUPSQV.PackIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'PackID' in table 'UPSQV' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableUPSQV.PackIDColumn] = value;
                }
            }
        }

        public class UPSQVRowChangeEvent : EventArgs {

            private UPSQVRow eventRow;

            private DataRowAction eventAction;

            public UPSQVRowChangeEvent(UPSQVRow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            public UPSQVRow Row {
                get { return this.eventRow; }
            }

            public DataRowAction Action {
                get { return this.eventAction; }
            }
        }

        public delegate void MasterUPSQVRowChangeEventHandler(object sender, MasterUPSQVRowChangeEvent e);

        public partial class MasterUPSQVDataTable : TypedTableBase<MasterUPSQVRow> {

            private DataColumn columnUPSQuantumView;
            private DataColumn columnUPSQVShipFromName;
            private DataColumn columnUPSQVMemo;
            private DataColumn columnUPSQVEmailAddrs;
            private DataColumn columnUPSQVShipNotList;
            private DataColumn columnUPSQVExceptNotList;
            private DataColumn columnUPSQVDelNotList;
            private DataColumn columnCompany;
            private DataColumn columnPackID;
            private DataColumn columnUPSQVSeq;
            private DataColumn columnCharacter01;
            private DataColumn columnCharacter02;
            private DataColumn columnCharacter03;
            private DataColumn columnCharacter04;
            private DataColumn columnCharacter05;
            private DataColumn columnCharacter06;
            private DataColumn columnCharacter07;
            private DataColumn columnCharacter08;
            private DataColumn columnCharacter09;
            private DataColumn columnCharacter10;
            private DataColumn columnCharacter11;
            private DataColumn columnCharacter12;
            private DataColumn columnCharacter13;
            private DataColumn columnCharacter14;
            private DataColumn columnCharacter15;
            private DataColumn columnCharacter16;
            private DataColumn columnCharacter17;
            private DataColumn columnCharacter18;
            private DataColumn columnCharacter19;
            private DataColumn columnCharacter20;
            private DataColumn columnNumber01;
            private DataColumn columnNumber02;
            private DataColumn columnNumber03;
            private DataColumn columnNumber04;
            private DataColumn columnNumber05;
            private DataColumn columnNumber06;
            private DataColumn columnNumber07;
            private DataColumn columnNumber08;
            private DataColumn columnNumber09;
            private DataColumn columnNumber10;
            private DataColumn columnNumber11;
            private DataColumn columnNumber12;
            private DataColumn columnNumber13;
            private DataColumn columnNumber14;
            private DataColumn columnNumber15;
            private DataColumn columnNumber16;
            private DataColumn columnNumber17;
            private DataColumn columnNumber18;
            private DataColumn columnNumber19;
            private DataColumn columnNumber20;
            private DataColumn columnDate01;
            private DataColumn columnDate02;
            private DataColumn columnDate03;
            private DataColumn columnDate04;
            private DataColumn columnDate05;
            private DataColumn columnDate06;
            private DataColumn columnDate07;
            private DataColumn columnDate08;
            private DataColumn columnDate09;
            private DataColumn columnDate10;
            private DataColumn columnDate11;
            private DataColumn columnDate12;
            private DataColumn columnDate13;
            private DataColumn columnDate14;
            private DataColumn columnDate15;
            private DataColumn columnDate16;
            private DataColumn columnDate17;
            private DataColumn columnDate18;
            private DataColumn columnDate19;
            private DataColumn columnDate20;
            private DataColumn columnShortChar01;
            private DataColumn columnShortChar02;
            private DataColumn columnShortChar03;
            private DataColumn columnShortChar04;
            private DataColumn columnShortChar05;
            private DataColumn columnShortChar06;
            private DataColumn columnShortChar07;
            private DataColumn columnShortChar08;
            private DataColumn columnShortChar09;
            private DataColumn columnShortChar10;
            private DataColumn columnShortChar11;
            private DataColumn columnShortChar12;
            private DataColumn columnShortChar13;
            private DataColumn columnShortChar14;
            private DataColumn columnShortChar15;
            private DataColumn columnShortChar16;
            private DataColumn columnShortChar17;
            private DataColumn columnShortChar18;
            private DataColumn columnShortChar19;
            private DataColumn columnShortChar20;
            private DataColumn columnCheckBox01;
            private DataColumn columnCheckBox02;
            private DataColumn columnCheckBox03;
            private DataColumn columnCheckBox04;
            private DataColumn columnCheckBox05;
            private DataColumn columnCheckBox06;
            private DataColumn columnCheckBox07;
            private DataColumn columnCheckBox08;
            private DataColumn columnCheckBox09;
            private DataColumn columnCheckBox10;
            private DataColumn columnCheckBox11;
            private DataColumn columnCheckBox12;
            private DataColumn columnCheckBox13;
            private DataColumn columnCheckBox14;
            private DataColumn columnCheckBox15;
            private DataColumn columnCheckBox16;
            private DataColumn columnCheckBox17;
            private DataColumn columnCheckBox18;
            private DataColumn columnCheckBox19;
            private DataColumn columnCheckBox20;
            private DataColumn columnRowIdent;
            private DataColumn columnRowMod;
            private DataColumn columnDBRowIdent;

            public MasterUPSQVDataTable() {
                this.TableName = "MasterUPSQV";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public DataColumn UPSQuantumViewColumn {
                get { return this.columnUPSQuantumView; }
            }

            public DataColumn UPSQVShipFromNameColumn {
                get { return this.columnUPSQVShipFromName; }
            }

            public DataColumn UPSQVMemoColumn {
                get { return this.columnUPSQVMemo; }
            }

            public DataColumn UPSQVEmailAddrsColumn {
                get { return this.columnUPSQVEmailAddrs; }
            }

            public DataColumn CompanyColumn {
                get { return this.columnCompany; }
            }

            public DataColumn PackIDColumn {
                get { return this.columnPackID; }
            }

            public DataColumn Character01Column {
                get { return this.columnCharacter01; }
            }

            public DataColumn Character02Column {
                get { return this.columnCharacter02; }
            }

            public DataColumn Character03Column {
                get { return this.columnCharacter03; }
            }

            public DataColumn Character04Column {
                get { return this.columnCharacter04; }
            }

            public DataColumn Character05Column {
                get { return this.columnCharacter05; }
            }

            public DataColumn Character06Column {
                get { return this.columnCharacter06; }
            }

            public DataColumn Character07Column {
                get { return this.columnCharacter07; }
            }

            public DataColumn Character08Column {
                get { return this.columnCharacter08; }
            }

            public DataColumn Character09Column {
                get { return this.columnCharacter09; }
            }

            public DataColumn Character10Column {
                get { return this.columnCharacter10; }
            }

            public DataColumn Number01Column {
                get { return this.columnNumber01; }
            }

            public DataColumn Number02Column {
                get { return this.columnNumber02; }
            }

            public DataColumn Number03Column {
                get { return this.columnNumber03; }
            }

            public DataColumn Number04Column {
                get { return this.columnNumber04; }
            }

            public DataColumn Number05Column {
                get { return this.columnNumber05; }
            }

            public DataColumn Number06Column {
                get { return this.columnNumber06; }
            }

            public DataColumn Number07Column {
                get { return this.columnNumber07; }
            }

            public DataColumn Number08Column {
                get { return this.columnNumber08; }
            }

            public DataColumn Number09Column {
                get { return this.columnNumber09; }
            }

            public DataColumn Number10Column {
                get { return this.columnNumber10; }
            }

            public DataColumn Date01Column {
                get { return this.columnDate01; }
            }

            public DataColumn Date02Column {
                get { return this.columnDate02; }
            }

            public DataColumn Date03Column {
                get { return this.columnDate03; }
            }

            public DataColumn Date04Column {
                get { return this.columnDate04; }
            }

            public DataColumn Date05Column {
                get { return this.columnDate05; }
            }

            public DataColumn Date06Column {
                get { return this.columnDate06; }
            }

            public DataColumn Date07Column {
                get { return this.columnDate07; }
            }

            public DataColumn Date08Column {
                get { return this.columnDate08; }
            }

            public DataColumn Date09Column {
                get { return this.columnDate09; }
            }

            public DataColumn Date10Column {
                get { return this.columnDate10; }
            }

            public DataColumn Date11Column {
                get { return this.columnDate11; }
            }

            public DataColumn Date12Column {
                get { return this.columnDate12; }
            }

            public DataColumn Date13Column {
                get { return this.columnDate13; }
            }

            public DataColumn Date14Column {
                get { return this.columnDate14; }
            }

            public DataColumn Date15Column {
                get { return this.columnDate15; }
            }

            public DataColumn Date16Column {
                get { return this.columnDate16; }
            }

            public DataColumn Date17Column {
                get { return this.columnDate17; }
            }

            public DataColumn Date18Column {
                get { return this.columnDate18; }
            }

            public DataColumn Date19Column {
                get { return this.columnDate19; }
            }

            public DataColumn Date20Column {
                get { return this.columnDate20; }
            }

            public DataColumn ShortChar01Column {
                get { return this.columnShortChar01; }
            }

            public DataColumn ShortChar02Column {
                get { return this.columnShortChar02; }
            }

            public DataColumn ShortChar03Column {
                get { return this.columnShortChar03; }
            }

            public DataColumn ShortChar04Column {
                get { return this.columnShortChar04; }
            }

            public DataColumn ShortChar05Column {
                get { return this.columnShortChar05; }
            }

            public DataColumn ShortChar06Column {
                get { return this.columnShortChar06; }
            }

            public DataColumn ShortChar07Column {
                get { return this.columnShortChar07; }
            }

            public DataColumn ShortChar08Column {
                get { return this.columnShortChar08; }
            }

            public DataColumn ShortChar09Column {
                get { return this.columnShortChar09; }
            }

            public DataColumn ShortChar10Column {
                get { return this.columnShortChar10; }
            }

            public DataColumn CheckBox01Column {
                get { return this.columnCheckBox01; }
            }

            public DataColumn CheckBox02Column {
                get { return this.columnCheckBox02; }
            }

            public DataColumn CheckBox03Column {
                get { return this.columnCheckBox03; }
            }

            public DataColumn CheckBox04Column {
                get { return this.columnCheckBox04; }
            }

            public DataColumn CheckBox05Column {
                get { return this.columnCheckBox05; }
            }

            public DataColumn CheckBox06Column {
                get { return this.columnCheckBox06; }
            }

            public DataColumn CheckBox07Column {
                get { return this.columnCheckBox07; }
            }

            public DataColumn CheckBox08Column {
                get { return this.columnCheckBox08; }
            }

            public DataColumn CheckBox09Column {
                get { return this.columnCheckBox09; }
            }

            public DataColumn CheckBox10Column {
                get { return this.columnCheckBox10; }
            }

            public DataColumn CheckBox11Column {
                get { return this.columnCheckBox11; }
            }

            public DataColumn CheckBox12Column {
                get { return this.columnCheckBox12; }
            }

            public DataColumn CheckBox13Column {
                get { return this.columnCheckBox13; }
            }

            public DataColumn CheckBox14Column {
                get { return this.columnCheckBox14; }
            }

            public DataColumn CheckBox15Column {
                get { return this.columnCheckBox15; }
            }

            public DataColumn CheckBox16Column {
                get { return this.columnCheckBox16; }
            }

            public DataColumn CheckBox17Column {
                get { return this.columnCheckBox17; }
            }

            public DataColumn CheckBox18Column {
                get { return this.columnCheckBox18; }
            }

            public DataColumn CheckBox19Column {
                get { return this.columnCheckBox19; }
            }

            public DataColumn CheckBox20Column {
                get { return this.columnCheckBox20; }
            }

            public DataColumn RowIdentColumn {
                get { return this.columnRowIdent; }
            }

            public DataColumn RowModColumn {
                get { return this.columnRowMod; }
            }

            public DataColumn DBRowIdentColumn {
                get { return this.columnDBRowIdent; }
            }

            public int Count {
                get { return this.Rows.Count; }
            }

            public MasterUPSQVRow this[int index] {
                get { return ((MasterUPSQVRow)(this.Rows[index])); }
            }

            public event MasterUPSQVRowChangeEventHandler MasterUPSQVRowChanging;
            public event MasterUPSQVRowChangeEventHandler MasterUPSQVRowChanged;
            public event MasterUPSQVRowChangeEventHandler MasterUPSQVRowDeleting;
            public event MasterUPSQVRowChangeEventHandler MasterUPSQVRowDeleted;

            public override DataTable Clone() {
                MasterUPSQVDataTable cln = ((MasterUPSQVDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new MasterUPSQVDataTable();
            }

            internal void InitVars() {
                this.columnUPSQuantumView = base.Columns["UPSQuantumView"];
                this.columnUPSQVShipFromName = base.Columns["UPSQVShipFromName"];
                this.columnUPSQVMemo = base.Columns["UPSQVMemo"];
                this.columnUPSQVEmailAddrs = base.Columns["UPSQVEmailAddrs"];
                this.columnUPSQVShipNotList = base.Columns["UPSQVShipNotList"];
                this.columnUPSQVExceptNotList = base.Columns["UPSQVExceptNotList"];
                this.columnUPSQVDelNotList = base.Columns["UPSQVDelNotList"];
                this.columnCompany = base.Columns["Company"];
                this.columnPackID = base.Columns["PackID"];
                this.columnUPSQVSeq = base.Columns["UPSQVSeq"];
                this.columnCharacter01 = base.Columns["Character01"];
                this.columnCharacter02 = base.Columns["Character02"];
                this.columnCharacter03 = base.Columns["Character03"];
                this.columnCharacter04 = base.Columns["Character04"];
                this.columnCharacter05 = base.Columns["Character05"];
                this.columnCharacter06 = base.Columns["Character06"];
                this.columnCharacter07 = base.Columns["Character07"];
                this.columnCharacter08 = base.Columns["Character08"];
                this.columnCharacter09 = base.Columns["Character09"];
                this.columnCharacter10 = base.Columns["Character10"];
                this.columnCharacter11 = base.Columns["Character11"];
                this.columnCharacter12 = base.Columns["Character12"];
                this.columnCharacter13 = base.Columns["Character13"];
                this.columnCharacter14 = base.Columns["Character14"];
                this.columnCharacter15 = base.Columns["Character15"];
                this.columnCharacter16 = base.Columns["Character16"];
                this.columnCharacter17 = base.Columns["Character17"];
                this.columnCharacter18 = base.Columns["Character18"];
                this.columnCharacter19 = base.Columns["Character19"];
                this.columnCharacter20 = base.Columns["Character20"];
                this.columnNumber01 = base.Columns["Number01"];
                this.columnNumber02 = base.Columns["Number02"];
                this.columnNumber03 = base.Columns["Number03"];
                this.columnNumber04 = base.Columns["Number04"];
                this.columnNumber05 = base.Columns["Number05"];
                this.columnNumber06 = base.Columns["Number06"];
                this.columnNumber07 = base.Columns["Number07"];
                this.columnNumber08 = base.Columns["Number08"];
                this.columnNumber09 = base.Columns["Number09"];
                this.columnNumber10 = base.Columns["Number10"];
                this.columnNumber11 = base.Columns["Number11"];
                this.columnNumber12 = base.Columns["Number12"];
                this.columnNumber13 = base.Columns["Number13"];
                this.columnNumber14 = base.Columns["Number14"];
                this.columnNumber15 = base.Columns["Number15"];
                this.columnNumber16 = base.Columns["Number16"];
                this.columnNumber17 = base.Columns["Number17"];
                this.columnNumber18 = base.Columns["Number18"];
                this.columnNumber19 = base.Columns["Number19"];
                this.columnNumber20 = base.Columns["Number20"];
                this.columnDate01 = base.Columns["Date01"];
                this.columnDate02 = base.Columns["Date02"];
                this.columnDate03 = base.Columns["Date03"];
                this.columnDate04 = base.Columns["Date04"];
                this.columnDate05 = base.Columns["Date05"];
                this.columnDate06 = base.Columns["Date06"];
                this.columnDate07 = base.Columns["Date07"];
                this.columnDate08 = base.Columns["Date08"];
                this.columnDate09 = base.Columns["Date09"];
                this.columnDate10 = base.Columns["Date10"];
                this.columnDate11 = base.Columns["Date11"];
                this.columnDate12 = base.Columns["Date12"];
                this.columnDate13 = base.Columns["Date13"];
                this.columnDate14 = base.Columns["Date14"];
                this.columnDate15 = base.Columns["Date15"];
                this.columnDate16 = base.Columns["Date16"];
                this.columnDate17 = base.Columns["Date17"];
                this.columnDate18 = base.Columns["Date18"];
                this.columnDate19 = base.Columns["Date19"];
                this.columnDate20 = base.Columns["Date20"];
                this.columnShortChar01 = base.Columns["ShortChar01"];
                this.columnShortChar02 = base.Columns["ShortChar02"];
                this.columnShortChar03 = base.Columns["ShortChar03"];
                this.columnShortChar04 = base.Columns["ShortChar04"];
                this.columnShortChar05 = base.Columns["ShortChar05"];
                this.columnShortChar06 = base.Columns["ShortChar06"];
                this.columnShortChar07 = base.Columns["ShortChar07"];
                this.columnShortChar08 = base.Columns["ShortChar08"];
                this.columnShortChar09 = base.Columns["ShortChar09"];
                this.columnShortChar10 = base.Columns["ShortChar10"];
                this.columnShortChar11 = base.Columns["ShortChar11"];
                this.columnShortChar12 = base.Columns["ShortChar12"];
                this.columnShortChar13 = base.Columns["ShortChar13"];
                this.columnShortChar14 = base.Columns["ShortChar14"];
                this.columnShortChar15 = base.Columns["ShortChar15"];
                this.columnShortChar16 = base.Columns["ShortChar16"];
                this.columnShortChar17 = base.Columns["ShortChar17"];
                this.columnShortChar18 = base.Columns["ShortChar18"];
                this.columnShortChar19 = base.Columns["ShortChar19"];
                this.columnShortChar20 = base.Columns["ShortChar20"];
                this.columnCheckBox01 = base.Columns["CheckBox01"];
                this.columnCheckBox02 = base.Columns["CheckBox02"];
                this.columnCheckBox03 = base.Columns["CheckBox03"];
                this.columnCheckBox04 = base.Columns["CheckBox04"];
                this.columnCheckBox05 = base.Columns["CheckBox05"];
                this.columnCheckBox06 = base.Columns["CheckBox06"];
                this.columnCheckBox07 = base.Columns["CheckBox07"];
                this.columnCheckBox08 = base.Columns["CheckBox08"];
                this.columnCheckBox09 = base.Columns["CheckBox09"];
                this.columnCheckBox10 = base.Columns["CheckBox10"];
                this.columnCheckBox11 = base.Columns["CheckBox11"];
                this.columnCheckBox12 = base.Columns["CheckBox12"];
                this.columnCheckBox13 = base.Columns["CheckBox13"];
                this.columnCheckBox14 = base.Columns["CheckBox14"];
                this.columnCheckBox15 = base.Columns["CheckBox15"];
                this.columnCheckBox16 = base.Columns["CheckBox16"];
                this.columnCheckBox17 = base.Columns["CheckBox17"];
                this.columnCheckBox18 = base.Columns["CheckBox18"];
                this.columnCheckBox19 = base.Columns["CheckBox19"];
                this.columnCheckBox20 = base.Columns["CheckBox20"];
                this.columnRowIdent = base.Columns["RowIdent"];
                this.columnRowMod = base.Columns["RowMod"];
                this.columnDBRowIdent = base.Columns["DBRowIdent"];
            }
        }

        public partial class MasterUPSQVRow : DataRow {

            private MasterUPSQVDataTable tableMasterUPSQV;

            internal MasterUPSQVRow(DataRowBuilder rb) : base(rb) {
                this.tableMasterUPSQV = ((MasterUPSQVDataTable)(this.Table));
            }

            public bool UPSQuantumView {
                get {
                    try {
                        return ((bool)(this[this.tableMasterUPSQV.UPSQuantumViewColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'UPSQuantumView' in table 'MasterUPSQV' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterUPSQV.UPSQuantumViewColumn] = value;
                }
            }

            public string UPSQVShipFromName {
                get {
                    try {
                        return ((string)(this[this.tableMasterUPSQV.UPSQVShipFromNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'UPSQVShipFromName' in table 'MasterUPSQV' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterUPSQV.UPSQVShipFromNameColumn] = value;
                }
            }

            public bool IsUPSQVShipFromNameNull() {
                return this.IsNull(this.tableMasterUPSQV.UPSQVShipFromNameColumn);
            }

            public string UPSQVMemo {
                get {
                    try {
                        return ((string)(this[this.tableMasterUPSQV.UPSQVMemoColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'UPSQVMemo' in table 'MasterUPSQV' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterUPSQV.UPSQVMemoColumn] = value;
                }
            }

            public bool IsUPSQVMemoNull() {
                return this.IsNull(this.tableMasterUPSQV.UPSQVMemoColumn);
            }

            public string UPSQVEmailAddrs {
                get {
                    try {
                        return ((string)(this[this.tableMasterUPSQV.UPSQVEmailAddrsColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'UPSQVEmailAddrs' in table 'MasterUPSQV' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterUPSQV.UPSQVEmailAddrsColumn] = value;
                }
            }

            public string Company {
                get {
                    try {
                        return ((string)(this[this.tableMasterUPSQV.CompanyColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'Company' in table 'MasterUPSQV' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterUPSQV.CompanyColumn] = value;
                }
            }

            public int PackID {
                get {
                    try {
                        return ((int)(this[this.tableMasterUPSQV.PackIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'PackID' in table 'MasterUPSQV' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMasterUPSQV.PackIDColumn] = value;
                }
            }
        }

        public class MasterUPSQVRowChangeEvent : EventArgs {

            private MasterUPSQVRow eventRow;

            private DataRowAction eventAction;

            public MasterUPSQVRowChangeEvent(MasterUPSQVRow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            public MasterUPSQVRow Row {
                get { return this.eventRow; }
            }

            public DataRowAction Action {
                get { return this.eventAction; }
            }
        }
    }
}
