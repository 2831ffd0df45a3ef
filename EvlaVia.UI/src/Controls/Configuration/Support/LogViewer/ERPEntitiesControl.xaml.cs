/*
 * Shows a ship request's ERP entity records as one tab per distinct entity name, with each tab
 * holding a grid whose columns come from that entity's serialized JSON. LoadERPEntities takes the
 * records either straight from the ship request (import transactions) or from LogViewerRepository
 * by ship request Id, then groups them by EntityName. Known entity names get numbered tab names
 * from GetTabOrders so that they sort in a fixed order. Under a Syteline license, GetTabHeaderName
 * swaps in friendlier header text. The tabs are then sorted by Name and bound to tabEntities, or a
 * message replaces the tab control when there are no records.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using EvlaVia.Common.Enums;
using static EvlaVia.Configuration.Config;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using System;
using System.Collections.Generic;
using System.Data.Entity.Infrastructure;
using System.Dynamic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using static System.Net.Mime.MediaTypeNames;

namespace EvlaVia.UI.Controls.Configuration.Support.LogViewer
{
    /// <summary>
    /// Interaction logic for ERPEntitiesControl.xaml
    /// </summary>
    public partial class ERPEntitiesControl : UserControl
    {
        /// <summary>
        /// Records from the latest LoadERPEntities call; each call replaces the list rather than
        /// adding to it.
        /// </summary>
        private List<ERPEntity> lstERPEntities = new List<ERPEntity>();
        public ERPEntitiesControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds every tab from scratch on each call, since tabEntities.ItemsSource is replaced
        /// with a new list; isImportTransaction picks the in-memory shipRequest.Entities over a
        /// database read.
        /// </summary>
        public void LoadERPEntities(ShipRequest shipRequest, bool isImportTransaction = false)
        {
            LogViewerRepository repo = new LogViewerRepository();
            if (isImportTransaction)
            {
                lstERPEntities = shipRequest.Entities;
            }
            else
            {
                lstERPEntities = repo.LoadERPEntities(shipRequest.Id);
            }
            if (lstERPEntities.Count == 0)
            {
                // With no records, only the message label shows, and the tab control is collapsed
                // so it takes no layout space.
                tabEntities.Visibility = System.Windows.Visibility.Collapsed;
                lblMessage.Visibility = System.Windows.Visibility.Visible;
                lblMessage.Content = "There are no ERP Entities.";
            }
            else
            {
                tabEntities.Visibility = System.Windows.Visibility.Visible;
                lblMessage.Visibility = System.Windows.Visibility.Hidden;

                // Distinct keeps the first-seen order of entity names, but that order is dropped
                // later because the tabs are sorted by Name.
                List<string> lstEntities = lstERPEntities.Select(p => p.EntityName).Distinct().ToList();
                var tabOrders = GetTabOrders();

                List<TabItem> lstTabs = new List<TabItem>();

                foreach (string entity in lstEntities)
                {
                    TabItem tabItem = new TabItem();
                    tabItem.Header = entity;
                    // Only the header text changes here; tabItem.Name below still uses the raw
                    // entity name, so the tab order does not depend on the license.
                    if (License.ERPName == EnumHelper.GetEnumDescription(ERPName.Syteline))
                    {
                        tabItem.Header = GetTabHeaderName(entity);
                    }
                    // Known names become "tab1" to "tab6" so the later OrderBy keeps the
                    // GetTabOrders sequence; for example PickTicket becomes tab1 and InvMaster
                    // becomes tab6.
                    if (tabOrders.FirstOrDefault(p => p.TabName == entity) != null)
                    {
                        tabItem.Name = "tab" + tabOrders.FirstOrDefault(p => p.TabName == entity).OrderNo.ToString();
                    }
                    else
                    {
                        // Unknown names sort by their own text among the "tab" names, so with
                        // entities Address, PickTicket and Vendor the order is Address, tab1,
                        // Vendor.
                        tabItem.Name = entity.Replace(" - ", "").Trim();
                    }

                    List<object> items = new List<object>();

                    foreach (var item in lstERPEntities.Where(p => p.EntityName == entity).ToList())
                    {
                        // A record whose JSON is only an empty object adds no row, so a tab whose
                        // records are all empty shows an empty grid.
                        if (item.EntitySerialized.Trim() != "{}")
                        {
                            // Parse the JSON string into a JObject
                            JObject jsonObject = Newtonsoft.Json.Linq.JObject.Parse(item.EntitySerialized);
                            // These three properties are removed before the row is built so the
                            // generated columns leave them out; each one is dropped only if it is
                            // present.
                            if (jsonObject.Property("TimeStamp") != null)
                            {
                                jsonObject.Property("TimeStamp").Remove();
                            }
                            if (jsonObject.Property("SysRevID") != null)
                            {
                                jsonObject.Property("SysRevID").Remove();
                            }
                            if (jsonObject.Property("UD_SysRevID") != null)
                            {
                                jsonObject.Property("UD_SysRevID").Remove();
                            }

                            // Deserialize the modified JObject to an object
                            items.Add(JsonConvert.DeserializeObject(jsonObject.ToString()));
                        }
                    }

                    // Each tab gets its own grid with columns generated from the parsed JSON rows,
                    // so the columns differ from one entity to the next.
                    DataGrid dg = new DataGrid()
                    {
                        RowHeaderWidth = 0,
                        BorderThickness = new Thickness(0, 1, 1, 1),
                        GridLinesVisibility = DataGridGridLinesVisibility.All,
                        HorizontalGridLinesBrush = new SolidColorBrush(Color.FromRgb(28, 121, 168)),
                        VerticalGridLinesBrush = new SolidColorBrush(Color.FromRgb(28, 121, 168)),
                        Foreground = new SolidColorBrush(Color.FromRgb(56, 46, 46)),
                        FontSize = 13.33,
                        SelectionMode = DataGridSelectionMode.Single,
                        SelectionUnit = DataGridSelectionUnit.FullRow,
                        MaxHeight = 485,
                        AutoGenerateColumns = true,
                        ItemsSource = items
                    };

                    tabItem.Content = dg;
                    lstTabs.Add(tabItem);
                }
                // Sorting by Name puts the numbered known tabs in their fixed order, and index 0
                // selects the first tab after that sort.
                tabEntities.ItemsSource = lstTabs.OrderBy(p => p.Name).ToList();
                tabEntities.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Maps five internal entity names to display headers; any other name is returned
        /// unchanged.
        /// </summary>
        private string GetTabHeaderName(string entityName)
        {
            string tabHeader = entityName;
            switch (entityName)
            {
                case "PickTicket":
                    tabHeader = "Pick Ticket";
                    break;
                case "OrderHeader":
                    tabHeader = "Order";
                    break;
                case "InvMaster":
                    tabHeader = "Inventory";
                    break;
                case "PickTicketDetail":
                    tabHeader = "Pick Ticket Line";
                    break;
                case "HeaderLine":
                    tabHeader = "Order Line";
                    break;
                default:
                    tabHeader = entityName;
                    break;
            }

            return tabHeader;
        }

        /// <summary>
        /// Builds a new list on every call; names are matched case-sensitively against EntityName,
        /// and OrderNo sets the position of those six entities.
        /// </summary>
        public List<TabOrder> GetTabOrders()
        {
            return new List<TabOrder>()
            {
                new TabOrder(){OrderNo=1, TabName="PickTicket"},
                new TabOrder(){OrderNo=2, TabName="PickTicketDetail"},
                new TabOrder(){OrderNo=3, TabName="OrderHeader"},
                new TabOrder(){OrderNo=4, TabName="HeaderLine"},
                new TabOrder(){OrderNo=5, TabName="Customer"},
                new TabOrder(){OrderNo=6, TabName="InvMaster"},
            };
        }

        private void lblMenu_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }
    }

    /// <summary>
    /// Pairs an entity name with its sort position among the ERP entity tabs.
    /// </summary>
    public class TabOrder
    {
        public int OrderNo { get; set; }
        public string TabName { get; set; }
    }
}
