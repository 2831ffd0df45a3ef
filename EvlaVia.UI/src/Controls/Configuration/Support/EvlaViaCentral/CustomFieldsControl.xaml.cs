/*
 * Lets the user map up to ten custom fields in each of three groups (shipping info, shipping by
 * order, shipping detail) to string-typed shipment handling unit formulas, using thirty combo
 * boxes. On load the control takes over the host window's save image and title label, fills every
 * combo box from one shared formula list and selects the stored mapping. Clicking the save image
 * confirms, may ask for a password, builds one record per non-empty selection and replaces all
 * stored records with that set. An info image beside each box opens a viewer showing the selected
 * formula's text, and unloading detaches the save handler.
 */
using EvlaVia.Common;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EvlaVia.Common.Enums;
using EvlaVia.WPF.UserControls.Prompts;
using EvlaVia.UI.Windows;

namespace EvlaVia.UI.Controls.Configuration.Support.EvlaViaCentral
{
    /// <summary>
    /// Interaction logic for CustomFieldsControl.xaml
    /// </summary>
    public partial class CustomFieldsControl : UserControl
    {
        #region Private Membars
        /// <summary>
        /// Starts as a detached placeholder and is replaced on load by the host window's save
        /// image. Unloaded detaches the handler from whatever this holds, so if loading returned
        /// early it detaches from the placeholder, which never had the handler.
        /// </summary>
        Image img = new Image();
        /// <summary>
        /// One repository instance serves both the list built in BindData and the single-formula
        /// lookup in the info handler.
        /// </summary>
        FormulaRepository formulaRepository = new FormulaRepository();

        #endregion

        #region constructor
        public CustomFieldsControl()
        {
            InitializeComponent();
        }
        #endregion


        #region Events
        /// <summary>
        /// Runs each time the control is loaded into a window. Each run attaches the save handler
        /// again, and Unloaded removes one attachment, so a load followed by an unload leaves the
        /// window's image without this control's handler.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            //Get the window of this user's control.
            Window w = Window.GetWindow(this);
            // Without a host window (for example while the control is not yet in a window) nothing
            // is hooked up and no data is bound.
            if (w == null)
                return;
            //Find the header label in the window.
            Label l = w.FindName("lblPageTitle") as Label;
            // The save image belongs to the host window, not to this control, so it is looked up
            // by name and shown only while this page is active.
            img = w.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            // Save is triggered by a mouse press on the window's image rather than by a button
            // click, so CustomFields_MouseDown is the save path.
            img.MouseDown += CustomFields_MouseDown;
            //Set the header in the window.
            l.Content = "Custom Fields";


            // Binding happens here, after the window is found, so the combo boxes are filled only
            // when the control is actually hosted.
            BindData();
            // Focus is given after binding so the first Shipping Info box already has its items.
            cmbSICustomField1.Focus();
           

        }

