/*
 * Holds Banyan shipment defaults (goods description, customer PO, invoice ID, freight class,
 * pallet size and weight, label and weight flags) as keyed text values in Config. Nothing is
 * cached: each getter queries Config and each setter writes straight back, so separate instances
 * share the stored values. It is a separate type from the FreightPOP class of the same name and
 * uses its own key prefix, so values set in one never appear in the other.
 */
using System;
using System.Configuration;
using System.Linq.Expressions;
using EvlaVia.Common;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.Carrier.Banyan.GeneralSetup
{
    public class ShipmentOptions
    {
		private string IsFixedGoodsDescriptionPropName = "BanyanGeneralSetupShipmentOptionsIsFixedGoodsDescription";
		public bool IsFixedGoodsDescription
		{
			// Every flag here has an empty fallback, so all of them read as false until set. Only
			// text equal to true, ignoring case, reads as true, and bool.ToString() writes True or
			// False to match.
			get
			{
				string value = Config.GetKeyValue(IsFixedGoodsDescriptionPropName, "");
				if (string.IsNullOrWhiteSpace(value)) return false;
				if (value.ToLower() == "true")
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			set { Config.SetKeyValue(IsFixedGoodsDescriptionPropName, value.ToString(), false); }
		}
		private string GoodsDescriptionPropName = "BanyanGeneralSetupShipmentOptionsGoodsDescription";
		public string GoodsDescription
		{
			get { return Config.GetKeyValue(GoodsDescriptionPropName, ""); }
			set { Config.SetKeyValue(GoodsDescriptionPropName, value, false); }
		}
		private string IsFixedCustomerPOPropName = "BanyanGeneralSetupShipmentOptionsIsFixedCustomerPO";
		public bool IsFixedCustomerPO
		{
			get
			{
				string value = Config.GetKeyValue(IsFixedCustomerPOPropName, "");
				if (string.IsNullOrWhiteSpace(value)) return false;
				if (value.ToLower() == "true")
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			set { Config.SetKeyValue(IsFixedCustomerPOPropName, value.ToString(), false); }
		}
		private string CustomerPOPropName = "BanyanGeneralSetupShipmentOptionsCustomerPO";
		public string CustomerPO
		{
			get { return Config.GetKeyValue(CustomerPOPropName, ""); }
			set { Config.SetKeyValue(CustomerPOPropName, value, false); }
		}
		/// <summary>
		/// Invoice ID follows the same flag-and-text pairing as goods description and PO: two keys,
		/// updated independently.
		/// </summary>
		private string IsFixedInvoiceIDPropName = "BanyanGeneralSetupShipmentOptionsIsFixedInvoiceID";
		public bool IsFixedInvoiceID
		{
			get
			{
				string value = Config.GetKeyValue(IsFixedInvoiceIDPropName, "");
				if (string.IsNullOrWhiteSpace(value)) return false;
				if (value.ToLower() == "true")
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			set { Config.SetKeyValue(IsFixedInvoiceIDPropName, value.ToString(), false); }
		}
		private string InvoiceIDPropName = "BanyanGeneralSetupShipmentOptionsInvoiceID";
		public string InvoiceID
		{
			get { return Config.GetKeyValue(InvoiceIDPropName, ""); }
			set { Config.SetKeyValue(InvoiceIDPropName, value, false); }
		}
		/// <summary>
		/// Freight class and NMFC sub-class are independent text values with empty fallbacks.
		/// Nothing checks one against the other or against a list of classes.
		/// </summary>
		private string FreightClassPropName = "BanyanGeneralSetupShipmentOptionsFreightClass";
		public string FreightClass
		{
			get { return Config.GetKeyValue(FreightClassPropName, ""); }
			set { Config.SetKeyValue(FreightClassPropName, value, false); }
		}
		private string NMFCSubClassPropName = "BanyanGeneralSetupShipmentOptionsNMFCSubClass";
		public string NMFCSubClass
		{
			get { return Config.GetKeyValue(NMFCSubClassPropName, ""); }
			set { Config.SetKeyValue(NMFCSubClassPropName, value, false); }
		}
		/// <summary>
		/// The key ends in IsMultiLines while the field and property use other names. The stored
		/// value lives under this key text.
		/// </summary>
		private string LinesPropName = "BanyanGeneralSetupShipmentOptionsIsMultiLines";
		public bool IsMultiLine
		{
			get
			{
				string value = Config.GetKeyValue(LinesPropName, "");
				if (string.IsNullOrWhiteSpace(value)) return false;
				if (value.ToLower() == "true")
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			set { Config.SetKeyValue(LinesPropName, value.ToString(), false); }
		}
		/// <summary>
		/// The key ends in Lbs. The value is free text that nothing here parses or converts.
		/// </summary>
		private string PalletWeightPropName = "BanyanGeneralSetupShipmentOptionsLbs";
		public string PalletWeight
		{
			get { return Config.GetKeyValue(PalletWeightPropName, ""); }
			set { Config.SetKeyValue(PalletWeightPropName, value, false); }
		}
		private string WidthPropName = "BanyanGeneralSetupShipmentOptionsWidth";
		/// <summary>
		/// Width, Height and Length are free text too, so a blank or non-numeric entry passes to
		/// callers unchanged.
		/// </summary>
		public string Width
		{
			get { return Config.GetKeyValue(WidthPropName, ""); }
			set { Config.SetKeyValue(WidthPropName, value, false); }
		}
		private string HeightPropName = "BanyanGeneralSetupShipmentOptionsHeight";
		public string Height
		{
			get { return Config.GetKeyValue(HeightPropName, ""); }
			set { Config.SetKeyValue(HeightPropName, value, false); }
		}
		private string LengthPropName = "BanyanGeneralSetupShipmentOptionsLength";
		public string Length
		{
			get { return Config.GetKeyValue(LengthPropName, ""); }
			set { Config.SetKeyValue(LengthPropName, value, false); }
		}
		private string IsPrintLabelPropName = "BanyanGeneralSetupShipmentOptionsIsPrintLabel";
		public bool IsPrintLabel
		{
			get
			{
				string value = Config.GetKeyValue(IsPrintLabelPropName, "");
				if (string.IsNullOrWhiteSpace(value)) return false;
				if (value.ToLower() == "true")
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			set { Config.SetKeyValue(IsPrintLabelPropName, value.ToString(), false); }
		}
		/// <summary>
		/// The pallet count is text, and zero, negative or non-numeric values are stored and
		/// returned without checks.
		/// </summary>
		private string QtyPalletPropName = "BanyanGeneralSetupShipmentOptionsQtyPallet";
		public string QtyPallet
		{
			get { return Config.GetKeyValue(QtyPalletPropName, ""); }
			set { Config.SetKeyValue(QtyPalletPropName, value, false); }
		}

		/// <summary>
		/// Reads as false until set. Nothing here ties this flag to PalletWeight, which keeps its
		/// value whichever way the flag is set.
		/// </summary>
		private string IsUseOrderWeightPropName = "BanyanGeneralSetupShipmentOptionsIsUseOrderWeight";
		public bool IsUseOrderWeight
		{
			get
			{
				string value = Config.GetKeyValue(IsUseOrderWeightPropName, "");
				if (string.IsNullOrWhiteSpace(value)) return false;
				if (value.ToLower() == "true")
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			set { Config.SetKeyValue(IsUseOrderWeightPropName, value.ToString(), false); }
		}

		/// <summary>
		/// Defaults to false like every flag in this class. No flag here has a true fallback.
		/// </summary>
		private string IsShipFromCarrierPropName = "BanyanGeneralSetupShipmentOptionsIsShipFromCarrier";
		public bool IsShipFromCarrier
		{
			get
			{
				string value = Config.GetKeyValue(IsShipFromCarrierPropName, "");
				if (string.IsNullOrWhiteSpace(value)) return false;
				if (value.ToLower() == "true")
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			set { Config.SetKeyValue(IsShipFromCarrierPropName, value.ToString(), false); }
		}
	}
}
