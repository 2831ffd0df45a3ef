namespace EvlaVia.Brironix.Datasets {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("FreightInfoRequestDataSet")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class FreightInfoRequestDataSet : global::System.Data.DataSet
    {
        ///<summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class MasterPackInfoDataTable : global::System.Data.TypedTableBase<MasterPackInfoRow>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnAddFreightToAmountFlag = base.Columns["AddFreightToAmountFlag"];
                this.columnAODFlag = base.Columns["AODFlag"];
                this.columnAutoPODFlag = base.Columns["AutoPODFlag"];
                this.columnCertOfOrigin = base.Columns["CertOfOrigin"];
                this.columnCommercialInvoice = base.Columns["CommercialInvoice"];
                this.columnContentValue = base.Columns["ContentValue"];
                this.columnDeclaredValue = base.Columns["DeclaredValue"];
                this.columnDeclaredValueCurrencyUOM = base.Columns["DeclaredValueCurrencyUOM"];
                this.columnDeclaredValueFlag = base.Columns["DeclaredValueFlag"];
                this.columnDocumentsOnlyFlag = base.Columns["DocumentsOnlyFlag"];
                this.columnEmailNotificationAddresses = base.Columns["EmailNotificationAddresses"];
                this.columnEmailNotificationFlag = base.Columns["EmailNotificationFlag"];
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
                this.columnFreightCarrier = base.Columns["FreightCarrier"];
                this.columnFreightType = base.Columns["FreightType"];
                this.columnGroundCollectionTypeCode = base.Columns["GroundCollectionTypeCode"];
                this.columnHandlingCharge = base.Columns["HandlingCharge"];
                this.columnHandlingChargeCurrencyUOM = base.Columns["HandlingChargeCurrencyUOM"];
                this.columnHandlingChargeFlag = base.Columns["HandlingChargeFlag"];
                this.columnHazardousShipment = base.Columns["HazardousShipment"];
                this.columnHeight = base.Columns["Height"];
                this.columnHeightUOM = base.Columns["HeightUOM"];
                this.columnHomeDeliveryDate = base.Columns["HomeDeliveryDate"];
                this.columnHomeDeliveryFlag = base.Columns["HomeDeliveryFlag"];
                this.columnHomeDeliveryInstr = base.Columns["HomeDeliveryInstr"];
                this.columnHomeDeliveryPhone = base.Columns["HomeDeliveryPhone"];
                this.columnIntrntlShip = base.Columns["IntrntlShip"];
                this.columnLength = base.Columns["Length"];
                this.columnLengthUOM = base.Columns["LengthUOM"];
                this.columnLetterOfInstr = base.Columns["LetterOfInstr"];
                this.columnMoneyOrderAmount = base.Columns["MoneyOrderAmount"];
                this.columnMoneyOrderAmountCurrUOM = base.Columns["MoneyOrderAmountCurrUOM"];
                this.columnMoneyOrderRequiredFlag = base.Columns["MoneyOrderRequiredFlag"];
                this.columnPackID = base.Columns["PackID"];
                this.columnPayAccount = base.Columns["PayAccount"];
                this.columnPayBTCity = base.Columns["PayBTCity"];
                this.columnPayBTCountry = base.Columns["PayBTCountry"];
                this.columnPayBTAddress1 = base.Columns["PayBTAddress1"];
                this.columnPayBTAddress2 = base.Columns["PayBTAddress2"];
                this.columnPayBTState = base.Columns["PayBTState"];
                this.columnPayFlag = base.Columns["PayFlag"];
                this.columnPriorityAlertFlag = base.Columns["PriorityAlertFlag"];
                this.columnReference1 = base.Columns["Reference1"];
                this.columnReference2 = base.Columns["Reference2"];
                this.columnReference3 = base.Columns["Reference3"];
                this.columnReference4 = base.Columns["Reference4"];
                this.columnReference5 = base.Columns["Reference5"];
                this.columnReferenceNotes = base.Columns["ReferenceNotes"];
                this.columnReleaseAuthNumber = base.Columns["ReleaseAuthNumber"];
                this.columnReleaseOnFileFlag = base.Columns["ReleaseOnFileFlag"];
                this.columnResidentialDeliveryFlag = base.Columns["ResidentialDeliveryFlag"];
                this.columnSaturdayDeliveryFlag = base.Columns["SaturdayDeliveryFlag"];
                this.columnSaturdayPickupFlag = base.Columns["SaturdayPickupFlag"];
                this.columnSequenceNum = base.Columns["SequenceNum"];
                this.columnServiceSaturdayDeliveryFlag = base.Columns["ServiceSaturdayDeliveryFlag"];
                this.columnServiceSaturdayPickupFlag = base.Columns["ServiceSaturdayPickupFlag"];
                this.columnShipDate = base.Columns["ShipDate"];
                this.columnShipExportDeclartn = base.Columns["ShipExportDeclartn"];
                this.columnShipToAddress = base.Columns["ShipToAddress"];
                this.columnShipToAddress2 = base.Columns["ShipToAddress2"];
                this.columnShipToAttention = base.Columns["ShipToAttention"];
                this.columnShipToCity = base.Columns["ShipToCity"];
                this.columnShipToCountry = base.Columns["ShipToCountry"];
                this.columnShipToFax = base.Columns["ShipToFax"];
                this.columnShipToID = base.Columns["ShipToID"];
                this.columnShipToName = base.Columns["ShipToName"];
                this.columnShipToPhone = base.Columns["ShipToPhone"];
                this.columnShipToPostalCode = base.Columns["ShipToPostalCode"];
                this.columnShipToRegion = base.Columns["ShipToRegion"];
                this.columnShipToTerritory = base.Columns["ShipToTerritory"];
                this.columnSignatureRequiredFlag = base.Columns["SignatureRequiredFlag"];
                this.columnSoldToAddress = base.Columns["SoldToAddress"];
                this.columnSoldToAddress2 = base.Columns["SoldToAddress2"];
                this.columnSoldToAttention = base.Columns["SoldToAttention"];
                this.columnSoldToCity = base.Columns["SoldToCity"];
                this.columnSoldToCountry = base.Columns["SoldToCountry"];
                this.columnSoldToFax = base.Columns["SoldToFax"];
                this.columnSoldToID = base.Columns["SoldToID"];
                this.columnSoldToName = base.Columns["SoldToName"];
                this.columnSoldToPhone = base.Columns["SoldToPhone"];
                this.columnSoldToPostalCode = base.Columns["SoldToPostalCode"];
                this.columnSoldToRegion = base.Columns["SoldToRegion"];
                this.columnSoldToTerritory = base.Columns["SoldToTerritory"];
                this.columnStationID = base.Columns["StationID"];
                this.columnTemplateCode = base.Columns["TemplateCode"];
                this.columnVerbalConfirmationFlag = base.Columns["VerbalConfirmationFlag"];
                this.columnWeight = base.Columns["Weight"];
                this.columnWeightUOM = base.Columns["WeightUOM"];
                this.columnWidth = base.Columns["Width"];
                this.columnWidthUOM = base.Columns["WidthUOM"];
                this.columnPackIDList = base.Columns["PackIDList"];
                this.columnUserEntryID = base.Columns["UserEntryID"];
                this.columnPayBTZip = base.Columns["PayBTZip"];
                this.columnCompany = base.Columns["Company"];
                this.columnShipmentType = base.Columns["ShipmentType"];
                this.columnShipToAddress3 = base.Columns["ShipToAddress3"];
                this.columnSoldToAddress3 = base.Columns["SoldToAddress3"];
                this.columnIndividualPackIds = base.Columns["IndividualPackIds"];
                this.columnServSignature = base.Columns["ServSignature"];
                this.columnDeliveryConf = base.Columns["DeliveryConf"];
                this.columnFFAddress3 = base.Columns["FFAddress3"];
                this.columnNonStdPkg = base.Columns["NonStdPkg"];
                this.columnPayBTAddress3 = base.Columns["PayBTAddress3"];
                this.columnPayBTPhone = base.Columns["PayBTPhone"];
                this.columnAddlHdlgFlag = base.Columns["AddlHdlgFlag"];
                this.columnPkgCode = base.Columns["PkgCode"];
                this.columnManifestType = base.Columns["ManifestType"];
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
    }
}

#pragma warning restore 1591
