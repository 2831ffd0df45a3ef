/*
 * Object that page script in the add/edit window's browser calls to show the formula behind a
 * custom field. It looks up the field's stored value in EODShipmentInformation, reduces it to a
 * formula name, and opens that formula in a modal viewer owned by the window.
 */
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using EvlaVia.WPF.UserControls.Prompts;
using System.Runtime.InteropServices;

namespace EvlaVia.UI.Controls.Configuration.Support.EvlaViaCentral
{
    /// <summary>
    /// ComVisible lets WebView2 hand this object to page script as a COM object.
    /// </summary>
    [ComVisible(true)]
    public class ScriptManager
    {
        private AddEditWindow mWindow;
        private FormulaRepository formulaRepository = new FormulaRepository();
        private EODCustomFieldRepository eodCustomFieldRepository = new EODCustomFieldRepository();

        public ScriptManager(AddEditWindow form)
        {
            this.mWindow = form;
        }

        public void ShowCustomFieldFormula(string fieldName)
        {
            // The check is case-insensitive, so "CustomText1" passes. Names not starting with
            // "custom" are ignored without any message.
            if (!fieldName.ToLower().StartsWith("custom"))
            {
                return;
            }

            string fieldValue = "";
            fieldValue = eodCustomFieldRepository.GetCustomFieldValue("EODShipmentInformation", fieldName);
            // Every "Formula." occurrence is removed, so a stored "Formula.Weight" becomes
            // "Weight".
            fieldValue = fieldValue.Replace("Formula.", "");

            var singleFormula = formulaRepository.GetByFormulaName(fieldValue, false);
            if (singleFormula == null)
            {
                EvlaViaMessageBox.Show("No formula is mapped to this field.");
                return;
            }
            var viewer = new CustomFieldViewer(singleFormula.Name, singleFormula.FormulaText, "Formula");
            // Owning the viewer keeps it above the add/edit window; ShowDialog blocks until the
            // viewer closes.
            viewer.Owner = mWindow;
            viewer.ShowDialog();
        }
    }
}
