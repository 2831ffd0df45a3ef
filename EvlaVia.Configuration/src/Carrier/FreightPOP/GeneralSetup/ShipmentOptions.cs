/*
 * Exposes FreightPOP shipment defaults as properties that read and write keyed text values through
 * Config, holding no values in the object itself. Each property pairs a private key string with a
 * getter that queries Config on every read and a setter that writes straight back, so two
 * instances see the same values. Flags are stored as text and parsed on read. Sizes, weights,
 * classes and counts stay raw strings that callers must parse. A default applies only through the
 * value passed to Config alongside the key.
 */
using System;
using System.Configuration;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.Carrier.FreightPOP.GeneralSetup
{
    public class ShipmentOptions
    {
		/// <summary>
		/// The key strings decide where each value lives. Renaming one leaves values saved under
		/// the old key unread, so treat these strings as fixed.
		/// </summary>
		private string IsFixedGoodsDescriptionPropName = "FreightPOPGeneralSetupShipmentOptionsIsFixedGoodsDescription";
		public bool IsFixedGoodsDescription
		{
			// Blank or whitespace text reads as false, and otherwise only a case-insensitive match
			// of true counts. The setter stores bool.ToString(), so writing true saves True, which
			// lowercases to true and reads back as true. A stored yes or 1 reads as false.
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
		private string GoodsDescriptionPropName = "FreightPOPGeneralSetupShipmentOptionsGoodsDescription";
		public string GoodsDescription
		{
			get { return Config.GetKeyValue(GoodsDescriptionPropName, ""); }
			set { Config.SetKeyValue(GoodsDescriptionPropName, value, false); }
		}
		/// <summary>
		/// Each IsFixed flag is stored apart from its paired text value. Setting the flag leaves
		/// CustomerPO untouched, and clearing CustomerPO leaves the flag as it was.
		/// </summary>
		private string IsFixedCustomerPOPropName = "FreightPOPGeneralSetupShipmentOptionsIsFixedCustomerPO";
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
		private string CustomerPOPropName = "FreightPOPGeneralSetupShipmentOptionsCustomerPO";
		public string CustomerPO
		{
			get { return Config.GetKeyValue(CustomerPOPropName, ""); }
			set { Config.SetKeyValue(CustomerPOPropName, value, false); }
		}
		private string LTLCommoditiesPropName = "FreightPOPGeneralSetupShipmentOptionsLTLCommodities";
		public string LTLCommodities
		{
			// With no stored value this yields the enum member name STUFFEDPALLETS, since an
			// enum's ToString returns its member name. Any text set later is returned as is and is
			// not checked against the enum.
			get { return Config.GetKeyValue(LTLCommoditiesPropName, SwanLeapCommodities.STUFFEDPALLETS.ToString()); }
			set { Config.SetKeyValue(LTLCommoditiesPropName, value, false); }
		}
		private string FreightClassPropName = "FreightPOPGeneralSetupShipmentOptionsFreightClass";
		public string FreightClass
		{
			get { return Config.GetKeyValue(FreightClassPropName, ""); }
			set { Config.SetKeyValue(FreightClassPropName, value, false); }
		}
		private string CompanyIdPropName = "FreightPOPGeneralSetupShipmentOptionsCompanyId";
		public string CompanyId
        {
			get { return Config.GetKeyValue(CompanyIdPropName, ""); }
			set { Config.SetKeyValue(CompanyIdPropName, value, false); }
		}
		private string NMFCSubClassPropName = "FreightPOPGeneralSetupShipmentOptionsNMFCSubClass";
		public string NMFCSubClass
		{
			get { return Config.GetKeyValue(NMFCSubClassPropName, ""); }
			set { Config.SetKeyValue(NMFCSubClassPropName, value, false); }
		}
		private string ConsolidationClassPropName = "FreightPOPGeneralSetupShipmentOptionsConsolidationClass";
		public string ConsolidationClass
		{
			get { return Config.GetKeyValue(ConsolidationClassPropName, ""); }
			set { Config.SetKeyValue(ConsolidationClassPropName, value, false); }
		}
		/// <summary>
		/// The key ends in Lbs while the property is named PalletWeight. Callers use the property,
		/// but the stored value sits under this key.
		/// </summary>
		private string LbsPropName = "FreightPOPGeneralSetupShipmentOptionsLbs";
		/// <summary>
		/// This weight and the Width, Height and Length values below are free text. Nothing here
		/// parses them, checks their range or converts units, so a blank or non-numeric entry
		/// reaches callers unchanged.
		/// </summary>
		public string PalletWeight
		{
			get { return Config.GetKeyValue(LbsPropName, ""); }
			set { Config.SetKeyValue(LbsPropName, value, false); }
		}
		private string WidthPropName = "FreightPOPGeneralSetupShipmentOptionsWidth";
		public string Width
		{
			get { return Config.GetKeyValue(WidthPropName, ""); }
			set { Config.SetKeyValue(WidthPropName, value, false); }
		}
		private string HeightPropName = "FreightPOPGeneralSetupShipmentOptionsHeight";
		public string Height
		{
			get { return Config.GetKeyValue(HeightPropName, ""); }
			set { Config.SetKeyValue(HeightPropName, value, false); }
		}
		private string LengthPropName = "FreightPOPGeneralSetupShipmentOptionsLength";
		public string Length
		{
			get { return Config.GetKeyValue(LengthPropName, ""); }
			set { Config.SetKeyValue(LengthPropName, value, false); }
		}
		private string IsPrintLabelPropName = "FreightPOPGeneralSetupShipmentOptionsIsPrintLabel";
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
		private string QtyPalletPropName = "FreightPOPGeneralSetupShipmentOptionsQtyPallet";
		public string QtyPallet
		{
			get { return Config.GetKeyValue(QtyPalletPropName, ""); }
			set { Config.SetKeyValue(QtyPalletPropName, value, false); }
		}

		private string IsUseOrderWeightPropName = "FreightPOPGeneralSetupShipmentOptionsIsUseOrderWeight";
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
		/// This flag and IsUseOrderWeight are stored under separate keys, and nothing here stops
		/// both from being true at once.
		/// </summary>
		private string IsUseAlternateWeightPropName = "FreightPOPGeneralSetupShipmentOptionsIsUseAlternateWeight";
		public bool IsUseAlternateWeight
		{
			get
			{
				string value = Config.GetKeyValue(IsUseAlternateWeightPropName, "");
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
			set { Config.SetKeyValue(IsUseAlternateWeightPropName, value.ToString(), false); }
		}

		private string IsShipFromCarrierPropName = "FreightPOPGeneralSetupShipmentOptionsIsShipFromCarrier";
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
		private string IsConsolidateMultiOrderPropName = "FreightPOPGeneralSetupShipmentOptionsIsConsolidateMultiOrder";
		public bool IsConsolidateMultiOrder
		{
			// Unlike the other flags, an absent key falls back on true, so this reads as true
			// until set. A stored blank still reads as false because the whitespace check runs
			// first.
			get
			{
				string value = Config.GetKeyValue(IsConsolidateMultiOrderPropName, "true");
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
			set { Config.SetKeyValue(IsConsolidateMultiOrderPropName, value.ToString(), false); }
		}

		private string IsIncludeInnerCasesPropName = "FreightPOPGeneralSetupShipmentOptionsIsIncludeInnerCases";
		public bool IsIncludeInnerCases
		{
			// This has the same fallback of true as IsConsolidateMultiOrder, so a fresh setup
			// includes inner cases. Writing false stores False, which reads back as false.
			get
			{
				string value = Config.GetKeyValue(IsIncludeInnerCasesPropName, "true");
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
			set { Config.SetKeyValue(IsIncludeInnerCasesPropName, value.ToString(), false); }
		}
	}
}
