/*
 * Lets a user search NuGet feeds, install and uninstall packages for formulas, and edit the list
 * of package sources, all by calling the static FormulaPackages class and showing what it returns.
 * Loading fills the installed list and the source box. A search fills the results list, selecting
 * a result fetches its versions, and choosing a version fetches that version's dependencies.
 * Search and install go through RunAsync, whose isBusy flag keeps one such task at a time, while
 * version and dependency lookups run alongside and use request counters so only the latest answer
 * is shown. Install, uninstall and saving sources all first confirm config mode and configuration
 * access, and closing the window, once allowed, cancels the shared token.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Formulas.Core;
using EvlaVia.Helpers;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
namespace EvlaVia.UI.Controls.Configuration.ERP
{
    /// <summary>
    /// Manages the NuGet packages that formulas use. Everything it does
    /// goes through EvlaVia.Formulas.Core.
    /// </summary>
    public partial class FormulaPackagesWindow : Window
    {
        //Cancelled when the window closes.
        private readonly CancellationTokenSource cancellation = new CancellationTokenSource();
        //Only the newest version request fills in the screen.
        private int versionRequest;
        //Only the newest dependencies request is applied, an older one that
        //comes back later must not write over the selected version's dependencies.
        private int dependenciesRequest;
        //True while the window is working, so no other work starts at the same time.
        private bool isBusy;

        public FormulaPackagesWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // LoadSources selects the first source, which Search later reads from cbSource.
            LoadInstalled();
            LoadSources();
            txtSearch.Focus();
        }

        #region Installed

        /// <summary>
        /// Rebuilds the installed list from FormulaPackages each time, which is why install and
        /// uninstall call it afterwards. Sorting by IsDependency puts false before true, so top
        /// level packages come first, and ids within each group sort ignoring case, e.g.
        /// newtonsoft.Json comes before Polly.
        /// </summary>
        private void LoadInstalled()
        {
            //Top level packages first, then the dependencies.
            var packages = FormulaPackages.GetAll()
                .OrderBy(p => p.IsDependency)
                .ThenBy(p => p.Id, StringComparer.OrdinalIgnoreCase)
                .ToList();

            lstInstalled.ItemsSource = packages;
            // The count is left off the tab header when nothing is installed, e.g. three packages
            // give Installed (3).
            tabInstalled.Header = packages.Count == 0 ? "Installed" : string.Format("Installed ({0})", packages.Count);

            // The detail panel is reset so it never shows a package from the list that was just
            // replaced.
            ShowInstalledPackage(null);
        }

        private void lstInstalled_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ShowInstalledPackage(lstInstalled.SelectedItem as FormulaPackage);
        }

        /// <summary>
        /// Fills the detail panel for one installed package, or clears it on null. The uninstall
        /// button is enabled only while a package is shown.
        /// </summary>
        private void ShowInstalledPackage(FormulaPackage package)
        {
            lblInstalledName.Text = package == null ? "Select a package" : package.Id + " " + package.Version;
            btnUninstall.IsEnabled = package != null;

            if (package == null)
            {
                txtNamespaces.Text = string.Empty;
                return;
            }

            // GetNamespaces is only asked for downloaded packages; one that is recorded but not on
            // this PC yet gets a note instead.
            if (!package.IsDownloaded)
            {
                txtNamespaces.Text = "// This package is not on this PC yet, it is downloaded the next time EvlaVia starts.";
                return;
            }

            var namespaces = FormulaPackages.GetNamespaces(package);

            // Each namespace becomes a using line that can be copied into a formula, e.g. Foo.Bar
            // shows as using Foo.Bar;. The notes start with // so the box still reads as code.
            txtNamespaces.Text = namespaces.Count == 0
                ? "// This package has no public namespaces of its own."
                : string.Join(Environment.NewLine, namespaces.Select(p => "using " + p + ";"));
        }

        /// <summary>
        /// The checks run in order: a selection, not a dependency, the user's yes, then config mode
        /// and access, so no password is asked for a package that could not be removed anyway.
        /// </summary>
        private void btnUninstall_Click(object sender, RoutedEventArgs e)
        {
            var package = lstInstalled.SelectedItem as FormulaPackage;

            if (package == null)
            {
                EvlaViaMessageBox.Show("Select the package to uninstall.", "NuGet Packages", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            // Only top level packages can be uninstalled from here; a dependency is refused with
            // an explanation.
            if (package.IsDependency)
            {
                EvlaViaMessageBox.Show(
                    package.Id + " was installed because another package needs it. It goes when the packages that need it are uninstalled.",
                    "NuGet Packages", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            if (EvlaViaMessageBox.Show(
                "Uninstall " + package.Id + " " + package.Version + "?" + Environment.NewLine + Environment.NewLine +
                "The formulas are compiled together, so a formula that still uses this package stops all of them from running until it is fixed.",
                "Uninstall Package", MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes)
            {
                return;
            }

            // Because of short-circuiting, the access password is only asked for once the config
            // mode warning was accepted.
            if (!ConfirmConfigMode() || !ConfirmConfigurationAccess())
            {
                return;
            }

            try
            {
                FormulaPackages.Uninstall(package.Id);
            }
            catch (Exception ex)
            {
                // On failure the method returns before the formula update flag is set and before
                // the list is reloaded.
                LogHelper.LogMessage("Exception at FormulaPackagesWindow.btnUninstall_Click: " + Environment.NewLine + ex, "", "btnUninstall_Click");
                EvlaViaMessageBox.Show(package.Id + " could not be uninstalled: " + ex.Message, "NuGet Packages", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Set only after the uninstall succeeded, so a failed attempt does not flag the
            // formulas.
            Config.ApplicationInfo.IsFormulaUpdate = true;

            // The list is read again rather than edited in place, so if the uninstall also removed
            // dependencies they leave the list too.
            LoadInstalled();

            lblStatus.Text = package.Id + " uninstalled.";
        }

        #endregion

        #region Browse

        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Marked handled so Return does nothing else in the text box once the search
                // starts.
                e.Handled = true;
                Search();
            }
        }

        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            Search();
        }

        /// <summary>
        /// The source, term and prerelease choice are read before any await, so edits made while
        /// the search runs do not change it. RunAsync catches the work's errors, so none escape
        /// this async void method.
        /// </summary>
        private async void Search()
        {
            string source = cbSource.SelectedItem as string;
            string searchTerm = txtSearch.Text.Trim();
            bool includePrerelease = chkPrerelease.IsChecked == true;

            // If another search or an install is running, RunAsync returns at once and this search
            // is dropped without a message.
            await RunAsync("Searching " + source + " ...", async () =>
            {
                var results = await FormulaPackages.SearchAsync(source, searchTerm, includePrerelease, cancellation.Token);

                lstResults.ItemsSource = results;
                lblStatus.Text = results.Count == 1 ? "1 package found." : string.Format("{0} packages found.", results.Count);

                // Not awaited, so the busy state ends as soon as the results are listed while the
                // details arrive later.
                LoadDetails(source, results);
            });
        }

        /// <summary>
        /// Nothing awaits this async void method, so its errors are caught here. It works on the
        /// same result objects that lstResults shows.
        /// </summary>
        private async void LoadDetails(string source, List<FormulaPackageSearchResult> results)
        {
            try
            {
                await FormulaPackages.LoadDetailsAsync(source, results, cancellation.Token);
            }
            catch (OperationCanceledException)
            {
                //The window was closed, nothing is waiting on this any more.
            }
            catch (Exception ex)
            {
                //The results stay listed with no summary.
                LogHelper.LogMessage("Exception at FormulaPackagesWindow.LoadDetails: " + Environment.NewLine + ex, "", "LoadDetails");
            }
        }

        private async void cbVersions_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var result = lstResults.SelectedItem as FormulaPackageSearchResult;
            string version = cbVersions.SelectedItem as string;
            // Raised before any early return, so even a skipped selection makes every earlier
            // request stale. E.g. picking 2.0 then 3.0 gives requests 1 and 2; if the 2.0 answer
            // comes back last, 1 no longer equals 2 and it is dropped.
            int request = ++dependenciesRequest;

            //The first version of a freshly selected package fires here too, its
            //dependencies are already set, fetching the same thing again is waste.
            if (result == null || string.IsNullOrEmpty(version) || version == result.DependenciesVersion)
            {
                return;
            }

            try
            {
                // The source is read again here, so it is whatever cbSource shows now, not
                // necessarily the one searched.
                string dependencies = await FormulaPackages.GetDependenciesAsync(cbSource.SelectedItem as string, result.Id, version, cancellation.Token);

                // A null answer leaves the dependencies already stored on the result unchanged.
                if (request == dependenciesRequest && dependencies != null)
                {
                    result.SetDependencies(version, dependencies);
                }
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("Exception at FormulaPackagesWindow.cbVersions_SelectionChanged: " + Environment.NewLine + ex, "", "cbVersions_SelectionChanged");
            }
        }

        /// <summary>
        /// Only the hyperlink's NavigateUri is used; a sender that is not a Hyperlink or has no
        /// address does nothing.
        /// </summary>
        private void ProjectLink_Click(object sender, RoutedEventArgs e)
        {
            var link = sender as Hyperlink;
            var address = link?.NavigateUri;

            if (address == null)
            {
                return;
            }

            try
            {
                // UseShellExecute hands the address to the shell, so the system's default handler
                // opens it.
                Process.Start(new ProcessStartInfo(address.AbsoluteUri) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("Exception at FormulaPackagesWindow.ProjectLink_Click: " + Environment.NewLine + ex, "", "ProjectLink_Click");
                EvlaViaMessageBox.Show(address.AbsoluteUri + " could not be opened: " + ex.Message, "NuGet Packages", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Loads the version list for the newly selected result. A click on package B while A's
        /// versions are still loading gives B a higher versionRequest, so A's late answer fails the
        /// check and is dropped.
        /// </summary>
        private async void lstResults_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var result = lstResults.SelectedItem as FormulaPackageSearchResult;
            int request = ++versionRequest;

            //A second click before the first version list is back would otherwise
            //leave the first package's versions behind the second one's name.
            cbVersions.ItemsSource = null;
            lblSelectedPackage.Text = result == null ? "No package selected" : result.Id;

            if (result == null)
            {
                return;
            }

            // A package EvlaVia already ships still gets its versions listed; only the install is
            // refused later.
            if (result.IsProvidedByEvlaVia)
            {
                lblSelectedPackage.Text = result.Id + " (EvlaVia already ships it)";
            }

            try
            {
                var versions = await FormulaPackages.GetVersionsAsync(cbSource.SelectedItem as string, result.Id, chkPrerelease.IsChecked == true, cancellation.Token);

                if (request != versionRequest)
                {
                    return;
                }

                cbVersions.ItemsSource = versions;
                // The latest version is preselected when the list has it, otherwise the first
                // entry, and an empty list leaves nothing selected. Setting SelectedItem raises
                // cbVersions_SelectionChanged, which skips the fetch when that version's
                // dependencies are already stored.
                cbVersions.SelectedItem = versions.Contains(result.LatestVersion) ? result.LatestVersion : versions.FirstOrDefault();
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("Exception at FormulaPackagesWindow.lstResults_SelectionChanged: " + Environment.NewLine + ex, "", "lstResults_SelectionChanged");

                // When the lookup fails, the search result's latest version is offered alone so an
                // install is still possible, but only if no newer selection has taken over.
                if (request == versionRequest)
                {
                    cbVersions.ItemsSource = new List<string> { result.LatestVersion };
                    cbVersions.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Reads the package and version, checks them, refuses packages EvlaVia already ships, and
        /// asks for config mode and access before installing through RunAsync.
        /// </summary>
        private async void btnInstall_Click(object sender, RoutedEventArgs e)
        {
            var result = lstResults.SelectedItem as FormulaPackageSearchResult;
            string version = cbVersions.SelectedItem as string;

            if (result == null || string.IsNullOrEmpty(version))
            {
                EvlaViaMessageBox.Show("Select a package and a version to install.", "NuGet Packages", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            if (result.IsProvidedByEvlaVia)
            {
                EvlaViaMessageBox.Show("EvlaVia already ships " + result.Id + ", formulas can use it without installing it.", "NuGet Packages", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            if (!ConfirmConfigMode() || !ConfirmConfigurationAccess())
            {
                return;
            }

            // If InstallAsync throws, RunAsync shows the error, and the flag, the list reload and
            // the message below never run.
            await RunAsync("Installing " + result.Id + " " + version + " ...", async () =>
            {
                var namespaces = await FormulaPackages.InstallAsync(result.Id, version, cancellation.Token);

                Config.ApplicationInfo.IsFormulaUpdate = true;

                LoadInstalled();

                lblStatus.Text = result.Id + " " + version + " installed.";

                // At most ten namespaces are listed, with ... after them when there are more, e.g.
                // 14 namespaces show the first ten then ....
                EvlaViaMessageBox.Show(
                    result.Id + " " + version + " is installed." + Environment.NewLine + Environment.NewLine +
                    (namespaces.Count == 0
                        ? "It has no namespaces of its own."
                        : "To use it in a formula, open its namespace at the top of the formula, or in Global Usings:" + Environment.NewLine + Environment.NewLine +
                          string.Join(Environment.NewLine, namespaces.Take(10).Select(p => "using " + p + ";")) +
                          (namespaces.Count > 10 ? Environment.NewLine + "..." : string.Empty)),
                    "NuGet Packages", MessageBoxButton.OK, MessageBoxImage.Information);
            });
        }

        #endregion

        #region Sources

        /// <summary>
        /// cbSource gets every source from GetSources, but the text box leaves out the public
        /// nuget.org feed, so only the extra sources appear for editing.
        /// </summary>
        private void LoadSources()
        {
            var sources = FormulaPackages.GetSources();

            cbSource.ItemsSource = sources;
            cbSource.SelectedIndex = 0;

            txtSources.Text = string.Join(Environment.NewLine, sources.Where(p => p != "https://api.nuget.org/v3/index.json"));
        }

        private void btnSaveSources_Click(object sender, RoutedEventArgs e)
        {
            // One source per line; splitting on the line feed and trimming also removes the
            // carriage return of Windows line ends, and blank lines are skipped, so an empty box
            // gives an empty list.
            var sources = txtSources.Text.Split('\n').Select(p => p.Trim()).Where(p => p.Length > 0).ToList();
            // Every line is checked first, so nothing is saved if any one of them is rejected.
            var invalid = sources.Where(p => !IsValidSource(p)).ToList();

            if (invalid.Count > 0)
            {
                EvlaViaMessageBox.Show("These lines are neither a feed URL nor a folder that exists:" + Environment.NewLine + Environment.NewLine + string.Join(Environment.NewLine, invalid), "NuGet Packages", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            if (!ConfirmConfigMode() || !ConfirmConfigurationAccess())
            {
                return;
            }

            try
            {
                FormulaPackages.SaveSources(sources);
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("Exception at FormulaPackagesWindow.btnSaveSources_Click: " + Environment.NewLine + ex, "", "btnSaveSources_Click");
                EvlaViaMessageBox.Show("The package sources could not be saved.", "NuGet Packages", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // The sources are read back from FormulaPackages, so both the combo box and the text
            // box show what was stored.
            LoadSources();

            lblStatus.Text = "Package sources saved.";
        }

        /// <summary>
        /// Accepts an http or https feed URL, or a folder that exists.
        /// </summary>
        private static bool IsValidSource(string source)
        {
            // An http or https address passes here. A path such as C:\Packages parses as a file
            // URI, fails the scheme test and falls through to the folder check.
            if (Uri.TryCreate(source, UriKind.Absolute, out Uri uri))
            {
                if (uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeHttp)
                {
                    return true;
                }
            }

            try
            {
                // The catch turns any exception from the path check into not valid.
                return System.IO.Directory.Exists(source);
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Runs network work behind a busy display, and reports any error it raises.
        /// </summary>
        private async Task RunAsync(string status, Func<Task> work)
        {
            // A call made while busy returns without running the work and without a message, so a
            // second click on search or install does nothing.
            if (isBusy)
            {
                return;
            }

            // Set before the first await and cleared in finally, so the busy state ends whether
            // the work succeeds, fails or is cancelled.
            SetBusy(true, status);

            try
            {
                await work();
            }
            catch (OperationCanceledException)
            {
                //The window closed, nothing is waiting on this.
                lblStatus.Text = string.Empty;
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("Exception at FormulaPackagesWindow: " + Environment.NewLine + ex, "", "RunAsync");
                lblStatus.Text = string.Empty;
                // The inner message is added only when it differs from the outer one, so the same
                // text is not shown twice.
                EvlaViaMessageBox.Show(
                    ex.InnerException != null && ex.InnerException.Message != ex.Message ? ex.Message + Environment.NewLine + Environment.NewLine + ex.InnerException.Message : ex.Message,
                    "NuGet Packages", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                SetBusy(false, null);
            }
        }

        /// <summary>
        /// Disabling tabPackages blocks new clicks inside it during work. Passing null keeps the
        /// current status, which is how RunAsync keeps the result message the work wrote.
        /// </summary>
        private void SetBusy(bool busy, string status)
        {
            isBusy = busy;
            tabPackages.IsEnabled = !busy;
            progressBusy.Visibility = busy ? Visibility.Visible : Visibility.Collapsed;
            Mouse.OverrideCursor = busy ? Cursors.Wait : null;

            if (status != null)
            {
                lblStatus.Text = status;
            }
        }

        /// <summary>
        /// Returns true at once in PC mode; in any other mode the user must agree that the change
        /// reaches all PCs sharing that mode.
        /// </summary>
        private bool ConfirmConfigMode()
        {
            if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
            {
                return true;
            }

            return EvlaViaMessageBox.Show(
                "Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." + Environment.NewLine + Environment.NewLine +
                "Do you want to continue?", "Confirm Changes",
                MessageBoxButton.YesNo, MessageBoxImage.Information) == MessageBoxResult.Yes;
        }

        /// <summary>
        /// Without configuration access the password window decides, and its dialog result is
        /// returned.
        /// </summary>
        private bool ConfirmConfigurationAccess()
        {
            if (Config.IsConfigurationAccess)
            {
                return true;
            }

            var PasswordProtection = new PasswordProtectionWindow("CustomerCofig");
            return PasswordProtection.ShowDialog().Value;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Closing while busy needs a yes, otherwise the close is cancelled and the work goes on.
        /// Once closing proceeds, the token is cancelled so work that honours it stops, and the
        /// handlers catch the resulting OperationCanceledException quietly.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (isBusy && EvlaViaMessageBox.Show("A package is still being worked on. Do you want to stop it?", "NuGet Packages", MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes)
            {
                e.Cancel = true;
                return;
            }

            cancellation.Cancel();
            // Mouse.OverrideCursor is application wide, so it is reset here too in case a wait
            // cursor is still set from work in progress.
            Mouse.OverrideCursor = null;
        }

        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        #endregion
    }
}
