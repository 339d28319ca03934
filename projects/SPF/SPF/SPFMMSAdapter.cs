/*
 * Provides a COM-visible adapter through which a measuring application logs into an SPF server,
 * picks products in dialogs and then saves, creates or attaches files for that selection. The
 * constructor accepts only a fixed set of caller names and loads the client assembly. Either Login
 * overload reads settings, opens the session, writes a changed user, host or site back to settings
 * and builds the login user and RENVATECSession used by later calls. Each DisplayProducts variant
 * shows a form, stores its ProductsFormResult in a shared list and returns that result's
 * SessionID, which the save, create and CAD methods use to find it again. Logout disconnects,
 * deletes the stored results' part folders and clears the session state.
 */
#define REPORT
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using SPF.Client;
using SPF.Client.Schema;
using SPF.Client.Schema.Query;
using SPF.Client.Schema.Qualifier;
using SPF.Client.Schema.Object;
using SPF.Client.Schema.Collection;
using SPF.Client.Schema.Commit;
using SPF.Client.Administration;
using RENVATECQuery = SPF.Client.Schema.Query;
using QueryModel = SPF.Client.Schema.Query.Model;
using System.Linq;
using SPF.Client.Resources;

namespace SPF
{
/// <summary>
/// Exposing the class to COM lets non-.NET callers create it and call it through ISPFMMSAdapter.
/// </summary>
[ComVisible(true)]
//============================================
public class SPFMMSAdapter : ISPFMMSAdapter, IDisposable
{

    #region Fields
    //============================================
    private List<ProductsFormResult> mobjProductsFormResults = null;
    /// <summary>
    /// Passed to the login dialog as the caller, set as CalledFrom on the connection in the
    /// parameter login, and written to the login log line.
    /// </summary>
    private string mstrCallerName = String.Empty;
    /// <summary>
    /// Set only at the very end of the constructor, after the caller name check and assembly load
    /// succeed; only the dialog Login checks it.
    /// </summary>
    private bool mbRENVATECAdapterInitialized = false;
    //RENVATEC Settings
    private string mstrClmLicenseServers = string.Empty;
    /// <summary>
    /// Created in the constructor and, if somehow null, re-created by ReadRENVATECSettings; both
    /// Login overloads write changed connection values into it.
    /// </summary>
    private RENVATECSettings mobjRENVATECSettings = null;

    private string mstrRespondTimeout = "6000";

    /// <summary>
    /// In milliseconds: the default 1800000 ms is 30 minutes. ReadRENVATECSettings replaces it when
    /// the HttpSubmitTimeout setting parses, and both Login overloads copy it onto the connection.
    /// </summary>
    private int mintHttpSubmitTimeout = 1800000;

    /// <summary>
    /// Zero leaves the connection's debug settings untouched; any positive value is copied to the
    /// connection together with mstrDebugOutputFolder after login.
    /// </summary>
    private int mintDebugLevel = 0;
    private string mstrDebugOutputFolder = string.Empty;

    private string mstrUserName = String.Empty;
    private string mstrPassword = String.Empty;
    private string mstrServerHost = String.Empty;
    private string mstrSiteName = String.Empty;
    /// <summary>
    /// Parsed as a boolean in DisplayProducts: "true" selects the plain ProductsForm, while
    /// anything else, including "" or unparsable text, selects the workflow form.
    /// </summary>
    private string mstrNoWF = String.Empty;
    /// <summary>
    /// The built-in folder is replaced by the PartFolder setting on login, passed to every products
    /// form, and returned by PartFolder when a SessionID is not found.
    /// </summary>
    private string mstrPartFolder = "c:\\temp";

    /// <summary>
    /// Filled from the login dialog or from the DNS host name, and sent with the DisconnectUser
    /// request on logout.
    /// </summary>
    private string mstrClientHostName = String.Empty;

    /// <summary>
    /// Holds the live session; Connected only tests this reference for null.
    /// </summary>
    private SPF.Client.Administration.SPFSession mobjSPFSession = null;
    private RENVATECLoginUser mobjRENVATECLoginUser = null;

    /// <summary>
    /// Created once on first use and passed to every products form variant, so all dialogs share
    /// the same filter form instance across calls.
    /// </summary>
    private ProductsFilterForm mfrmProductFilters = null;
    private RENVATECSession mobjRENVATECSession = null;
    /// <summary>
    /// Cached by the two RENVATECAssetManagement methods and cleared by Logout; both methods share
    /// this one cache.
    /// </summary>
    private RENVATECAssetManagement mobjRENVATECAssetManagement = null;
    #endregion


