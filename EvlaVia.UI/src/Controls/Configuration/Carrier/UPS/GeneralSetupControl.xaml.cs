using EvlaVia.Common;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using EvlaVia.Configuration.Entities;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;

namespace EvlaVia.UI.Controls.Configuration.Carrier.UPS
{
  /// <summary>
  /// Interaction logic for GeneralSetupControl.xaml
  /// </summary>
  public partial class GeneralSetupControl : UserControl
  {
    private int currentIndexAccount = 0;
    private int currentIndexProfile = 0;

    private System.Windows.Controls.Image img = new System.Windows.Controls.Image();
    private EvlaVia.UI.Controls.Shared.LoadingControl.AdornedControl loadingControl = new EvlaVia.UI.Controls.Shared.LoadingControl.AdornedControl();

    List<Account> lstAccounts = new List<Account>();
    List<Profile> lstProfiles = new List<Profile>();
    public GeneralSetupControl()
    {
      InitializeComponent();
    }

    private void UserControl_Loaded(object sender, RoutedEventArgs e)
    {

      Window parentWindow = Window.GetWindow(this);
      Label lblPageTitle = parentWindow.FindName("lblPageTitle") as Label;
      this.loadingControl = parentWindow.FindName("loadingControl") as EvlaVia.UI.Controls.Shared.LoadingControl.AdornedControl;
      this.img = parentWindow.FindName("btnSave") as System.Windows.Controls.Image;

      this.img.Visibility = Visibility.Visible;
      this.img.MouseDown += GeneralSetupControl_MouseDown;

      lblPageTitle.Content = "General Setup";
      LoadSettings();


    }

