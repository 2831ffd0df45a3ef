/*
 * Holds the Banyan API settings (credentials, key, service and equipment codes, billing ID, mode
 * and workflow flags) as keyed text values in Config, read fresh on every access. The one derived
 * value is ServiceLocation, which picks a service address from the stored Mode. All other
 * properties are direct reads and writes. The flags share one parse rule: only text equal to true,
 * ignoring case, reads as true.
 */
using System;
using System.Configuration;
using System.Linq.Expressions;
using EvlaVia.Common;
using EvlaVia.Common.Enums;

namespace EvlaVia.Configuration.Carrier.Banyan.GeneralSetup
{
    public class APIOptions
    {
		private string IsFixedUserIDPropName = "BanyanGeneralSetupAPIOptionsIsFixedUserID";
		public bool IsFixedUserID
		{
			// An absent key falls back on true, so a fresh setup treats the user ID as fixed. A
			// stored blank still reads as false because the whitespace check runs first.
			get
			{
				string value = Config.GetKeyValue(IsFixedUserIDPropName, "true");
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
			// Writes bool.ToString(), which is True or False. The getter lowercases the text
			// before comparing, so the written value reads back unchanged.
			set { Config.SetKeyValue(IsFixedUserIDPropName, value.ToString(), false); }
		}
		/// <summary>
		/// Compares Mode against enum member names by exact, case-sensitive string equality. With
		/// no stored mode, Mode returns Logistics, which gives the logistics host over https. Any
		/// other text, Integration or integration in lower case alike, gives the integration host
		/// over https. This property is read-only, so change the address by setting Mode.
		/// </summary>
		public string ServiceLocation
        {
			get
			{
				// Starts from the integration address and overwrites it only when Mode is Logistics.
				string serviceLocation = "https://ws.integration.banyantechnology.com/services/ConnectivityPlatform.asmx";
				if (Mode == BanyanShipmentMode.Logistics.ToString())
                {
					serviceLocation = "https://ws.logistics.banyantechnology.com/services/ConnectivityPlatform.asmx";
				}
				return serviceLocation;
			}
		}
		private string UserIDPropName = "BanyanGeneralSetupAPIOptionsUserID";
		public string UserID
		{
			// Plain text with an empty fallback. The IsFixedUserID flag beside it is stored under
			// its own key and is not consulted here.
			get { return Config.GetKeyValue(UserIDPropName, ""); }
			set { Config.SetKeyValue(UserIDPropName, value, false); }
		}
		private string IsFixedPasswordPropName = "BanyanGeneralSetupAPIOptionsIsFixedPassword";
		public bool IsFixedPassword
		{
			// Defaults to true when the key is absent, matching IsFixedUserID.
			get
			{
				string value = Config.GetKeyValue(IsFixedPasswordPropName, "true");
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
			set { Config.SetKeyValue(IsFixedPasswordPropName, value.ToString(), false); }
		}
		private string PasswordPropName = "BanyanGeneralSetupAPIOptionsPassword";
		public string Password
		{
			get { return Config.GetKeyValue(PasswordPropName, ""); }
			set { Config.SetKeyValue(PasswordPropName, value, false); }
		}
		private string APIKeyPropName = "BanyanGeneralSetupAPIOptionsAPIKey";
		public string APIKey
		{
			get { return Config.GetKeyValue(APIKeyPropName, ""); }
			set { Config.SetKeyValue(APIKeyPropName, value, false); }
		}
		private string ServiceCodePropName = "BanyanGeneralSetupAPIOptionsServiceCode";
		public string ServiceCode
		{
			get { return Config.GetKeyValue(ServiceCodePropName, ""); }
			set { Config.SetKeyValue(ServiceCodePropName, value, false); }
		}
		private string EquipmentTypePropName = "BanyanGeneralSetupAPIOptionsEquipmentType";
		public string EquipmentType
		{
			get { return Config.GetKeyValue(EquipmentTypePropName, ""); }
			set { Config.SetKeyValue(EquipmentTypePropName, value, false); }
		}
		private string PackageTypePropName = "BanyanGeneralSetupAPIOptionsPackageType";
		public string PackageType
		{
			get { return Config.GetKeyValue(PackageTypePropName, ""); }
			set { Config.SetKeyValue(PackageTypePropName, value, false); }
		}
		private string BillingIDPropName = "BanyanGeneralSetupAPIOptionsBillingID";
		public string BillingID
		{
			get { return Config.GetKeyValue(BillingIDPropName, ""); }
			set { Config.SetKeyValue(BillingIDPropName, value, false); }
		}
		private string ModePropName = "BanyanGeneralSetupAPIOptionsMode";
		/// <summary>
		/// Free text with Production's member name as the fallback. ServiceLocation depends on this
		/// value, so only the exact names Integration or Logistics select those hosts.
		/// </summary>
		public string Mode
		{
			get { return Config.GetKeyValue(ModePropName, BanyanShipmentMode.Logistics.ToString()); }
			set { Config.SetKeyValue(ModePropName, value, false); }
		}
		private string IsHighlightSODirectedCarrierPropName = "BanyanGeneralSetupAPIOptionsIsHighlightSODirectedCarrier";
		/// <summary>
		/// These workflow flags have no true fallback, so they read as false until set to true.
		/// </summary>
		public bool IsHighlightSODirectedCarrier
		{
			get
			{
				string value = Config.GetKeyValue(IsHighlightSODirectedCarrierPropName, "");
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
			set { Config.SetKeyValue(IsHighlightSODirectedCarrierPropName, value.ToString(), false);}
		}
		private string IsCreateLoadPendingStatusPropName = "BanyanGeneralSetupAPIOptionsIsCreateLoadPendingStatus";
		public bool IsCreateLoadPendingStatus
		{
			get
			{
				string value = Config.GetKeyValue(IsCreateLoadPendingStatusPropName, "");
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
			set { Config.SetKeyValue(IsCreateLoadPendingStatusPropName, value.ToString(), false); }
		}
		private string IsUsePackUnitsShipStatusPropName = "BanyanGeneralSetupAPIOptionsIsUsePackUnitsShipStatus";
		public bool IsUsePackUnitsShipStatus
		{
			get
			{
				string value = Config.GetKeyValue(IsUsePackUnitsShipStatusPropName, "");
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
			set { Config.SetKeyValue(IsUsePackUnitsShipStatusPropName, value.ToString(), false); }
		}
		private string IsPrintBOLPropName = "BanyanGeneralSetupAPIOptionsIsPrintBOL";
		public bool IsPrintBOL
		{
			get
			{
				string value = Config.GetKeyValue(IsPrintBOLPropName, "");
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
			set { Config.SetKeyValue(IsPrintBOLPropName, value.ToString(), false); }
		}
		private string IsWaitForDispatchPropName = "BanyanGeneralSetupAPIOptionsIsWaitForDispatch";
		public bool IsWaitForDispatch
		{
			get
			{
				string value = Config.GetKeyValue(IsWaitForDispatchPropName, "");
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
			set { Config.SetKeyValue(IsWaitForDispatchPropName, value.ToString(), false); }
		}
		private string SecPropName = "BanyanGeneralSetupAPIOptionsSec";
		public string Sec
		{
			get { return Config.GetKeyValue(SecPropName, ""); }
			set { Config.SetKeyValue(SecPropName, value, false); }
		}
	}
}
