/*
 * Combines an email-engine control and a recipient control. Each control's ConfigChanged event
 * runs one shared handler, which enables OK only when both report IsAllValid. OK makes both
 * controls accept their changes before closing with DialogResult true.
 */
using System.Windows;
using System.Windows.Controls;


namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    /// <summary>
    /// Interaction logic for SendEmailConfigDialog.xaml
    /// </summary>
    public partial class SendEmailConfigDialog : Window
    {
        public SendEmailConfigDialog(EmailEngine engine, EmailRecipient recipient)
        {
            InitializeComponent();
            EmailEngineControlObj.Initialize(engine);
            EmailEngineControlObj.ConfigChanged += new EmailEngineControl.ConfigChangedEvent(UserControl_ConfigChanged);
            EmailRecipientControlObj.Initialize(recipient, false, false);
            EmailRecipientControlObj.ConfigChanged += new EmailRecipientControl.ConfigChangedEvent(UserControl_ConfigChanged);
        }

        void UserControl_ConfigChanged(object sender)
        {
            // Recomputed on every change from either control, so one invalid control keeps OK
            // disabled.
            this.btnOK.IsEnabled = this.EmailEngineControlObj.IsAllValid && this.EmailRecipientControlObj.IsAllValid;
        }
        private void OnOK_Click(object sender, RoutedEventArgs e)
        {
            EmailEngineControlObj.AcceptChanges();
            EmailRecipientControlObj.AcceptChanges();
            this.DialogResult = true;
        }
    }
}
