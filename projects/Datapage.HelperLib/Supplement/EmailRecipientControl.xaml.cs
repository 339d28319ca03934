/*
 * Edits an EmailRecipient through data binding: Initialize sets the grid's DataContext and shows
 * or hides the two option boxes, the To box is checked by the DialogButtonsStatusManager on lost
 * focus and key presses, and each edit raises ConfigChanged. AcceptChanges writes the four text
 * boxes back to the recipient.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    /// <summary>
    /// Edits an EmailRecipient: the To list must hold valid addresses, the rest is free.
    /// </summary>
    public partial class EmailRecipientControl : UserControl
    {
        DialogButtonsStatusManager _dialogButtonsStatusManager = new DialogButtonsStatusManager();

        public EmailRecipientControl()
        {
            InitializeComponent();
            // Registers tbEmailTo as the one box the manager validates, so IsAllValid reflects
            // only the To list.
            _dialogButtonsStatusManager.SetToBeValidatedTextBoxObjects(tbEmailTo);
        }

        /// <param name="isShowAttachOptions">shows the report-attached and out-of-tolerance boxes.</param>
        /// <param name="bRequireOutOfTolInfo">ticks the out-of-tolerance box.</param>
        public void Initialize(EmailRecipient recipient, bool isShowAttachOptions, bool bRequireOutOfTolInfo)
        {
            // The flag only sets the option and never clears it; passing false keeps what the
            // recipient already has.
            if (bRequireOutOfTolInfo)
            {
                recipient.IsRequireOutOfTolInfo = true;
            }
            // The flag is set before binding so the checkbox shows it ticked.
            GridObj.DataContext = recipient;
            Visibility v = isShowAttachOptions ? Visibility.Visible : Visibility.Collapsed;
            cbIsRequireReportAttached.Visibility = v;
            cbIsRequireOutOfTolInfo.Visibility = v;
        }

        public void AcceptChanges()
        {
            foreach (TextBox tb in new TextBox[] { tbEmailTo, tbEmailCC, tbSubject, tbContentHeader })
            {
                // Each of these boxes needs a Text binding, or GetBindingExpression returns null
                // here.
                tb.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            }
        }

        public delegate void ConfigChangedEvent(object sender);
        public event ConfigChangedEvent ConfigChanged;

        private void tbEmailTo_LostFocus(object sender, RoutedEventArgs e)
        {
            _dialogButtonsStatusManager.ValidateEmail(sender as TextBox, false);
            RaiseConfigChangedEvent();
        }

        private void tbEmailTo_KeyDown(object sender, KeyEventArgs e)
        {
            // Validation runs on every key press, not only when focus leaves.
            tbEmailTo_LostFocus(sender, e);
        }

        private void Text_Changed(object sender, RoutedEventArgs e)
        {
            RaiseConfigChangedEvent();
        }

        public void RaiseConfigChangedEvent()
        {
            if (ConfigChanged != null) ConfigChanged(this);
        }

        public bool IsAllValid
        {
            get { return _dialogButtonsStatusManager.IsAllValid; }
        }
    }
}
