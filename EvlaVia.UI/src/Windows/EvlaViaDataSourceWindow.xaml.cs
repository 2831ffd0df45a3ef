/*
 * Collects SQL Server connection details, checks that a connection opens, and saves them as the
 * licence's primary data source. On load, the fields are filled from Config.License, preferring
 * its SLCDataSource when that names the EvlaVia database and otherwise using the first primary
 * source. Save and Test both read the controls through the dispatcher, then call
 * IsConnectionSuccessful on a background worker while the panel is disabled and the loading
 * adorner shows. Save ends with DialogResult true, which the caller's ShowDialog needs in order to
 * continue. Cancel and the close image close the window without setting it.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Common.Helpers;
using EvlaVia.Common.Models.Licensing;
using EvlaVia.Configuration;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Licensing;
using LicenseManager = EvlaVia.Helpers.Licensing.LicenseManager;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using EvlaVia.WPF.UserControls.Prompts;

using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using SystemData = System.Data;

namespace EvlaVia.UI.Windows
{
	/// <summary>
	/// Interaction logic for EvlaViaDataSourceWindow.xaml
	/// </summary>
	public partial class EvlaViaDataSourceWindow : Window
	{
		public EvlaViaDataSourceWindow()
		{
			InitializeComponent();
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			if (Config.License.SLCDataSource != null && Config.License.SLCDataSource.DatabaseName == EvlaViaDatabaseName.EvlaVia.ToString())
			{
				txtServerName.Text = Config.License.SLCDataSource.Server;
				txtUserName.Text = Config.License.SLCDataSource.UserId;
				string password = Config.License.SLCDataSource.Password;
				// Stored passwords carry the "enc_" prefix that SaveEvlaViaDatasource_DoWork adds
				// in front of the encrypted text. The prefix is removed and the rest decrypted so
				// the box shows plain text, while values without it are shown as stored.
				if (password.StartsWith("enc_"))
				{
					password = EncryptionHelper.Decrypt(password.Replace("enc_", ""));
				}

				txtPassword.Password = password;
			}
			else if (Config.License.EvlaViaDataSources.Count(p => p.IsPrimary) > 0)
			{
				// Used only when the SLCDataSource branch does not apply. With no primary source,
				// the fields stay empty.
				var _evlaViaDataSource = Config.License.EvlaViaDataSources.FirstOrDefault(p => p.IsPrimary);
				txtServerName.Text = _evlaViaDataSource.Server;
				txtUserName.Text = _evlaViaDataSource.UserId;
				string password = _evlaViaDataSource.Password;
				if (password.StartsWith("enc_"))
				{
					password = EncryptionHelper.Decrypt(password.Replace("enc_", ""));
				}

				txtPassword.Password = password;
			}
		}

		private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
		{
			DragMove();
		}

		private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
		{
			Close();
		}

		private void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			Close();
		}

		private void btnSave_Click(object sender, RoutedEventArgs e)
		{
			BackgroundWorker worker = new BackgroundWorker();
			worker.DoWork += SaveEvlaViaDatasource_DoWork;
			worker.RunWorkerCompleted += (o, ea) =>
			{
				loadingControl.IsAdornerVisible = false;
				spEvlaViaDataSource.IsEnabled = true;
			};
			loadingControl.IsAdornerVisible = true;
			spEvlaViaDataSource.IsEnabled = false;
			worker.RunWorkerAsync();
		}

		private void SaveEvlaViaDatasource_DoWork(object sender, DoWorkEventArgs e)
		{
			try
			{

				// These locals are filled inside Dispatcher.Invoke because the controls belong to
				// the UI thread and this method runs on the worker.
				string databaseName = "";
				string serverName = "";
				string username = "";
				string password = "";
				bool isWindowsAuthenticated = true;

				Dispatcher.Invoke(() =>
				{
					// Compares against the combo item text from the XAML. Any other selection
					// means Windows authentication, in which case the user name and password are
					// ignored when connecting.
					if (cmbAuthentication.Text == "SQL Server Authentication")
					{
						isWindowsAuthenticated = false;
					}

					serverName = txtServerName.Text;
					username = txtUserName.Text;
					password = txtPassword.Password;
					// The database name is the Content of lblDatabaseName, not user input.
					databaseName = lblDatabaseName.Content.ToString();
				});

				// A failed check has already shown its own message, so the worker just ends and
				// the window stays open for correction.
				if (!IsConnectionSuccessful(serverName, username, password, databaseName, isWindowsAuthenticated, false))
				{
					return;
				}

				var licenseManager = new LicenseManager();
				var evlaViaDataSource = new EvlaViaDataSource();
				evlaViaDataSource.CustomerId = Config.License.CustomerId;
				evlaViaDataSource.Server = serverName;
				evlaViaDataSource.IsWindowsAuthentication = isWindowsAuthenticated;
				evlaViaDataSource.UserId = username;
				// The prefix lets Window_Loaded recognise the value as encrypted when the dialog
				// is opened again.
				evlaViaDataSource.Password = "enc_" + EncryptionHelper.Encrypt(password);
				evlaViaDataSource.DatabaseName = databaseName;

				evlaViaDataSource.IsPrimary = true;

				evlaViaDataSource.CreatedDate = evlaViaDataSource.UpdatedDate = DateTime.UtcNow;
				evlaViaDataSource.CreatedBy = evlaViaDataSource.UpdatedBy = Config.License.ContactName;
				evlaViaDataSource.IPAddress = Utils.GetIPAddress().ToString();

				// With a test serial key, the source is not sent to the server, but it is still
				// stored in Config.License below.
				if (!Config.License.IsTestSerialKey)
				{
					var result = licenseManager.SaveEvlaViaDataSource(evlaViaDataSource);

					if (!result.IsSucceeded)
					{
						Dispatcher.Invoke(() =>
						{
							EvlaViaMessageBox.Show(result.Message.ToString(), "Error", MessageBoxButton.OK, MessageBoxImage.Error);
						});
						return;
					}
				}

				if (Config.License.EvlaViaDataSources.Count(p => p.IsPrimary) > 0)
				{
					// Removing every primary entry before adding the new one leaves exactly one
					// primary source, which SelectCustomerWindow looks up with FirstOrDefault(p =>
					// p.IsPrimary).
					Config.License.EvlaViaDataSources.RemoveAll(p => p.IsPrimary);
				}

				Config.License.EvlaViaDataSources.Add(evlaViaDataSource);

				Dispatcher.Invoke(() =>
				{
					DialogResult = true;
					Close();
				});
			}
			catch (Exception ex)
			{
				LogHelper.LogMessage(ex.ToString(), "", "SaveEvlaViaDatasource_DoWork");
				Dispatcher.Invoke(() =>
				{
					EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
				});
			}

		}

		/// <summary>
		/// Runs the same connection check as Save without saving anything, and reports success in a
		/// message box.
		/// </summary>
		private void Test_MouseDown(object sender, MouseButtonEventArgs e)
		{
			BackgroundWorker worker = new BackgroundWorker();
			worker.DoWork += (o, ea) =>
			{
				try
				{
					bool isWindowsAuthenticated = true;
					string databaseName = "";
					string serverName = "";
					string username = "";
					string password = "";


					Dispatcher.Invoke(() =>
					{
						if (cmbAuthentication.Text == "SQL Server Authentication")
						{
							isWindowsAuthenticated = false;
						}

						serverName = txtServerName.Text;
						username = txtUserName.Text;
						password = txtPassword.Password;
						databaseName = lblDatabaseName.Content.ToString();
					});

					if (!IsConnectionSuccessful(serverName, username, password, databaseName, isWindowsAuthenticated))
					{
						return;
					}

					Dispatcher.Invoke(() =>
					{
						EvlaViaMessageBox.Show("Test connection succeeded.");
					});

				}
				catch (Exception ex)
				{
					LogHelper.LogMessage(ex.ToString(), "", "Test_MouseDown");
					Dispatcher.Invoke(() =>
					{
						EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
					});
				}
			};
			worker.RunWorkerCompleted += (o, ea) =>
			{
				loadingControl.IsAdornerVisible = false;
				spEvlaViaDataSource.IsEnabled = true;
			};
			loadingControl.IsAdornerVisible = true;
			spEvlaViaDataSource.IsEnabled = false;
			worker.RunWorkerAsync();

		}

		/// <summary>
		/// Builds a connection string from the inputs, turning nulls into empty strings, then opens
		/// and closes one connection. For example, server "SRV1", database "EvlaVia" and Windows
		/// authentication give "Data Source=SRV1;Initial Catalog=EvlaVia;Integrated
		/// Security=True". On failure it shows its own message, generic for SqlException and the
		/// full exception text otherwise, and returns false.
		/// </summary>
		private bool IsConnectionSuccessful(string serverName, string userName, string password, string databaseName, bool isWindowsAuthenticated = true, bool IsTestConnection = true)
		{
			bool success = true;
			string connString = "";
			var builder = new SqlConnectionStringBuilder();
			builder.DataSource = serverName ?? "";
			builder.InitialCatalog = databaseName ?? "";
			if (isWindowsAuthenticated)
			{
				builder.IntegratedSecurity = true;
			}
			else
			{
				builder.UserID = userName ?? "";
				builder.Password = password ?? "";
			}
			connString = builder.ConnectionString;

			try
			{
				using (SqlConnection conn = new SqlConnection(connString))
				{
					conn.Open();
					conn.Close();
				}
			}
			catch (SqlException)
			{
				success = false;
				Dispatcher.Invoke(() =>
				{
					EvlaViaMessageBox.Show("Connection error. Check server & credentials", "", MessageBoxButton.OK, MessageBoxImage.Error);
				});
			}
			catch (Exception ex)
			{
				success = false;
				Dispatcher.Invoke(() =>
				{
					EvlaViaMessageBox.Show("Error: " + ex.ToString(), "", MessageBoxButton.OK, MessageBoxImage.Error);
				});
			}
			return success;
		}

	}
}
