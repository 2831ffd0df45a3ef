/*
 * Decides at start-up whether the application may run by loading the license from disk and
 * validating it online. When online validation is impossible, it falls back to a grace period
 * stored locally. ActivateLicense is the entry point: it writes the result into Config.License,
 * reports progress on the splash screen, and routes to CreateOfflineLicense both when no internet
 * is detected and when online validation throws. After a successful validation it runs the
 * first-run dialogs for a primary data source and a configuration mode, and either dialog can
 * abort start-up.
 */
using Newtonsoft.Json;
using EvlaVia.Common.Models.Licensing;
using EvlaVia.Configuration;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Licensing;
using EvlaVia.UI.Helpers;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Linq;
using System.Windows;

namespace EvlaVia.UI.AppCode.Managers
{
	internal class LicenseActivationManager
	{
		/// <summary>
		/// Set to true whenever either offline path is taken; nothing in this class sets it back to
		/// false.
		/// </summary>
		internal bool IsOfflineMode;

		/// <summary>
		/// Returns true when start-up may continue; on a false result an error has already been
		/// shown or a dialog returned false.
		/// </summary>
		internal bool ActivateLicense()
		{
			App.splashScreen.AddMessage("Checking Internet Connection");
			if (!Utils.IsInternetAvailable())
			{
				IsOfflineMode = true;
				return CreateOfflineLicense();
			}

			if (!LicenseHelpers.IsLicenseFileExists())
			{
				// With no license file yet, the dialog result decides everything and none of the
				// later checks run in this call.
				if (LicenseHelpers.IsAdminLicense())
				{
					var result = selectCustomerWindow.ShowDialog();
					return (bool)result;
				}
				else
				{
					var result = activationWindow.ShowDialog();
					return (bool)result;
				}
			}

			var license = LicenseHelpers.GetLicenseInfo();
			// A stored license is either the full JSON config or just the serial key, which is
			// placed into the existing Config.License.
			if (license.StartsWith("{"))
			{
				Config.License = JsonConvert.DeserializeObject<LicenseConfig>(license);
			}
			else
			{
				Config.License.SerialKey = license;
			}

			App.splashScreen.AddMessage("Validating License Info");
			try
			{
				var serviceResponse = licenseManager.ValidateLicense(Config.License.SerialKey, AppUtility.GetRunningVersion());
				if (!serviceResponse.IsSucceeded)
				{
					App.splashScreen.LoadComplete();
					EvlaViaMessageBox.Show(serviceResponse.Message.ToString(), "Error", MessageBoxButton.OK, MessageBoxImage.Error);
					return false;
				}

				// The server reply replaces the whole local config and is written to disk, so the
				// next offline start reads the latest validated license.
				Config.License = JsonConvert.DeserializeObject<LicenseConfig>(serviceResponse.Message.ToString());
				LicenseHelpers.WriteLicenseInfo(serviceResponse.Message.ToString());
			}
			catch (Exception ex)
			{
				LogHelper.LogMessage(ex.ToString(), "", "ActivateLicense");
				IsOfflineMode = true;
				return CreateOfflineLicense();
			}


			if (!string.IsNullOrWhiteSpace(Config.License.SubDomain))
			{
				Config.License.EvlaViaCentralEndpoint = Utils.GetEvlaViaCentralEndpoint(Config.License.SubDomain);
			}

			//Get EvlaVia Datasource
			if (Config.License.EvlaViaDataSources.FirstOrDefault(p => p.IsPrimary) == null)
			{
				App.splashScreen.AddMessage("Getting EvlaVia DataSource");
				var result = evlaViaDataSourceWindow.ShowDialog();
				if (!(bool)result) return false;
			}

			//Select Config Mode
			if (string.IsNullOrWhiteSpace(Config.License.CustomerPC.ConfigMode))
			{
				App.splashScreen.AddMessage("Selecting Configuration Mode");
				var result = configModeWindow.ShowDialog();
				if (!(bool)result) return false;
			}

			//ExpirationDate Warning
			if (Config.License.ExpirationDate != null)
			{
				// Also fires for dates already past, because a negative span is below 7; for
				// example, an expiry five days from today gives 5 and shows the warning.
				var daysLeft = (DateTime)Config.License.ExpirationDate - DateTime.Today;
				if (daysLeft.TotalDays <= 7)
				{
					EvlaViaMessageBox.Show(string.Format("Your EvlaVia license is set to expire on {0:MM/dd/yyyy}. Please contact your EvlaVia administrator to ensure continued operability.", Config.License.ExpirationDate), "", MessageBoxButton.OK, MessageBoxImage.Warning);
				}

			}

			return true;
		}

		/// <summary>
		/// Allows an offline start only from a stored JSON license file. The first offline start
		/// fixes OfflineExpirationDate and saves it, so later offline starts reuse that deadline
		/// until an online validation rewrites the file.
		/// </summary>
		private bool CreateOfflineLicense()
		{
			LogHelper.LogMessage("Using Offline mode", "", "CreateOfflineLicense");
			if (!LicenseHelpers.IsLicenseFileExists())
			{
				App.splashScreen.LoadComplete();
				EvlaViaMessageBox.Show("Offline mode: license file not found.", "License file missing", MessageBoxButton.OK, MessageBoxImage.Error);
				return false;
			}
			Config.License = JsonConvert.DeserializeObject<LicenseConfig>(LicenseHelpers.GetLicenseInfo());
			double gracePeriod = 4;
			if (Config.License.OfflineExpirationDate == null)
			{
				var expiredDays = DateTime.Today - (DateTime)Config.License.ExpirationDate;
				if (expiredDays.TotalMinutes > 0)
				{
					App.splashScreen.LoadComplete();
					EvlaViaMessageBox.Show("Product key is expired. Please contact your Evlavia administrator.", "Product Key Expired", MessageBoxButton.OK, MessageBoxImage.Error);
					return false;
				}
				// The grace period is the lesser of 4 days and the days left on the license; for
				// example, an expiry 2 days ahead gives -2, so 2 business days of offline use.
				if (Math.Abs(expiredDays.TotalDays) < gracePeriod)
				{
					gracePeriod = Math.Abs(expiredDays.TotalDays);
				}
				Config.License.OfflineExpirationDate = Utils.AddBusinessDays(DateTime.Now, Convert.ToInt32(gracePeriod));
				LicenseHelpers.WriteLicenseInfo(JsonConvert.SerializeObject(Config.License));
			}
			
			if (Config.License.OfflineExpirationDate <= DateTime.Now)
			{
				App.splashScreen.LoadComplete();
				// When the deadline was stored by an earlier run, gracePeriod is still the default
				// 4 in this message.
				EvlaViaMessageBox.Show("Your EvlaVia system has been unable to communicate with the License Server for " + gracePeriod.ToString() + " days. Please contact your network administrator for EvlaVia Support.", "Communication Error to License Server", MessageBoxButton.OK, MessageBoxImage.Error);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Created once per manager, so each dialog window already exists before ActivateLicense
		/// decides whether it is needed.
		/// </summary>
		private LicenseManager licenseManager = new LicenseManager();
		private ActivationWindow activationWindow = new ActivationWindow();
		private SelectCustomerWindow selectCustomerWindow = new SelectCustomerWindow();
		private EvlaViaDataSourceWindow evlaViaDataSourceWindow = new EvlaViaDataSourceWindow();
		private ConfigModeWindow configModeWindow = new ConfigModeWindow(false);
	}
}