        /// <summary>
        /// Builds the formula choices and selects the stored value in each of the thirty boxes. All
        /// boxes share one list instance, so changing an item here changes it in every box.
        /// </summary>
        private void BindData()
        {
            List<Formula> formulaList = new List<Formula>();
            // Keeps only formulas whose DataType equals "String" (the Name of the string type),
            // whose category text equals the ShipmentHandlingUnit enum name, and whose
            // ReturnFormat is anything other than "HTML".
            formulaList = formulaRepository.GetFormulas().Where(p => (p.DataType == typeof(string).Name ) && (p.FormulaCategoryType == EvlaViaCentralFormulaType.ShipmentHandlingUnit.ToString()) && (p.ReturnFormat != "HTML")).ToList();
            foreach (var item in formulaList)
            {
                // Each description gets the "Formula." prefix, so a formula named Weight shows as
                // "Formula.Weight". The info handler strips this prefix again before looking a
                // formula up by name.
                item.Description = "Formula." + item.Name;
            }
            // A blank entry at index 0 lets the user clear a field. Choosing it gives an empty
            // selected value, which the save handler skips, so no record is written for that
            // field.
            formulaList.Insert(0, new Formula() { Name = "", Description = "" });
            // Every stored custom field record is read here, whichever table naming scheme it
            // uses.
            var _eodCustomFields = new EODCustomFieldRepository().GetAll();

            //fill the values of Shipping Info column
            cmbSICustomField1.ItemsSource = cmbSICustomField2.ItemsSource = cmbSICustomField3.ItemsSource = cmbSICustomField4.ItemsSource
            = cmbSICustomField5.ItemsSource = cmbSICustomField6.ItemsSource = cmbSICustomField7.ItemsSource = cmbSICustomField8.ItemsSource
            = cmbSICustomField9.ItemsSource = cmbSICustomField10.ItemsSource
                = formulaList;

            //fill the values of Shipping By Order column
            cmbSBOCustomField1.ItemsSource = cmbSBOCustomField2.ItemsSource = cmbSBOCustomField3.ItemsSource = cmbSBOCustomField4.ItemsSource
            = cmbSBOCustomField5.ItemsSource = cmbSBOCustomField6.ItemsSource = cmbSBOCustomField7.ItemsSource = cmbSBOCustomField8.ItemsSource
            = cmbSBOCustomField9.ItemsSource = cmbSBOCustomField10.ItemsSource
                = formulaList;

            //fill the values of Shipping Detail column
            cmbSDCustomField1.ItemsSource = cmbSDCustomField2.ItemsSource = cmbSDCustomField3.ItemsSource = cmbSDCustomField4.ItemsSource
            = cmbSDCustomField5.ItemsSource = cmbSDCustomField6.ItemsSource = cmbSDCustomField7.ItemsSource = cmbSDCustomField8.ItemsSource
            = cmbSDCustomField9.ItemsSource = cmbSDCustomField10.ItemsSource
                = formulaList;

            // Each record is routed by table name to a group and by field name (Custom1 to
            // Custom10) to one box. Records with any other table or field name are ignored. If two
            // records point at the same box, the one read later wins.
            foreach (var u in _eodCustomFields)
            {

                    // The EOD and SLC table names feed the same Shipping Info boxes, so existing
                    // mappings load under either naming scheme.
                    if (u.TableName == "EODShipmentInformation" || u.TableName == "SLCShipmentInformation")
                    {
                        // Setting SelectedValue to a value that matches no item in the shared list
                        // leaves that box with nothing selected.
                        if (u.FieldName == "Custom1")
                        {
                            cmbSICustomField1.SelectedValue = u.FieldValue;
                        }
                        else if (u.FieldName == "Custom2")
                        {
                            cmbSICustomField2.SelectedValue = u.FieldValue;
                        }
                        else if (u.FieldName == "Custom3")
                        {
                            cmbSICustomField3.SelectedValue = u.FieldValue;
                        }
                        else if (u.FieldName == "Custom4")
                        {
                            cmbSICustomField4.SelectedValue = u.FieldValue;
                         }
                        else if (u.FieldName == "Custom5")
                        {
                            cmbSICustomField5.SelectedValue = u.FieldValue;
                        }
                        else if (u.FieldName == "Custom6")
                        {
                            cmbSICustomField6.SelectedValue = u.FieldValue;
                        }
                        else if (u.FieldName == "Custom7")
                        {
                            cmbSICustomField7.SelectedValue = u.FieldValue;
                        }
                        else if (u.FieldName == "Custom8")
                        {
                            cmbSICustomField8.SelectedValue = u.FieldValue;
                        }
                        else if (u.FieldName == "Custom9")
                        {
                            cmbSICustomField9.SelectedValue = u.FieldValue;
                        }
                        else if (u.FieldName == "Custom10")
                        {
                            cmbSICustomField10.SelectedValue = u.FieldValue;
                        }
                    }
                    else if (u.TableName == "EODShipmentByOrder" || u.TableName == "SLCShipmentByOrder")
                    {
                        // Shipping By Order records, under either table prefix, fill the SBO boxes
                        // in the same way.
                        if (u.FieldName == "Custom1")
                        {
                            cmbSBOCustomField1.SelectedValue = u.FieldValue;
                        }
                        else if (u.FieldName == "Custom2")
                        {
                            cmbSBOCustomField2.SelectedValue = u.FieldValue;
                        }
                        else if (u.FieldName == "Custom3")
                        {
                            cmbSBOCustomField3.SelectedValue = u.FieldValue;
                        }
                        else if (u.FieldName == "Custom4")
                        {
                            cmbSBOCustomField4.SelectedValue = u.FieldValue;
                        }
                        else if (u.FieldName == "Custom5")
                        {
                            cmbSBOCustomField5.SelectedValue = u.FieldValue;
                        }
                        else if (u.FieldName == "Custom6")
                        {
                            cmbSBOCustomField6.SelectedValue = u.FieldValue;
                        }
                        else if (u.FieldName == "Custom7")
                        {
                            cmbSBOCustomField7.SelectedValue = u.FieldValue;
                        }
                        else if (u.FieldName == "Custom8")
                        {
                            cmbSBOCustomField8.SelectedValue = u.FieldValue;
                        }
                        else if (u.FieldName == "Custom9")
                        {
                            cmbSBOCustomField9.SelectedValue = u.FieldValue;
                        }
                        else if (u.FieldName == "Custom10")
                        {
                            cmbSBOCustomField10.SelectedValue = u.FieldValue;
                        }
                    }
                    else if (u.TableName == "EODShipmentDetail" || u.TableName == "SLCShipmentDetail")
                    {
                        // Shipping Detail records, under either table prefix, fill the SD boxes in
                        // the same way.
                        if (u.FieldName == "Custom1")
                        {
                            cmbSDCustomField1.SelectedValue = u.FieldValue;
                        }
                        else if (u.FieldName == "Custom2")
                        {
                            cmbSDCustomField2.SelectedValue = u.FieldValue;
                        }
                        else if (u.FieldName == "Custom3")
                        {
                            cmbSDCustomField3.SelectedValue = u.FieldValue;
                        }
                        else if (u.FieldName == "Custom4")
                        {
                            cmbSDCustomField4.SelectedValue = u.FieldValue;
                        }
                        else if (u.FieldName == "Custom5")
                        {
                            cmbSDCustomField5.SelectedValue = u.FieldValue;
                        }
                        else if (u.FieldName == "Custom6")
                        {
                            cmbSDCustomField6.SelectedValue = u.FieldValue;
                        }
                        else if (u.FieldName == "Custom7")
                        {
                            cmbSDCustomField7.SelectedValue = u.FieldValue;
                        }
                        else if (u.FieldName == "Custom8")
                        {
                            cmbSDCustomField8.SelectedValue = u.FieldValue;
                        }
                        else if (u.FieldName == "Custom9")
                        {
                            cmbSDCustomField9.SelectedValue = u.FieldValue;
                        }
                        else if (u.FieldName == "Custom10")
                        {
                            cmbSDCustomField10.SelectedValue = u.FieldValue;
                        }
                    }
            }
        }

