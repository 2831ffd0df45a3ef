#pragma warning disable 1591

namespace EvlaVia.Brironix.Datasets {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class FreightInfoRequestDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class KitComponentDataTable : global::System.Data.TypedTableBase<KitComponentRow> {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CheckBox17Column {
                get {
                    return this.columnCheckBox17;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CheckBox18Column {
                get {
                    return this.columnCheckBox18;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CheckBox19Column {
                get {
                    return this.columnCheckBox19;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CheckBox20Column {
                get {
                    return this.columnCheckBox20;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CheckBox06Column {
                get {
                    return this.columnCheckBox06;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CheckBox07Column {
                get {
                    return this.columnCheckBox07;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn KitParentLineColumn {
                get {
                    return this.columnKitParentLine;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OrderRelNumColumn {
                get {
                    return this.columnOrderRelNum;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn RowIdentColumn {
                get {
                    return this.columnRowIdent;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn RowModColumn {
                get {
                    return this.columnRowMod;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DBRowIdentColumn {
                get {
                    return this.columnDBRowIdent;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public KitComponentRow this[int index] {
                get {
                    return ((KitComponentRow)(this.Rows[index]));
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event KitComponentRowChangeEventHandler KitComponentRowChanging;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event KitComponentRowChangeEventHandler KitComponentRowChanged;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event KitComponentRowChangeEventHandler KitComponentRowDeleting;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event KitComponentRowChangeEventHandler KitComponentRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddKitComponentRow(KitComponentRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public KitComponentRow AddKitComponentRow(string Company, int MasterpackPackID, int PackID, string OrderNum, int OrderLine, string KitPartNum, string AESExp, string ECNNumber, string ExpLicNumber, string ExpLicType, string HazClass, string HazGvrnmtID, bool HazItem, string HazPackInstr, string HazSub, string HazTechName, string HTS, string NAFTAOrigCountry, string NAFTAPref, string NAFTAProd, string OrigCountry, string SchedBcode, bool UseHTSDesc, string PartDescription, decimal QtyShip, string QtyShipUOM, string BaseCurrSymbol, string CurrSymbol, decimal UnitPrice, string Character01, string Character02, string Character03, string Character04, string Character05, string Character06, string Character07, string Character08, string Character09, string Character10, decimal Number01, decimal Number02, decimal Number03, decimal Number04, decimal Number05, decimal Number06, decimal Number07, decimal Number08, decimal Number09, decimal Number10, decimal Number11, decimal Number12, decimal Number13, decimal Number14, decimal Number15, decimal Number16, decimal Number17, decimal Number18, decimal Number19, decimal Number20, System.DateTime Date01, System.DateTime Date02, System.DateTime Date03, System.DateTime Date04, System.DateTime Date05, System.DateTime Date06, System.DateTime Date07, System.DateTime Date08, System.DateTime Date09, System.DateTime Date10, System.DateTime Date11, System.DateTime Date12, System.DateTime Date13, System.DateTime Date14, System.DateTime Date15, System.DateTime Date16, System.DateTime Date17, System.DateTime Date18, System.DateTime Date19, string ShortChar01, string ShortChar02, string ShortChar03, string ShortChar04, string ShortChar05, string ShortChar06, string ShortChar07, string ShortChar08, string ShortChar09, string ShortChar10, System.DateTime Date20, bool CheckBox01, bool CheckBox02, bool CheckBox03, bool CheckBox04, bool CheckBox05, bool CheckBox08, bool CheckBox09, bool CheckBox10, bool CheckBox11, bool CheckBox12, bool CheckBox13, bool CheckBox14, bool CheckBox15, bool CheckBox16, bool CheckBox17, bool CheckBox18, bool CheckBox19, bool CheckBox20, bool CheckBox06, bool CheckBox07, int KitParentLine, int OrderRelNum, string RowIdent, string RowMod, byte[] DBRowIdent) {
                KitComponentRow rowKitComponentRow = ((KitComponentRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Company,
                        MasterpackPackID,
                        PackID,
                        OrderNum,
                        OrderLine,
                        KitPartNum,
                        AESExp,
                        ECNNumber,
                        ExpLicNumber,
                        ExpLicType,
                        HazClass,
                        HazGvrnmtID,
                        HazItem,
                        HazPackInstr,
                        HazSub,
                        HazTechName,
                        HTS,
                        NAFTAOrigCountry,
                        NAFTAPref,
                        NAFTAProd,
                        OrigCountry,
                        SchedBcode,
                        UseHTSDesc,
                        PartDescription,
                        QtyShip,
                        QtyShipUOM,
                        BaseCurrSymbol,
                        CurrSymbol,
                        UnitPrice,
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
                        Number11,
                        Number12,
                        Number13,
                        Number14,
                        Number15,
                        Number16,
                        Number17,
                        Number18,
                        Number19,
                        Number20,
                        Date01,
                        Date02,
                        Date03,
                        Date04,
                        Date05,
                        Date06,
                        Date07,
                        Date08,
                        Date09,
                        Date10,
                        Date11,
                        Date12,
                        Date13,
                        Date14,
                        Date15,
                        Date16,
                        Date17,
                        Date18,
                        Date19,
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
                        Date20,
                        CheckBox01,
                        CheckBox02,
                        CheckBox03,
                        CheckBox04,
                        CheckBox05,
                        CheckBox08,
                        CheckBox09,
                        CheckBox10,
                        CheckBox11,
                        CheckBox12,
                        CheckBox13,
                        CheckBox14,
                        CheckBox15,
                        CheckBox16,
                        CheckBox17,
                        CheckBox18,
                        CheckBox19,
                        CheckBox20,
                        CheckBox06,
                        CheckBox07,
                        KitParentLine,
                        OrderRelNum,
                        RowIdent,
                        RowMod,
                        DBRowIdent};
                rowKitComponentRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowKitComponentRow);
                return rowKitComponentRow;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public KitComponentRow FindByCompanyMasterpackPackIDPackIDOrderNumOrderLineOrderRelNumKitParentLine(string Company, int MasterpackPackID, int PackID, string OrderNum, int OrderLine, int OrderRelNum, int KitParentLine) {
                return ((KitComponentRow)(this.Rows.Find(new object[] {
                            Company,
                            MasterpackPackID,
                            PackID,
                            OrderNum,
                            OrderLine,
                            OrderRelNum,
                            KitParentLine})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                KitComponentDataTable cln = ((KitComponentDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new KitComponentDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnCompany = base.Columns["Company"];
                this.columnMasterpackPackID = base.Columns["MasterpackPackID"];
                this.columnPackID = base.Columns["PackID"];
                this.columnOrderNum = base.Columns["OrderNum"];
                this.columnOrderLine = base.Columns["OrderLine"];
                this.columnKitPartNum = base.Columns["KitPartNum"];
                this.columnAESExp = base.Columns["AESExp"];
                this.columnECNNumber = base.Columns["ECNNumber"];
                this.columnExpLicNumber = base.Columns["ExpLicNumber"];
                this.columnExpLicType = base.Columns["ExpLicType"];
                this.columnHazClass = base.Columns["HazClass"];
                this.columnHazGvrnmtID = base.Columns["HazGvrnmtID"];
                this.columnHazItem = base.Columns["HazItem"];
                this.columnHazPackInstr = base.Columns["HazPackInstr"];
                this.columnHazSub = base.Columns["HazSub"];
                this.columnHazTechName = base.Columns["HazTechName"];
                this.columnHTS = base.Columns["HTS"];
                this.columnNAFTAOrigCountry = base.Columns["NAFTAOrigCountry"];
                this.columnNAFTAPref = base.Columns["NAFTAPref"];
                this.columnNAFTAProd = base.Columns["NAFTAProd"];
                this.columnOrigCountry = base.Columns["OrigCountry"];
                this.columnSchedBcode = base.Columns["SchedBcode"];
                this.columnUseHTSDesc = base.Columns["UseHTSDesc"];
                this.columnPartDescription = base.Columns["PartDescription"];
                this.columnQtyShip = base.Columns["QtyShip"];
                this.columnQtyShipUOM = base.Columns["QtyShipUOM"];
                this.columnBaseCurrSymbol = base.Columns["BaseCurrSymbol"];
                this.columnCurrSymbol = base.Columns["CurrSymbol"];
                this.columnUnitPrice = base.Columns["UnitPrice"];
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
                this.columnDate20 = base.Columns["Date20"];
                this.columnCheckBox01 = base.Columns["CheckBox01"];
                this.columnCheckBox02 = base.Columns["CheckBox02"];
                this.columnCheckBox03 = base.Columns["CheckBox03"];
                this.columnCheckBox04 = base.Columns["CheckBox04"];
                this.columnCheckBox05 = base.Columns["CheckBox05"];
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
                this.columnCheckBox06 = base.Columns["CheckBox06"];
                this.columnCheckBox07 = base.Columns["CheckBox07"];
                this.columnKitParentLine = base.Columns["KitParentLine"];
                this.columnOrderRelNum = base.Columns["OrderRelNum"];
                this.columnRowIdent = base.Columns["RowIdent"];
                this.columnRowMod = base.Columns["RowMod"];
                this.columnDBRowIdent = base.Columns["DBRowIdent"];
            }
        }
    }
}

#pragma warning restore 1591
