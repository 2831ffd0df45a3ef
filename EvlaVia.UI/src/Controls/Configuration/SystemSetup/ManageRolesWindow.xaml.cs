/*
 * Edits a list of role records one at a time in a paged form. The list is loaded from
 * UspsRoleRepository when the window loads, and currentIndexRole picks the role shown in the
 * controls. LoadRolesFromList copies a role into the form, and UpdateRolesList copies the form
 * back into the list. Every move, add or save calls UpdateRolesList before the index changes, so
 * typed edits reach the list. Add, delete and save first ask for confirmation when the
 * configuration mode is not PC, then ask for a password when configuration access is not granted.
 * Delete reaches the repository at once, while other edits stay in memory until Save passes the
 * whole list to UpdateAll.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;

using EvlaVia.Helpers;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;

using EvlaVia.Configuration.Repository;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;

namespace EvlaVia.UI.Controls.Configuration.SystemSetup
{
    public partial class ManageRolesWindow : Window
    {
        /// <summary>
        /// Position in lstUspsRoles of the role shown in the form. The handlers keep it between 0
        /// and Count - 1. UpdateRolesList and LoadRolesFromList both return silently when it is
        /// past the end.
        /// </summary>
        private int currentIndexRole = 0;
        
        /// <summary>
        /// In-memory working copy of the roles. LoadRoles replaces it, and added roles carry Id 0
        /// until Save.
        /// </summary>
        private List<UspsRole> lstUspsRoles = new List<UspsRole>();

        /// <summary>
        /// Constructor.
        /// </summary>
        public ManageRolesWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs on Loaded rather than in the constructor, after InitializeComponent has created
            // the controls that LoadRolesFromList fills.
            LoadRoles();
        }

        /// <summary>
        /// Loads the saved roles, or starts with an empty role when none exist.
        /// </summary>
        private void LoadRoles()
        {
            var repo = new UspsRoleRepository();
            lstUspsRoles = repo.GetAll();
            // An empty store still gets a blank role, so the form always has a record at index 0
            // to show and edit.
            if (lstUspsRoles.Count == 0)
            {
                AddNewRole();
                LoadRolesFromList();
            }
            else
            {
                LoadRolesFromList();
            }
        }

        /// <summary>
        /// Adds a new empty role to the list.
        /// </summary>
        private void AddNewRole()
        {
            // Id 0 marks a role that is not yet stored. Every Fixed flag is true, so a new role
            // opens with empty fixed text boxes selected.
            var objRole = new UspsRole()
            {
                Id = 0,
                RoleName = "",
                CRID = "",
                MID = "",
                ManifestMID = "",

                AccountType = "",
                AccountNumber = "",

                IsCRIDFixed = true,
                IsMIDFixed = true,
                IsManifestMIDFixed = true,
                IsAccountNumberFixed = true
            };
            lstUspsRoles.Add(objRole);
        }

        private void LoadRolesFromList()
        {
            if (currentIndexRole >= lstUspsRoles.Count)
            {
                return;
            }

            // For each of the four paired values, the Fixed flag picks the radio button to check
            // and the control that gets the value: the text box when fixed, or cmbVariable by
            // value when variable.
            UspsRole obj = lstUspsRoles[currentIndexRole];
            // The label counts from 1, so index 0 of a 3-role list reads "ROLE 1 of 3".
            lblRoleTitle.Content = "ROLE " + (currentIndexRole + 1).ToString() + " of " + lstUspsRoles.Count.ToString();

            cmbRole.Text = obj.RoleName;

            if (obj.IsCRIDFixed)
            {
                ctrlCRID.rdbtnFixed.IsChecked = true;
                ctrlCRID.txtFixed.Text = obj.CRID;
            }
            else
            {
                ctrlCRID.rdbtnVariable.IsChecked = true;
                ctrlCRID.cmbVariable.SetSelectedItemFromValue(obj.CRID);
            }

            if (obj.IsMIDFixed)
            {
                ctrlMID.rdbtnFixed.IsChecked = true;
                ctrlMID.txtFixed.Text = obj.MID;
            }
            else
            {
                ctrlMID.rdbtnVariable.IsChecked = true;
                ctrlMID.cmbVariable.SetSelectedItemFromValue(obj.MID);
            }

            if (obj.IsManifestMIDFixed)
            {
                ctrlManifestMID.rdbtnFixed.IsChecked = true;
                ctrlManifestMID.txtFixed.Text = obj.ManifestMID;
            }
            else
            {
                ctrlManifestMID.rdbtnVariable.IsChecked = true;
                ctrlManifestMID.cmbVariable.SetSelectedItemFromValue(obj.ManifestMID);
            }

            cmbAccountType.Text = obj.AccountType;

            if (obj.IsAccountNumberFixed)
            {
                ctrlAccountNumber.rdbtnFixed.IsChecked = true;
                ctrlAccountNumber.txtFixed.Text = obj.AccountNumber;
            }
            else
            {
                ctrlAccountNumber.rdbtnVariable.IsChecked = true;
                ctrlAccountNumber.cmbVariable.SetSelectedItemFromValue(obj.AccountNumber);
            }
            
            // The arrow images are refreshed after every load, because the index or the count may
            // have changed.
            EnabledDisabledRolesPaging();
        }

        private void EnabledDisabledRolesPaging()
        {
            // The pack URIs point at images built into the EvlaVia.UI assembly. Both arrows are
            // reset first, then set again when a previous or next role exists.
            imgPrevious.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-left-control-darkblue.png"));
            imgNext.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-right-control-darkblue.PNG"));
            if (currentIndexRole > 0)
            {
                imgPrevious.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-left-control-darkblue.png"));              
            }

            // With 3 roles, index 1 passes both checks, while index 2 fails this one.
            if (currentIndexRole < lstUspsRoles.Count - 1)
            {
                imgNext.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-right-control-darkblue.PNG"));
            }

        }

        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Close();
        }

        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            // WPF allows DragMove only while the left mouse button is down, so it has to be called
            // from a mouse-down handler.
            DragMove();
        }

        private void imgAddRole_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Confirmation is asked only outside PC mode, where the change applies to other PCs as
            // well. Any answer other than Yes leaves the list and the form unchanged.
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                if (EvlaViaMessageBox.Show(
                    "Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." +
                    Environment.NewLine + Environment.NewLine +
                    "Do you want to continue?",
                    "Confirm Changes",
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Asterisk) != MessageBoxResult.Yes)
                {
                    return;
                }
            }

            // The password window is shown only without configuration access. A dialog result of
            // false cancels the add.
            if (!Config.IsConfigurationAccess)
            {
                var wndPasswordProtection = new PasswordProtectionWindow("CustomerCofig");
                if (wndPasswordProtection.ShowDialog().Value == false)
                {
                    return;
                }
            }

            // The form is copied into the current role first, or its edits would be lost when the
            // form is refilled with the new blank role.
            UpdateRolesList();
            AddNewRole();
            // The new role is appended, so the last index selects it.
            currentIndexRole = lstUspsRoles.Count - 1;
            LoadRolesFromList();
        }
        
        /// <summary>
        /// Mirror of LoadRolesFromList. For each pair of values, the checked Fixed radio button
        /// decides whether the value comes from the text box or from cmbVariable's
        /// GetValueFromSelectedHierarchy, and it also sets the matching Fixed flag.
        /// </summary>
        private void UpdateRolesList()
        {
            if (currentIndexRole >= lstUspsRoles.Count)
            {
                return;
            }

            UspsRole obj = lstUspsRoles[currentIndexRole];
            obj.RoleName = cmbRole.Text;

            if (ctrlCRID.rdbtnFixed.IsChecked.Value)
            {
                obj.IsCRIDFixed = true;
                obj.CRID = ctrlCRID.txtFixed.Text;
            }
            else
            {
                obj.IsCRIDFixed = false;
                obj.CRID = ctrlCRID.cmbVariable.GetValueFromSelectedHierarchy();
            }

            if (ctrlMID.rdbtnFixed.IsChecked.Value)
            {
                obj.IsMIDFixed = true;
                obj.MID = ctrlMID.txtFixed.Text;
            }
            else
            {
                obj.IsMIDFixed = false;
                obj.MID = ctrlMID.cmbVariable.GetValueFromSelectedHierarchy();
            }

            if (ctrlManifestMID.rdbtnFixed.IsChecked.Value)
            {
                obj.IsManifestMIDFixed = true;
                obj.ManifestMID = ctrlManifestMID.txtFixed.Text;
            }
            else
            {
                obj.IsManifestMIDFixed = false;
                obj.ManifestMID = ctrlManifestMID.cmbVariable.GetValueFromSelectedHierarchy();
            }

            obj.AccountType = cmbAccountType.Text;
            if (ctrlAccountNumber.rdbtnFixed.IsChecked.Value)
            {
                obj.IsAccountNumberFixed = true;
                obj.AccountNumber = ctrlAccountNumber.txtFixed.Text;
            }
            else
            {
                obj.IsAccountNumberFixed = false;
                obj.AccountNumber = ctrlAccountNumber.cmbVariable.GetValueFromSelectedHierarchy();
            }
        }

        /// <summary>
        /// Runs the same confirmation and password gate as add and save. After that, the shown role
        /// is deleted from the repository at once, without waiting for Save.
        /// </summary>
        private void imgDeleteRole_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                if (EvlaViaMessageBox.Show(
                    "Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." +
                    Environment.NewLine + Environment.NewLine +
                    "Do you want to continue?",
                    "Confirm Changes",
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Asterisk) != MessageBoxResult.Yes)
                {
                    return;
                }
            }

            if (!Config.IsConfigurationAccess)
            {
                var wndPasswordProtection = new PasswordProtectionWindow("CustomerCofig");
                if (wndPasswordProtection.ShowDialog().Value == false)
                {
                    return;
                }
            }

            var repo = new UspsRoleRepository();
            // A role added here and never saved still has Id 0 when it is passed to Delete.
            repo.Delete(lstUspsRoles[currentIndexRole].Id);
            lstUspsRoles.RemoveAt(currentIndexRole);

            // Keeps the index valid after removal. An emptied list gets a blank role at index 0.
            // Removing the last role steps back one: with 3 roles, deleting index 2 leaves Count 2
            // equal to the index, so it becomes 1. Deleting index 0 keeps index 0, which now shows
            // the former second role.
            if (lstUspsRoles.Count == 0)
            {
                AddNewRole();
            }
            else if(currentIndexRole == lstUspsRoles.Count)
            {
                currentIndexRole--;
            }
            LoadRolesFromList();
        }

        private void imgPrevious_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // At the first role nothing happens, and the edits on the form are not copied into the
            // list.
            if (currentIndexRole <= 0)
            {
                return;
            }

            // Edits must be stored before the index moves, since LoadRolesFromList overwrites
            // every control.
            UpdateRolesList();
            currentIndexRole--;
            LoadRolesFromList();
        }

        private void imgNext_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // At the last role nothing happens, the same as at the first role when going back.
            if (currentIndexRole == lstUspsRoles.Count - 1)
            {
                return;
            }

            UpdateRolesList();
            currentIndexRole++;
            LoadRolesFromList();
        }

        private void btnSave_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                if (EvlaViaMessageBox.Show(
                    "Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." +
                    Environment.NewLine + Environment.NewLine +
                    "Do you want to continue?",
                    "Confirm Changes",
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Asterisk) != MessageBoxResult.Yes)
                {
                    return;
                }
            }

            if (!Config.IsConfigurationAccess)
            {
                var wndPasswordProtection = new PasswordProtectionWindow("CustomerCofig");
                if (wndPasswordProtection.ShowDialog().Value == false)
                {
                    return;
                }
            }

            // The shown role's edits are copied into the list before saving, so UpdateAll receives
            // every role, including new ones with Id 0.
            UpdateRolesList();
            var repo = new UspsRoleRepository();
            repo.UpdateAll(lstUspsRoles);
            // The success message appears only after UpdateAll returns without throwing.
            EvlaViaMessageBox.Show("Successfully saved.");
        }
    }
}
