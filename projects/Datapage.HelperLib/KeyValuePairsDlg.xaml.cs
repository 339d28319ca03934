/*
 * Shows the entries of a dictionary as a list in a WPF window, which closes when its button is
 * pressed.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Collections;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    /// <summary>
    /// Dialog listing key/value pairs
    /// </summary>
    public partial class KeyValuePairsDlg : Window
    {

        public KeyValuePairsDlg(IDictionary datasource)
        {
            InitializeComponent();
            try
            {
                lstKeyValues.ItemsSource = datasource;
            }
            catch (Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window opened with ShowDialog and makes that call
            // return true.
            DialogResult = true;
        }
    }
}
