/*
 * A modal window that asks for one line of text under a prompt, with OK and Cancel setting
 * DialogResult to true or false. Each text change raises PropertyChanged for IsOKEnabled, so
 * anything bound to it re-reads it. Reading IsOKEnabled clears the message, rejects empty text,
 * then runs the subscribed validators on the text and Data and shows the message a failing
 * validator leaves. PositiveNumerical_Validating is a ready-made validator that can be subscribed
 * to CheckInputWithSameNameEvent.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;


namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    /// <summary>
    /// Interaction logic for InputDialog.xaml
    /// </summary>
    public partial class InputDialog : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// A validator returns false to reject the input and may put the reason in the Message
        /// field of the args.
        /// </summary>
        public delegate bool CheckInputWithSameName(object sender, InputBoxValidatingArgs e);
        private object _data;
        /// <summary>
        /// Holds every validator subscribed through CheckInputWithSameNameEvent as one combined
        /// delegate.
        /// </summary>
        private CheckInputWithSameName ev;
        public InputDialog()
        {
            this.InitializeComponent();
            txtInput.Focus();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        /// <summary>
        /// The tips before getting inputs
        /// </summary>
        public string Prompt
        {
            get
            {
                return lblPrompt.Text;
            }

            set
            {
                lblPrompt.Text = value;
            }
        }

        /// <summary>
        /// The content of the Input item
        /// </summary>
        public string Text
        {
            get
            {
                return txtInput.Text;
            }
            set
            {
                txtInput.Text = value;
            }
        }

        /// <summary>
        /// A custom object
        /// </summary>
        public object Data
        {
            get { return _data; }
            set { _data = value; }
        }

        public event CheckInputWithSameName CheckInputWithSameNameEvent
        {
            add
            {
                // Handlers combine in subscription order; when the combined delegate is invoked,
                // only the last handler's return value reaches IsOKEnabled.
                ev = ev + value;
            }
            remove
            {
                ev = ev - value;
            }
        }

        private void txtInput_TextChanged(object sender, TextChangedEventArgs e)
        {
            SendPropertyChanged("IsOKEnabled");
        }

        public bool IsOKEnabled
        {
            get
            {
                // Cleared first so a message from an earlier failed check does not stay once the
                // text is empty or valid.
                txtMessage.Text = string.Empty;
                // Empty text disables OK without calling any validator and without showing a
                // message.
                if (string.IsNullOrEmpty(Text))
                    return false;
                if (ev != null)
                {
                    InputBoxValidatingArgs ee = new InputBoxValidatingArgs();
                    ee.Text = Text;
                    ee.Data = Data;
                    if (!ev(this, ee))
                    {
                        txtMessage.Text = ee.Message;
                        return false;
                    }
                }
                return true;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        void SendPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Text of only spaces, such as "  ", trims to length 0 and gets the cannot-be-empty
        /// message; IsOKEnabled lets it through because it is not empty.
        /// </summary>
        public static bool PositiveNumerical_Validating(object sender, InputBoxValidatingArgs e)
        {
            if (e.Text.Trim().Length == 0)
            {
                e.Cancel = true;
                e.Message = DPApplication.GetAppResource("strCannotbeEmpty");
                return false;
            }
            if (!StringToPosIntValidationRule.isPosNum(e.Text))
            {
                e.Cancel = true;
                e.Message = DPApplication.GetAppResource("strPositiveNum");
                return false;
            }
            return true;
        }
    }

    public class InputBoxValidatingArgs : System.EventArgs
    {
        /// <summary>
        /// Copied from the dialog's Data so a validator can check the text against that object.
        /// </summary>
        public object Data;
        public string Text;
        public string Message;
        public bool Cancel;
    }
}