    private void LoadSettings()
    {

      this.cmbAccountVariable.FormulaReturnType = this.cmbProfileVariable.FormulaReturnType = typeof(decimal);
      this.cmbAccountVariable.Bind();
      this.cmbProfileVariable.Bind();

      AccountRepository accountRepo = new AccountRepository();
      lstAccounts = accountRepo.GetAll(Common.Enums.Carriers.UPS.ToString());

      ProfileRepository profileRepo = new ProfileRepository();
      lstProfiles = profileRepo.GetAll(Common.Enums.Carriers.UPS.ToString());


      if (lstAccounts.Count == 0)
      {
        AddNewAccount();
      }
      else
      {
        LoadAccountFromList();      
      }

      if (lstProfiles.Count == 0)
      {
        AddNewProfile();
      }
      else
      {
        LoadProfileFromList();      
      }


      if (Config.Carrier.UPS.GeneralSetup.Accounts.IsFixedAlternateAccount)
      {
        this.rdbtnAccountFixed.IsChecked = true;
        this.txtAccountFixed.Text = Config.Carrier.UPS.GeneralSetup.Accounts.AlternateAccount;
      }
      else
      {
        this.rdbtnAccountVariable.IsChecked = true;
        this.cmbAccountVariable.SetSelectedItemFromValue(Config.Carrier.UPS.GeneralSetup.Accounts.AlternateAccount);
      }

      if (Config.Carrier.UPS.GeneralSetup.Profiles.IsFixedAlternateProfile)
      {
        this.rdbtnProfileFixed.IsChecked = true;
        this.txtProfileFixed.Text = Config.Carrier.UPS.GeneralSetup.Profiles.AlternateProfile;
      }
      else
      {
        this.rdbtnProfileVariable.IsChecked = true;
        this.cmbProfileVariable.SetSelectedItemFromValue(Config.Carrier.UPS.GeneralSetup.Profiles.AlternateProfile);
      }




      if (Config.Carrier.UPS.GeneralSetup.AdditionalFields.IsFixedReference1)
      {
        this.ctrlReference1.rdbtnFixed.IsChecked = true;
        this.ctrlReference1.txtFixed.Text = Config.Carrier.UPS.GeneralSetup.AdditionalFields.Reference1;
      }
      else
      {
        this.ctrlReference1.rdbtnVariable.IsChecked = true;
        this.ctrlReference1.cmbVariable.SetSelectedItemFromValue(Config.Carrier.UPS.GeneralSetup.AdditionalFields.Reference1);
      }


      if (Config.Carrier.UPS.GeneralSetup.AdditionalFields.IsFixedReference2)
      {
        this.ctrlReference2.txtFixed.Text = Config.Carrier.UPS.GeneralSetup.AdditionalFields.Reference2;
        this.ctrlReference2.rdbtnFixed.IsChecked = true;
      }
      else
      {
        this.ctrlReference2.cmbVariable.SetSelectedItemFromValue(Config.Carrier.UPS.GeneralSetup.AdditionalFields.Reference2);
        this.ctrlReference2.rdbtnVariable.IsChecked = true;
      }


      if (Config.Carrier.UPS.GeneralSetup.AdditionalFields.IsFixedShipmentSpecialInst)
      {
        this.ctrlShipmentSpecInst.rdbtnFixed.IsChecked = true;
        this.ctrlShipmentSpecInst.txtFixed.Text = Config.Carrier.UPS.GeneralSetup.AdditionalFields.ShipmentSpecialInst;
      }
      else
      {
        this.ctrlShipmentSpecInst.rdbtnVariable.IsChecked = true;
        this.ctrlShipmentSpecInst.cmbVariable.SetSelectedItemFromValue(Config.Carrier.UPS.GeneralSetup.AdditionalFields.ShipmentSpecialInst);
      }


      this.cmbFreightClass.Text = Config.Carrier.UPS.GeneralSetup.UPSFreight.FreightClass;
      this.txtNMFCSubClass.Text = Config.Carrier.UPS.GeneralSetup.UPSFreight.NMFC;
      this.txtGoodsDescription.Text = Config.Carrier.UPS.GeneralSetup.UPSFreight.Description;

      if (Config.Carrier.UPS.GeneralSetup.UPSFreight.IsFixedHandlingInstructions)
      {
        this.ctrlHandling.rdbtnFixed.IsChecked = true;
        this.ctrlHandling.txtFixed.Text = Config.Carrier.UPS.GeneralSetup.UPSFreight.HandlingInstructions;
      }
      else
      {
        this.ctrlHandling.rdbtnVariable.IsChecked = true;
        this.ctrlHandling.cmbVariable.SetSelectedItemFromValue(Config.Carrier.UPS.GeneralSetup.UPSFreight.HandlingInstructions);
      }


      if (Config.Carrier.UPS.GeneralSetup.UPSFreight.IsFixedPickUpInstructions)
      {
        this.ctrlPickUp.rdbtnFixed.IsChecked = true;
        this.ctrlPickUp.txtFixed.Text = Config.Carrier.UPS.GeneralSetup.UPSFreight.PickUpInstructions;
      }
      else
      {
        this.ctrlPickUp.rdbtnVariable.IsChecked = true;
        this.ctrlPickUp.cmbVariable.SetSelectedItemFromValue(Config.Carrier.UPS.GeneralSetup.UPSFreight.PickUpInstructions);
      }


      if (Config.Carrier.UPS.GeneralSetup.UPSFreight.IsFixedDeliveryInstructions)
      {
        this.ctrlDelivery.rdbtnFixed.IsChecked = true;
        this.ctrlDelivery.txtFixed.Text = Config.Carrier.UPS.GeneralSetup.UPSFreight.DeliveryInstructions;
      }
      else
      {
        this.ctrlDelivery.rdbtnVariable.IsChecked = true;
        this.ctrlDelivery.cmbVariable.SetSelectedItemFromValue(Config.Carrier.UPS.GeneralSetup.UPSFreight.DeliveryInstructions);
      }
    }

