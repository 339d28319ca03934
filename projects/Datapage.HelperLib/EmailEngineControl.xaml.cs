/*
 * Edits an EmailEngine's SMTP settings through bindings on GridObj, checks the server, port and
 * address fields with one shared DialogButtonsStatusManager, and raises ConfigChanged on each
 * edit. Initialize must run first to set the data context and copy the stored password into the
 * password box, which is handled by hand rather than bound. AcceptChanges pushes pending field
 * values to the engine and copies back a non-empty password. IsAllValid reports the manager's
 * combined result.
 */
using System.Net.Mail;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    /// <summary>
    /// Interaction logic for EmailEngineControl.xaml
    /// </summary>
    public partial class EmailEngineControl : System.Windows.Controls.UserControl
    {
        DialogButtonsStatusManager _dialogButtonsStatusManager = new DialogButtonsStatusManager();

        public EmailEngineControl()
        {
            InitializeComponent();
            _dialogButtonsStatusManager.SetToBeValidatedTextBoxObjects(tbSMTPServer, tbEmailAddress, tbSMTPPort);
        }

        public void Initialize(EmailEngine engine)
        {
            // Setting the DataContext on GridObj is what lets the XAML bindings of the text boxes
            // and checkbox read and write this engine.
            GridObj.DataContext = engine;
            passwordBox.Password = engine.EmailPassword;
        }

        /// <summary>
        /// Makes sure text fields that haven't lost focus still
        /// update their values within the dataContext.
        /// </summary>
        public void AcceptChanges()
        {
            tbSMTPServer.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            tbSMTPPort.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            tbEmailAddress.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            cbIsEnableSSL.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            EmailEngine obj = GridObj.DataContext as EmailEngine;
            // An empty password box leaves the stored password unchanged, so clearing the box
            // cannot erase it.
            if (obj != null && passwordBox.Password != "")
            {
                obj.EmailPassword = passwordBox.Password;
            }
        }

        #region 'Change event' define
        public delegate void ConfigChangedEvent(object sender);
        public event ConfigChangedEvent ConfigChanged;
        #endregion
        #region 'Change event' executions

        private void tbSMTPServer_LostFocus(object sender, RoutedEventArgs e)
        {
            _dialogButtonsStatusManager.ValidateNotNullOrEmpty(sender as TextBox);
            RaiseConfigChangedEvent();
        }
        /// <summary>
        /// Each KeyDown handler reruns the lost-focus logic, so validation and ConfigChanged fire
        /// on every key press, not only when focus leaves.
        /// </summary>
        private void tbSMTPServer_KeyDown(object sender, KeyEventArgs e)
        {
            tbSMTPServer_LostFocus(sender, e);
        }

        private void tbSMTPPort_LostFocus(object sender, RoutedEventArgs e)
        {
            // The range passed is 0 to positive infinity, so there is no upper bound on the port.
            _dialogButtonsStatusManager.Validate(sender as TextBox, typeof(int), false, 0, double.PositiveInfinity);
            RaiseConfigChangedEvent();
        }
        private void tbSMTPPort_KeyDown(object sender, KeyEventArgs e)
        {
            tbSMTPPort_LostFocus(sender, e);
        }

        private void tbEmailAddress_LostFocus(object sender, RoutedEventArgs e)
        {
            _dialogButtonsStatusManager.ValidateEmail(sender as TextBox, false);
            RaiseConfigChangedEvent();
        }
        private void tbEmailAddress_KeyDown(object sender, KeyEventArgs e)
        {
            tbEmailAddress_LostFocus(sender, e);
        }

        private void cbIsEnableSSL_Click(object sender, RoutedEventArgs e)
        {
            RaiseConfigChangedEvent();
        }

        /// <summary>
        /// Password edits raise ConfigChanged but reach the engine only when AcceptChanges copies
        /// them.
        /// </summary>
        private void passwordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            RaiseConfigChangedEvent();
        }

        #endregion

        #region utilities
        public void RaiseConfigChangedEvent()
        {
            // With no subscribers the event is null and nothing is raised; each handler receives
            // this control as sender.
            if (ConfigChanged != null) ConfigChanged(this);
        }

        #endregion

        #region properties

        /// <summary>
        /// Gets Validate All
        /// </summary>
        /// <value><c>true</c> if Validate ALl; otherwise, <c>false</c>.</value>
        public bool IsAllValid
        {
            get
            {
                return _dialogButtonsStatusManager.IsAllValid;
            }
        }

        #endregion
    }
}
