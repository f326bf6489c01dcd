/*
 * Shows a query result in a tool window. FillContents puts the command text in the header box,
 * binds the DataTable to table_Grid through its data view and shows a row count. It also keeps the
 * reader so that more rows can be fetched later. Scrolling past 80 percent of the loaded items
 * reads another batch from that reader into the same DataTable. Size changes recompute the widths
 * and heights of the header, the count and the grid, and CloseReader ends the reader.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;

namespace hdbEditorToolbar.GUI
{
    /// <summary>
    /// Interaction logic for HdbsqlResultWindowControl.
    /// </summary>
    public partial class HdbsqlResultWindowControl
    {

        private IDataReader Reader;
        private DataTable ResultSource;
        /// <summary>
        /// Half of this value is the batch size read on each scroll fetch, which gives 500 rows.
        /// </summary>
        private static int ItemMaxCount = 1000;

        public HdbsqlResultWindowControl()
        {
            this.InitializeComponent();
        }

        internal void CloseReader()
        {
            try
            {
                // Errors from closing are ignored, including the one raised when no reader was
                // ever set.
                Reader.Close();
            }
            catch { }
        }


        internal void FillContents(string command, DataTable result, IDataReader reader, string ExtraInfo = "")
        {
            Reader = reader;
            ResultSource = result;
            RichTextBox richTextBox = (FindName("header") as RichTextBox);
            // These sizes use the current ActualWidth and ActualHeight, which are zero before
            // layout; ResizeControls sets them again on the next size change.
            richTextBox.Width = ActualWidth * 0.6;
            richTextBox.MaxHeight = ActualHeight / 8;
            richTextBox.Document.Blocks.Clear();
            richTextBox.Document.Blocks.Add(new Paragraph(new Run(command)));

            TextBlock rows = (FindName("rows") as TextBlock);
            rows.Width = richTextBox.Width / 3;

            rows.Text = result.Rows.Count.ToString() + " Rows read";
            (FindName("table_Grid") as DataGrid).ItemsSource = result.AsDataView();
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
            ResizeControls(sizeInfo.NewSize);
        }

        private void ResizeControls(Size newSize = default(Size))
        {
            StackPanel cont = (FindName("content") as StackPanel);
            double width = cont.ActualWidth;
            double height = this.ActualHeight;
            // Without a new size, the content panel's current width is used.
            if (newSize != default(Size)) width = newSize.Width;
            DataGrid grid = (FindName("table_Grid") as DataGrid);
            // The grid gets the height left below the content panel, less a 40-unit margin and
            // clamped at zero. For example, a height of 600 and a panel of 200 give 360.
            double maxHeight = height - cont.ActualHeight - 40;
            grid.MaxHeight = maxHeight > 0 ? maxHeight : 0;
            grid.Width = width - 40 > 0 ? width - 40 : 0;

            RichTextBox richTextBox = (FindName("header") as RichTextBox);
            richTextBox.Width = width * 0.6;
            richTextBox.MaxHeight = height / 8;

            (FindName("rows") as TextBlock).Width = richTextBox.Width / 3;
        }

        private void table_Grid_Scroll(object sender, ScrollEventArgs e)
        {
            // With 1000 items, any scroll offset above 800 triggers a fetch, and every scroll
            // event beyond that point reads another batch.
            if ((int)e.NewValue > (sender as DataGrid).Items.Count * 0.8)
            {
                // read 500 rows
                int i = ItemMaxCount / 2;
                List<string> list;
                List<string[]> data;
                // Rows are appended only when ReadFromReader returns true, but the count text is
                // refreshed either way.
                if (DataTableHelper.ReadFromReader(Reader, out list, out data, i))
                {
                    foreach (string[] values in data)
                    {
                        ResultSource.Rows.Add(values);
                    }
                }
                (FindName("rows") as TextBlock).Text = ResultSource.Rows.Count.ToString() + " Rows read";
            }
        }

        private void MyToolWindow_Unloaded(object sender, RoutedEventArgs e)
        {
            // The connection may already have been closed by an error.
        }

    }
}