    private void GeneralSetupControl_MouseDown(object sender, MouseButtonEventArgs e)
    {
      if (Config.License.CustomerPC.ConfigMode != Enums.ConfigMode.PC.ToString())
      {
        if (EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." + Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) !=MessageBoxResult.Yes)
        {
          return;
        }
      }

      if (!EvlaVia.Configuration.Config.IsConfigurationAccess)
      {
        PasswordProtectionWindow window = new PasswordProtectionWindow("CustomerCofig");
        if (!window.ShowDialog().Value)
        {
          return;
        }
      }
      SaveSettings();
    }

    void SaveSettings()
    {
      UpdateAccountsList();
      if (!IsValidateAccount())
      {
        return;
      }
      AccountRepository repo = new AccountRepository();
      ProfileRepository profileRepo = new ProfileRepository();
      repo.UpdateAll(lstAccounts);
      UpdateProfileList();
      profileRepo.UpdateAll(lstProfiles);
      /*-----------------------------------------Alternate Account----------------------*/
      Config.Carrier.UPS.GeneralSetup.Accounts.IsFixedAlternateAccount = this.rdbtnAccountFixed.IsChecked.Value;

      if (rdbtnAccountFixed.IsChecked.Value)
      {
        Config.Carrier.UPS.GeneralSetup.Accounts.AlternateAccount = this.txtAccountFixed.Text;
      }
      else
      {
        Config.Carrier.UPS.GeneralSetup.Accounts.AlternateAccount = this.cmbAccountVariable.GetValueFromSelectedHierarchy();
      }
      /*-----------------------------------------Alternate Profile----------------------*/
      Config.Carrier.UPS.GeneralSetup.Profiles.IsFixedAlternateProfile = this.rdbtnProfileFixed.IsChecked.Value;

      if (rdbtnProfileFixed.IsChecked.Value)
      {
        Config.Carrier.UPS.GeneralSetup.Profiles.AlternateProfile = this.txtProfileFixed.Text;
      }
      else
      {
        Config.Carrier.UPS.GeneralSetup.Profiles.AlternateProfile = this.cmbProfileVariable.GetValueFromSelectedHierarchy();
      }

      /*-----------------------------------------Reference1----------------------*/
      Config.Carrier.UPS.GeneralSetup.AdditionalFields.IsFixedReference1 = this.ctrlReference1.rdbtnFixed.IsChecked.Value;

      if (this.ctrlReference1.rdbtnFixed.IsChecked.Value)
      {
        Config.Carrier.UPS.GeneralSetup.AdditionalFields.Reference1 = this.ctrlReference1.txtFixed.Text;
      }
      else
      {
        Config.Carrier.UPS.GeneralSetup.AdditionalFields.Reference1 = this.ctrlReference1.cmbVariable.GetValueFromSelectedHierarchy();
      }

      /*-----------------------------------------Reference2----------------------*/
      Config.Carrier.UPS.GeneralSetup.AdditionalFields.IsFixedReference2 = this.ctrlReference2.rdbtnFixed.IsChecked.Value;

      if (this.ctrlReference2.rdbtnFixed.IsChecked.Value)
      {
        Config.Carrier.UPS.GeneralSetup.AdditionalFields.Reference2 = this.ctrlReference2.txtFixed.Text;
      }
      else
      {
        Config.Carrier.UPS.GeneralSetup.AdditionalFields.Reference2 = this.ctrlReference2.cmbVariable.GetValueFromSelectedHierarchy();
      }

      /*-----------------------------------------Shipment Special Instructions----------------------*/
      Config.Carrier.UPS.GeneralSetup.AdditionalFields.IsFixedShipmentSpecialInst = this.ctrlShipmentSpecInst.rdbtnFixed.IsChecked.Value;

      if (this.ctrlShipmentSpecInst.rdbtnFixed.IsChecked.Value)
      {
        Config.Carrier.UPS.GeneralSetup.AdditionalFields.ShipmentSpecialInst = this.ctrlShipmentSpecInst.txtFixed.Text;
      }
      else
      {
        Config.Carrier.UPS.GeneralSetup.AdditionalFields.ShipmentSpecialInst = this.ctrlShipmentSpecInst.cmbVariable.GetValueFromSelectedHierarchy();
      }

      /*-----------------------------------------Freight Class----------------------*/
      Config.Carrier.UPS.GeneralSetup.UPSFreight.FreightClass = this.cmbFreightClass.Text;
      Config.Carrier.UPS.GeneralSetup.UPSFreight.NMFC = this.txtNMFCSubClass.Text;
      Config.Carrier.UPS.GeneralSetup.UPSFreight.Description = this.txtGoodsDescription.Text;
      /*-----------------------------------------Handling Instructions----------------------*/
      Config.Carrier.UPS.GeneralSetup.UPSFreight.IsFixedHandlingInstructions = this.ctrlHandling.rdbtnFixed.IsChecked.Value;

      if (this.ctrlHandling.rdbtnFixed.IsChecked.Value)
      {
        Config.Carrier.UPS.GeneralSetup.UPSFreight.HandlingInstructions = this.ctrlHandling.txtFixed.Text;
      }
      else
      {
        Config.Carrier.UPS.GeneralSetup.UPSFreight.HandlingInstructions = this.ctrlHandling.cmbVariable.GetValueFromSelectedHierarchy();
      }


      /*-----------------------------------------PickUp Instructions----------------------*/
      Config.Carrier.UPS.GeneralSetup.UPSFreight.IsFixedPickUpInstructions = this.ctrlPickUp.rdbtnFixed.IsChecked.Value;

      if (this.ctrlPickUp.rdbtnFixed.IsChecked.Value)
      {
        Config.Carrier.UPS.GeneralSetup.UPSFreight.PickUpInstructions = this.ctrlPickUp.txtFixed.Text;
      }
      else
      {
        Config.Carrier.UPS.GeneralSetup.UPSFreight.PickUpInstructions = this.ctrlPickUp.cmbVariable.GetValueFromSelectedHierarchy();
      }


      /*-----------------------------------------Delivery Instructions----------------------*/
      Config.Carrier.UPS.GeneralSetup.UPSFreight.IsFixedDeliveryInstructions = this.ctrlDelivery.rdbtnFixed.IsChecked.Value;
      if (this.ctrlDelivery.rdbtnFixed.IsChecked.Value)
      {
        Config.Carrier.UPS.GeneralSetup.UPSFreight.DeliveryInstructions = this.ctrlDelivery.txtFixed.Text;
      }
      else
      {
        Config.Carrier.UPS.GeneralSetup.UPSFreight.DeliveryInstructions = this.ctrlDelivery.cmbVariable.GetValueFromSelectedHierarchy();
      }
      EvlaViaMessageBox.Show("General Setup has been successfully saved.");

    }

    private bool IsValidateAccount()
    {


      List<FromAddress> lstAddress = new FromAddressRepository().GetAllFromAddress();
      int count = 0;
      foreach (Account account in lstAccounts)
      {

        count++;
        if (account.IsCrossBorder && count > 1)
        {

          if (lstAddress.Count <= count - 2)
          {
            EvlaViaMessageBox.Show("Account " + count.ToString() + " is not mapped with Alternate address " + (count - 1).ToString(), "", MessageBoxButton.OK, MessageBoxImage.Hand);
            return false;
          }
          else
          {
            if (lstAddress[count - 2] == null)
            {
              EvlaViaMessageBox.Show("Account " + count.ToString() + " is not mapped with Alternate address " + (count - 1).ToString(), "", MessageBoxButton.OK, MessageBoxImage.Hand);
              return false;
            }
          }
        }
      }
      return true;
    }


    private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
    {
      e.Handled = !Utils.IsTextAllowed(e.Text);
    }

    private void UserControl_Unloaded(object sender, RoutedEventArgs e)
    {
      this.img.MouseDown -= GeneralSetupControl_MouseDown;

    }

    #region Accounts
    void AddNewAccount()
    {
      Account viewModel = new Account();
      viewModel.AccountNumber = viewModel.Description =viewModel.CompanyName= "";
      viewModel.Id = 0;
      viewModel.Carrier = Common.Enums.Carriers.UPS.ToString();
      viewModel.IsCrossBorder = false;
      lstAccounts.Add(viewModel);

    }

    void LoadAccountFromList()
    {
      if (currentIndexAccount >= lstAccounts.Count)
      {
        return;
      }
      Account viewModel = lstAccounts[currentIndexAccount];
      EnabledDisabledAccountsPaging();

      lblAccountTitle.Content = "ACCOUNT " + (currentIndexAccount + 1).ToString() + " of " + lstAccounts.Count.ToString();
      txtAccount.Text = viewModel.AccountNumber;
      txtDescription.Text = viewModel.Description;
      chkCrossBorder.IsChecked = viewModel.IsCrossBorder;
      chkCrossBorder.IsEnabled = false;
      if (currentIndexAccount > 0)
      {
        chkCrossBorder.IsEnabled = true;
      }
    }

    private void UpdateAccountsList()
    {
      if (currentIndexAccount >= lstAccounts.Count)
      {
        return;
      }
      var viewModel = lstAccounts[currentIndexAccount];
      viewModel.AccountNumber = txtAccount.Text;
      viewModel.Description = txtDescription.Text;
      viewModel.Carrier = Common.Enums.Carriers.UPS.ToString();
      viewModel.IsCrossBorder = chkCrossBorder.IsChecked.Value;
    }

    private void EnabledDisabledAccountsPaging()
    {
      imgPrevious.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-left-control-darkblue.png"));
      imgNext.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-right-control-darkblue.PNG"));

      if (currentIndexAccount > 0)
      {
        imgPrevious.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-left-control-darkblue.png"));
      }
      if (currentIndexAccount < lstAccounts.Count - 1)
      {
        imgNext.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-right-control-darkblue.PNG"));
      }
    }




    private void imgAdd_MouseDown(object sender, MouseButtonEventArgs e)
    {
      UpdateAccountsList();
      AddNewAccount();
      currentIndexAccount = lstAccounts.Count - 1;
      LoadAccountFromList();
    }

    private void imgDelete_MouseDown(object sender, MouseButtonEventArgs e)
    {
      AccountRepository repo = new AccountRepository();

      repo.Delete(lstAccounts[currentIndexAccount].Id);
      lstAccounts.RemoveAt(currentIndexAccount);
      if (lstAccounts.Count == 0)
      {
        imgAdd_MouseDown(null, null);
      }
      else
      {
        if (currentIndexAccount == lstAccounts.Count)
        {
          currentIndexAccount--;
        }
      }

      LoadAccountFromList();
    }

    private void imgNext_MouseDown(object sender, MouseButtonEventArgs e)
    {
      if (currentIndexAccount == lstAccounts.Count - 1)
      {
        return;
      }
      UpdateAccountsList();
      currentIndexAccount++;
      LoadAccountFromList();
    }

    private void imgPrevious_MouseDown(object sender, MouseButtonEventArgs e)
    {
      if (currentIndexAccount <= 0)
      {
        return;
      }
      UpdateAccountsList();
      currentIndexAccount--;

      LoadAccountFromList();

    }


    #endregion
    #region Profile
    void AddNewProfile()
    {
      Profile viewModel = new Profile();
      viewModel.ProfileName = viewModel.Description = "";
      viewModel.Id = 0;
      viewModel.Carrier = Common.Enums.Carriers.UPS.ToString();
      lstProfiles.Add(viewModel);
    }

    void LoadProfileFromList()
    {
      if (currentIndexProfile >= lstProfiles.Count)
      {
        return;
      }
      Profile viewModel = lstProfiles[currentIndexProfile];

      lblProfileTitle.Content = "PROFILE " + (currentIndexProfile + 1).ToString() + " of " + lstProfiles.Count.ToString();
      txtProfileName.Text = viewModel.ProfileName;
      txtProfileDescription.Text = viewModel.Description;
    }

    private void UpdateProfileList()
    {
      if (currentIndexProfile >= lstProfiles.Count)
      {
        return;
      }
      var viewModel = lstProfiles[currentIndexProfile];
      viewModel.ProfileName = txtProfileName.Text;
      viewModel.Description = txtProfileDescription.Text;
      viewModel.Carrier = Common.Enums.Carriers.UPS.ToString();
    }

    private void EnabledDisabledProfilePaging()
    {
      imgPreviousProfile.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-left-control-darkblue.png"));
      imgNextProfile.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-right-control-darkblue.PNG"));

      if (currentIndexProfile > 0)
      {
        imgPreviousProfile.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-left-control-darkblue.png"));
      }
      if (currentIndexProfile < lstProfiles.Count - 1)
      {
        imgNextProfile.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-right-control-darkblue.PNG"));
      }
    }

    private void imgAddProfile_MouseDown(object sender, MouseButtonEventArgs e)
    {
      UpdateProfileList();
      AddNewProfile();
      currentIndexProfile = lstProfiles.Count - 1;
      LoadProfileFromList();
    }

    private void imgDeleteProfile_MouseDown(object sender, MouseButtonEventArgs e)
    {
      ProfileRepository repo = new ProfileRepository();

      repo.Delete(lstProfiles[currentIndexProfile].Id);
      lstProfiles.RemoveAt(currentIndexProfile);
      if (lstProfiles.Count == 0)
      {
        imgAddProfile_MouseDown(null, null);
      }
      else
      {
        if (currentIndexProfile == lstProfiles.Count)
        {
          currentIndexProfile--;
        }
      }

      LoadProfileFromList();
    }

    private void imgNextProfile_MouseDown(object sender, MouseButtonEventArgs e)
    {
      if (currentIndexProfile == lstProfiles.Count - 1)
      {
        return;
      }
      UpdateProfileList();
      currentIndexProfile++;
      LoadProfileFromList();
    }

    private void imgPreviousProfile_MouseDown(object sender, MouseButtonEventArgs e)
    {
      if (currentIndexProfile <= 0)
      {
        return;
      }
      UpdateProfileList();
      currentIndexProfile--;

      LoadProfileFromList();

    }
    #endregion
    private void rdbtnFixed_Checked(object sender, RoutedEventArgs e)
    {
      if (this.txtAccountFixed == null)
      {
        return;
      }
      if(this.rdbtnAccountFixed.IsChecked.Value)
      {
        this.txtAccountFixed.Visibility = Visibility.Visible;
        this.cmbAccountVariable.Visibility = Visibility.Collapsed;
      }
      else
      {
        this.txtAccountFixed.Visibility = Visibility.Collapsed;
        this.cmbAccountVariable.Visibility = Visibility.Visible;
      }
    }

    private void rdbtnProfileFixed_Checked(object sender, RoutedEventArgs e)
    {
      if (this.txtProfileFixed == null)
      {
        return;
      }
      if (this.rdbtnProfileFixed.IsChecked.Value)
      {
        this.txtProfileFixed.Visibility = Visibility.Visible;
        this.cmbProfileVariable.Visibility = Visibility.Collapsed;
      }
      else
      {
        this.txtProfileFixed.Visibility = Visibility.Collapsed;
        this.cmbProfileVariable.Visibility = Visibility.Visible;
      }
    }
  }
}
