using EvlaVia.Configuration.Entities;
using EvlaVia.Expressions;
using EvlaVia.Library.PurolatorService;
using System;
using System.ComponentModel;
using System.Net.NetworkInformation;
using System.Xml;
using System.Xml.Serialization;

namespace EvlaVia.Library.PurolatorService.Sandbox
{
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://PurolatorServices.com/")]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(LTLOrderRequestV3))]
	public class OrderRequestV3 : INotifyPropertyChanged
	{

		private CredentialInfo credentialsField;

		private string orderNumberField;

		private System.DateTime shipDateField;

		private string shipMethodField;

		private string[] specialServicesField;

		private string billingOptionField;

		private string billingAccountField;

		private string labelTypeField;

		private Address shipFromAddressField;

		private Address shipToAddressField;

		private Address billingAccountAddressField;

		private decimal declaredValueField;

		private string currencyField;

		private string partnerIDField;

		private string noteField;

		private string pONumberField;

		private string ref1Field;

		private string ref2Field;

		private string ref3Field;

		private string ref4Field;

		private string ref5Field;

		private KeyValueStrings[] additionalOptionsField;

		private RequestPackageV3[] packagesField;

		private RequestItemV3[] itemsField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order = 0)]
		public CredentialInfo Credentials
		{
			get
			{
				return this.credentialsField;
			}
			set
			{
				this.credentialsField = value;
				this.RaisePropertyChanged("Credentials");
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order = 1)]
		public string OrderNumber
		{
			get
			{
				return this.orderNumberField;
			}
			set
			{
				this.orderNumberField = value;
				this.RaisePropertyChanged("OrderNumber");
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order = 2)]
		public System.DateTime ShipDate
		{
			get
			{
				return this.shipDateField;
			}
			set
			{
				this.shipDateField = value;
				this.RaisePropertyChanged("ShipDate");
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order = 3)]
		public string ShipMethod
		{
			get
			{
				return this.shipMethodField;
			}
			set
			{
				this.shipMethodField = value;
				this.RaisePropertyChanged("ShipMethod");
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlArrayAttribute(Order = 4)]
		public string[] SpecialServices
		{
			get
			{
				return this.specialServicesField;
			}
			set
			{
				this.specialServicesField = value;
				this.RaisePropertyChanged("SpecialServices");
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order = 5)]
		public string BillingOption
		{
			get
			{
				return this.billingOptionField;
			}
			set
			{
				this.billingOptionField = value;
				this.RaisePropertyChanged("BillingOption");
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order = 6)]
		public string BillingAccount
		{
			get
			{
				return this.billingAccountField;
			}
			set
			{
				this.billingAccountField = value;
				this.RaisePropertyChanged("BillingAccount");
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order = 7)]
		public string LabelType
		{
			get
			{
				return this.labelTypeField;
			}
			set
			{
				this.labelTypeField = value;
				this.RaisePropertyChanged("LabelType");
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order = 8)]
		public Address ShipFromAddress
		{
			get
			{
				return this.shipFromAddressField;
			}
			set
			{
				this.shipFromAddressField = value;
				this.RaisePropertyChanged("ShipFromAddress");
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order = 9)]
		public Address ShipToAddress
		{
			get
			{
				return this.shipToAddressField;
			}
			set
			{
				this.shipToAddressField = value;
				this.RaisePropertyChanged("ShipToAddress");
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order = 10)]
		public Address BillingAccountAddress
		{
			get
			{
				return this.billingAccountAddressField;
			}
			set
			{
				this.billingAccountAddressField = value;
				this.RaisePropertyChanged("BillingAccountAddress");
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order = 11)]
		public decimal DeclaredValue
		{
			get
			{
				return this.declaredValueField;
			}
			set
			{
				this.declaredValueField = value;
				this.RaisePropertyChanged("DeclaredValue");
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order = 12)]
		public string Currency
		{
			get
			{
				return this.currencyField;
			}
			set
			{
				this.currencyField = value;
				this.RaisePropertyChanged("Currency");
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order = 13)]
		public string PartnerID
		{
			get
			{
				return this.partnerIDField;
			}
			set
			{
				this.partnerIDField = value;
				this.RaisePropertyChanged("PartnerID");
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order = 14)]
		public string Note
		{
			get
			{
				return this.noteField;
			}
			set
			{
				this.noteField = value;
				this.RaisePropertyChanged("Note");
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order = 15)]
		public string PONumber
		{
			get
			{
				return this.pONumberField;
			}
			set
			{
				this.pONumberField = value;
				this.RaisePropertyChanged("PONumber");
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order = 16)]
		public string Ref1
		{
			get
			{
				return this.ref1Field;
			}
			set
			{
				this.ref1Field = value;
				this.RaisePropertyChanged("Ref1");
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order = 17)]
		public string Ref2
		{
			get
			{
				return this.ref2Field;
			}
			set
			{
				this.ref2Field = value;
				this.RaisePropertyChanged("Ref2");
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order = 18)]
		public string Ref3
		{
			get
			{
				return this.ref3Field;
			}
			set
			{
				this.ref3Field = value;
				this.RaisePropertyChanged("Ref3");
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order = 19)]
		public string Ref4
		{
			get
			{
				return this.ref4Field;
			}
			set
			{
				this.ref4Field = value;
				this.RaisePropertyChanged("Ref4");
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order = 20)]
		public string Ref5
		{
			get
			{
				return this.ref5Field;
			}
			set
			{
				this.ref5Field = value;
				this.RaisePropertyChanged("Ref5");
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlArrayAttribute(Order = 21)]
		public KeyValueStrings[] AdditionalOptions
		{
			get
			{
				return this.additionalOptionsField;
			}
			set
			{
				this.additionalOptionsField = value;
				this.RaisePropertyChanged("AdditionalOptions");
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlArrayAttribute(Order = 22)]
		public RequestPackageV3[] Packages
		{
			get
			{
				return this.packagesField;
			}
			set
			{
				this.packagesField = value;
				this.RaisePropertyChanged("Packages");
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlArrayAttribute(Order = 23)]
		public RequestItemV3[] Items
		{
			get
			{
				return this.itemsField;
			}
			set
			{
				this.itemsField = value;
				this.RaisePropertyChanged("Items");
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if ((propertyChanged != null))
			{
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://PurolatorServices.com/")]
	public class CredentialInfo : INotifyPropertyChanged
	{

		private string userNameField;

		private string passwordField;

		private string clientIDField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order = 0)]
		public string UserName
		{
			get
			{
				return this.userNameField;
			}
			set
			{
				this.userNameField = value;
				this.RaisePropertyChanged("UserName");
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order = 1)]
		public string Password
		{
			get
			{
				return this.passwordField;
			}
			set
			{
				this.passwordField = value;
				this.RaisePropertyChanged("Password");
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order = 2)]
		public string ClientID
		{
			get
			{
				return this.clientIDField;
			}
			set
			{
				this.clientIDField = value;
				this.RaisePropertyChanged("ClientID");
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if ((propertyChanged != null))
			{
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://PurolatorServices.com/")]
	public class LTLPalletListRequest : INotifyPropertyChanged
	{

		private CredentialInfo credentialsField;

		private string lTLNumberTypeField;

		private string[] palletNumbersField;

		private KeyValueStrings[] additionalOptionsField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order = 0)]
		public CredentialInfo Credentials
		{
			get
			{
				return this.credentialsField;
			}
			set
			{
				this.credentialsField = value;
				this.RaisePropertyChanged("Credentials");
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order = 1)]
		public string LTLNumberType
		{
			get
			{
				return this.lTLNumberTypeField;
			}
			set
			{
				this.lTLNumberTypeField = value;
				this.RaisePropertyChanged("LTLNumberType");
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlArrayAttribute(Order = 2)]
		public string[] PalletNumbers
		{
			get
			{
				return this.palletNumbersField;
			}
			set
			{
				this.palletNumbersField = value;
				this.RaisePropertyChanged("PalletNumbers");
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlArrayAttribute(Order = 3)]
		public KeyValueStrings[] AdditionalOptions
		{
			get
			{
				return this.additionalOptionsField;
			}
			set
			{
				this.additionalOptionsField = value;
				this.RaisePropertyChanged("AdditionalOptions");
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if ((propertyChanged != null))
			{
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://PurolatorServices.com/")]
	public class KeyValueStrings : INotifyPropertyChanged
	{

		private string keyField;

		private string valueField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order = 0)]
		public string Key
		{
			get
			{
				return this.keyField;
			}
			set
			{
				this.keyField = value;
				this.RaisePropertyChanged("Key");
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order = 1)]
		public string Value
		{
			get
			{
				return this.valueField;
			}
			set
			{
				this.valueField = value;
				this.RaisePropertyChanged("Value");
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if ((propertyChanged != null))
			{
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://PurolatorServices.com/")]
	public class AddLTLPalletRequest : INotifyPropertyChanged
	{

		private CredentialInfo credentialsField;

		private string proNumberField;

		private string lTLShipmentNumberField;

		private string labelTypeField;

		private LTLPalletRequestV3[] palletsField;

		private KeyValueStrings[] additionalOptionsField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order = 0)]
		public CredentialInfo Credentials
		{
			get
			{
				return this.credentialsField;
			}
			set
			{
				this.credentialsField = value;
				this.RaisePropertyChanged("Credentials");
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order = 1)]
		public string ProNumber
		{
			get
			{
				return this.proNumberField;
			}
			set
			{
				this.proNumberField = value;
				this.RaisePropertyChanged("ProNumber");
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order = 2)]
		public string LTLShipmentNumber
		{
			get
			{
				return this.lTLShipmentNumberField;
			}
			set
			{
				this.lTLShipmentNumberField = value;
				this.RaisePropertyChanged("LTLShipmentNumber");
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order = 3)]
		public string LabelType
		{
			get
			{
				return this.labelTypeField;
			}
			set
			{
				this.labelTypeField = value;
				this.RaisePropertyChanged("LabelType");
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlArrayAttribute(Order = 4)]
		public LTLPalletRequestV3[] Pallets
		{
			get
			{
				return this.palletsField;
			}
			set
			{
				this.palletsField = value;
				this.RaisePropertyChanged("Pallets");
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlArrayAttribute(Order = 5)]
		public KeyValueStrings[] AdditionalOptions
		{
			get
			{
				return this.additionalOptionsField;
			}
			set
			{
				this.additionalOptionsField = value;
				this.RaisePropertyChanged("AdditionalOptions");
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if ((propertyChanged != null))
			{
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
