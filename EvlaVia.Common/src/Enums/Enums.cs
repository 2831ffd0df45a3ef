using System;
using System.Threading.Tasks;

namespace EvlaVia.Common.Enums
{
	public enum ActiveReportType
	{
		PageReport = 0,
		SectionReport = 1,
		RdlReport = 2
	}
	public enum ActionFormulaType
	{
		[System.ComponentModel.Description("Post Shipment")]
		PostShipment = 0,
		[System.ComponentModel.Description("Post Void")]
		PostVoid = 1,
		[System.ComponentModel.Description("Pre-Inbound Transformation")]
		PreInboundTransformation = 2,
		[System.ComponentModel.Description("Post-Inbound Transformation")]
		PostInboundTransformation = 3,
		[System.ComponentModel.Description("Pre-Outbound Transformation")]
		PreOutboundTransformation = 4,
		[System.ComponentModel.Description("Post-Outbound Transformation")]
		PostOutboundTransformation = 5,
		[System.ComponentModel.Description("Pre-InternationGoods Edit Screen")]
		PreInternationalGoodsEditScreen = 6,
		[System.ComponentModel.Description("Post-InternationGoods Edit Screen")]
		PostInternationalGoodsEditScreen = 7,
		[System.ComponentModel.Description("Post-MultiOrder Validation (per order)")]
		PostMultiOrderValidationPerOrder = 8,
		[System.ComponentModel.Description("Post-MultiOrder Validation (completion)")]
		PostMultiOrderValidationCompletion = 9,
		[System.ComponentModel.Description("Pre Carrier Override Screen")]
		PreCarrierOverrideScreen = 10,
		[System.ComponentModel.Description("Post Carrier Override Screen")]
		PostCarrierOverrideScreen = 11,
		[System.ComponentModel.Description("Post-Carrier Assignation")]
		PostCarrierAssignation = 12,
		[System.ComponentModel.Description("Pre-Rate Shopping")]
		PreRateShopping = 13,
		[System.ComponentModel.Description("Post-Rate Shopping")]
		PostRateShopping = 14,
		[System.ComponentModel.Description("Pre-SLC Documents Generation")]
		PreSLCDocsGeneration = 15,
		[System.ComponentModel.Description("Post-SLC Documents Generation")]
		PostSLCDocsGeneration = 16,
		[System.ComponentModel.Description("Post Orders Load")]
		PostOrdersLoad = 17,
		PreCarrier = 18,
		PostCarrier = 19,
		PostEODPersist = 20,
		EODCarrier = 21,
		PostCarrierERPResult = 22,
		PackCheckConsolidateOrderNumberPath = 23,
		PackCheckConsolidateOrderNumberResponsePath = 24,
		PackConsolidateOrdersPath = 25,
		PackConsolidateOrdersResponsePath = 26,
		SelectOrder = 27,
		AfterOrderSelected = 28,
		PrePackageAddManifestAndWeightOnly = 29,
		PostVoidPackedShipment = 30,
		PreUnsealPackedShipment = 31,
		PostUnsealPackedShipment = 32,
		PostPackageAddManifestAndWeightOnly = 33,
		PreCarrierApiRequest = 34,
		BeforeCompletingShipRequest = 35,
		BeforeSendingShipmentPurolator = 36,
		BeforeSendingShipmentRedwood = 37,
		PreCarrierApiShipment = 38,
		BeforeCarrierSchema = 39,
		EndRequest = 40,
		IndependentThread = 41,
		ProgramExit = 42,
		BeforeReport = 43,
		AfterReport = 44,
		PreShip = 45,
		PreCancel = 46,
		PostCancel = 47,
		ConfigOptions = 48,
		GetOrderProgrammatically = 49,
		AfterOrderDetailsProcessed = 50,
		OnLoadMultipleOrders = 51,
		OnExitMultipleOrders = 52,
		UIStartUp = 53,
		UIDispatcherBackgroundThread = 54,
		UIIndependentBackgroundThread = 55,
		UIClosing = 56,
		BeforeVoidShip = 57,
		AfterVoidShip = 58
	}
	public enum ApiCarriers
	{
		All = 0,
		UPS = 1,
		FedEx = 2,
		USPS = 3
	}
	public enum ApiMode
	{
		Demo = 0,
		Live = 1
	}
	public enum ApiRateType
	{
		Negotiated = 0,
		Published = 1
	}
	public enum BackupType
	{
		Site = 0,
		General = 1,
		Configurations = 2
	}
	public enum BanyanFreightPayTerms
	{
		SHP, REC, TP, CB
	}
	public enum BanyanShipmentMode
	{
		Integration, Logistics
	}
	public enum BanyanStatus
	{
		PENDING = 0,
		QUOTED = 1,
		BOOKED = 2,
		DISPATCHED = 3,
		INTRANSIT = 4,
		DELIVERED = 5
	}