        /// <summary>
        /// Saves the thirty selections. The confirmation and the password check must both pass
        /// before anything is written, and either one can end the save without changes.
        /// </summary>
        private void CustomFields_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // In any config mode other than PC, the user must answer Yes to a warning that names
            // the mode twice. Any other answer returns before any write.
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString()
                && EvlaViaMessageBox.Show($"Any changes you make will apply to all PCs using {Config.License.CustomerPC.ConfigMode} Mode within this {Config.License.CustomerPC.ConfigMode}." + Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Information) != MessageBoxResult.Yes)
                return;

            // Users without configuration access must pass the password dialog first.
            if (!Config.IsConfigurationAccess)
            {
                var passwordWindow = new PasswordProtectionWindow("CustomerCofig");
                // ShowDialog returns a nullable bool. Only a true result continues the save, and
                // false ends it here.
                if (!passwordWindow.ShowDialog().Value)
                    return;
            }
            // A new repository is created for the write, separate from the one used to load the
            // formulas.
            EODCustomFieldRepository objEODCustomFieldRepository = new EODCustomFieldRepository();

            // Collects only the fields that have a real selection. Blank or unset boxes add
            // nothing, so their previous values disappear after the delete below.
            List<EODCustomField> lstCustomField = new List<EODCustomField>();


            //Shipping Info fields.
            string table = "EODShipmentInformation";
            // The IsNewSLC flag chooses which of the two table names the records are written
            // under. Loading accepts both, but saving uses only one.
            if (Config.ERP.EvlaViaCentral.IsNewSLC)
                table = "SLCShipmentInformation";
            // A box counts as set only if its value is non-null and its text is not empty.
            // Example: Custom1 selected as "Formula.Weight" adds {table, "Custom1",
            // "Formula.Weight"}.
            if (cmbSICustomField1.SelectedValue != null && cmbSICustomField1.SelectedValue.ToString() != string.Empty)
                lstCustomField.Add(new EODCustomField { TableName = table, FieldName = "Custom1", FieldValue = cmbSICustomField1.SelectedValue.ToString() });
            if (cmbSICustomField2.SelectedValue != null && cmbSICustomField2.SelectedValue.ToString() != string.Empty)
                lstCustomField.Add(new EODCustomField { TableName = table, FieldName = "Custom2", FieldValue = cmbSICustomField2.SelectedValue.ToString() });
            if (cmbSICustomField3.SelectedValue != null && cmbSICustomField3.SelectedValue.ToString() != string.Empty)
                lstCustomField.Add(new EODCustomField { TableName = table, FieldName = "Custom3", FieldValue = cmbSICustomField3.SelectedValue.ToString() });
            if (cmbSICustomField4.SelectedValue != null && cmbSICustomField4.SelectedValue.ToString() != string.Empty)
                lstCustomField.Add(new EODCustomField { TableName = table, FieldName = "Custom4", FieldValue = cmbSICustomField4.SelectedValue.ToString() });
            if (cmbSICustomField5.SelectedValue != null && cmbSICustomField5.SelectedValue.ToString() != string.Empty)
                lstCustomField.Add(new EODCustomField { TableName = table, FieldName = "Custom5", FieldValue = cmbSICustomField5.SelectedValue.ToString() });
            if (cmbSICustomField6.SelectedValue != null && cmbSICustomField6.SelectedValue.ToString() != string.Empty)
                lstCustomField.Add(new EODCustomField { TableName = table, FieldName = "Custom6", FieldValue = cmbSICustomField6.SelectedValue.ToString() });
            if (cmbSICustomField7.SelectedValue != null && cmbSICustomField7.SelectedValue.ToString() != string.Empty)
                lstCustomField.Add(new EODCustomField { TableName = table, FieldName = "Custom7", FieldValue = cmbSICustomField7.SelectedValue.ToString() });
            if (cmbSICustomField8.SelectedValue != null && cmbSICustomField8.SelectedValue.ToString() != string.Empty)
                lstCustomField.Add(new EODCustomField { TableName = table, FieldName = "Custom8", FieldValue = cmbSICustomField8.SelectedValue.ToString() });
            if (cmbSICustomField9.SelectedValue != null && cmbSICustomField9.SelectedValue.ToString() != string.Empty)
                lstCustomField.Add(new EODCustomField { TableName = table, FieldName = "Custom9", FieldValue = cmbSICustomField9.SelectedValue.ToString() });
            if (cmbSICustomField10.SelectedValue != null && cmbSICustomField10.SelectedValue.ToString() != string.Empty)
                lstCustomField.Add(new EODCustomField { TableName = table, FieldName = "Custom10", FieldValue = cmbSICustomField10.SelectedValue.ToString() });

            //Shipping By Order fields.
            table = "EODShipmentByOrder";
            // The same flag chooses the SLC or EOD name for the Shipping By Order group.
            if (Config.ERP.EvlaViaCentral.IsNewSLC)
                table = "SLCShipmentByOrder";
            // The same non-empty rule applies to the ten Shipping By Order boxes.
            if (cmbSBOCustomField1.SelectedValue != null && cmbSBOCustomField1.SelectedValue.ToString() != string.Empty)
                lstCustomField.Add(new EODCustomField { TableName = table, FieldName = "Custom1", FieldValue = cmbSBOCustomField1.SelectedValue.ToString() });
            if (cmbSBOCustomField2.SelectedValue != null && cmbSBOCustomField2.SelectedValue.ToString() != string.Empty)
                lstCustomField.Add(new EODCustomField { TableName = table, FieldName = "Custom2", FieldValue = cmbSBOCustomField2.SelectedValue.ToString() });
            if (cmbSBOCustomField3.SelectedValue != null && cmbSBOCustomField3.SelectedValue.ToString() != string.Empty)
                lstCustomField.Add(new EODCustomField { TableName = table, FieldName = "Custom3", FieldValue = cmbSBOCustomField3.SelectedValue.ToString() });
            if (cmbSBOCustomField4.SelectedValue != null && cmbSBOCustomField4.SelectedValue.ToString() != string.Empty)
                lstCustomField.Add(new EODCustomField { TableName = table, FieldName = "Custom4", FieldValue = cmbSBOCustomField4.SelectedValue.ToString() });
            if (cmbSBOCustomField5.SelectedValue != null && cmbSBOCustomField5.SelectedValue.ToString() != string.Empty)
                lstCustomField.Add(new EODCustomField { TableName = table, FieldName = "Custom5", FieldValue = cmbSBOCustomField5.SelectedValue.ToString() });
            if (cmbSBOCustomField6.SelectedValue != null && cmbSBOCustomField6.SelectedValue.ToString() != string.Empty)
                lstCustomField.Add(new EODCustomField { TableName = table, FieldName = "Custom6", FieldValue = cmbSBOCustomField6.SelectedValue.ToString() });
            if (cmbSBOCustomField7.SelectedValue != null && cmbSBOCustomField7.SelectedValue.ToString() != string.Empty)
                lstCustomField.Add(new EODCustomField { TableName = table, FieldName = "Custom7", FieldValue = cmbSBOCustomField7.SelectedValue.ToString() });
            if (cmbSBOCustomField8.SelectedValue != null && cmbSBOCustomField8.SelectedValue.ToString() != string.Empty)
                lstCustomField.Add(new EODCustomField { TableName = table, FieldName = "Custom8", FieldValue = cmbSBOCustomField8.SelectedValue.ToString() });
            if (cmbSBOCustomField9.SelectedValue != null && cmbSBOCustomField9.SelectedValue.ToString() != string.Empty)
                lstCustomField.Add(new EODCustomField { TableName = table, FieldName = "Custom9", FieldValue = cmbSBOCustomField9.SelectedValue.ToString() });
            if (cmbSBOCustomField10.SelectedValue != null && cmbSBOCustomField10.SelectedValue.ToString() != string.Empty)
                lstCustomField.Add(new EODCustomField { TableName = table, FieldName = "Custom10", FieldValue = cmbSBOCustomField10.SelectedValue.ToString() });

            //Shipping Detail fields.
            table = "EODShipmentDetail";
            // The same flag chooses the SLC or EOD name for the Shipping Detail group.
            if (Config.ERP.EvlaViaCentral.IsNewSLC)
                table = "SLCShipmentDetail";
            // The same non-empty rule applies to the ten Shipping Detail boxes.
            if (cmbSDCustomField1.SelectedValue != null && cmbSDCustomField1.SelectedValue.ToString() != string.Empty)
                lstCustomField.Add(new EODCustomField { TableName = table, FieldName = "Custom1", FieldValue = cmbSDCustomField1.SelectedValue.ToString() });
            if (cmbSDCustomField2.SelectedValue != null && cmbSDCustomField2.SelectedValue.ToString() != string.Empty)
                lstCustomField.Add(new EODCustomField { TableName = table, FieldName = "Custom2", FieldValue = cmbSDCustomField2.SelectedValue.ToString() });
            if (cmbSDCustomField3.SelectedValue != null && cmbSDCustomField3.SelectedValue.ToString() != string.Empty)
                lstCustomField.Add(new EODCustomField { TableName = table, FieldName = "Custom3", FieldValue = cmbSDCustomField3.SelectedValue.ToString() });
            if (cmbSDCustomField4.SelectedValue != null && cmbSDCustomField4.SelectedValue.ToString() != string.Empty)
                lstCustomField.Add(new EODCustomField { TableName = table, FieldName = "Custom4", FieldValue = cmbSDCustomField4.SelectedValue.ToString() });
            if (cmbSDCustomField5.SelectedValue != null && cmbSDCustomField5.SelectedValue.ToString() != string.Empty)
                lstCustomField.Add(new EODCustomField { TableName = table, FieldName = "Custom5", FieldValue = cmbSDCustomField5.SelectedValue.ToString() });
            if (cmbSDCustomField6.SelectedValue != null && cmbSDCustomField6.SelectedValue.ToString() != string.Empty)
                lstCustomField.Add(new EODCustomField { TableName = table, FieldName = "Custom6", FieldValue = cmbSDCustomField6.SelectedValue.ToString() });
            if (cmbSDCustomField7.SelectedValue != null && cmbSDCustomField7.SelectedValue.ToString() != string.Empty)
                lstCustomField.Add(new EODCustomField { TableName = table, FieldName = "Custom7", FieldValue = cmbSDCustomField7.SelectedValue.ToString() });
            if (cmbSDCustomField8.SelectedValue != null && cmbSDCustomField8.SelectedValue.ToString() != string.Empty)
                lstCustomField.Add(new EODCustomField { TableName = table, FieldName = "Custom8", FieldValue = cmbSDCustomField8.SelectedValue.ToString() });
            if (cmbSDCustomField9.SelectedValue != null && cmbSDCustomField9.SelectedValue.ToString() != string.Empty)
                lstCustomField.Add(new EODCustomField { TableName = table, FieldName = "Custom9", FieldValue = cmbSDCustomField9.SelectedValue.ToString() });
            if (cmbSDCustomField10.SelectedValue != null && cmbSDCustomField10.SelectedValue.ToString() != string.Empty)
                lstCustomField.Add(new EODCustomField { TableName = table, FieldName = "Custom10", FieldValue = cmbSDCustomField10.SelectedValue.ToString() });

            // Everything stored is removed before the insert, so the saved set fully replaces the
            // old one. This includes rows under the other table prefix.
            objEODCustomFieldRepository.DeleteAll();
            // Writes the collected records. If every box was blank, the list is empty and the
            // result is no stored mappings.
            objEODCustomFieldRepository.InsertAll(lstCustomField);
            // The success message is reached only after both the delete and the insert calls have
            // returned.
            EvlaViaMessageBox.Show("Custom Fields has been saved successfully.", "Confirmation");
        }

        #endregion

        /// <summary>
        /// Detaches the save handler from the window's image. The image lives in the host window
        /// and can outlive this page, so without this it would keep calling back into this control.
        /// </summary>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= CustomFields_MouseDown;
        }

        /// <summary>
        /// Opens a formula viewer for the combo box next to the clicked info image. Each info image
        /// is matched to its box by its name, following the i plus group plus CustomField plus
        /// number pattern.
        /// </summary>
        private void imgInfo_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // This local shadows the field of the same name. Here it is the clicked info image,
            // not the window's save image.
            Image img = sender as Image;
           // The default is an empty combo box, so an image name that matches none of the thirty
           // falls through the HasItems check below and nothing happens.
           ComboBox cmbSelectedCustomField = new ComboBox();
            if (img.Name=="iSICustomField1")
            {
                cmbSelectedCustomField = cmbSICustomField1;
            }
            else if (img.Name == "iSICustomField2")
            {
                cmbSelectedCustomField = cmbSICustomField2;
            }
            else if (img.Name == "iSICustomField3")
            {
                cmbSelectedCustomField = cmbSICustomField3;
            }
            else if (img.Name == "iSICustomField4")
            {
                cmbSelectedCustomField = cmbSICustomField4;
            }
            else if (img.Name == "iSICustomField5")
            {
                cmbSelectedCustomField = cmbSICustomField5;
            }
            else if (img.Name == "iSICustomField6")
            {
                cmbSelectedCustomField = cmbSICustomField6;
            }
            else if (img.Name == "iSICustomField7")
            {
                cmbSelectedCustomField = cmbSICustomField7;
            }
            else if (img.Name == "iSICustomField8")
            {
                cmbSelectedCustomField = cmbSICustomField8;
            }
            else if (img.Name == "iSICustomField9")
            {
                cmbSelectedCustomField = cmbSICustomField9;
            }
            else if (img.Name == "iSICustomField10")
            {
                cmbSelectedCustomField = cmbSICustomField10;
            }
            else if (img.Name == "iSBOCustomField1")
            {
                cmbSelectedCustomField = cmbSBOCustomField1;
            }
            else if (img.Name == "iSBOCustomField2")
            {
                cmbSelectedCustomField = cmbSBOCustomField2;
            }
            else if (img.Name == "iSBOCustomField3")
            {
                cmbSelectedCustomField = cmbSBOCustomField3;
            }
            else if (img.Name == "iSBOCustomField4")
            {
                cmbSelectedCustomField = cmbSBOCustomField4;
            }
            else if (img.Name == "iSBOCustomField5")
            {
                cmbSelectedCustomField = cmbSBOCustomField5;
            }
            else if (img.Name == "iSBOCustomField6")
            {
                cmbSelectedCustomField = cmbSBOCustomField6;
            }
            else if (img.Name == "iSBOCustomField7")
            {
                cmbSelectedCustomField = cmbSBOCustomField7;
            }
            else if (img.Name == "iSBOCustomField8")
            {
                cmbSelectedCustomField = cmbSBOCustomField8;
            }
            else if (img.Name == "iSBOCustomField9")
            {
                cmbSelectedCustomField = cmbSBOCustomField9;
            }
            else if (img.Name == "iSBOCustomField10")
            {
                cmbSelectedCustomField = cmbSBOCustomField10;
            }
            else if (img.Name == "iSDCustomField1")
            {
                cmbSelectedCustomField = cmbSDCustomField1;
            }
            else if (img.Name == "iSDCustomField2")
            {
                cmbSelectedCustomField = cmbSDCustomField2;
            }
            else if (img.Name == "iSDCustomField3")
            {
                cmbSelectedCustomField = cmbSDCustomField3;
            }
            else if (img.Name == "iSDCustomField4")
            {
                cmbSelectedCustomField = cmbSDCustomField4;
            }
            else if (img.Name == "iSDCustomField5")
            {
                cmbSelectedCustomField = cmbSDCustomField5;
            }
            else if (img.Name == "iSDCustomField6")
            {
                cmbSelectedCustomField = cmbSDCustomField6;
            }
            else if (img.Name == "iSDCustomField7")
            {
                cmbSelectedCustomField = cmbSDCustomField7;
            }
            else if (img.Name == "iSDCustomField8")
            {
                cmbSelectedCustomField = cmbSDCustomField8;
            }
            else if (img.Name == "iSDCustomField9")
            {
                cmbSelectedCustomField = cmbSDCustomField9;
            }
            else if (img.Name == "iSDCustomField10")
            {
                cmbSelectedCustomField = cmbSDCustomField10;
            }

            // A box with no items, such as the empty default, is skipped.
            if (cmbSelectedCustomField.HasItems)
            {
                // The blank entry, or no selection at all, opens nothing.
                if (cmbSelectedCustomField.SelectedValue != null && cmbSelectedCustomField.SelectedValue.ToString()!=String.Empty)
                {
                   
                   string formulsKeyName = cmbSelectedCustomField.SelectedValue.ToString();
                    // Removes the "Formula." text added in BindData to get back the plain formula
                    // name: "Formula.Weight" becomes "Weight". Replace removes every occurrence of
                    // that text, not only the leading one.
                    formulsKeyName = formulsKeyName.Replace("Formula.", "");
                    // The formula is read fresh from the repository by name rather than taken from
                    // the bound list item.
                    Formula formula = formulaRepository.GetByFormulaName(formulsKeyName, false);
                    // If the lookup finds no formula by that name, the click does nothing.
                    if (formula != null)
                    {
                        // The viewer receives the formula's name and text, plus the fixed
                        // "Formula" argument.
                        CustomFieldViewer customFieldsViewer = new CustomFieldViewer(formula.Name, formula.FormulaText, "Formula");
                        // Making the host window the owner keeps the modal viewer tied to it.
                        // ShowDialog blocks until the viewer closes.
                        customFieldsViewer.Owner = Window.GetWindow(this);
                        customFieldsViewer.ShowDialog();
                    }

                }
            }
           
        }
    }
}
