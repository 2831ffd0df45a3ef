#pragma warning disable 1591

namespace EvlaVia.Brironix.Datasets {
    
    
    public partial class FreightInfoRequestDataSet : global::System.Data.DataSet {
        
        public partial class COODataTable : global::System.Data.TypedTableBase<COORow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public COORow AddCOORow(
                        string Company, 
                        int MasterpackPackID, 
                        int PackID, 
                        string OrderNum, 
                        int OrderLineNum, 
                        int OrderRelNum, 
                        int OrigCountry, 
                        string CountryDescription, 
                        string PartNum, 
                        int QtyPerc, 
                        int ValuePerc, 
                        bool Primary, 
                        string RelatedToFile, 
                        string Character01, 
                        string Character02, 
                        string Character03, 
                        string Character04, 
                        string Character05, 
                        string Character06, 
                        string Character07, 
                        string Character08, 
                        string Character09, 
                        string Character10, 
                        bool CheckBox01, 
                        bool CheckBox02, 
                        bool CheckBox03, 
                        bool CheckBox04, 
                        bool CheckBox05, 
                        global::System.DateTime Date01, 
                        global::System.DateTime Date02, 
                        global::System.DateTime Date03, 
                        global::System.DateTime Date04, 
                        global::System.DateTime Date05, 
                        decimal Number01, 
                        decimal Number02, 
                        decimal Number03, 
                        decimal Number04, 
                        decimal Number05, 
                        decimal Number06, 
                        decimal Number07, 
                        decimal Number08, 
                        decimal Number09, 
                        decimal Number10, 
                        string ShortChar01, 
                        string ShortChar02, 
                        string ShortChar03, 
                        string ShortChar04, 
                        string ShortChar05, 
                        string ShortChar06, 
                        string ShortChar07, 
                        string ShortChar08, 
                        string ShortChar09, 
                        string ShortChar10, 
                        string RowIdent, 
                        string RowMod, 
                        byte[] DBRowIdent) {
                COORow rowCOORow = ((COORow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Company,
                        MasterpackPackID,
                        PackID,
                        OrderNum,
                        OrderLineNum,
                        OrderRelNum,
                        OrigCountry,
                        CountryDescription,
                        PartNum,
                        QtyPerc,
                        ValuePerc,
                        Primary,
                        RelatedToFile,
                        Character01,
                        Character02,
                        Character03,
                        Character04,
                        Character05,
                        Character06,
                        Character07,
                        Character08,
                        Character09,
                        Character10,
                        CheckBox01,
                        CheckBox02,
                        CheckBox03,
                        CheckBox04,
                        CheckBox05,
                        Date01,
                        Date02,
                        Date03,
                        Date04,
                        Date05,
                        Number01,
                        Number02,
                        Number03,
                        Number04,
                        Number05,
                        Number06,
                        Number07,
                        Number08,
                        Number09,
                        Number10,
                        ShortChar01,
                        ShortChar02,
                        ShortChar03,
                        ShortChar04,
                        ShortChar05,
                        ShortChar06,
                        ShortChar07,
                        ShortChar08,
                        ShortChar09,
                        ShortChar10,
                        RowIdent,
                        RowMod,
                        DBRowIdent};
                rowCOORow.ItemArray = columnValuesArray;
                this.Rows.Add(rowCOORow);
                return rowCOORow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public COORow FindByCompanyMasterpackPackIDPackIDOrderNumOrderLineNumOrderRelNumOrigCountry(string Company, int MasterpackPackID, int PackID, string OrderNum, int OrderLineNum, int OrderRelNum, int OrigCountry) {
                return ((COORow)(this.Rows.Find(new object[] {
                            Company,
                            MasterpackPackID,
                            PackID,
                            OrderNum,
                            OrderLineNum,
                            OrderRelNum,
                            OrigCountry})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                COODataTable cln = ((COODataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new COODataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnCompany = base.Columns["Company"];
                this.columnMasterpackPackID = base.Columns["MasterpackPackID"];
                this.columnPackID = base.Columns["PackID"];
                this.columnOrderNum = base.Columns["OrderNum"];
                this.columnOrderLineNum = base.Columns["OrderLineNum"];
                this.columnOrderRelNum = base.Columns["OrderRelNum"];
                this.columnOrigCountry = base.Columns["OrigCountry"];
                this.columnCountryDescription = base.Columns["CountryDescription"];
                this.columnPartNum = base.Columns["PartNum"];
                this.columnQtyPerc = base.Columns["QtyPerc"];
                this.columnValuePerc = base.Columns["ValuePerc"];
                this.columnPrimary = base.Columns["Primary"];
                this.columnRelatedToFile = base.Columns["RelatedToFile"];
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
                this.columnCheckBox01 = base.Columns["CheckBox01"];
                this.columnCheckBox02 = base.Columns["CheckBox02"];
                this.columnCheckBox03 = base.Columns["CheckBox03"];
                this.columnCheckBox04 = base.Columns["CheckBox04"];
                this.columnCheckBox05 = base.Columns["CheckBox05"];
                this.columnDate01 = base.Columns["Date01"];
                this.columnDate02 = base.Columns["Date02"];
                this.columnDate03 = base.Columns["Date03"];
                this.columnDate04 = base.Columns["Date04"];
                this.columnDate05 = base.Columns["Date05"];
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
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
                this.columnCompany = new global::System.Data.DataColumn("Company", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompany);
                this.columnMasterpackPackID = new global::System.Data.DataColumn("MasterpackPackID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMasterpackPackID);
                this.columnPackID = new global::System.Data.DataColumn("PackID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPackID);
                this.columnOrderNum = new global::System.Data.DataColumn("OrderNum", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOrderNum);
                this.columnOrderLineNum = new global::System.Data.DataColumn("OrderLineNum", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOrderLineNum);
                this.columnOrderRelNum = new global::System.Data.DataColumn("OrderRelNum", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOrderRelNum);
                this.columnOrigCountry = new global::System.Data.DataColumn("OrigCountry", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOrigCountry);
                this.columnCountryDescription = new global::System.Data.DataColumn("CountryDescription", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCountryDescription);
                this.columnPartNum = new global::System.Data.DataColumn("PartNum", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPartNum);
                this.columnQtyPerc = new global::System.Data.DataColumn("QtyPerc", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQtyPerc);
                this.columnValuePerc = new global::System.Data.DataColumn("ValuePerc", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValuePerc);
                this.columnPrimary = new global::System.Data.DataColumn("Primary", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrimary);
                this.columnRelatedToFile = new global::System.Data.DataColumn("RelatedToFile", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRelatedToFile);
                this.columnCharacter01 = new global::System.Data.DataColumn("Character01", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCharacter01);
                this.columnCharacter02 = new global::System.Data.DataColumn("Character02", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCharacter02);
                this.columnCharacter03 = new global::System.Data.DataColumn("Character03", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCharacter03);
                this.columnCharacter04 = new global::System.Data.DataColumn("Character04", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCharacter04);
                this.columnCharacter05 = new global::System.Data.DataColumn("Character05", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCharacter05);
                this.columnCharacter06 = new global::System.Data.DataColumn("Character06", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCharacter06);
                this.columnCharacter07 = new global::System.Data.DataColumn("Character07", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCharacter07);
                this.columnCharacter08 = new global::System.Data.DataColumn("Character08", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCharacter08);
                this.columnCharacter09 = new global::System.Data.DataColumn("Character09", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCharacter09);
                this.columnCharacter10 = new global::System.Data.DataColumn("Character10", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCharacter10);
                this.columnCheckBox01 = new global::System.Data.DataColumn("CheckBox01", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCheckBox01);
                this.columnCheckBox02 = new global::System.Data.DataColumn("CheckBox02", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCheckBox02);
                this.columnCheckBox03 = new global::System.Data.DataColumn("CheckBox03", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCheckBox03);
                this.columnCheckBox04 = new global::System.Data.DataColumn("CheckBox04", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCheckBox04);
                this.columnCheckBox05 = new global::System.Data.DataColumn("CheckBox05", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCheckBox05);
                this.columnDate01 = new global::System.Data.DataColumn("Date01", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDate01);
                this.columnDate02 = new global::System.Data.DataColumn("Date02", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDate02);
                this.columnDate03 = new global::System.Data.DataColumn("Date03", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDate03);
                this.columnDate04 = new global::System.Data.DataColumn("Date04", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDate04);
                this.columnDate05 = new global::System.Data.DataColumn("Date05", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDate05);
                this.columnNumber01 = new global::System.Data.DataColumn("Number01", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumber01);
                this.columnNumber02 = new global::System.Data.DataColumn("Number02", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumber02);
                this.columnNumber03 = new global::System.Data.DataColumn("Number03", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumber03);
                this.columnNumber04 = new global::System.Data.DataColumn("Number04", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumber04);
                this.columnNumber05 = new global::System.Data.DataColumn("Number05", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumber05);
                this.columnNumber06 = new global::System.Data.DataColumn("Number06", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumber06);
                this.columnNumber07 = new global::System.Data.DataColumn("Number07", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumber07);
                this.columnNumber08 = new global::System.Data.DataColumn("Number08", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumber08);
                this.columnNumber09 = new global::System.Data.DataColumn("Number09", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumber09);
                this.columnNumber10 = new global::System.Data.DataColumn("Number10", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumber10);
                this.columnShortChar01 = new global::System.Data.DataColumn("ShortChar01", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShortChar01);
                this.columnShortChar02 = new global::System.Data.DataColumn("ShortChar02", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShortChar02);
                this.columnShortChar03 = new global::System.Data.DataColumn("ShortChar03", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShortChar03);
                this.columnShortChar04 = new global::System.Data.DataColumn("ShortChar04", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShortChar04);
                this.columnShortChar05 = new global::System.Data.DataColumn("ShortChar05", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShortChar05);
                this.columnShortChar06 = new global::System.Data.DataColumn("ShortChar06", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShortChar06);
                this.columnShortChar07 = new global::System.Data.DataColumn("ShortChar07", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShortChar07);
                this.columnShortChar08 = new global::System.Data.DataColumn("ShortChar08", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShortChar08);
                this.columnShortChar09 = new global::System.Data.DataColumn("ShortChar09", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShortChar09);
                this.columnShortChar10 = new global::System.Data.DataColumn("ShortChar10", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShortChar10);
                this.columnRowIdent = new global::System.Data.DataColumn("RowIdent", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRowIdent);
                this.columnRowMod = new global::System.Data.DataColumn("RowMod", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRowMod);
                this.columnDBRowIdent = new global::System.Data.DataColumn("DBRowIdent", typeof(byte[]), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDBRowIdent);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("COOCOOLine", new global::System.Data.DataColumn[] {
                                this.columnCompany,
                                this.columnMasterpackPackID,
                                this.columnPackID,
                                this.columnOrderNum,
                                this.columnOrderLineNum,
                                this.columnOrderRelNum,
                                this.columnOrigCountry}, true));
                this.columnCompany.AllowDBNull = false;
                this.columnMasterpackPackID.AllowDBNull = false;
                this.columnMasterpackPackID.Caption = "Master Pack Number";
                this.columnPackID.AllowDBNull = false;
                this.columnPackID.Caption = "Pack ID";
                this.columnOrderNum.AllowDBNull = false;
                this.columnOrderLineNum.AllowDBNull = false;
                this.columnOrderLineNum.Caption = "Line";
                this.columnOrderRelNum.AllowDBNull = false;
                this.columnOrderRelNum.Caption = "Rel";
                this.columnOrigCountry.AllowDBNull = false;
                this.columnOrigCountry.Caption = "Country Origin";
                this.columnCountryDescription.Caption = "Description";
                this.columnPartNum.Caption = "Part";
                this.columnQtyPerc.Caption = "Qty Percent";
                this.columnValuePerc.Caption = "Value Percent";
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public COORow NewCOORow() {
                return ((COORow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new COORow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(COORow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.COORowChanged != null)) {
                    this.COORowChanged(this, new COORowChangeEvent(((COORow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.COORowChanging != null)) {
                    this.COORowChanging(this, new COORowChangeEvent(((COORow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.COORowDeleted != null)) {
                    this.COORowDeleted(this, new COORowChangeEvent(((COORow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.COORowDeleting != null)) {
                    this.COORowDeleting(this, new COORowChangeEvent(((COORow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void RemoveCOORow(COORow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                FreightInfoRequestDataSet ds = new FreightInfoRequestDataSet();
                global::System.Xml.Schema.XmlSchemaAny schemaAny = new global::System.Xml.Schema.XmlSchemaAny();
                schemaAny.Namespace = "http://www.w3.org/2001/XMLSchema";
                schemaAny.MinOccurs = new decimal(0);
                schemaAny.MaxOccurs = decimal.MaxValue;
                schemaAny.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(schemaAny);
                global::System.Xml.Schema.XmlSchemaAny diffgramAny = new global::System.Xml.Schema.XmlSchemaAny();
                diffgramAny.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                diffgramAny.MinOccurs = new decimal(1);
                diffgramAny.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(diffgramAny);
                global::System.Xml.Schema.XmlSchemaAttribute namespaceAttribute = new global::System.Xml.Schema.XmlSchemaAttribute();
                namespaceAttribute.Name = "namespace";
                namespaceAttribute.FixedValue = ds.Namespace;
                type.Attributes.Add(namespaceAttribute);
                global::System.Xml.Schema.XmlSchemaAttribute tableTypeAttribute = new global::System.Xml.Schema.XmlSchemaAttribute();
                tableTypeAttribute.Name = "tableTypeName";
                tableTypeAttribute.FixedValue = "COODataTable";
                type.Attributes.Add(tableTypeAttribute);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream ownStream = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream otherStream = new global::System.IO.MemoryStream();
                    try {
                        dsSchema.Write(ownStream);
                        global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator();
                        while (schemas.MoveNext()) {
                            global::System.Xml.Schema.XmlSchema schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            otherStream.SetLength(0);
                            schema.Write(otherStream);
                            if ((ownStream.Length == otherStream.Length)) {
                                ownStream.Position = 0;
                                otherStream.Position = 0;
                                while ((ownStream.Position != ownStream.Length) 
                                            && (ownStream.ReadByte() == otherStream.ReadByte())) {
                                }
                                if ((ownStream.Position == ownStream.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        if ((ownStream != null)) {
                            ownStream.Close();
                        }
                        if ((otherStream != null)) {
                            otherStream.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class KitComponentDataTable : global::System.Data.TypedTableBase<KitComponentRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public KitComponentDataTable() {
                this.TableName = "KitComponent";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            private global::System.Data.DataColumn columnCompany;
            
            private global::System.Data.DataColumn columnMasterpackPackID;
            
            private global::System.Data.DataColumn columnPackID;
            
            private global::System.Data.DataColumn columnOrderNum;
            
            private global::System.Data.DataColumn columnOrderLine;
            
            private global::System.Data.DataColumn columnKitPartNum;
            
            private global::System.Data.DataColumn columnAESExp;
            
            private global::System.Data.DataColumn columnECNNumber;
            
            private global::System.Data.DataColumn columnExpLicNumber;
            
            private global::System.Data.DataColumn columnExpLicType;
            
            private global::System.Data.DataColumn columnHazClass;
            
            private global::System.Data.DataColumn columnHazGvrnmtID;
            
            private global::System.Data.DataColumn columnHazItem;
            
            private global::System.Data.DataColumn columnHazPackInstr;
            
            private global::System.Data.DataColumn columnHazSub;
            
            private global::System.Data.DataColumn columnHazTechName;
            
            private global::System.Data.DataColumn columnHTS;
            
            private global::System.Data.DataColumn columnNAFTAOrigCountry;
            
            private global::System.Data.DataColumn columnNAFTAPref;
            
            private global::System.Data.DataColumn columnNAFTAProd;
            
            private global::System.Data.DataColumn columnOrigCountry;
            
            private global::System.Data.DataColumn columnSchedBcode;
            
            private global::System.Data.DataColumn columnUseHTSDesc;
            
            private global::System.Data.DataColumn columnPartDescription;
            
            private global::System.Data.DataColumn columnQtyShip;
            
            private global::System.Data.DataColumn columnQtyShipUOM;
            
            private global::System.Data.DataColumn columnBaseCurrSymbol;
            
            private global::System.Data.DataColumn columnCurrSymbol;
            
            private global::System.Data.DataColumn columnUnitPrice;
            
            private global::System.Data.DataColumn columnCharacter01;
            
            private global::System.Data.DataColumn columnCharacter02;
            
            private global::System.Data.DataColumn columnCharacter03;
            
            private global::System.Data.DataColumn columnCharacter04;
            
            private global::System.Data.DataColumn columnCharacter05;
            
            private global::System.Data.DataColumn columnCharacter06;
            
            private global::System.Data.DataColumn columnCharacter07;
            
            private global::System.Data.DataColumn columnCharacter08;
            
            private global::System.Data.DataColumn columnCharacter09;
            
            private global::System.Data.DataColumn columnCharacter10;
            
            private global::System.Data.DataColumn columnNumber01;
            
            private global::System.Data.DataColumn columnNumber02;
            
            private global::System.Data.DataColumn columnNumber03;
            
            private global::System.Data.DataColumn columnNumber04;
            
            private global::System.Data.DataColumn columnNumber05;
            
            private global::System.Data.DataColumn columnNumber06;
            
            private global::System.Data.DataColumn columnNumber07;
            
            private global::System.Data.DataColumn columnNumber08;
            
            private global::System.Data.DataColumn columnNumber09;
            
            private global::System.Data.DataColumn columnNumber10;
            
            private global::System.Data.DataColumn columnNumber11;
            
            private global::System.Data.DataColumn columnNumber12;
            
            private global::System.Data.DataColumn columnNumber13;
            
            private global::System.Data.DataColumn columnNumber14;
            
            private global::System.Data.DataColumn columnNumber15;
            
            private global::System.Data.DataColumn columnNumber16;
            
            private global::System.Data.DataColumn columnNumber17;
            
            private global::System.Data.DataColumn columnNumber18;
            
            private global::System.Data.DataColumn columnNumber19;
            
            private global::System.Data.DataColumn columnNumber20;
            
            private global::System.Data.DataColumn columnDate01;
            
            private global::System.Data.DataColumn columnDate02;
            
            private global::System.Data.DataColumn columnDate03;
            
            private global::System.Data.DataColumn columnDate04;
            
            private global::System.Data.DataColumn columnDate05;
            
            private global::System.Data.DataColumn columnDate06;
            
            private global::System.Data.DataColumn columnDate07;
            
            private global::System.Data.DataColumn columnDate08;
            
            private global::System.Data.DataColumn columnDate09;
            
            private global::System.Data.DataColumn columnDate10;
            
            private global::System.Data.DataColumn columnDate11;
            
            private global::System.Data.DataColumn columnDate12;
            
            private global::System.Data.DataColumn columnDate13;
            
            private global::System.Data.DataColumn columnDate14;
            
            private global::System.Data.DataColumn columnDate15;
            
            private global::System.Data.DataColumn columnDate16;
            
            private global::System.Data.DataColumn columnDate17;
            
            private global::System.Data.DataColumn columnDate18;
            
            private global::System.Data.DataColumn columnDate19;
            
            private global::System.Data.DataColumn columnShortChar01;
            
            private global::System.Data.DataColumn columnShortChar02;
            
            private global::System.Data.DataColumn columnShortChar03;
            
            private global::System.Data.DataColumn columnShortChar04;
            
            private global::System.Data.DataColumn columnShortChar05;
            
            private global::System.Data.DataColumn columnShortChar06;
            
            private global::System.Data.DataColumn columnShortChar07;
            
            private global::System.Data.DataColumn columnShortChar08;
            
            private global::System.Data.DataColumn columnShortChar09;
            
            private global::System.Data.DataColumn columnShortChar10;
            
            private global::System.Data.DataColumn columnDate20;
            
            private global::System.Data.DataColumn columnCheckBox01;
            
            private global::System.Data.DataColumn columnCheckBox02;
            
            private global::System.Data.DataColumn columnCheckBox03;
            
            private global::System.Data.DataColumn columnCheckBox04;
            
            private global::System.Data.DataColumn columnCheckBox05;
            
            private global::System.Data.DataColumn columnCheckBox08;
            
            private global::System.Data.DataColumn columnCheckBox09;
            
            private global::System.Data.DataColumn columnCheckBox10;
            
            private global::System.Data.DataColumn columnCheckBox11;
            
            private global::System.Data.DataColumn columnCheckBox12;
            
            private global::System.Data.DataColumn columnCheckBox13;
            
            private global::System.Data.DataColumn columnCheckBox14;
            
            private global::System.Data.DataColumn columnCheckBox15;
            
            private global::System.Data.DataColumn columnCheckBox16;
            
            private global::System.Data.DataColumn columnCheckBox17;
            
            private global::System.Data.DataColumn columnCheckBox18;
            
            private global::System.Data.DataColumn columnCheckBox19;
            
            private global::System.Data.DataColumn columnCheckBox20;
            
            private global::System.Data.DataColumn columnCheckBox06;
            
            private global::System.Data.DataColumn columnCheckBox07;
            
            private global::System.Data.DataColumn columnKitParentLine;
            
            private global::System.Data.DataColumn columnOrderRelNum;
            
            private global::System.Data.DataColumn columnRowIdent;
            
            private global::System.Data.DataColumn columnRowMod;
            
            private global::System.Data.DataColumn columnDBRowIdent;
        }
    }
}

#pragma warning restore 1591