	public enum CODTermsOptions
	{
		DivideEqually = 0,
		TotalValueOnLastBox = 1,
		OperatorAssignsValue = 2,
		FromAccount = 3
	}
	public enum Carriers
	{
		UPS = 0,
		FedEx = 1,
		Banyan = 2,
		STAMPSDotCom = 3,
		Endicia = 4,
		DHL = 5,
		Purolator_C = 6,
		Purolator_U = 7,
		Generic = 8,
		Unknown = 9,
		Cancelled = 10,
		SwanLeapLTL = 11,
		SwanLeapParcel = 12,
		SpeeDee = 13,
		FreightPOPLTL = 14,
		FreightPOPParcel = 15,
		CustomPackage = 16,
		OnTrac = 17,
		GLS = 18,
		TForce = 19,
		UPSMI = 20,
		FREIGHTQUOTE = 21,
		AAACooper = 22,
		LTL_FEDEX = 23,
		USPSBusinessInternetOffice = 24,
		USPSEndiciaDazzle = 25,
		BHDI = 26,
		USPSBookingOnly = 27,
		USPSLabelPrintingOnly = 28,
		ExpeditedSolutions = 29,
		BestWay = 30,
		FreightPOP = 31,
		CynezaEasyPost = 32,
		CynezaSearsHomeLTL = 33,
		CynezaULTL = 34,
		CynezaMgLTL = 35,
		CynezaFedExShipManager = 36,
		EVLAVIA = 37,
		SAIA = 38,
		WESTERN = 39,
		ODFL = 40,
		USPS = 41,
		DHLeCommerce = 42,
		Redwood = 43,
		USPSCMPP = 44,
		Canpar = 45,
		EXP = 46,
		FDE = 47,
		FDXG = 48,
		FDXI = 49,
		FDXE = 50,
		UPSM = 51,
		CAD = 52,
		CAI = 53,
		ABF = 54,
		RoadRunner = 55,
		YRC = 56,
		SpeeDeePortal = 57
	}
	public enum ConfigFormulaType
	{
		General = 0,
		Address = 1,
		Email = 2,
		[System.ComponentModel.Description("Freight Payment Terms")]
		FreightPaymentTerms = 3,
		[System.ComponentModel.Description("Freight Charges")]
		FreightCharges = 4,
		[System.ComponentModel.Description("Rate Shopping")]
		RateShopping = 5,
		[System.ComponentModel.Description("Static Values")]
		StaticValues = 6,
		Output = 7,
		ShipTo = 8,
		Prn = 9,
		SystemPrinters = 10
	}
	public enum ConsolidationFormulaType
	{
		[System.ComponentModel.Description("Iterated-OrderDetail")]
		Iterated = 0,
		[System.ComponentModel.Description("Iterated-Parcel")]
		IteratedParcel = 1,
		[System.ComponentModel.Description("Goods Consolidation")]
		GoodsConsolidation = 2,
		[System.ComponentModel.Description("Bulk Consolidation")]
		BulkConsolidation = 3,
		ExpressionLine = 4,
		None = 5,
		Order = 6,
		Boolean = 7,
		PackageCustomsValue = 8,
		ShipPackage = 9,
		Basic = 10,
		ERPMapping = 11,
		Labor = 12
	}
	public enum DHLFreightPayTerms
	{
		S, R, T
	}
	public enum DestinationType
	{
		Domestic = 0,
		International = 1,
		Combination = 2,
		All = 3
	}
	public enum DetailObjectType { OrderDetail, Parcel, InternationalGood, ServiceMappingDetail, ShipToBatchDetail, UOMMappingDetail }
	public enum DisplayMode { Tabular = 1, Box = 2 }
	public enum EDILabelType { Case, Pallet, BackOffice }
	public enum ERPDataSourceType
	{
		ERP = 1,
		SLC = 2,
		PostTransaction = 3,
		ERPApi = 4,
		SQLMountPath = 5,
		Syspro = 6
	}
	public enum ERPName
	{
		[System.ComponentModel.Description("SYSPRO")]
		SYSPRO = 0,
		[System.ComponentModel.Description("Prophet 21")]
		Prinetra = 1,
		Eclipse = 2,
		BrironixE9 = 3,
		EnterpriseOne = 4,
		Syteline = 5,
		Acclaim = 6,
		[System.ComponentModel.Description("EVMETEC Cloud")]
		P21Cloud = 7,
		None = 8,
		SytelineCloud = 9,
		Generic = 10,
		Lite = 11,
		WebServices = 12,
		JustWMS = 13
	}
	public enum EmailTypes
	{
		Approve_License = 3,
		Forgot_Password = 2,
		Issue_License = 1,
		Suspend_License = 4
	}
	public enum EntityName { EvlaViaCentralDocument, SLCShipmentInformation }
	public enum FedExFreightPayTerms
	{
		BillSender = 1,
		BillRecipient = 2,
		ThirdParty = 3,
		FedexGroundCollect = 4,
	}
	public enum FedExStartup
	{
		[System.ComponentModel.Description("Number of Packages")]
		NumberOfPackages = 0,
		Weight = 1,
		None = 2
	}
	public enum FormulaCategoryType
	{
		Standard = 0,
		UserDefined = 1,
		Order = 3
	}

