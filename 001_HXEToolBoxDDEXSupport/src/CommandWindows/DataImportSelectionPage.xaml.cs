/*
 * Exposes the ImportTable the user picks from a list. The caller supplies the list through
 * updateTableList, and setProperty stores the current selection.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace HXEToolBox.DDEXSupport.CommandWindows
{
    public partial class DataImportSelectionPage : Page
    {
        public ImportTable selectedTable
        {
            get;
            set;
        }

        public DataImportSelectionPage()
        {
            InitializeComponent();
            selectedTable = null;
        }

        public void updateTableList(List<ImportTable> tableList)
        {
            listView.ItemsSource = tableList;
        }

        private void setProperty(object sender, RoutedEventArgs e)
        {
            // With nothing selected, SelectedItem is null and the cast yields null.
            selectedTable = (ImportTable)listView.SelectedItem;
        }
    }
}
