/*
 * Lets a user add or edit one resource mapping for the licensed PC. The mapping can be a scale
 * choice with its Express Cube folder or serial port settings, the international document printer,
 * or a generic named resource bound to a printer. The three-argument constructor stores the
 * mapping id, resource type and config field name, and Window_Loaded uses them to pick which
 * panels show and, when the id is nonzero, to refill the controls from the repository. Saving goes
 * through a password prompt unless configuration access is already granted. SaveSetting then
 * writes any scale side settings, inserts or updates the main mapping, and closes the dialog with
 * a true result and ResourceId set for the caller.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Windows.Interop;
using EvlaVia.Configuration.Repository;
using EvlaVia.WPF.UserControls.Prompts;
using EvlaVia.Configuration.Entities.EvlaViaDB;
using class_EvlaViaResource = EvlaVia.Configuration.Entities.EvlaViaDB.EvlaViaResource;
using EvlaVia.Configuration;
using System.Drawing.Printing;
using EvlaVia.UI.Controls.Shared.ComboboxTreeview;
using EvlaVia.Common.Enums;
using EvlaVia.UI.Windows;
using System.Windows.Forms;

namespace EvlaVia.UI.Controls.Configuration.SystemSetup
{
    /// <summary>
    /// Interaction logic for ResourceMappingWindow.xaml
    /// </summary>
    public partial class ResourceMappingWindow : Window
    {
        /// <summary>
        /// Single repository instance shared by the load and save paths; every read and write in
        /// this window goes through it.
        /// </summary>
        EvlaViaResourceRepository evlaViaResourceRepository = new EvlaViaResourceRepository();
        /// <summary>
        /// Compared against "Scale" to choose between the scale panel and the printer panel; it is
        /// null when the parameterless constructor is used, which leads to the generic resource
        /// path.
        /// </summary>
        private string ResourceType { get; set; }
        /// <summary>
        /// Written as the ConfigFieldName of the main mapping, and compared with
        /// "InternaltionalDocPrinter" to select the fixed printer resource path on load and save.
        /// </summary>
        private string ConfigFieldName { get; set; }
        /// <summary>
        /// Read by the caller after a true DialogResult; it is assigned from the resource id chosen
        /// in SaveSetting, just before the window closes.
        /// </summary>
        public int ResourceId { get; set; }
        /// <summary>
        /// Id of the mapping being edited. A value of 0 means add mode, which decides the title,
        /// whether name and description are shown, and whether SaveSetting inserts or updates.
        /// </summary>
        private int Id { get; set; }
        /// <summary>
        /// Leaves Id at 0 and both strings null, so the window opens in add mode on the generic
        /// resource path with a printer picker.
        /// </summary>
        public ResourceMappingWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The values are stored before InitializeComponent, and they are read in Window_Loaded,
        /// which runs only after the controls exist.
        /// </summary>
        public ResourceMappingWindow(int id, string type, string configFieldName)
        {
            ResourceType = type;
            ConfigFieldName = configFieldName;
            Id = id;
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // set the data source for the list box of parity, stop bits and flowcontrol
            cmbParity.ItemsSource = Enum.GetValues(typeof(Parity));
            // The item sources are filled before any saved values are assigned further down, so
            // setting Text later can match an enum name such as One for StopBits.One. Index 0
            // gives each combo a default, so SelectedValue.ToString in SaveSetting has a value
            // even when nothing was saved.
            cmbParity.SelectedIndex = 0;
            cmbStopBits.ItemsSource = Enum.GetValues(typeof(StopBits));
            cmbStopBits.SelectedIndex = 0;
            cmbHandShake.ItemsSource = Enum.GetValues(typeof(Handshake));
            cmbHandShake.SelectedIndex = 0;
            // Shows the name of the licensed PC whose mappings are being edited; the same PC id is
            // stamped on every mapping this window saves.
            lblEvlaViaPC.Content = Config.License.CustomerPC.PCName;
            // The Scale type is checked before the config field name. A Scale window swaps the
            // printer panel for the scale grid. The international doc printer case keeps the
            // printer picker but hides resource name and description, because that resource is
            // looked up by a fixed name on save.
            if (ResourceType == "Scale")
            {
                spPrinter.Visibility = Visibility.Collapsed;
                gridScale.Visibility = Visibility.Visible;
            }
            else if (ConfigFieldName == "InternaltionalDocPrinter")
            {
                resource.Visibility = Visibility.Collapsed;
                description.Visibility = Visibility.Collapsed;
            }

            // The printer picker is configured and bound for every resource type, including Scale,
            // where its panel is collapsed.
            cbxPrinter.IsDisplayFormulaOnly = true;
            cbxPrinter.FormulaCategoryType = ConfigFormulaType.SystemPrinters.ToString();
            cbxPrinter.StaticValueText = "System Printers";
            List<string> printers = new List<string>();
            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                // Each dot in an installed printer name becomes a tilde, so a name such as
                // office.printer is listed and stored as office~printer. SetSelectedItemFromValue
                // later matches the saved value in that same form.
                printers.Add(printer.ToString().Replace(".", "~"));               
            }
            cbxPrinter.StaticValuesList = printers;
            // Bind runs after StaticValuesList is assigned so the bound list includes the
            // installed printers.
            cbxPrinter.Bind();

            if (Id != 0)
            {
                // Edit mode: name and description are never editable for an existing mapping, and
                // the controls are filled from the stored values below.
                resource.Visibility = description.Visibility = Visibility.Collapsed;
                var resourceMapping = evlaViaResourceRepository.GetResourceMappingById(Id);
                if (resourceMapping != null)
                {
                    if (ResourceType == "Scale")
                    {
                        // The scale choice itself is the mapping's value. Its extra settings live
                        // in separate mappings that are found by config field name rather than by
                        // this mapping's id.
                        cmbScale.Text = resourceMapping.ResourceValue;
                        if (resourceMapping.ResourceValue == "Express Cube")
                        {
                            // The Express Cube folder is stored under its own config field name,
                            // which SaveSetting uses as both the resource name and the field name.
                            var expressCubeMapping = evlaViaResourceRepository.GetResourceMappingByConfigFieldName("ExpressCubeFilePath");
                            if (expressCubeMapping != null)
                            {
                                txtFilePath.Text = expressCubeMapping.ResourceValue;
                            }
                        }
                        else if (resourceMapping.ResourceValue == "Serial Port Scale")
                        {
                            // Each serial setting is read independently, so a missing row leaves
                            // that one control at its default instead of skipping the rest.
                            var serialConfigMapping = evlaViaResourceRepository.GetResourceMappingByConfigFieldName("Port");
                            if (serialConfigMapping != null)
                            {
                                txtPort.Text = serialConfigMapping.ResourceValue;
                            }
                            serialConfigMapping = evlaViaResourceRepository.GetResourceMappingByConfigFieldName("BaudRate");
                            if (serialConfigMapping != null)
                            {
                                txtBaudRate.Text = serialConfigMapping.ResourceValue;
                            }
                            serialConfigMapping = evlaViaResourceRepository.GetResourceMappingByConfigFieldName("DataBits");
                            if (serialConfigMapping != null)
                            {
                                txtDataBits.Text = serialConfigMapping.ResourceValue;
                            }
                            serialConfigMapping = evlaViaResourceRepository.GetResourceMappingByConfigFieldName("StopBits");
                            if (serialConfigMapping != null)
                            {
                                // Combo values are restored through Text, matching the enum name
                                // that SaveSetting wrote with SelectedValue.ToString.
                                cmbStopBits.Text = serialConfigMapping.ResourceValue;
                            }
                            serialConfigMapping = evlaViaResourceRepository.GetResourceMappingByConfigFieldName("Parity");
                            if (serialConfigMapping != null)
                            {
                                cmbParity.Text = serialConfigMapping.ResourceValue;
                            }
                            serialConfigMapping = evlaViaResourceRepository.GetResourceMappingByConfigFieldName("HandShake");
                            if (serialConfigMapping != null)
                            {
                                cmbHandShake.Text = serialConfigMapping.ResourceValue;
                            }
                            serialConfigMapping = evlaViaResourceRepository.GetResourceMappingByConfigFieldName("ReadTimeout");
                            if (serialConfigMapping != null)
                            {
                                txtReadTimeout.Text = serialConfigMapping.ResourceValue;
                            }
                            serialConfigMapping = evlaViaResourceRepository.GetResourceMappingByConfigFieldName("WriteTimeout");
                            if (serialConfigMapping != null)
                            {
                                txtWriteTimeout.Text = serialConfigMapping.ResourceValue;
                            }
                        }
                    }
                    else
                    {                        
                        // Every non-scale mapping, printer or generic, restores its value into the
                        // printer picker.
                        cbxPrinter.SetSelectedItemFromValue(resourceMapping.ResourceValue);
                    }
                }
                // The title changes even when no mapping was found for Id; in that case the
                // controls keep their defaults.
                tbTitle.Text = "Edit Resource Mapping";
            }
            else
                tbTitle.Text = "Add Resource Mapping";
        }

        /// <summary>
        /// Save handler. When configuration access has not been granted, the password window must
        /// return true before anything is written. A false result leaves the dialog open and
        /// unchanged.
        /// </summary>
        private void btnSave_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (!Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow passwordProtectionWindow = new PasswordProtectionWindow("CustomerCofig");
                if (!passwordProtectionWindow.ShowDialog().Value)
                    return;
            }

            SaveSetting();
        }

        /// <summary>
        /// Each branch validates first and returns with a message box before any write. It then
        /// yields the resource id and value for the single main mapping built at the end. The scale
        /// branch also upserts the extra settings of the chosen scale, and the generic branch
        /// inserts a new resource in add mode.
        /// </summary>
        private void SaveSetting()
        {
            var resourceId = 0;
            var resourceValue = "";
            if (ResourceType == "Scale")
            {
                // Both checks here, the scale selection and the Weighing Scale resource, run
                // before any side setting is written, so a failed check leaves the database
                // untouched.
                if (cmbScale.SelectedValue == null)
                {
                    EvlaViaMessageBox.Show("Please select resource value", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }
                var scaleMapping = evlaViaResourceRepository.GetResourceByName("Weighing Scale");                
                if (scaleMapping == null)
                {
                    EvlaViaMessageBox.Show("Scale resource is not found.", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }
                // Extra settings follow one pattern: find the resource by name and create it with
                // Type Scale if absent. Then insert or update the mapping found by that resource's
                // id. These rows are written before the main scale mapping.
                if (cmbScale.Text == "Express Cube")
                {
                    var resourceName = "ExpressCubeFilePath";
                    var filePath = evlaViaResourceRepository.GetResourceByName(resourceName);
                    if (filePath == null)
                    {
                        filePath = new class_EvlaViaResource();
                        filePath.ResourceName = resourceName;
                        filePath.Type = "Scale";
                        filePath.Description = "Express Cube File Path";
                        evlaViaResourceRepository.Insert(filePath);                        
                    }
                    // This lookup uses filePath.Id, so after Insert the new entity must carry its
                    // key, or the mapping would be attached to id 0.
                    var expressCubeMapping = evlaViaResourceRepository.GetResourceMappingByResourceId(filePath.Id);
                    if (expressCubeMapping == null)
                    {
                        // The mapping's ConfigFieldName equals the resource name, which is how
                        // Window_Loaded finds this value again.
                        evlaViaResourceRepository.InsertResourceMapping(new EvlaViaResourceMapping()
                        {
                            EvlaViaResource_Id = filePath.Id,
                            EvlaViaPC_Id = Config.License.CustomerPC.Id,
                            ResourceValue = txtFilePath.Text,
                            ConfigFieldName = resourceName
                        });                        
                    }
                    else
                    {
                        expressCubeMapping.ResourceValue = txtFilePath.Text;
                        evlaViaResourceRepository.UpdateResourceMapping(expressCubeMapping);
                    }

                }
                else if (cmbScale.Text == "Serial Port Scale")
                {                    
                    // Eight settings are saved in fixed sequence: Port, BaudRate, DataBits,
                    // StopBits, Parity, HandShake, ReadTimeout and WriteTimeout. Text boxes are
                    // stored as typed without parsing, so a baud rate entered as 9600 is kept as
                    // the string 9600.
                    var resourceName = "Port";
                    var port = evlaViaResourceRepository.GetResourceByName(resourceName);
                    if (port == null)
                    {
                        port = new class_EvlaViaResource();
                        port.ResourceName = resourceName;
                        port.Type = "Scale";
                        port.Description = "Serial Port Scale";
                        evlaViaResourceRepository.Insert(port);
                    }
                    var serialPortMapping = evlaViaResourceRepository.GetResourceMappingByResourceId(port.Id);
                    if (serialPortMapping == null)
                    {
                        evlaViaResourceRepository.InsertResourceMapping(new EvlaViaResourceMapping()
                        {
                            EvlaViaResource_Id = port.Id,
                            EvlaViaPC_Id = Config.License.CustomerPC.Id,
                            ResourceValue = txtPort.Text,
                            ConfigFieldName = resourceName
                        });
                    }
                    else
                    {
                        serialPortMapping.ResourceValue = txtPort.Text;
                        evlaViaResourceRepository.UpdateResourceMapping(serialPortMapping);
                    }


                    resourceName = "BaudRate";
                    var baudRate = evlaViaResourceRepository.GetResourceByName(resourceName);
                    if (baudRate == null)
                    {
                        baudRate = new class_EvlaViaResource();
                        baudRate.ResourceName = resourceName;
                        baudRate.Type = "Scale";
                        baudRate.Description = "Baud Rate";
                        evlaViaResourceRepository.Insert(baudRate);
                    }
                    serialPortMapping = evlaViaResourceRepository.GetResourceMappingByResourceId(baudRate.Id);
                    if (serialPortMapping == null)
                    {
                        evlaViaResourceRepository.InsertResourceMapping(new EvlaViaResourceMapping()
                        {
                            EvlaViaResource_Id = baudRate.Id,
                            EvlaViaPC_Id = Config.License.CustomerPC.Id,
                            ResourceValue = txtBaudRate.Text,
                            ConfigFieldName = resourceName
                        });
                    }
                    else
                    {
                        serialPortMapping.ResourceValue = txtBaudRate.Text;
                        evlaViaResourceRepository.UpdateResourceMapping(serialPortMapping);
                    }

                    resourceName = "DataBits";
                    var dataBits = evlaViaResourceRepository.GetResourceByName(resourceName);
                    if (dataBits == null)
                    {
                        dataBits = new class_EvlaViaResource();
                        dataBits.ResourceName = resourceName;
                        dataBits.Type = "Scale";
                        dataBits.Description = "Data Bits";
                        evlaViaResourceRepository.Insert(dataBits);
                    }
                    serialPortMapping = evlaViaResourceRepository.GetResourceMappingByResourceId(dataBits.Id);
                    if (serialPortMapping == null)
                    {
                        evlaViaResourceRepository.InsertResourceMapping(new EvlaViaResourceMapping()
                        {
                            EvlaViaResource_Id = dataBits.Id,
                            EvlaViaPC_Id = Config.License.CustomerPC.Id,
                            ResourceValue = txtDataBits.Text,
                            ConfigFieldName = resourceName
                        });
                    }
                    else
                    {
                        serialPortMapping.ResourceValue = txtDataBits.Text;
                        evlaViaResourceRepository.UpdateResourceMapping(serialPortMapping);
                    }

                    resourceName = "StopBits";
                    var stopBits = evlaViaResourceRepository.GetResourceByName(resourceName);
                    if (stopBits == null)
                    {
                        stopBits = new class_EvlaViaResource();
                        stopBits.ResourceName = resourceName;
                        stopBits.Type = "Scale";
                        stopBits.Description = "Stop Bits";
                        evlaViaResourceRepository.Insert(stopBits);
                    }
                    serialPortMapping = evlaViaResourceRepository.GetResourceMappingByResourceId(stopBits.Id);
                    if (serialPortMapping == null)
                    {
                        // Combo settings store the enum name, for example None for Parity.None,
                        // which Window_Loaded restores through the combo's Text.
                        evlaViaResourceRepository.InsertResourceMapping(new EvlaViaResourceMapping()
                        {
                            EvlaViaResource_Id = stopBits.Id,
                            EvlaViaPC_Id = Config.License.CustomerPC.Id,
                            ResourceValue = cmbStopBits.SelectedValue.ToString(),
                            ConfigFieldName = resourceName
                        });
                    }
                    else
                    {
                        serialPortMapping.ResourceValue = cmbStopBits.SelectedValue.ToString();
                        evlaViaResourceRepository.UpdateResourceMapping(serialPortMapping);
                    }

                    resourceName = "Parity";
                    var parity = evlaViaResourceRepository.GetResourceByName(resourceName);
                    if (parity == null)
                    {
                        parity = new class_EvlaViaResource();
                        parity.ResourceName = resourceName;
                        parity.Type = "Scale";
                        parity.Description = "Parity";
                        evlaViaResourceRepository.Insert(parity);
                    }
                    serialPortMapping = evlaViaResourceRepository.GetResourceMappingByResourceId(parity.Id);
                    if (serialPortMapping == null)
                    {
                        evlaViaResourceRepository.InsertResourceMapping(new EvlaViaResourceMapping()
                        {
                            EvlaViaResource_Id = parity.Id,
                            EvlaViaPC_Id = Config.License.CustomerPC.Id,
                            ResourceValue = cmbParity.SelectedValue.ToString(),
                            ConfigFieldName = resourceName
                        });
                    }
                    else
                    {
                        serialPortMapping.ResourceValue = cmbParity.SelectedValue.ToString();
                        evlaViaResourceRepository.UpdateResourceMapping(serialPortMapping);
                    }


                    resourceName = "HandShake";
                    var handShake = evlaViaResourceRepository.GetResourceByName(resourceName);
                    if (handShake == null)
                    {
                        handShake = new class_EvlaViaResource();
                        handShake.ResourceName = resourceName;
                        handShake.Type = "Scale";
                        handShake.Description = "Hand shake";
                        evlaViaResourceRepository.Insert(handShake);
                    }
                    serialPortMapping = evlaViaResourceRepository.GetResourceMappingByResourceId(handShake.Id);
                    if (serialPortMapping == null)
                    {
                        evlaViaResourceRepository.InsertResourceMapping(new EvlaViaResourceMapping()
                        {
                            EvlaViaResource_Id = handShake.Id,
                            EvlaViaPC_Id = Config.License.CustomerPC.Id,
                            ResourceValue = cmbHandShake.SelectedValue.ToString(),
                            ConfigFieldName = resourceName
                        });
                    }
                    else
                    {
                        serialPortMapping.ResourceValue = cmbHandShake.SelectedValue.ToString();
                        evlaViaResourceRepository.UpdateResourceMapping(serialPortMapping);
                    }

                    resourceName = "ReadTimeout";
                    var readTimeout = evlaViaResourceRepository.GetResourceByName(resourceName);
                    if (readTimeout == null)
                    {
                        readTimeout = new class_EvlaViaResource();
                        readTimeout.ResourceName = resourceName;
                        readTimeout.Type = "Scale";
                        readTimeout.Description = "ReadTimeout";
                        evlaViaResourceRepository.Insert(readTimeout);
                    }
                    serialPortMapping = evlaViaResourceRepository.GetResourceMappingByResourceId(readTimeout.Id);
                    if (serialPortMapping == null)
                    {
                        evlaViaResourceRepository.InsertResourceMapping(new EvlaViaResourceMapping()
                        {
                            EvlaViaResource_Id = readTimeout.Id,
                            EvlaViaPC_Id = Config.License.CustomerPC.Id,
                            ResourceValue = txtReadTimeout.Text,
                            ConfigFieldName = resourceName
                        });
                    }
                    else
                    {
                        serialPortMapping.ResourceValue = txtReadTimeout.Text;
                        evlaViaResourceRepository.UpdateResourceMapping(serialPortMapping);
                    }

                    resourceName = "WriteTimeout";
                    var writeTimeout = evlaViaResourceRepository.GetResourceByName(resourceName);
                    if (writeTimeout == null)
                    {
                        writeTimeout = new class_EvlaViaResource();
                        writeTimeout.ResourceName = resourceName;
                        writeTimeout.Type = "Scale";
                        writeTimeout.Description = "WriteTimeout";
                        evlaViaResourceRepository.Insert(writeTimeout);
                    }
                    serialPortMapping = evlaViaResourceRepository.GetResourceMappingByResourceId(writeTimeout.Id);
                    if (serialPortMapping == null)
                    {
                        evlaViaResourceRepository.InsertResourceMapping(new EvlaViaResourceMapping()
                        {
                            EvlaViaResource_Id = writeTimeout.Id,
                            EvlaViaPC_Id = Config.License.CustomerPC.Id,
                            ResourceValue = txtWriteTimeout.Text,
                            ConfigFieldName = resourceName
                        });
                    }
                    else
                    {
                        serialPortMapping.ResourceValue = txtWriteTimeout.Text;
                        evlaViaResourceRepository.UpdateResourceMapping(serialPortMapping);
                    }
                }
                // Whichever scale was chosen, the main mapping points at the Weighing Scale
                // resource and holds the scale's display text, such as Serial Port Scale.
                resourceId = scaleMapping.Id;
                resourceValue = cmbScale.Text;
            }
            else if(ConfigFieldName == "InternaltionalDocPrinter")
            {
                // The picker gives an empty string when nothing is selected, which is treated as
                // missing input.
                if (cbxPrinter.GetValueFromSelectedHierarchy() == "")
                {
                    EvlaViaMessageBox.Show("Please select resource value", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }
                // This path never creates a resource. The International Doc Printer resource must
                // already exist, otherwise the save stops with a message.
                var printerMapping = evlaViaResourceRepository.GetResourceByName("International Doc Printer");
                if (printerMapping == null)
                {
                    EvlaViaMessageBox.Show("International Doc Printer resource is not found.", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }
                resourceId = printerMapping.Id;
                resourceValue = cbxPrinter.GetValueFromSelectedHierarchy();
            }
            else
            {
                // A resource name is required only when adding; editing keeps the existing
                // resource, whose inputs are hidden on load.
                if (Id == 0 && txtResource.Text == "")
                {
                    EvlaViaMessageBox.Show("Please enter resource", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }
                if (cbxPrinter.GetValueFromSelectedHierarchy() == "")
                {
                    EvlaViaMessageBox.Show("Please select resource value", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }
                resourceValue = cbxPrinter.GetValueFromSelectedHierarchy();
                // In add mode, a new resource row is created from the name, description and
                // ResourceType. The id returned by Insert becomes the main mapping's resource id.
                if (Id == 0)
                    resourceId = evlaViaResourceRepository.Insert(new class_EvlaViaResource() { ResourceName = txtResource.Text, Description = txtDescription.Text, Type = ResourceType });
            }
            // Id is carried through so the update targets the edited row; with Id 0 the same
            // object is inserted as a new mapping.
            var resourceMapping = new EvlaViaResourceMapping()
            {
                Id = Id,
                EvlaViaResource_Id = resourceId,
                EvlaViaPC_Id = Config.License.CustomerPC.Id,
                ResourceValue = resourceValue,
                ConfigFieldName = ConfigFieldName
            };
            if (Id == 0)
                evlaViaResourceRepository.InsertResourceMapping(resourceMapping);
            else
                evlaViaResourceRepository.UpdateResourceMapping(resourceMapping);
            // ResourceId is set only after the write. DialogResult true tells the ShowDialog
            // caller that the save finished and ResourceId can be read.
            ResourceId = resourceId;
            this.DialogResult = true;
            Close();
        }

        /// <summary>
        /// Close button: a false DialogResult tells the caller the dialog was cancelled, and
        /// nothing is saved.
        /// </summary>
        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.DialogResult = false;
            Close();
        }

        /// <summary>
        /// Drags the window while the mouse is pressed on the element wired to this handler;
        /// DragMove needs the left button held down when it is called.
        /// </summary>
        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        /// <summary>
        /// Both sub-panels are collapsed first, so switching scales hides the one shown for the
        /// previous choice. The items must be ComboBoxItem instances, because the cast result is
        /// dereferenced.
        /// </summary>
        private void cmbScale_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            gridFilePath.Visibility = Visibility.Collapsed;
            stackSerialPortScale.Visibility = Visibility.Collapsed;
            if (cmbScale.SelectedItem == null)
                return;
            var selectedResourceValue = cmbScale.SelectedItem as ComboBoxItem;
            if (selectedResourceValue.Content.ToString() == "Express Cube")
                gridFilePath.Visibility = Visibility.Visible;
            else if (selectedResourceValue.Content.ToString() == "Serial Port Scale")
                stackSerialPortScale.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Uses the Windows Forms folder dialog, which the using block disposes. A folder path, not
        /// a file, fills the Express Cube path box, and cancelling leaves the box unchanged.
        /// </summary>
        private void imgFilePath_MouseUp(object sender, MouseButtonEventArgs e)
        {
            using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
            {
                if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    txtFilePath.Text = folderBrowserDialog.SelectedPath;
                }
            }
        }
    }
}
