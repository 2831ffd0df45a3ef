namespace EvlaVia.Brironix.Datasets {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class FreightInfoRequestDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class OrderInfoDataTable : global::System.Data.TypedTableBase<OrderInfoRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnCertOfOrigin = base.Columns["CertOfOrigin"];
                this.columnCommercialInvoice = base.Columns["CommercialInvoice"];
                this.columnCustPONumber = base.Columns["CustPONumber"];
                this.columnDropShip = base.Columns["DropShip"];
                this.columnFFCity = base.Columns["FFCity"];
                this.columnFFCompName = base.Columns["FFCompName"];
                this.columnFFContact = base.Columns["FFContact"];
                this.columnFFCountry = base.Columns["FFCountry"];
                this.columnFFID = base.Columns["FFID"];
                this.columnFFPhoneNum = base.Columns["FFPhoneNum"];
                this.columnFFAddress1 = base.Columns["FFAddress1"];
                this.columnFFAddress2 = base.Columns["FFAddress2"];
                this.columnFFState = base.Columns["FFState"];
                this.columnFFZip = base.Columns["FFZip"];
                this.columnIntrntlShip = base.Columns["IntrntlShip"];
                this.columnJobNumber = base.Columns["JobNumber"];
                this.columnLetterOfInstr = base.Columns["LetterOfInstr"];
                this.columnOrderNum = base.Columns["OrderNum"];
                this.columnPayAccount = base.Columns["PayAccount"];
                this.columnPayBTCity = base.Columns["PayBTCity"];
                this.columnPayBTCountry = base.Columns["PayBTCountry"];
                this.columnPayBTAddress1 = base.Columns["PayBTAddress1"];
                this.columnPayBTAddress2 = base.Columns["PayBTAddress2"];
                this.columnPayBTState = base.Columns["PayBTState"];
                this.columnPayBTZip = base.Columns["PayBTZip"];
                this.columnPayFlag = base.Columns["PayFlag"];
                this.columnShipExprtDeclartn = base.Columns["ShipExprtDeclartn"];
                this.columnTotalOrderValue = base.Columns["TotalOrderValue"];
                this.columnTotalOrderValueCurrencyUOM = base.Columns["TotalOrderValueCurrencyUOM"];
                this.columnOrderType = base.Columns["OrderType"];
                this.columnPartList = base.Columns["PartList"];
                this.columnCustID = base.Columns["CustID"];
                this.columnPayBTName = base.Columns["PayBTName"];
                this.columnPayBTAddress3 = base.Columns["PayBTAddress3"];
                this.columnFFAddress3 = base.Columns["FFAddress3"];
                this.columnPayBTPhone = base.Columns["PayBTPhone"];
                this.columnCompany = base.Columns["Company"];
                this.columnMasterpackPackID = base.Columns["MasterpackPackID"];
                this.columnPackID = base.Columns["PackID"];
                this.columnPackslipComments = base.Columns["PackslipComments"];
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
                this.columnCheckBox19 = base.Columns["CheckBox19"];
                this.columnRowIdent = base.Columns["RowIdent"];
                this.columnRowMod = base.Columns["RowMod"];
                this.columnDBRowIdent = base.Columns["DBRowIdent"];
            }
        }
    }
}

#pragma warning restore 1591
