/*
 * Dialog that hosts an EmailRecipientControl for one recipient and enables the OK button only
 * while the control reports all entries valid. Pressing OK commits the edits and closes the dialog
 * with a true DialogResult.
 */
using System.Windows;
using System.Windows.Controls;


namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    /// <summary>
    /// Interaction logic for EmailRecipientDialog.xaml
    /// </summary>
    /// <referencePath>windowsbase.dll</referencePath>
    ///     <referenceAssemblyPath>HelperLib</referenceAssemblyPath>
    public partial class EmailRecipientDialog : Window
    {
        public EmailRecipientDialog(EmailRecipient recipient, bool bRequireOutOfTolInfo)
        {
            InitializeComponent();
            EmailRecipientControlObj.Initialize(recipient, true, bRequireOutOfTolInfo);
            // The handler is attached after Initialize, so a ConfigChanged raised during
            // Initialize does not reach it, and btnOK keeps its XAML state until the first change.
            EmailRecipientControlObj.ConfigChanged += new EmailRecipientControl.ConfigChangedEvent(EmailRecipientControlObj_ConfigChanged);
        }

        void EmailRecipientControlObj_ConfigChanged(object sender)
        {
            btnOK.IsEnabled = EmailRecipientControlObj.IsAllValid;
        }

        private void OnOK_Click(object sender, RoutedEventArgs e)
        {
            // AcceptChanges runs before DialogResult is set, because setting DialogResult closes
            // the window.
            EmailRecipientControlObj.AcceptChanges();
            DialogResult = true;
        }
    }
}
