/*
 * Fills an About page with the running version, build time, license, site, PC, primary ERP
 * connection and carrier details once the control is loaded. On Loaded it finds the hosting
 * window, sets that window's page title label, hides its save image and then calls LoadData.
 * LoadData reads the shared Config.License, the primary connection from ERPDataSourceRepository
 * and the supported carrier list into labels and a combo box. Clicking the copy image puts the
 * displayed serial key on the clipboard and confirms it with a message box.
 */
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Models.Licensing;
using EvlaVia.UI.Helpers;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvlaVia.UI.Controls.Configuration.Support
{
    /// <summary>
    /// Interaction logic for AboutControl.xaml
    /// </summary>
    public partial class AboutControl : UserControl
    {
        /// <summary>
        /// Replaced on load by the host window's save image, which this page hides because it has
        /// nothing to save.
        /// </summary>
        Image img = new Image();

        public AboutControl()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Window w = Window.GetWindow(this);
            // With no hosting window the title is not set and LoadData is skipped, so every label
            // keeps its XAML content.
            if (w == null)
                return;


            Label lbl = w.FindName("lblPageTitle") as Label;
            img = w.FindName("btnSave") as Image;
            img.Visibility = Visibility.Hidden;
            lbl.Content = "About";

            LoadData();
        }

        void LoadData()
        {
            lblPublisher.Content = "EvlaVia Global, Inc.";
            lblSoftwareVersion.Content = AppUtility.GetRunningVersion();
            lblDBVersion.Content = "SQLite DB3";

            // The shown update time is the last write time of the executing assembly's file, so
            // copying or touching that file changes it.
            FileInfo fileInfo = new FileInfo(Assembly.GetExecutingAssembly().Location);
            DateTime date = fileInfo.LastWriteTime;
            lblLastUpdate.Content = date.ToString();


            lblCompany.Content = Config.License.CompanyName; 
            // Only the first customer site is shown; with no sites the location, site, phone and
            // email labels are left unchanged.
            CustomerSite csite = Config.License.CustomerSites.FirstOrDefault();
            if (csite != null)
            {
                lblLocation.Content = csite.City + ", " + csite.State;
                lblSiteID.Content = csite.SiteName;
                lblPhoneNumber.Content = csite.ContactPhone;
                lblEmail.Content = csite.ContactEmail;
            }

            // CustomerPC may be null, in which case the station, PC name, hardware and operating
            // system labels are left unchanged.
            if (Config.License.CustomerPC != null)
            {
                lblStationID.Content = Config.License.CustomerPC.AID;
                lblPCName.Content = Config.License.CustomerPC.PCName;
                lblHardwareID.Content = Config.License.CustomerPC.HardwareID;
                lblOperatingSystem.Content = Config.License.CustomerPC.OSFullName + " " +Config.License.CustomerPC.OSPlatform;
            }

            
            ERPDataSourceRepository repo = new ERPDataSourceRepository();
            ERPDataSource sourceObj = repo.GetPrimaryConnection();

            // With no primary connection, the server and database fields keep their XAML content.
            if (sourceObj != null)
            {
                lblServer.Text = sourceObj.Server;
                lblDatabase.Content = sourceObj.DatabaseName;
            }
            
            lblSerialKey.Content = Config.License.SerialKey;
            lblERP.Content = Config.License.ERPName;
            
            // The integration label is set only for these three ERP names; any other name leaves
            // it unchanged.
            if (Config.License.ERPName == ERPName.Syteline.ToString())
            {
                lblIntegration.Content = "Direct Database Query";
                // The suffix depends on Config.ERP.Syspro.Version: Seven and Eight both append "
                // 7", Six appends " 6", and any other version appends nothing.
                if(Config.ERP.Syspro.Version == SysproVersions.Seven ||
                    Config.ERP.Syspro.Version == SysproVersions.Eight)
                {
                    lblERP.Content += " 7";
                }
                else if(Config.ERP.Syspro.Version == SysproVersions.Six)
                {
                    lblERP.Content += " 6";
                }
            }
            else if (Config.License.ERPName == ERPName.SYSPRO.GetEnumDescription())
            {
                lblIntegration.Content = "Web Services";
            }
            else if (Config.License.ERPName == ERPName.BrironixE9.GetEnumDescription())
            {
                lblIntegration.Content = "API";
            }

            if (Config.License.NumberOfPCs != null)
                lblNoOfPc.Content = Config.License.NumberOfPCs.Value.ToString();

            if (Config.License.NumberOfSites != null)
                lblNoOfSites.Content = Config.License.NumberOfSites.Value.ToString();

            // A missing IsTrial value is shown as "No", the same as false.
            if (Config.License.IsTrial != null)
            {
                if (Config.License.IsTrial.Value == true)
                    lblTrial.Content = "Yes";
                else
                    lblTrial.Content = "No";
            }
            else
                lblTrial.Content = "No";

            // Carriers are appended to the combo box, and the count label shows the length of this
            // list.
            List<string> lstCarrier = AppUtility.GetSupportedCarriers3();
            foreach (string item in lstCarrier)
                comboBoxCarrier.Items.Add(item);

            lblNoOfCarriers.Content = lstCarrier.Count.ToString();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        private void btnTerms_Click(object sender, RoutedEventArgs e)
        {
        }


        private void Image_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Copies whatever text the serial key label currently shows.
            Clipboard.SetDataObject(lblSerialKey.Content.ToString());
            EvlaViaMessageBox.Show("Serial key is successfully copied to clipboard.");
        }
    }
}
