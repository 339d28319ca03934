using System;
using System.Drawing;
using System.Windows.Forms;

namespace SPF
{
    /// <summary>
    /// Modeless "please wait" window shown while a sub task runs on a worker thread. It shows the
    /// latest status message and keeps the first error the sub task reported, so that the caller
    /// can rethrow it on its own thread after closing the dialog.
    /// </summary>
    public class WaitDialog : Form
    {
        private readonly Label mlblMessage;
        private Exception mobjSubTaskException;

        public WaitDialog() : this(null, Resources.SPFMMSResources.WaitForSavingData) { }

        public WaitDialog(Control pobjParent, string pstrMessage)
        {
            mlblMessage = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = pstrMessage };
            Controls.Add(mlblMessage);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            Size = new Size(360, 120);
            StartPosition = pobjParent != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
            Text = pstrMessage;
        }

        /// <summary>The first error raised by the sub task, or null.</summary>
        public Exception SubTaskException
        {
            get { return mobjSubTaskException; }
        }

        public void SubTaskStatusChangedHandler(object sender, MessageEventArgs e)
        {
            SetMessage(e.Message);
        }

        public void SubTaskErrorRaisedHandler(object sender, ErrorEventArgs e)
        {
            if (mobjSubTaskException == null)
                mobjSubTaskException = e.Error;
        }

        private void SetMessage(string pstrMessage)
        {
            if (InvokeRequired && IsHandleCreated)
                BeginInvoke(new Action<string>(SetMessage), pstrMessage);
            else
                mlblMessage.Text = pstrMessage;
        }
    }
}
