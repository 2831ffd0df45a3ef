/*
 * Opens the workstation window that matches the ERP named in the loaded license, and runs
 * ERP-specific start-up work for the two ERPs that have any. Each method compares
 * Config.License.ERPName against enum-derived strings in a fixed order and acts only on the first
 * match. A name that matches none of them does nothing and raises no error. Config.License must
 * therefore be filled in, as license activation does, before any of these methods is called.
 */
using EvlaVia.Common;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Brironix.Library;
using EvlaVia.Prinetra.Library;
using EvlaVia.Syspro.Library;
using EvlaVia.UI.Windows.Workstation;

namespace EvlaVia.UI.AppCode.Managers
{
    /// <summary>
    /// Holds no state apart from the two ERP managers it creates once per instance, and only
    /// Startup uses them.
    /// </summary>
    public class ERPManager
    {
        SysproManager sysproManager = new SysproManager();
        PrinetraManager prinetraManager = new PrinetraManager();
        /// <summary>
        /// Opens the chosen window modelessly with Show, so the call returns at once and the caller
        /// keeps running while the window is open.
        /// </summary>
        public void ShowWorkstationScreen()
        {
            // Some branches compare against the enum member name (ToString) and others against its
            // description attribute, so the license string must match whichever form its branch
            // uses, exactly and case-sensitively.
            if (Config.License.ERPName == ERPName.SYSPRO.ToString())
            {
                SysproWorkstationWindow sysproWorkstationWindow = new SysproWorkstationWindow();
                sysproWorkstationWindow.Show();
            }
            else if (Config.License.ERPName == EnumHelper.GetEnumDescription(ERPName.Prinetra))
            {
                // A Prinetra license opens the P21 workstation window.
                P21WorkstationWindow prinetraWorkstationWindow = new P21WorkstationWindow();
                prinetraWorkstationWindow.Show();
            }
            else if (Config.License.ERPName == EnumHelper.GetEnumDescription(ERPName.P21Cloud))
            {
                P21CloudWorkstationWindow prinetraWorkstationWindow = new P21CloudWorkstationWindow();
                prinetraWorkstationWindow.Show();
            }
            else if (Config.License.ERPName == ERPName.Syteline.ToString())
            {
                SytelineWorkstationWindow sytelineWorkstationWindow = new SytelineWorkstationWindow();
                sytelineWorkstationWindow.Show();
            }
            else if (Config.License.ERPName == ERPName.Acclaim.ToString())
            {
                AcclaimWorkstationWindow acclaimWorkstationWindow = new AcclaimWorkstationWindow();
                acclaimWorkstationWindow.Show();
            }
            else if (Config.License.ERPName == EnumHelper.GetEnumDescription(ERPName.BrironixE9))
            {
                // Brironix E9 has two windows. The web-service window is used only when
                // IntegrationMode equals the WebService member name, and any other value,
                // including empty, gets the default window.
                if (Config.License.IntegrationMode == BrironixIntegrationMode.WebService.ToString())
				{
                    BrironixWebServiceWorkstationWindow brironixWebServiceWorkstationWindow = new BrironixWebServiceWorkstationWindow();
                    brironixWebServiceWorkstationWindow.Show();
                }
				else
				{
                    BrironixWorkstationWindow brironixWorkstationWindow = new BrironixWorkstationWindow();
                    brironixWorkstationWindow.Show();
                }
            }

            else if (Config.License.ERPName == EnumHelper.GetEnumDescription(ERPName.SytelineCloud))
            {
                // SytelineCloud reuses the same window as on-premise Syteline.
                SytelineWorkstationWindow sytelineWorkstationWindow = new SytelineWorkstationWindow();
                sytelineWorkstationWindow.Show();
            }
            else if (Config.License.ERPName == ERPName.Generic.ToString())
            {
                GenericWorkstationWindow genericWorkstationWindow = new GenericWorkstationWindow();
                genericWorkstationWindow.Show();
            }

        }
        /// <summary>
        /// Uses the same ERP selection as ShowWorkstationScreen. SYSPRO, Prinetra, Syteline,
        /// Acclaim and Generic open modally with ShowDialog and block until closed. P21Cloud, both
        /// Brironix windows and SytelineCloud are opened with Show, so for them the call returns
        /// immediately.
        /// </summary>
        public void ShowWorkstationScreenDialog()
        {
            if (Config.License.ERPName == ERPName.SYSPRO.ToString())
            {
                SysproWorkstationWindow sysproWorkstationWindow = new SysproWorkstationWindow();
                sysproWorkstationWindow.ShowDialog();
            }
            else if (Config.License.ERPName == EnumHelper.GetEnumDescription(ERPName.Prinetra))
            {
                P21WorkstationWindow prinetraWorkstationWindow = new P21WorkstationWindow();
                prinetraWorkstationWindow.ShowDialog();
            }
            else if (Config.License.ERPName == EnumHelper.GetEnumDescription(ERPName.P21Cloud))
            {
                P21CloudWorkstationWindow prinetraWorkstationWindow = new P21CloudWorkstationWindow();
                prinetraWorkstationWindow.Show();
            }
            else if (Config.License.ERPName == ERPName.Syteline.ToString())
            {
                SytelineWorkstationWindow sytelineWorkstationWindow = new SytelineWorkstationWindow();
                sytelineWorkstationWindow.ShowDialog();
            }
            else if (Config.License.ERPName == ERPName.Acclaim.ToString())
            {
                AcclaimWorkstationWindow acclaimWorkstationWindow = new AcclaimWorkstationWindow();
                acclaimWorkstationWindow.ShowDialog();
            }
            else if (Config.License.ERPName == EnumHelper.GetEnumDescription(ERPName.BrironixE9))
            {
                if (Config.License.IntegrationMode == BrironixIntegrationMode.WebService.ToString())
                {
                    BrironixWebServiceWorkstationWindow brironixWebServiceWorkstationWindow = new BrironixWebServiceWorkstationWindow();
                    brironixWebServiceWorkstationWindow.Show();
                }
                else
                {
                    BrironixWorkstationWindow brironixWorkstationWindow = new BrironixWorkstationWindow();
                    brironixWorkstationWindow.Show();
                }
            }

            else if (Config.License.ERPName == EnumHelper.GetEnumDescription(ERPName.SytelineCloud))
            {
                SytelineWorkstationWindow sytelineWorkstationWindow = new SytelineWorkstationWindow();
                sytelineWorkstationWindow.Show();
            }
            else if (Config.License.ERPName == ERPName.Generic.ToString())
            {
                GenericWorkstationWindow genericWorkstationWindow = new GenericWorkstationWindow();
                genericWorkstationWindow.ShowDialog();
            }

        }

        /// <summary>
        /// Runs one-time ERP preparation: SYSPRO warms up its manager and Prinetra starts its
        /// manager. The two checks are independent ifs, and every other ERP has nothing to do here.
        /// </summary>
        public void Startup()
        {
            if (Config.License.ERPName == ERPName.SYSPRO.ToString())
            {
                sysproManager.Warmup();
            }
            if (Config.License.ERPName == EnumHelper.GetEnumDescription(ERPName.Prinetra))
            {
                prinetraManager.Startup();
            }
        }
    }

}
