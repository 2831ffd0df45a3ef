/*
 * Stores seven carrier reference settings (five reference fields, a cost center and notes), each
 * paired with a flag. Every property reads or writes the shared key-value store on each access
 * through Config.GetKeyValue and Config.SetKeyValue, so the class keeps no values of its own and
 * two instances use the same keys. Flags are saved as the text of a bool and parsed back
 * case-insensitively, and any unrecognised text reads as false.
 */
namespace EvlaVia.Configuration.Carrier.Purolator.PurolatorC.GeneralSetup
{
	public class AdditionalFields
	{
		/// <summary>
		/// Each key string identifies a stored setting. Changing one leaves any value already saved
		/// under the old key unread.
		/// </summary>
		private string IsFixedReference1PropName = "PurolatorCGeneralSetupAdditionalFieldsIsFixedReference1";
		private string Reference1PropName = "PurolatorCGeneralSetupAdditionalFieldsReference1";
		private string IsFixedReference2PropName = "PurolatorCGeneralSetupAdditionalFieldsIsFixedReference2";
		private string Reference2PropName = "PurolatorCGeneralSetupAdditionalFieldsReference2";
		private string IsFixedReference3PropName = "PurolatorCGeneralSetupAdditionalFieldsIsFixedReference3";
		private string Reference3PropName = "PurolatorCGeneralSetupAdditionalFieldsReference3";
		private string IsFixedReference4PropName = "PurolatorCGeneralSetupAdditionalFieldsIsFixedReference4";
		private string Reference4PropName = "PurolatorCGeneralSetupAdditionalFieldsReference4";
		private string IsFixedReference5PropName = "PurolatorCGeneralSetupAdditionalFieldsIsFixedReference5";
		private string Reference5PropName = "PurolatorCGeneralSetupAdditionalFieldsReference5";
		private string IsFixedCostCenterPropName = "PurolatorCGeneralSetupAdditionalFieldsIsFixedCostCenter";
		private string CostCenterPropName = "PurolatorCGeneralSetupAdditionalFieldsCostCenter";
		private string IsFixedNotesPropName = "PurolatorCGeneralSetupAdditionalFieldsIsFixedNotes";
		private string NotesPropName = "PurolatorCGeneralSetupAdditionalFieldsNotes";
		/// <summary>
		/// Reads the flag from its text form. Null, empty or whitespace gives false, 'true' in any
		/// letter case gives true, and any other text such as 'yes' or '1' also gives false.
		/// </summary>
		public bool IsFixedReference1
		{
			get
			{
				// An empty string is passed here, and the IsNullOrWhiteSpace test below handles
				// both a null and a blank stored value.
				var value = Config.GetKeyValue(IsFixedReference1PropName, "");
				if (string.IsNullOrWhiteSpace(value)) return false;
				// bool.ToString writes 'True' or 'False', so lowering the case lets a value saved
				// by the setter read back as true. For example, 'True' becomes 'true' and matches.
				if (value.ToLower() == "true") return true;
				return false;
			}
			// Stores 'True' or 'False', the form the getter above expects.
			set { Config.SetKeyValue(IsFixedReference1PropName, value.ToString()); }
		}

		/// <summary>
		/// Read and written as free text with no parsing, unlike its flag IsFixedReference1.
		/// </summary>
		public string Reference1
		{
			get { return Config.GetKeyValue(Reference1PropName, ""); }
			set { Config.SetKeyValue(Reference1PropName, value); }
		}

		/// <summary>
		/// Same parsing as IsFixedReference1, against its own key.
		/// </summary>
		public bool IsFixedReference2
		{
			get
			{
				var value = Config.GetKeyValue(IsFixedReference2PropName, "");
				if (string.IsNullOrWhiteSpace(value)) return false;
				if (value.ToLower() == "true") return true;
				return false;
			}
			set { Config.SetKeyValue(IsFixedReference2PropName, value.ToString()); }
		}

		public string Reference2
		{
			get { return Config.GetKeyValue(Reference2PropName, ""); }
			set { Config.SetKeyValue(Reference2PropName, value); }
		}

		public bool IsFixedReference3
		{
			get
			{
				var value = Config.GetKeyValue(IsFixedReference3PropName, "");
				if (string.IsNullOrWhiteSpace(value)) return false;
				if (value.ToLower() == "true") return true;
				return false;
			}
			set { Config.SetKeyValue(IsFixedReference3PropName, value.ToString()); }
		}

		public string Reference3
		{
			get { return Config.GetKeyValue(Reference3PropName, ""); }
			set { Config.SetKeyValue(Reference3PropName, value); }
		}

		public bool IsFixedReference4
		{
			get
			{
				var value = Config.GetKeyValue(IsFixedReference4PropName, "");
				if (string.IsNullOrWhiteSpace(value)) return false;
				if (value.ToLower() == "true") return true;
				return false;
			}
			set { Config.SetKeyValue(IsFixedReference4PropName, value.ToString()); }
		}

		public string Reference4
		{
			get { return Config.GetKeyValue(Reference4PropName, ""); }
			set { Config.SetKeyValue(Reference4PropName, value); }
		}

		public bool IsFixedReference5
		{
			get
			{
				var value = Config.GetKeyValue(IsFixedReference5PropName, "");
				if (string.IsNullOrWhiteSpace(value)) return false;
				if (value.ToLower() == "true") return true;
				return false;
			}
			set { Config.SetKeyValue(IsFixedReference5PropName, value.ToString()); }
		}

		public string Reference5
		{
			get { return Config.GetKeyValue(Reference5PropName, ""); }
			set { Config.SetKeyValue(Reference5PropName, value); }
		}

		/// <summary>
		/// Same text-to-bool rule as the reference flags, so only 'true' in any case counts.
		/// </summary>
		public bool IsFixedCostCenter
		{
			get
			{
				var value = Config.GetKeyValue(IsFixedCostCenterPropName, "");
				if (string.IsNullOrWhiteSpace(value)) return false;
				if (value.ToLower() == "true") return true;
				return false;
			}
			set { Config.SetKeyValue(IsFixedCostCenterPropName, value.ToString()); }
		}

		public string CostCenter
		{
			get { return Config.GetKeyValue(CostCenterPropName, ""); }
			set { Config.SetKeyValue(CostCenterPropName, value); }
		}

		/// <summary>
		/// Reads false until the setter has stored true, because an unset or blank key falls to the
		/// whitespace check.
		/// </summary>
		public bool IsFixedNotes
		{
			get
			{
				var value = Config.GetKeyValue(IsFixedNotesPropName, "");
				if (string.IsNullOrWhiteSpace(value)) return false;
				if (value.ToLower() == "true") return true;
				return false;
			}
			set { Config.SetKeyValue(IsFixedNotesPropName, value.ToString()); }
		}

		/// <summary>
		/// Written exactly as given. A null value is passed straight to SetKeyValue without a
		/// check.
		/// </summary>
		public string Notes
		{
			get { return Config.GetKeyValue(NotesPropName, ""); }
			set { Config.SetKeyValue(NotesPropName, value); }
		}
	}
}
