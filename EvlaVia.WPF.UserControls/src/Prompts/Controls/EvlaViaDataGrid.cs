/*
 * Defines a data grid with a fixed look. Columns are not generated from the items, rows cannot be
 * resized or added, the vertical scrollbar always shows, and row and column lines share one
 * colour. Row, row-header and cell styles come from resources named dgRow, dgRowHeader and dgCell.
 * Two helpers build text columns bound to a property path. The column is returned without being
 * added to Columns, so the caller adds it.
 */
using System.Windows;
using System.Windows.Controls;

namespace EvlaVia.WPF.UserControls.Prompts.Controls
{
    public class EvlaViaDataGrid : DataGrid
    {
        public EvlaViaDataGrid()
        {
            // Because columns are not generated, the grid shows no data until columns are added,
            // for example ones built by CreateTextColumn or CreateEditableColumn.
            this.AutoGenerateColumns = false;
            this.RowHeaderWidth = 0; // Sets row width of header to 0
            this.CanUserResizeRows = false; // Disables row resizing
            this.VerticalScrollBarVisibility = ScrollBarVisibility.Visible; // Makes vertical scrollbar show
            this.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden; // Disables horizontal scrollbar
            this.BorderThickness = new Thickness(0, 1, 1, 1); // Sets table border thickness
            this.HorizontalGridLinesBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(28, 121, 168)); // Sets line's color for table's rows
            this.VerticalGridLinesBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(28, 121, 168)); // Sets line's color for table's columns
            this.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(56, 46, 46)); // Sets text color on table's rows
            this.FontSize = 13.33; // Sets text size on table's rows
            this.CanUserAddRows = false; // Disables new row appearance when clicking on last row
            // Styles are applied from the constructor, before the grid has a parent. FindResource
            // can therefore only reach the grid's own resources, application resources or theme
            // resources. It throws if dgRow, dgRowHeader or dgCell is not found there.
            this.ApplyStyles();
        }

        private void ApplyStyles()
        {
            var rowStyle = (Style)this.FindResource("dgRow");
            this.RowStyle = rowStyle;
            var rowHeaderStyle = (Style)this.FindResource("dgRowHeader");
            this.RowHeaderStyle = rowHeaderStyle;
            var cellStyle = (Style)this.FindResource("dgCell");
            this.CellStyle = cellStyle;
        }

        /// <summary>
        /// This method creates a Text column inside the DataGrid class.
        /// The created column is returned.
        /// </summary>
        /// <param name="header">The text for the column's header.</param>
        /// <param name="bindingPath">The binding path from where the data in needs to be bound for the current column.</param>
        /// <param name="isReadOnly">Determines wether the column is readonly or not.</param>
        public DataGridTextColumn CreateTextColumn(string header, string bindingPath, bool isReadOnly)
        {
            // Unlike CreateEditableColumn, the binding keeps its default update trigger. Passing
            // isReadOnly true blocks editing of this column alone.
            return new DataGridTextColumn()
            {
                Header = header,
                Binding = new System.Windows.Data.Binding(bindingPath),
                IsReadOnly = isReadOnly
            };
        }

        /// <summary>
        /// This method creates an editable text column inside the DataGrid class.
        /// The created column is returned.
        /// </summary>
        /// <param name="header">The text for the column's header.</param>
        /// <param name="bindingPath">The binding path from where the data in needs to be bound for the current column.</param>
        public DataGridTextColumn CreateEditableColumn(string header, string bindingPath)
        {
            // PropertyChanged pushes each keystroke to the bound property instead of waiting for
            // the edit to end. IsReadOnly is left at its default, so the column becomes read-only
            // only when the whole grid is.
            return new DataGridTextColumn()
            {
                Header = header,
                Binding = new System.Windows.Data.Binding(bindingPath)
                {
                    UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged
                }
            };
        }
    }
}
