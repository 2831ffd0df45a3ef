/*
 * Lets the user choose which package-property formulas fill the UCCID field and five custom fields
 * of a shipment package. On load it takes over the host window's title label and its save image,
 * fills six combo boxes from the formula repository and preselects the values already stored as
 * custom fields. Clicking the save image asks for confirmation when the configuration is shared
 * and checks configuration access. It then replaces every stored shipment-package custom field
 * with the current selections. The info images open a viewer that shows the text of the selected
 * formula. Unloading detaches the save handler.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EvlaVia.WPF.UserControls.Prompts;
using EvlaVia.UI.Windows;

namespace EvlaVia.UI.Controls.Configuration.Support.EvlaViaCentral
{
    /// <summary>
    /// Interaction logic for ShipmentPackagesControl.xaml
    /// </summary>
    public partial class ShipmentPackagesControl : UserControl
    {
        #region ----- Member Variables ------
        /// <summary>
        /// Holds the host window's save image so that UserControl_Unloaded can detach the same
        /// handler. It starts as a new Image, so an unload that happens before a load does not
        /// dereference null.
        /// </summary>
        private Image img = new Image();
        /// <summary>
        /// The same repository serves the combo-box lists in BindData and the formula lookups in
        /// imgInfo_MouseDown.
        /// </summary>
        FormulaRepository formulaRepository = new FormulaRepository();
        #endregion

        #region ----- Constructor ------

        public ShipmentPackagesControl()
        {
            InitializeComponent();
        }
        #endregion
        /// <summary>
        /// Handles the Loaded event of the UserControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Window currentWindow = Window.GetWindow(this);
            // Outside a window there is no title or save image to use. In that case nothing is
            // bound and no save handler is attached.
            if (currentWindow == null)
                return;
            var lblPageTitle = currentWindow.FindName("lblPageTitle") as Label;
            img = currentWindow.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            // Each load adds this handler once and each unload removes it once, which keeps
            // handlers from piling up when the control is shown again.
            img.MouseDown += CustomFields_MouseDown;
            lblPageTitle.Content = "Shipment Packages";
            BindData();
            cmbSICustomField1.Focus();
        }

        /// <summary>
        /// Binds the data.
        /// </summary>
        private void BindData()
        {
            // Keeps only formulas whose DataType is "String" (the name of the string type), whose
            // category is PackageProperty and whose ReturnFormat is not "HTML".
            List<Formula> formulas = formulaRepository.GetFormulas()
                              .Where(p => p.DataType == typeof(string).Name && p.FormulaCategoryType == EvlaViaCentralFormulaType.PackageProperty.ToString()
                              && p.ReturnFormat != "HTML").ToList();

            foreach (var formula in formulas)
            {
                // The prefixed description is for display and selection. imgInfo_MouseDown strips
                // the same "Formula." prefix from the selected value before it looks the formula
                // up by name.
                formula.Description = "Formula." + formula.Name;
            }

            // The blank first entry lets the user clear a field. Saving skips empty selections, so
            // a cleared field gets no stored row.
            formulas.Insert(0, new Formula { Name = "", Description = "" });

            EODCustomFieldRepository customFieldRepository = new EODCustomFieldRepository();

            List<EODCustomField> customFields = customFieldRepository.GetShipmetnPackageCustomFields();
            cmbUCCID.ItemsSource = formulas;

            // All five custom-field combos share one list instance with the UCCID combo, blank
            // entry included.
            cmbSICustomField1.ItemsSource = cmbSICustomField2.ItemsSource = cmbSICustomField3.ItemsSource = cmbSICustomField4.ItemsSource = cmbSICustomField5.ItemsSource = formulas;
            foreach (var customField in customFields)
            {
                // Rows under either table name are accepted, so saved values are preselected
                // whichever IsNewSLC mode wrote them. Rows with other names are ignored, and if a
                // field name appears twice the later row's value wins.
                if (customField.TableName == "EODShipmentPackage" || customField.TableName == "SLCShipmentPackage")
                {
                    if (customField.FieldName == "UCCID")
                    {
                        cmbUCCID.SelectedValue = customField.FieldValue;
                    }
                    else if (customField.FieldName == "Custom1")
                    {
                        cmbSICustomField1.SelectedValue = customField.FieldValue;
                    }
                    else if (customField.FieldName == "Custom2")
                    {
                        cmbSICustomField2.SelectedValue = customField.FieldValue;
                    }
                    else if (customField.FieldName == "Custom3")
                    {
                        cmbSICustomField3.SelectedValue = customField.FieldValue;
                    }
                    else if (customField.FieldName == "Custom4")
                    {
                        cmbSICustomField4.SelectedValue = customField.FieldValue;

                    }
                    else if (customField.FieldName == "Custom5")
                    {
                        cmbSICustomField5.SelectedValue = customField.FieldValue;

                    }
                }
            }
        }

        private void CustomFields_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Outside PC mode the settings are shared, so the user must confirm. Any answer other
            // than Yes stops the save before anything is written.
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                MessageBoxResult messageBoxResult = EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." + Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
                if (messageBoxResult != MessageBoxResult.Yes)
                    return;
            }

            if (!Config.IsConfigurationAccess)
            {
                // Without configuration access, the password dialog must close with true or the
                // save is abandoned.
                var PasswordProtectionWindow = new PasswordProtectionWindow("CustomerCofig");

                if (!PasswordProtectionWindow.ShowDialog().Value)
                    return;
            }

            EODCustomFieldRepository customFieldRepository = new EODCustomFieldRepository();
            List<EODCustomField> eodCustomFields = new List<EODCustomField>();
            // The table name written to the stored rows follows the current IsNewSLC setting.
            string tableName = "EODShipmentPackage";
            if (Config.ERP.EvlaViaCentral.IsNewSLC)
            {
                tableName = "SLCShipmentPackage";
            }
            // Only non-empty selections become rows. For example, choosing UCCID and Custom3 and
            // leaving the rest blank produces two rows.
            if (cmbUCCID.SelectedValue != null && cmbUCCID.SelectedValue.ToString() != string.Empty)
            {
                eodCustomFields.Add(new EODCustomField { TableName = tableName, FieldName = "UCCID", FieldValue = cmbUCCID.SelectedValue.ToString(), IsShipmentPackage = true });
            }
            if (cmbSICustomField1.SelectedValue != null && cmbSICustomField1.SelectedValue.ToString() != string.Empty)
            {
                eodCustomFields.Add(new EODCustomField { TableName = tableName, FieldName = "Custom1", FieldValue = cmbSICustomField1.SelectedValue.ToString(), IsShipmentPackage = true });
            }
            if (cmbSICustomField2.SelectedValue != null && cmbSICustomField2.SelectedValue.ToString() != string.Empty)
            {
                eodCustomFields.Add(new EODCustomField { TableName = tableName, FieldName = "Custom2", FieldValue = cmbSICustomField2.SelectedValue.ToString(), IsShipmentPackage = true });
            }
            if (cmbSICustomField3.SelectedValue != null && cmbSICustomField3.SelectedValue.ToString() != string.Empty)
            {
                eodCustomFields.Add(new EODCustomField { TableName = tableName, FieldName = "Custom3", FieldValue = cmbSICustomField3.SelectedValue.ToString(), IsShipmentPackage = true });
            }
            if (cmbSICustomField4.SelectedValue != null && cmbSICustomField4.SelectedValue.ToString() != string.Empty)
            {
                eodCustomFields.Add(new EODCustomField { TableName = tableName, FieldName = "Custom4", FieldValue = cmbSICustomField4.SelectedValue.ToString(), IsShipmentPackage = true });
            }
            if (cmbSICustomField5.SelectedValue != null && cmbSICustomField5.SelectedValue.ToString() != string.Empty)
            {
                eodCustomFields.Add(new EODCustomField { TableName = tableName, FieldName = "Custom5", FieldValue = cmbSICustomField5.SelectedValue.ToString(), IsShipmentPackage = true });
            }
            // All existing shipment-package custom fields are deleted before the new set is
            // inserted. This is how fields cleared in the form also disappear from storage.
            customFieldRepository.DeleteShipmentPackagesAll();
            customFieldRepository.InsertAll(eodCustomFields);
            EvlaViaMessageBox.Show("Shipment packages has been saved successfully.", "Confirmation");
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Detaches from the host window's save image so a later click cannot run this
            // control's save after it is gone.
            img.MouseDown -= CustomFields_MouseDown;
        }

        private void imgInfo_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Image img = sender as Image;
            // The placeholder combo covers an unrecognised image name. It has no items, so the
            // HasItems check returns before any lookup.
            ComboBox cmbFormulas = new ComboBox();
            if (img.Name == "iUCCID")
            {
                cmbFormulas = cmbUCCID;
            }
            else if (img.Name == "iSICustomField1")
            {
                cmbFormulas = cmbSICustomField1;
            }
            else if (img.Name == "iSICustomField2")
            {
                cmbFormulas = cmbSICustomField2;
            }
            else if (img.Name == "iSICustomField3")
            {
                cmbFormulas = cmbSICustomField3;
            }
            else if (img.Name == "iSICustomField4")
            {
                cmbFormulas = cmbSICustomField4;
            }
            else if (img.Name == "iSICustomField5")
            {
                cmbFormulas = cmbSICustomField5;
            }
            if (!cmbFormulas.HasItems)
                return;
            if (cmbFormulas.SelectedValue == null || cmbFormulas.SelectedValue.ToString() == string.Empty)
                return;
            string formulaName = cmbFormulas.SelectedValue.ToString();
            // Replace removes every occurrence of the prefix, so "Formula.Weight" becomes "Weight"
            // before the lookup by formula name.
            formulaName = formulaName.Replace("Formula.", "");
            Formula formula = formulaRepository.GetByFormulaName(formulaName, false);
            if (formula == null)
                return;
            // Setting Owner ties the viewer to this control's window so it stays above that window
            // while it is open.
            CustomFieldViewer customFieldViewer = new CustomFieldViewer(formula.Name, formula.FormulaText, "Formula") { Owner = Window.GetWindow(this) };
            customFieldViewer.ShowDialog();
        }
    }
}
