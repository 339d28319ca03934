/*
 * A modal logon dialog. It fills in the user name, password, server host and site from the
 * constructor arguments, and on OK builds a connection with a single server entry and logs in.
 * Only a successful login stores the session and closes the dialog with OK, after which callers
 * read SPFSession and ClientHostName.
 */
using System;
using System.Windows.Forms;
using SPF.Client.Administration;

public partial class SPFLogin : Form
{
    /// <summary>
    /// Stays null until a login succeeds, so a caller should check DialogResult before using it.
    /// </summary>
    private SPFSession mobjSPFSession = null;
    private String mstrClientHostName = String.Empty;
    /// <summary>
    /// Passed to the connection as CalledFrom. It stays empty when the constructor argument is null
    /// or empty.
    /// </summary>
    private String mstrCalledFrom = String.Empty;

    public SPFLogin(String pstrUserName, String pstrPassword, String pstrServerHost, String pstrSiteName, String pstrCalledFrom)
    {
        InitializeComponent();
        Cannoli.Colors.ApplyTheme(this);

        // Only non-empty arguments overwrite the designer's default text.
        if (!String.IsNullOrEmpty(pstrUserName))
        {
            txtBoxUserName.Text = pstrUserName;
        }
        if (!String.IsNullOrEmpty(pstrPassword))
        {
            txtBoxPassword.Text = pstrPassword;
        }
        if (!String.IsNullOrEmpty(pstrServerHost))
        {
            txtBoxServerHost.Text = pstrServerHost;
        }
        if (!String.IsNullOrEmpty(pstrSiteName))
        {
            txtSiteName.Text = pstrSiteName;
        }
        if (!String.IsNullOrEmpty(pstrCalledFrom))
            mstrCalledFrom = pstrCalledFrom;
    }

    /// <summary>
    /// These properties return trimmed text, but the login reads the raw Text, so the values differ
    /// when the input has surrounding spaces.
    /// </summary>
    public String UserName
    {
        get { return txtBoxUserName.Text.Trim(); }
    }
    public String Password
    {
        get { return txtBoxPassword.Text.Trim(); }
    }
    public String Host
    {
        get { return txtBoxServerHost.Text.Trim(); }
    }
    public String WebDir
    {
        get { return txtSiteName.Text.Trim(); }
    }
    public String ClientHostName
    {
        get { return this.mstrClientHostName; }
    }
    public SPFSession SPFSession
    {
        get { return this.mobjSPFSession; }
    }

    /// <summary>
    /// btnLogIn has no DialogResult of its own: under Mono it would end the dialog even when a
    /// failure resets DialogResult to None. Only a successful login closes the dialog, so the user
    /// can retry after a failure.
    /// </summary>
    private void btnLogIn_Click(object sender, EventArgs e)
    {
        this.Cursor = Cursors.WaitCursor;

        SPFConnection objConnection = new SPFConnection();
        // CalledFrom is set between BeginInit and EndInit.
        objConnection.BeginInit();
        objConnection.CalledFrom = mstrCalledFrom;
        objConnection.EndInit();

        SPFServer objServer = new SPFServer("Server", txtBoxServerHost.Text, txtSiteName.Text);
        // The new server entry is selected, so Login targets the host and site just entered.
        int serverIndex = objConnection.Servers.Add(ref objServer);
        objConnection.Servers.SelectedIndex = serverIndex;

        try
        {
            mobjSPFSession = objConnection.Login(txtBoxUserName.Text, txtBoxPassword.Text, "", "", "", "", true, GetClientHostName());
            DialogResult = DialogResult.OK;
            Close();
        }
        catch (Exception ex)
        {
            // Shows the innermost exception's message. The dialog stays open so the user can
            // correct the input and try again.
            Exception innerException = HelperModule.GetInnerException(ex);
            MessageBox.Show(innerException.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            DialogResult = DialogResult.None;
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// Looks up the machine's DNS host name once and caches it. ClientHostName stays empty until
    /// the first login attempt fills it.
    /// </summary>
    private String GetClientHostName()
    {
        if (String.IsNullOrEmpty(mstrClientHostName))
        {
            mstrClientHostName = System.Net.Dns.GetHostName();
        }
        return mstrClientHostName;
    }
}
