/*
 * Holds the data, dependency and thread options for an import, with defaults set in the
 * constructor. setProperty copies the checkbox states into the public properties and updates the
 * thread count from the text box when that text is valid.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace HXEToolBox.DDEXSupport.CommandWindows
{
    public partial class DataImportOptionPage : Page
    {
        public DataImportOptionPage()
        {
            InitializeComponent();
            includingData = true;
            includingDepen = true;
            parallelThreadNum = 1;
        }

        public bool includingData
        {
            get;
            set;
        }

        public bool includingDepen
        {
            get;
            set;
        }

        public int parallelThreadNum
        {
            get;
            set;
        }

        private void setProperty(object sender, RoutedEventArgs e)
        {
            if (checkBoxIncludingData.IsChecked == true)
            {
                includingData = true;
            }
            else
            {
                includingData = false;
            }

            if (checkBoxIncludingDepen.IsChecked == true)
            {
                includingDepen = true;
            }
            else
            {
                includingDepen = false;
            }

            // Only a parsed value above 0 replaces the count. Input such as 0, -2 or abc keeps the
            // previous value, which is 1 at first.
            int threadNum;
            if (int.TryParse(textBoxThreadNum.Text.Trim(), out threadNum) && threadNum > 0)
            {
                parallelThreadNum = threadNum;
            }
        }
    }
}
