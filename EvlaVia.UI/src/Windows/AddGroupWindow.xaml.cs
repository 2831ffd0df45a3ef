using System.Linq;
using System.Windows;
using EvlaVia.Common.Models.Licensing;
using EvlaVia.Configuration;

namespace EvlaVia.UI.Windows
{
    /// <summary>
    /// Adds a configuration group (id 0) or renames one, in the licence's list of groups that the configuration page shows.
    /// </summary>
    public partial class AddGroupWindow : Window
    {
        private readonly CustomerGroupModel group;

        public AddGroupWindow(int groupId)
        {
            InitializeComponent();
            group = Config.License.CustomerGroups.FirstOrDefault(p => p.Id == groupId && groupId != 0);
            txtGroupName.Text = group?.GroupName ?? string.Empty;
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            string name = txtGroupName.Text.Trim();
            if (group != null)
                group.GroupName = name;
            else
                Config.License.CustomerGroups.Add(new CustomerGroupModel { GroupName = name });
            DialogResult = true;
        }
    }
}