	public enum FormulaDocumentType { Variables, AdditionalScript, Utility, Folder }
	public enum FormulaExecutionMthod { Thread, Task, Domain }

	public enum FormulaType
	{
		Seeded = 0,
		UserDefined = 1,
		Formula = 2,
		Order = 4,
		Boolean = 5,
		Action = 6,
		VSTO = 7
	}
	public enum FreightPayTerms
	{
		Sender = 0,
		Recipient = 1,
		ThirdParty = 2,
		Consignee = 3,
		SpecificAccount = 4
	}

	public enum FreightPopShipmentMode
	{
		Staging = 0,
		Live = 1
	}

	public enum HoldStatusNotification
	{
		Warning = 0,
		Rejection = 1,
		WarningNotAllowingShipment = 2
	}
	public enum InvoiceNumberOptions
	{
		Automatic = 0,
		Note = 1
	}
	public enum OrderMethod
	{
		Individual = 0,
		Consolidated = 1,
		EnterpriseOrderDesk = 2
	}
	public enum OrderType
	{
		Single = 0,
		Multiple = 1,
		Combination = 2,
		All = 3,
		Multi_Origin = 4
	}
	public enum PackSlipReportPrintEvent
	{
		EOD = 0,
		PostTransaction = 1
	}
	public enum PackagingOptionType
	{
		None = 0,
		Cadacus = 1,
		Translution = 2,
		riteSCAN = 3,
		DataScope = 4,
		EDI = 5,
		TranSend = 6,
		SyteLineShipConnect = 7,
		PackingProgram = 8,
		EvlaViaPack = 9,
		Full = 10
	}
	public enum PackingType { Parcel, Pallet }

	public enum PageEntityName
	{
		Logos = 0,
		EmailTemplate = 1,
		EmailHistory = 2,
		Invoices = 3,
		EditBillingInfo = 4
	}
	public enum ParcelType { FullBox, RemainderBox }
	public enum ProductName
	{
		EvlaVia = 1,
		EvlaViaForShipStation = 2
	}
	public enum ProgressBarType
	{
		Seed = 0,
		AutoUpdater = 1,
		BulkShipment = 2,
		CrossBorder = 3,
		SLCDataMigration = 4,
		Restore = 5,
		ImportBackup = 6,
		ProgramExit = 7
	}
	public enum PrinetraConfigMode
	{
		PickTicket = 0,
		Transfer = 1
	}
	public enum PurolatorCFreightPayTerms { S, R, ThirdParty = 3, CustomerPC = 4 }
	public enum PurolatorFreightPayTerms { Collect, Prepaid }
	public enum PurolatorMode { Live, Sandbox }
	public enum PurolatorStatus { Success, Warning, Error }
	public enum ReportingOutput
	{
		Email = 0,
		EmailPlusPDF = 1,
        PDF = 2,
        Void = 3,
        External_Report = 4,
        Print = 5,
        EmailAndPrint = 6
    }
	public enum ReportType
	{
		ActiveReport = 0,
		CrystalReport = 1,
		File = 2,
		SRS = 3,
		Direct = 4,
		CrossBorderPackingList = 5
	}
	public enum ResourceType { Report = 1, CarrierMap = 2, Icon = 3, Image = 4, File = 5 }
	public enum ReportTypeNew
	{
		Invoice = 1,
		Nafta = 2,
		SED = 3,
		[System.ComponentModel.Description("Pre-Bulk")]
		PreBulk = 4,
		[System.ComponentModel.Description("Post-Bulk")]
		PostBulk = 5
	}
	public enum SLCDocumentType
	{
		PACKINGSLIP = 0,
		POSTTRANSACTION = 1,
		ConsolidatedEmail = 2,
		Document = 3,
		SignCapture = 4,
		EndOfDay = 5,
		Order = 6,
		Default = 7
	}
	public enum SLCEventType { Transaction = 1, Closeout = 2, ProcessDocument = 3 }

