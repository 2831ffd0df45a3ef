/*
 * Shows a dialog that moves one class into a folder. The constructor stores the class id, shows
 * the class name and builds a folder tree from every folder the repository returns, nesting each
 * folder under its parent by ParentId beneath a Root node. Each node keeps its folder id as text
 * in Uid. On submit that id is parsed back, the class is reloaded by its id, and Folder_Id is set
 * and saved. The dialog result tells the caller whether submit or cancel closed the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Collections.Generic;
using System.Linq;

using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using EvlaVia.WPF.UserControls.Prompts;
using EvlaVia.Configuration.Repository;



namespace EvlaVia.UI.Controls.Configuration.ERP
{
    /// <summary>
    /// Interaction logic for MoveClassWindow.xaml
    /// </summary>
    public partial class MoveClassWindow : Window
    {
        #region Private Member Variables.

        /// <summary>
        /// Primary key of the class being moved, set once in the constructor and read again only
        /// when submit reloads the class.
        /// </summary>
        long classId;

        #endregion

        #region Constructors.

        public MoveClassWindow(long _classId, string _className)
        {
            InitializeComponent();

            classId = _classId;
            lblClassName.Content = _className;

            PopulateFolders();
        }

        #endregion

        #region Private functions

        private void PopulateFolders()
        {
            FolderRepository folderRepository = new FolderRepository();
            List<Folder> folders = folderRepository.GetAll();

            // Folders with ParentId 0 hang directly under Root. The Root node's Uid is also "0",
            // so choosing Root moves the class to folder id 0.
            List<Folder> rootLevelFolders = folders.Where(p => p.ParentId == 0).ToList();

            TreeViewItem root = new TreeViewItem { Header = "Root", Uid = "0", IsExpanded = true };
            tvFolders.Items.Add(root);

            foreach (Folder folder in rootLevelFolders)
            {
                TreeViewItem item = CreateTreeViewItem(folder.Name, folder.Id.ToString(), FormulaDocumentType.Folder.ToString());
                root.Items.Add(item);

                AddChildItems(folder, item, folders);
            }
        }

        /// <summary>
        /// Depth-first recursion: each call scans the whole list for direct children of
        /// parentFolder, adds them and then descends into each one. A folder whose ParentId is
        /// neither 0 nor the id of a loaded folder never reaches the tree.
        /// </summary>
        private void AddChildItems(Folder parentFolder, TreeViewItem parentTreeItem, List<Folder> folders)
        {
            foreach (Folder folder in folders.FindAll(f => f.ParentId == parentFolder.Id))
            {
                TreeViewItem item = CreateTreeViewItem(folder.Name, folder.Id.ToString(), FormulaDocumentType.Folder.ToString());
                parentTreeItem.Items.Add(item);

                AddChildItems(folder, item, folders);
            }
        }

        /// <summary>
        /// The header is a 12 by 12 icon followed by the text. The icon file is chosen by the type
        /// name, the id goes into Uid for submit to read back, and the type goes into Tag.
        /// </summary>
        private TreeViewItem CreateTreeViewItem(string headerText, string id, string type)
        {
            TreeViewItem node = new TreeViewItem();

            StackPanel nodehHaderPanel = new StackPanel();
            nodehHaderPanel.Orientation = Orientation.Horizontal;

            TextBlock tbHeader = new TextBlock();
            tbHeader.Text = headerText;

            Image img = new Image
            {
                Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/FormulaEditor/" + type + ".png"))
            };
            img.Width = 12;
            img.Height = 12;
            img.Margin = new Thickness(0, 0, 5, 0);

            nodehHaderPanel.Children.Add(img);
            nodehHaderPanel.Children.Add(tbHeader);

            node.Header = nodehHaderPanel;
            node.ToolTip = headerText;
            node.Uid = id;
            node.Tag = type;
            node.IsExpanded = true;

            return node;
        }

        #endregion

        #region Event Handlers

        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void Window_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Point p = e.GetPosition(null);

            // GetPosition(null) measures from the window content. A left press inside either
            // vertical band or the horizontal band starts a drag, so a press at X = 10 moves the
            // window and one at X = 500, Y = 300 does not.
            if ((p.X >= 0 && p.X <= 15) || (p.X >= 1165 && p.X <= 1183) || (p.Y >= 840 && p.Y <= 856))
            {
                DragMove();
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void btnSubmit_Click(object sender, RoutedEventArgs e)
        {
            if (tvFolders.SelectedItem == null)
            {
                EvlaViaMessageBox.Show("Please select any folder.", "Select folder", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Uid holds the folder id as text, and the Root node gives 0.
            int folderId = Convert.ToInt32((tvFolders.SelectedItem as TreeViewItem).Uid);

            EvlaViaClassRepository repository = new EvlaViaClassRepository();
            EvlaViaClass class_ = repository.GetByPK(classId);
            // If no class is found, nothing is saved, but the dialog still closes with a true
            // result.
            if (class_ != null)
            {
                class_.Folder_Id = folderId;
                repository.Update(class_);
            }

            DialogResult = true;
            Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        #endregion
    }
}