    #region Constructor
    //============================================
    public SPFMMSAdapter(string CallerName)
    {
        mobjRENVATECSettings = new RENVATECSettings();
        mstrCallerName = CallerName;
        // The name is upper-cased first, so "PcDmis" matches "PCDMIS"; any name not listed is
        // logged and thrown, so no adapter is created and the initialized flag stays false.
        switch (CallerName.ToUpper())
        {
            case "PCDMIS":
                break;
            case "PLANNER":
                break;
            case "SIMULATOR":
                break;
            case "MMSTOOL":
                break;
            case "QUINDOS":
                break;
            case "MMSWEB":
                break;
            case "INSPECT":
                break;
            case "PULSE":
                break;
            case "QDAS":
                break;
            case "VERO":
                break;
            case "SPATIALANALYSER":
                break;
            case "VBCLIENT":
                break;
            case "MMSENTERPRISE":
                break;
            case "MMSTHICKCLIENT":
                break;
            default:
                Exception ex = new Exception(SPF.Resources.SPFMMSResources.UnsupportedClientApplication);
                RENVATEC.RENVATECLogger.Error(ex);
                throw ex;
        }

        // Loads the client assembly into the current AppDomain before its resources are created;
        // if either step throws, the adapter is never marked initialized.
        AppDomain.CurrentDomain.Load(new AssemblyName("SPF.Client"));
        SPF.Client.Resources.SPFResources.Create();

        mbRENVATECAdapterInitialized = true;
    }

    /// <summary>
    /// Runs only when Dispose(true) was not called; it calls Logout, which sends the disconnect
    /// request if a session is still held.
    /// </summary>
    ~SPFMMSAdapter()
    {
        //Logout if still connected.
        Logout();
        Dispose(false);
    }
    #endregion


    #region Methods
    //============================================
    public void Dispose()
    {
        Dispose(true);
    }

