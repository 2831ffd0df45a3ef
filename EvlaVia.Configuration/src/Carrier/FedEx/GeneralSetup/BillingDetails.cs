/*
 * Keeps three FedEx billing-detail pairs in the shared Config key store, each a flag and its text
 * value (department notes, customer references, PO number). Every property call goes straight to
 * Config, so values set through one instance are seen by any other. A flag's text reads back as
 * true only when it equals "true" ignoring case.
 */
using System;

namespace EvlaVia.Configuration.Carrier.FedEx.GeneralSetup
{
    public class BillingDetails
    {
        /// <summary>
        /// Key text for the flag; stored data is found only under this exact string.
        /// </summary>
        private String IsFixedDepartmentNotesPropName = "FedExGeneralSetupBillingDetailsIsFixedDepartmentNotes";
        public bool IsFixedDepartmentNotes
        {
            get
            {
                String IsFixedDepartmentNotesData = EvlaVia.Configuration.Config.GetKeyValue(IsFixedDepartmentNotesPropName, "");
                // A key that was never written returns the empty default here, so the flag reads
                // as false.
                if (String.IsNullOrWhiteSpace(IsFixedDepartmentNotesData))
                {
                    return false;
                }
                else
                {
                    // Lowercasing lets "True", as written by the setter, match; other text such as
                    // "on" gives false.
                    if (IsFixedDepartmentNotesData.ToLower() == "true")
                    {
                        return true;
                    }
                    return false;
                }
            }
            set { EvlaVia.Configuration.Config.SetKeyValue(IsFixedDepartmentNotesPropName, value.ToString(),false); }
        }

        private String DepartmentNotesPropName = "FedExGeneralSetupBillingDetailsDepartmentNotes";
        public String DepartmentNotes
        {
            // Unset notes come back as the empty default.
            get { return EvlaVia.Configuration.Config.GetKeyValue(DepartmentNotesPropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(DepartmentNotesPropName, value, false); }
        }

        private String IsFixedCustomerReferencesPropName = "FedExGeneralSetupBillingDetailsIsFixedCustomerReferences";
        public bool IsFixedCustomerReferences
        {
            get
            {
                String IsFixedCustomerReferencesData = EvlaVia.Configuration.Config.GetKeyValue(IsFixedCustomerReferencesPropName, "");
                // Same rule as IsFixedDepartmentNotes, under a separate key that is not tied to
                // the other flags.
                if (String.IsNullOrWhiteSpace(IsFixedCustomerReferencesData))
                {
                    return false;
                }
                else
                {
                    if (IsFixedCustomerReferencesData.ToLower() == "true")
                    {
                        return true;
                    }
                    return false;
                }
            }
            set { EvlaVia.Configuration.Config.SetKeyValue(IsFixedCustomerReferencesPropName, value.ToString(),false); }
        }

        private String CustomerReferencesPropName = "FedExGeneralSetupBillingDetailsCustomerReferences";
        public String CustomerReferences
        {
            get { return EvlaVia.Configuration.Config.GetKeyValue(CustomerReferencesPropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(CustomerReferencesPropName, value, false); }
        }

        private String IsFixedPONumberPropName = "FedExGeneralSetupBillingDetailsIsFixedPONumber";
        public bool IsFixedPONumber
        {
            get
            {
                String IsFixedPONumberData = EvlaVia.Configuration.Config.GetKeyValue(IsFixedPONumberPropName, "");
                if (String.IsNullOrWhiteSpace(IsFixedPONumberData))
                {
                    return false;
                }
                else
                {
                    // Example: a stored "FALSE" lowercases to "false", fails the match and returns
                    // false, as does any misspelling.
                    if (IsFixedPONumberData.ToLower() == "true")
                    {
                        return true;
                    }
                    return false;
                }
            }
            set { EvlaVia.Configuration.Config.SetKeyValue(IsFixedPONumberPropName, value.ToString(), false); }
        }

        private String PONumberPropName = "FedExGeneralSetupBillingDetailsPONumber";
        public String PONumber
        {
            // Whatever Config returns is handed on unchanged.
            get { return EvlaVia.Configuration.Config.GetKeyValue(PONumberPropName, ""); }
            set { EvlaVia.Configuration.Config.SetKeyValue(PONumberPropName, value, false); }
        }
    }
}
