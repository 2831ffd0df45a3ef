/*
 * Stores Banyan handling, pick-up and delivery instructions, each paired with an IsFixed flag, as
 * keyed text values in Config that are re-read on every access.
 */
using System;
using System.Configuration;
using System.Linq.Expressions;

namespace EvlaVia.Configuration.Carrier.Banyan.GeneralSetup
{
    public class Instructions
    {
		private string IsFixedHandlingPropName = "BanyanGeneralSetupInstructionsIsFixedHandling";
		public bool IsFixedHandling
		{
			// Reads false for a missing key, blank text or any text other than true in any case.
			// Writing true stores True, which reads back as true.
			get
			{
				string value = Config.GetKeyValue(IsFixedHandlingPropName, "");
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
			set { Config.SetKeyValue(IsFixedHandlingPropName, value.ToString(), false); }
		}
		private string HandlingPropName = "BanyanGeneralSetupInstructionsHandling";
		public string Handling
		{
			get { return Config.GetKeyValue(HandlingPropName, ""); }
			set { Config.SetKeyValue(HandlingPropName, value, false); }
		}
		/// <summary>
		/// Each IsFixed flag sits under its own key, so setting it does not change the instruction
		/// text beside it, and changing the text does not change the flag.
		/// </summary>
		private string IsFixedPickUpPropName = "BanyanGeneralSetupInstructionsIsFixedPickUp";
		public bool IsFixedPickUp
		{
			get
			{
				string value = Config.GetKeyValue(IsFixedPickUpPropName, "");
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
			set { Config.SetKeyValue(IsFixedPickUpPropName, value.ToString(), false); }
		}
		/// <summary>
		/// Instruction text defaults to empty and is returned exactly as last written, with no
		/// length or content checks in this class.
		/// </summary>
		private string PickUpPropName = "BanyanGeneralSetupInstructionsPickUp";
		public string PickUp
		{
			get { return Config.GetKeyValue(PickUpPropName, ""); }
			set { Config.SetKeyValue(PickUpPropName, value, false); }
		}
		private string IsFixedDeliveryPropName = "BanyanGeneralSetupInstructionsIsFixedDelivery";
		public bool IsFixedDelivery
		{
			get
			{
				string value = Config.GetKeyValue(IsFixedDeliveryPropName, "");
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
			set { Config.SetKeyValue(IsFixedDeliveryPropName, value.ToString(), false); }
		}
		private string DeliveryPropName = "BanyanGeneralSetupInstructionsDelivery";
		public string Delivery
		{
			get { return Config.GetKeyValue(DeliveryPropName, ""); }
			set { Config.SetKeyValue(DeliveryPropName, value, false); }
		}
	}
}