    /// <summary>
    /// Releases nothing itself; Dispose(true) only suppresses the finalizer, so after Dispose the
    /// finalizer's Logout no longer runs and callers must call Logout themselves to disconnect.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            GC.SuppressFinalize(this);
        }
    }

    public bool Connected
    {
        get
        {
            // No server check is made: it is true whenever a session reference is held, and it
            // becomes false only once Logout clears that reference.
            return mobjSPFSession != null;
        }
    }

    public string UserRole
    {
        get
        {
            if (mobjRENVATECLoginUser != null)
            {
                // Returns an empty string before login and after Logout, since Logout clears the
                // login user.
                return mobjRENVATECLoginUser.UserRole.ToString();
            }
            else
                return string.Empty;
        }
    }

    public RENVATECSettings Settings
    {
        get
        {
            return mobjRENVATECSettings;
        }
    }

    /// <summary>
    /// This allow calling applications the access to SPFSession.
    /// </summary>
    public SPFSession SPFSession
    {
        get
        {
            return mobjSPFSession;
        }
    }

    /// <summary>
    /// This allow calling applications the access to RENVATECLoginUser.
    /// </summary>
    public RENVATECLoginUser LoginUser
    {
        get
        {
            return mobjRENVATECLoginUser;
        }
    }

    public void Logout()
    {
        try
        {
            if (Connected)
            {
                // Falls back to the machine's DNS host name when neither login path recorded one.
                if (String.IsNullOrEmpty(mstrClientHostName))
                    mstrClientHostName = Dns.GetHostName();
                ServerRequest sr = new ServerRequest(mobjSPFSession, "DisconnectUser");
                sr.AddQueryElement("HostName", mstrClientHostName);
                // The disconnect request is executed without checking its failures; the session
                // reference below is cleared either way.
                sr.Execute();
                RENVATEC.RENVATECLogger.Info("Logout from SPF.");
            }

            mobjSPFSession = null;

            // Deletes the part folder of every stored form result that names an existing folder; a
            // failed deletion is swallowed so the remaining folders are still tried.
            if (mobjProductsFormResults != null)
            {
                foreach (ProductsFormResult objProductsFormResult in mobjProductsFormResults)
                {
                    if (!string.IsNullOrEmpty(objProductsFormResult.PartFolder))
                    {
                        if (Directory.Exists(objProductsFormResult.PartFolder))
                        {
                            try
                            {
                                HelperModule.DeleteDirectory(objProductsFormResult.PartFolder);
                                RENVATEC.RENVATECLogger.Info("Deleted folder " + objProductsFormResult.PartFolder);
                            }
                            catch
                            {
                                ;
                            }
                        }
                    }
                }
            }
            // Clears the stored results, the login user and the cached asset management;
            // RENVATECSession is not cleared here and is replaced by the next successful login.
            mobjProductsFormResults = null;
            mobjRENVATECLoginUser = null;
            mobjRENVATECAssetManagement = null;
        }
        catch (Exception ex)
        {
            HelperModule.HandleException(ex);
        }
    }

    public void Login()
    {
        // Only this dialog login requires the constructor to have finished; the parameter overload
        // has no such check.
        if (!mbRENVATECAdapterInitialized)
        {
            throw new Exception(SPF.Resources.SPFMMSResources.SPFMMSAdapterNoInitialized);
        }

        try
        {
            // Settings are read before the logger is initialized because the debug level and
            // output folder used for it come from those settings.
            ReadRENVATECSettings();
            RENVATEC.RENVATECLogger.InitializeLogger(mintDebugLevel, mstrDebugOutputFolder);

            // The dialog is pre-filled with the saved user name, password, host and site; the
            // dispose at the end of the using block closes it even if later steps throw.
            using (SPFLogin loginDlg = new SPFLogin(mstrUserName, mstrPassword, mstrServerHost, mstrSiteName, mstrCallerName))
            {
                if (loginDlg.ShowDialog() == DialogResult.OK)
                {
                    RENVATEC.RENVATECLogger.Info("Successfully login SPF.");

                    mstrClientHostName = loginDlg.ClientHostName;

                    mobjSPFSession = loginDlg.SPFSession;

                    // If the dialog returns OK but no session, nothing below runs and any previous
                    // login user remains.
                    if (mobjSPFSession != null)
                    {
                        if (mintDebugLevel > 0)
                        {
                            mobjSPFSession.Connection.DebugLevel = mintDebugLevel;
                            mobjSPFSession.Connection.DebugLogDirectory = mstrDebugOutputFolder;
                        }

                        // This timeout is already in milliseconds, converted by ReadRENVATECSettings.
                        mobjSPFSession.Connection.HttpSubmitTimeout = mintHttpSubmitTimeout;

                        //Save the username and server host and site name, if modified
                        bool dirty = false;
                        // Each field that differs from the saved value is written to settings and
                        // to the local copy; the settings are saved once, and only when at least
                        // one changed.
                        if (loginDlg.txtBoxUserName.Text != mstrUserName &&
                            mobjRENVATECSettings != null)
                        {
                            mobjRENVATECSettings.SetRENVATECSettingsKey("UserName", loginDlg.txtBoxUserName.Text);
                            mstrUserName = loginDlg.txtBoxUserName.Text;
                            dirty = true;
                        }

                        if (loginDlg.txtBoxServerHost.Text != mstrServerHost &&
                            mobjRENVATECSettings != null)
                        {
                            mobjRENVATECSettings.SetRENVATECSettingsKey("ServerHost", loginDlg.txtBoxServerHost.Text);
                            mstrServerHost = loginDlg.txtBoxServerHost.Text;
                            dirty = true;
                        }

                        if (loginDlg.txtSiteName.Text != mstrSiteName &&
                            mobjRENVATECSettings != null)
                        {
                            mobjRENVATECSettings.SetRENVATECSettingsKey("SiteName", loginDlg.txtSiteName.Text);
                            mstrSiteName = loginDlg.txtSiteName.Text;
                            dirty = true;
                        }

                        if (dirty)
                        {
                            mobjRENVATECSettings.SaveRENVATECSettings();
                        }

                        //No need to save user password as decided by User
                        mobjRENVATECLoginUser = new RENVATECLoginUser(mobjSPFSession, mobjRENVATECSettings);
                        mobjRENVATECSession = new RENVATECSession(mobjRENVATECLoginUser);
                        // Only the dialog login resolves the user's default scope; the parameter
                        // overload does not call this.
                        mobjRENVATECLoginUser.ResolveUserDefaultScope();
                    }
                }
                RENVATEC.RENVATECLogger.Info("SPFMMSAdapter successfully login for user: " + mstrUserName + "; called from: " + mstrCallerName);
            }
        }
        catch (Exception ex)
        {
            HelperModule.HandleException(ex);
        }
    }

    /// <summary>
    /// This is an alternative login API that doesn't display UI of SPFLogin. Instead, calling apps can supply
    /// parameters.
    /// </summary>
    public void Login(string serverHost, string serverSite, string userName, string userPassword)
    {
        try
        {
            ReadRENVATECSettings();
            RENVATEC.RENVATECLogger.InitializeLogger(mintDebugLevel, mstrDebugOutputFolder);

            // CalledFrom is set between BeginInit and EndInit so it is part of the connection's
            // initialization.
            SPFConnection clientConnection = new SPFConnection();
            clientConnection.BeginInit();
            clientConnection.CalledFrom = mstrCallerName;
            clientConnection.EndInit();

            // Adding the server and selecting its index makes it the server both the
            // authentication check and the login below use.
            SPFServer server = new SPFServer("Server", serverHost, serverSite);
            int index = clientConnection.Servers.Add(ref server);
            clientConnection.Servers.SelectedIndex = index;

            if (String.IsNullOrEmpty(mstrClientHostName))
                mstrClientHostName = Dns.GetHostName();

            bool spfAuthentication = IsSPFWindowsAuthenticated(clientConnection);

            // An empty user name is allowed only when the server supports Windows auto-login; then
            // the current Windows user is sent with the "AUTOLOGON" password, otherwise the
            // exception is passed to HandleException.
            if (String.IsNullOrEmpty(userName))
            {
                if (spfAuthentication)
                {
                    userName = Environment.UserName;
                    userPassword = "AUTOLOGON";
                }
                else
                {
                    throw new Exception("User name is required for login as Windows authentication is not enabled.");
                }
            }

            // The client host name is sent with the login, and the same name is later used by
            // Logout's disconnect request.
            mobjSPFSession = clientConnection.Login(userName, userPassword, "", "", "", "", true, mstrClientHostName);

            if (mobjSPFSession != null)
            {
                if (mintDebugLevel > 0)
                {
                    mobjSPFSession.Connection.DebugLevel = mintDebugLevel;
                    mobjSPFSession.Connection.DebugLogDirectory = mstrDebugOutputFolder;
                }

                // Applied to every session from this overload as well; the value is already in
                // milliseconds.
                mobjSPFSession.Connection.HttpSubmitTimeout = mintHttpSubmitTimeout;

                //Save the username and server host and site name, if modified
                bool dirty = false;
                if (userName != mstrUserName &&
                    mobjRENVATECSettings != null)
                {
                    mobjRENVATECSettings.SetRENVATECSettingsKey("UserName", userName);
                    mstrUserName = userName;
                    dirty = true;
                }

                if (serverHost != mstrServerHost &&
                    mobjRENVATECSettings != null)
                {
                    mobjRENVATECSettings.SetRENVATECSettingsKey("ServerHost", serverHost);
                    mstrServerHost = serverHost;
                    dirty = true;
                }

                if (serverSite != mstrSiteName &&
                    mobjRENVATECSettings != null)
                {
                    mobjRENVATECSettings.SetRENVATECSettingsKey("SiteName", serverSite);
                    mstrSiteName = serverSite;
                    dirty = true;
                }

                if (dirty)
                {
                    mobjRENVATECSettings.SaveRENVATECSettings();
                }

                //No need to save user password as decided by User
                mobjRENVATECLoginUser = new RENVATECLoginUser(mobjSPFSession, mobjRENVATECSettings);
                mobjRENVATECSession = new RENVATECSession(mobjRENVATECLoginUser);
            }
        }
        catch (Exception ex)
        {
            HelperModule.HandleException(ex);
        }
    }

    /// <summary>
    /// Chooses the trusted or not-trusted authentication check according to the selected server's
    /// Trusted flag. It returns that server's AutoLogin only when the check succeeds; a null
    /// connection or any exception gives false.
    /// </summary>
    private bool IsSPFWindowsAuthenticated(SPFConnection spfConnection)
    {
        if (spfConnection == null) return false;

        try
        {
            bool isAuthenticated = false;
            if (!spfConnection.Servers.SelectedServer.Trusted)
                isAuthenticated = spfConnection.Servers.SelectedServer.IsAuthenticated_NotTrusted();
            else
                isAuthenticated = spfConnection.Servers.SelectedServer.IsAuthenticated_Trusted();

            if (isAuthenticated)
                return spfConnection.Servers.SelectedServer.AutoLogin;
            else
                return false;
        }
        catch
        {
            return false;
        }
    }

    public string DisplayProducts()
    {
        String strSessionID = string.Empty;
        try
        {
            // The results list is created once and reused, so each confirmed dialog adds one more
            // entry until ReleaseSessionReference or Logout removes it.
            if (mobjProductsFormResults == null)
            {
                mobjProductsFormResults = new List<ProductsFormResult>(); // create container for all results. We are reusing this instance.
            }

            if (mfrmProductFilters == null)
            {
                mfrmProductFilters = new ProductsFilterForm(mobjRENVATECLoginUser);
            }

            bool noWF = false;
            // bool.TryParse ignores case, so "True" or "TRUE" select the form without workflow; a
            // failed parse leaves noWF false.
            if (!String.IsNullOrEmpty(mstrNoWF))
                bool.TryParse(mstrNoWF, out noWF);

            if (!noWF)
            {
                using (ProductsFormWF productsForm = new ProductsFormWF(mobjRENVATECLoginUser, mstrPartFolder, mobjRENVATECSession, mfrmProductFilters))
                {
                    // A result is stored only when the dialog returns OK with an action other than
                    // None; otherwise the method returns an empty string and nothing is stored.
                    if (productsForm.ShowDialog() == DialogResult.OK)
                    {
                        if (productsForm.FormResult.FormAction != ProductFormAction.None)
                        {
                            mobjProductsFormResults.Add(productsForm.FormResult);

                            strSessionID = productsForm.FormResult.SessionID;
                        }
                    }
                }
            }
            else
            {
                using (ProductsForm productsForm = new ProductsForm(mobjRENVATECLoginUser, mstrPartFolder, mobjRENVATECSession, mfrmProductFilters))
                {
                    if (productsForm.ShowDialog() == DialogResult.OK)
                    {
                        if (productsForm.FormResult.FormAction != ProductFormAction.None)
                        {
                            mobjProductsFormResults.Add(productsForm.FormResult);

                            strSessionID = productsForm.FormResult.SessionID;
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            HelperModule.HandleException(ex);
        }
        return strSessionID;
    }

    /// <summary>
    /// Display a list of products. User may specify an inspection routine to be created.
    /// Returns SessionID.
    /// </summary>
    public string DisplayProductsForRoutine()
    {
        String strSessionID = string.Empty;
        try
        {
            if (mobjProductsFormResults == null)
            {
                mobjProductsFormResults = new List<ProductsFormResult>(); // create container for all results. We are reusing this instance.
            }

            if (mfrmProductFilters == null)
            {
                mfrmProductFilters = new ProductsFilterForm(mobjRENVATECLoginUser);
            }

            // Same flow as DisplayProducts but always with the routine form, sharing the same
            // results list and filter form.
            using (ProductsFormForRoutine productsForm = new ProductsFormForRoutine(mobjRENVATECLoginUser, mstrPartFolder, mobjRENVATECSession, mfrmProductFilters))
            {
                if (productsForm.ShowDialog() == DialogResult.OK)
                {
                    if (productsForm.FormResult.FormAction != ProductFormAction.None)
                    {
                        mobjProductsFormResults.Add(productsForm.FormResult);

                        strSessionID = productsForm.FormResult.SessionID;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            HelperModule.HandleException(ex);
        }
        return strSessionID;
    }

    /// <summary>
    /// Display a list of products. User may specify an inspection plan to be created.
    /// Returns SessionID.
    /// </summary>
    public string DisplayProductsForPlan()
    {
        String strSessionID = string.Empty;
        try
        {
            if (mobjProductsFormResults == null)
            {
                mobjProductsFormResults = new List<ProductsFormResult>(); // create container for all results. We are reusing this instance.
            }

            if (mfrmProductFilters == null)
            {
                mfrmProductFilters = new ProductsFilterForm(mobjRENVATECLoginUser);
            }

            // Same flow with the plan form; the returned SessionID is the key for the save and
            // create calls that follow.
            using (ProductsFormForPlan productsForm = new ProductsFormForPlan(mobjRENVATECLoginUser, mstrPartFolder, mobjRENVATECSession, mfrmProductFilters))
            {
                if (productsForm.ShowDialog() == DialogResult.OK)
                {
                    if (productsForm.FormResult.FormAction != ProductFormAction.None)
                    {
                        mobjProductsFormResults.Add(productsForm.FormResult);

                        strSessionID = productsForm.FormResult.SessionID;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            HelperModule.HandleException(ex);
        }
        return strSessionID;
    }

    public string PartFolder(string SessionID)
    {
        // Unknown or released session IDs fall back to the configured part folder rather than
        // failing.
        ProductsFormResult productsFormResult = GetFormResultBySessionID(SessionID);
        if (productsFormResult != null)
        {
            return productsFormResult.PartFolder;
        }
        else
            return mstrPartFolder;
    }

    public string FormResultXML(string SessionID)
    {
        ProductsFormResult productsFormResult = GetFormResultBySessionID(SessionID);
        // Returns the result's XML as a string, or an empty string when the session is unknown or
        // has no XML.
        if (productsFormResult != null && productsFormResult.FormResult != null)
        {
            return productsFormResult.FormResult.OuterXml;
        }
        else
            return String.Empty;
    }

    /// <summary>
    /// Remove the references of SessionID results created by DisplayProducts.
    /// </summary>
    public void ReleaseSessionReference(string SessionID)
    {
        // Only the first result with this SessionID is removed; its part folder is not deleted
        // here, only by Logout for results still in the list.
        RemoveFormResult(SessionID);
    }

    /// <summary>
    /// Add a full file name to ProductsFormResult object.
    /// </summary>
    public void ProductsFormAddFileToSave(string SessionID, string FileName)
    {
        // Unlike the save and create methods, these two file methods throw directly to the caller
        // instead of going through HandleException.
        ProductsFormResult productsFormResult = GetFormResultBySessionID(SessionID);
        if (productsFormResult == null)
        {
            throw new Exception(SPF.Resources.SPFMMSResources.ProductsFormNoPartSelected);
        }

        productsFormResult.AddFileToSave(FileName);
    }

    /// <summary>
    /// Add a full file name to ProductsFormResult object.
    /// </summary>
    public void ProductsFormAddAuxiliaryFile(string SessionID, string FileName)
    {
        ProductsFormResult productsFormResult = GetFormResultBySessionID(SessionID);
        if (productsFormResult == null)
        {
            throw new Exception(SPF.Resources.SPFMMSResources.ProductsFormNoPartSelected);
        }

        productsFormResult.AddAuxiliaryFile(FileName);
    }

    public void ProductsFormSave(String SessionID)
    {
        try
        {
            ProductsFormResult productsFormResult = GetFormResultBySessionID(SessionID);
            if (productsFormResult == null)
            {
                throw new Exception(SPF.Resources.SPFMMSResources.ProductsFormNoPartSelected);
            }

            // Plan edits and routine executions are only saved. Routine edits are first assigned
            // to the routine, then saved, then have their plan file handled with false;
            // SaveNewVersion passes true instead.
            if (productsFormResult.FormAction == ProductFormAction.InspectionPlanEdit)
            {
                ProductsFormModule.HandleProductsFormSave(productsFormResult);
            }
            else if (productsFormResult.FormAction == ProductFormAction.RoutineEdit)
            {
                mobjRENVATECSession.RoutineAssignment(productsFormResult);
                ProductsFormModule.HandleProductsFormSave(productsFormResult);
                ProductsFormModule.HandlePlanFileForRoutine(productsFormResult, false);
            }
            else if (productsFormResult.FormAction == ProductFormAction.RoutineExecute)
            {
                ProductsFormModule.HandleProductsFormSave(productsFormResult);
            }
            else
            {
                // Any other action, including None, throws here and is routed to HandleException
                // like the other errors in this method.
                throw new Exception("ProductsFormSave API can only be called for form actions: InspectionPlanEdit or RoutineEdit.");
            }
        }
        catch (Exception ex)
        {
            HelperModule.HandleException(ex);
        }
    }

    public string ProductsFormAction(string SessionID)
    {
        ProductsFormResult productsFormResult = GetFormResultBySessionID(SessionID);
        if (productsFormResult != null)
        {
            return productsFormResult.FormAction.ToString();
        }
        else
            return "None";
    }

    public void ProductsFormSaveNewVersion(string SessionID)
    {
        try
        {
            ProductsFormResult productsFormResult = GetFormResultBySessionID(SessionID);
            if (productsFormResult == null)
            {
                throw new Exception(SPF.Resources.SPFMMSResources.ProductsFormNoPartSelected);
            }

            // Only plan edits and routine edits can be saved as a new version; a routine edit also
            // has its plan file handled afterward with true.
            if (productsFormResult.FormAction == ProductFormAction.InspectionPlanEdit)
            {
                ProductsFormModule.HandleProductsFormSaveNewVersion(productsFormResult);
            }
            else if (productsFormResult.FormAction == ProductFormAction.RoutineEdit)
            {
                ProductsFormModule.HandleProductsFormSaveNewVersion(productsFormResult);
                ProductsFormModule.HandlePlanFileForRoutine(productsFormResult, true);
            }
            else
            {
                throw new Exception("ProductsFormSave API can only be called for form actions: InspectionPlanEdit or RoutineEdit.");
            }
        }
        catch (Exception ex)
        {
            HelperModule.HandleException(ex);
        }
    }

    public void ProductsFormCreate(String SessionID, String pstrName)
    {
        try
        {
            ProductsFormResult productsFormResult = GetFormResultBySessionID(SessionID);
            if (productsFormResult == null)
            {
                throw new Exception(SPF.Resources.SPFMMSResources.ProductsFormNoPartSelected);
            }

            // Plan creation passes no CAD part (null); the routine creation actions assign the
            // routine first and handle the plan file afterward with true.
            if (productsFormResult.FormAction == ProductFormAction.InspectionPlanCreateFrom ||
                productsFormResult.FormAction == ProductFormAction.InspectionPlanCreateNew)
            {
                ProductsFormModule.HandleProductsFormCreate(productsFormResult, pstrName, null);
            }
            else if (productsFormResult.FormAction == ProductFormAction.RoutineCreateFromInspectionPlan ||
                     productsFormResult.FormAction == ProductFormAction.RoutineCreateFromRoutine ||
                     productsFormResult.FormAction == ProductFormAction.RoutineCreateNew)
            {
                mobjRENVATECSession.RoutineAssignment(productsFormResult);
                ProductsFormModule.HandleProductsFormCreate(productsFormResult, pstrName, null);

                ProductsFormModule.HandlePlanFileForRoutine(productsFormResult, true);
            }
            else
            {
                throw new Exception("ProductsFormCreate API doesn't support form actions: " + productsFormResult.FormAction.ToString());
            }
        }
        catch (Exception ex)
        {
            HelperModule.HandleException(ex);
        }
    }

    public void ProductsFormCADSave(String SessionID, String FileName)
    {
        try
        {
            ProductsFormResult productsFormResult = GetFormResultBySessionID(SessionID);
            // A result whose action is None counts as no selection, the same as an unknown
            // SessionID.
            if (productsFormResult == null || productsFormResult.FormAction == ProductFormAction.None)
            {
                throw new Exception(SPF.Resources.SPFMMSResources.ProductsFormNoPartSelected);
            }

            ProductsFormModule.HandleProductsFormCADSave(productsFormResult, FileName);
        }
        catch (Exception ex)
        {
            HelperModule.HandleException(ex);
        }
    }

    public string GetCADFileToImport(string SessionID)
    {
        string cadFile = string.Empty;
        ProductsFormResult productsFormResult = GetFormResultBySessionID(SessionID);
        // Returns an empty string when the session is unknown or no CAD result was recorded for
        // it.
        if (productsFormResult != null && productsFormResult.CADInterfaceResult != null)
        {
            cadFile = productsFormResult.CADInterfaceResult.CADFile;
        }
        return cadFile;
    }
    //============================================
    public void CADInterfaceSaveFile(string SessionID, string ModelFile)
    {
        // The lookup happens outside the try block, but an unknown SessionID still fails inside
        // it, on productsFormResult.RENVATECLoginUser, and goes to HandleException. Form actions that
        // are not CAD actions fall through the switch with no effect.
        ProductsFormResult productsFormResult = GetFormResultBySessionID(SessionID);
        try
        {
            CADInterfaceBase objCADInterface = new CADInterfaceBase(productsFormResult.RENVATECLoginUser);

            switch (productsFormResult.FormAction)
            {
                case ProductFormAction.CADCreate:
                    {
                        // For a new assembly the created part's document master is stored as the
                        // topline product master before any routine is attached to the part.
                        CADPart createdPart = objCADInterface.HandleCADAssemblyCreate(ModelFile, productsFormResult);
                        productsFormResult.CADInterfaceResult.ToplineProductMaster = createdPart.ComplexDocument.DocumentMaster.IObject;

                        // if an inspection routine file is selected, create it for the created part
                        AddExistingRoutineForCAD(createdPart, productsFormResult);
                        break;
                    }
                case ProductFormAction.CADEdit:
                    {
                        objCADInterface.HandleCADAssemblyEdit(ModelFile, productsFormResult);
                        break;
                    }
                case ProductFormAction.CADInsert:
                    {
                        CADPart createdPart = objCADInterface.HandleCADAssemblyInsert(ModelFile, productsFormResult);
                        AddExistingRoutineForCAD(createdPart, productsFormResult);
                        break;
                    }
                case ProductFormAction.CADRevise:
                    {
                        CADPart createdPart = objCADInterface.HandleCADAssemblyRevise(ModelFile, productsFormResult);
                        AddExistingRoutineForCAD(createdPart, productsFormResult);
                        break;
                    }
            }
        }
        catch (Exception ex)
        {
            HelperModule.HandleException(ex);
        }
    }

    /// <summary>
    /// This method will be called only using CAD specific API or UI.
    /// </summary>
    private void AddExistingRoutineForCAD(CADPart pobjPart, ProductsFormResult pobjProductsFormResult)
    {
        string strPRGFile = string.Empty;

        //Assign to routine. This can only be one routine.
        if (pobjPart != null && pobjProductsFormResult.FilesToSave != null && pobjProductsFormResult.FilesToSave.Count > 0)
        {
            foreach (string strFile in pobjProductsFormResult.FilesToSave)
            {
                FileInfo objFileInfo = new FileInfo(strFile);
                if (objFileInfo.Exists)
                {
                    if (objFileInfo.Name.ToUpper().EndsWith(".PRG"))
                    {
                        strPRGFile = objFileInfo.Name.Replace(objFileInfo.Extension, "");

                        mobjRENVATECSession.RoutineAssignment(pobjProductsFormResult);
                        ProductsFormModule.HandleProductsFormCreate(pobjProductsFormResult, strPRGFile, pobjPart);

                        ProductsFormModule.HandlePlanFileForRoutine(pobjProductsFormResult, true);
                        break;
                    }
                }
            }
        }
    }

    public RENVATECAssetManagement RENVATECAssetManagement()
    {
        // Created once and then returned from the cache, including after the selected machine
        // changes; only Logout clears it.
        if (mobjRENVATECAssetManagement == null)
        {
            if (!Connected)
            {
                throw new Exception(SPF.Resources.SPFMMSResources.SPFMMSNotLogin);
            }

            // Without a selected machine the cache is left empty and the call throws, so a later
            // call tries again.
            RENVATECMachine selMachine = mobjRENVATECSession.SelectedMachine(true);
            if (selMachine == null)
            {
                mobjRENVATECAssetManagement = null;
                throw new Exception(SPF.Resources.SPFMMSResources.AssetManagementNoMachine);
            }

            mobjRENVATECAssetManagement = new RENVATECAssetManagement(mobjRENVATECSession);
        }

        return mobjRENVATECAssetManagement;
    }

    public RENVATECAssetManagement RENVATECAssetManagement(string FactoryUID, string MachineUID)
    {
        // Shares the cache with the parameterless overload: if either one already built an
        // instance, FactoryUID and MachineUID here are ignored and that instance is returned.
        if (mobjRENVATECAssetManagement == null)
        {
            if (!Connected)
            {
                throw new Exception(SPF.Resources.SPFMMSResources.SPFMMSNotLogin);
            }

            // Scoped to the given factory and machine and to the logged-in user's UID from the
            // session.
            mobjRENVATECAssetManagement = new RENVATECAssetManagement(mobjSPFSession, FactoryUID, MachineUID, mobjSPFSession.User.IObject.UID);
        }

        return mobjRENVATECAssetManagement;
    }

    /// <summary>
    /// Each call returns a new RENVATECPulse instance. Nothing is cached.
    /// </summary>
    public RENVATECPulse RENVATECPulse()
    {
        RENVATECPulse renvatecPulse = null;
        if (!Connected)
        {
            throw new Exception(SPF.Resources.SPFMMSResources.SPFMMSNotLogin);
        }

        renvatecPulse = new RENVATECPulse(mobjRENVATECLoginUser);
        return renvatecPulse;
    }

    /// <summary>
    /// Read RENVATEC settings.
    /// </summary>
    private void ReadRENVATECSettings()
    {
        if (mobjRENVATECSettings == null)
            mobjRENVATECSettings = new RENVATECSettings();

        mstrClmLicenseServers = mobjRENVATECSettings.GetRENVATECSettingsKey(".//LicenseServers");

        string strDebugLevel = null;
        strDebugLevel = mobjRENVATECSettings.DebugFlag;
        // "TRUE" in any case gives level 1; otherwise the text is parsed as an integer, so "3"
        // gives 3, and a failed parse sets the level to 0 because TryParse writes 0 to its out
        // value.
        if (strDebugLevel.ToUpper() == "TRUE")
            mintDebugLevel = 1;
        else if (Int32.TryParse(strDebugLevel, out mintDebugLevel))
        {
        }
        mstrDebugOutputFolder = mobjRENVATECSettings.DebugOutputFolder;

        mstrServerHost = mobjRENVATECSettings.GetRENVATECSettingsKey(".//ServerHost");
        mstrSiteName = mobjRENVATECSettings.GetRENVATECSettingsKey(".//SiteName");

        mstrUserName = mobjRENVATECSettings.GetRENVATECSettingsKey(".//UserName");
        mstrPassword = mobjRENVATECSettings.GetRENVATECSettingsKey(".//UserPassword");
        mstrPartFolder = mobjRENVATECSettings.GetRENVATECSettingsKey(".//PartFolder");

        mstrNoWF = mobjRENVATECSettings.GetRENVATECSettingsKey(".//NoWorkflow");

        // The HttpSubmitTimeout setting text reuses the variable that held the debug flag.
        strDebugLevel = mobjRENVATECSettings.GetRENVATECSettingsKey(".//HttpSubmitTimeout");
        int intHttpSubmitTimeout;
        // The setting is in seconds and is multiplied by 1000 below, so it is capped at 2147483 to
        // keep the product within Int32. For example, 1800 becomes 1800000 ms, and any larger
        // value is clamped to 2147483000 ms. If the setting is missing or unparsable, the current
        // timeout is kept.
        if (Int32.TryParse(strDebugLevel, out intHttpSubmitTimeout))
        {
            if (intHttpSubmitTimeout > 2147483)
            {
                intHttpSubmitTimeout = 2147483;
            }
            mintHttpSubmitTimeout = intHttpSubmitTimeout * 1000;
        }

        mstrRespondTimeout = mobjRENVATECSettings.GetRENVATECSettingsKey(".//RespondTimeout");
    }

    /// <summary>
    /// Retrieve ProductsFormResult with a unique SessionID
    /// </summary>
    private ProductsFormResult GetFormResultBySessionID(String pstrSessionID)
    {
        if (mobjProductsFormResults != null)
        {
            // Linear search returning the first result with an equal SessionID; null entries are
            // skipped, and null is returned when nothing matches or the list was never created.
            foreach (ProductsFormResult objFormResult in mobjProductsFormResults)
            {
                if (objFormResult != null && objFormResult.SessionID == pstrSessionID)
                {
                    return objFormResult;
                }
            }
        }
        return null; // if not found, retrun null. 
    }

    private void RemoveFormResult(String pstrSessionID)
    {
        if (mobjProductsFormResults != null)
        {
            // Removes at most one entry, the first match, and stops; if the list was never
            // created, nothing happens.
            for (int i = 0; i <= mobjProductsFormResults.Count - 1; i++)
            {
                if (mobjProductsFormResults[i].SessionID == pstrSessionID)
                {
                    mobjProductsFormResults.RemoveAt(i);
                    break;
                }
            }
        }
    }

    public void Testing()
    {
        try
        {
        }
        catch(Exception ex)
        {
            throw ex;
        }
    }
    #endregion
}
}