	public enum SLCNewDatabaseName { EvlaViaCentralDB = 0, SLCLive = 1, DralaVo = 2 }

	public enum SettingsType
	{
		TermsandCondition = 1
	}

	public enum EvlaViaCentralFormulaType
	{
		[System.ComponentModel.Description("Document Qualifier")]
		DocumentQualifier = 0,
		[System.ComponentModel.Description("Field Content")]
		FieldContent = 1,
		[System.ComponentModel.Description("Processing Formula")]
		ProcessingFormula = 2,
		[System.ComponentModel.Description("EOD Close-out")]
		EODCloseout = 3,
		ShipDocs = 4,
		ShipmentHandlingUnit = 5,
		PackingSlip = 6,
		Import = 7,
		PackageProperty = 8
	}
	[Serializable]
	public enum EvlaViaEntityType { Dynamic = 0, EvlaVia = 1, SLC = 2, ERP = 3 }
	public enum ShipRequestState
	{
		AfterInboundTransformation = 0,
		BeforeOutboundTransformation = 1,
		AfterOutboundTransformation = 2
	}
	public enum ShipmentDataReportingType
	{
		Instructions = 0,
		UserDefinedFields = 1,
		Disabled = 2
	}
	public enum ShipmentStatus
	{
		Initiated = 0,
		Failed = 1,
		Cancelled = 2,
		Completed = 3,
		Voided = 4,
		Returned = 5,
		Pending = 6,
		ReleaseInitiated = 7,
		Printed = 8,
		Processed = 9,
		Suspend = 10,
		Invoiced = 11,
		Shipping = 12
	}
	public enum ShipmentType { Freight, Parcel, Mail, Combination, All }
	public enum SpreadChargesType
	{
		FreightChargesToParentOrder = 0,
		DivideFreightChargesByOrder = 1,
		DivideFreightChargesByWeight = 2,
		DivideFreightChargesEqually = 3,
		NoSpred = 4,
		UserDefinedChild = 5
	}
	public enum SwanLeapCommodities
	{
		ClassNotAssignedByLineItem = 0,
		ConsolidateByClass = 1,
		OrderLineItems = 2,
		STUFFEDPALLETS = 3,
		_100 = 4,
		Unknown = 5
	}
	public enum SwanLeapPayTerms { prepaid, collect, third_party }
	public enum SwanLeapShipmentMode
	{
		Test = 0,
		Live = 1
	}
	public enum SysproConfigMode
	{
		Delivery = 0,
		Dispatch = 1,
		Return = 2,
		None = 7,
		Custom = 8,
		Datascope = 9
	}
	public enum SysproVersions { Six = 0, Seven = 1, Seven_Minus = 2, Eight = 3 }
	public enum SytelineConfigMode { CO, SRO, TRO, PickPackShip, BinTransfer, CSI, FullIntegration, BackendServiceAndFreightOnly, BackendServiceAndPickPackShipOnly, BackendServiceOnly, KineticOrder, Interface, ERP, Prophet_21, Parent }
	public enum SytelinePickPackShip { Pick, Pack, Ship, YES, JD_Edwards }
	public enum SytelineVersions { Eight_Three = 0, Nine = 1 }
	public enum TaxableFreight
	{
		AdvancedGeocodes = 0,
		GeoGraphicArea = 1,
		BasicTaxSystem = 2,
		UseTaxAreaToDetermineTax = 3,
		UseFormulaViaAdmnUSATax = 4,
		UseFreightTaxableFromSettings = 5
	}
	public enum TriggerEvent
	{
		Closeout = 0,
		Transaction = 1,
		[System.ComponentModel.Description("Process Document")]
		ProcessDocument = 2,
		[System.ComponentModel.Description("Email Consolidation")]
		EmailConsolidation = 3,
		[System.ComponentModel.Description("Log Viewer")]
		LogViewer = 4,
		None = 5,
		Labels = 6
	}
	public enum UPSFreightPayTerms
	{
		SHP, REC, TP, CB
	}
	public enum UserType
	{
		Admin = 0,
		Customer = 1,
		Reseller = 2,
		User = 3,
		CustomerUser = 4
	}
	public enum VersionEntityName
	{
		CarrierServices = 0,
		Formula = 1,
		NewCountryCodes = 2,
		FormulaCategories = 3,
		ERPCountryCurrency = 4,
		Currency = 5,
		CustomerResources = 6
	}

	public enum addressType
	{
		state_provinceAbbr,
		state_province,
		zipCode
	}
	public enum dataSourceType
	{
		CsvDataSource,
		OdbcDataSource,
		OleDBDataSource,
		SqlDBDataSource,
		EvlaVia_Database
	}
}
