/*
 * Runs a WCF service over basic HTTP at an address kept in the registry, shows a tray icon for the
 * main window, and tracks clients that reserve seats against a license limit.
 * WebReportManager.Current is the single instance. Initialize reads the address through
 * GetWebReportServiceURL and then calls Start, which builds the ServiceHost for HaspService along
 * with a metadata endpoint. Each HaspService call works on the static RegisteredClientList:
 * AddReference appends a client with a new GUID when the DPApplication license checks pass and the
 * count is below MaxProp, KeepReferenceLive refreshes the client's time, and ReleaseReference
 * removes it. GetLicenseDetails reads the same list to report the count, and ResultData carries
 * each call's outcome back to the caller.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.ServiceModel;
using System.Windows.Markup;
using System.Windows.Threading;
using Microsoft.Win32;

using System.ComponentModel;
using System.ServiceModel.Channels;

using System.ServiceModel.Description;
using System.Xml.Linq;

using System.Runtime.Serialization;

using System.Windows.Markup.Primitives;
using System.Windows.Resources;
using System.Xml.Serialization;
using System.Windows.Xps.Packaging;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

#endregion // Using directives.

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    /// <summary>
    /// Manages the web report service host and its icon in the notification area.
    /// </summary>
    public class WebReportManager
    {
        /// <summary>
        /// The instance is created on first access and reused afterwards; Initialize must still be
        /// called on it before the service runs.
        /// </summary>
        public static WebReportManager Current
        {
            get
            {
                if (_current == null)
                {
                    _current = new WebReportManager();
                }
                return _current;
            }
        }
        private static WebReportManager _current = null;

        public static string GetWebReportServiceURL()
        {
            // CreateSubKey opens the key or creates it, so a missing key never fails the read;
            // only a missing value returns null.
            RegistryKey tmpRegistryKey = Registry.CurrentUser.CreateSubKey(@"Software\RalraNor\DataPage+\WebReportServer");
            Object tmpObj = tmpRegistryKey.GetValue("WebReportServiceURL");

            // If can't find the regeditedDataDirPath in current user, it is not admin privileges,
            // Use the alternative place, i.e. under Default
            if (tmpObj == null && DPApplication.IsAdmin())
            {
                // The .DEFAULT entry under the Users root is read only by administrators, and only
                // when the current user has no stored value.
                tmpRegistryKey = Registry.Users.CreateSubKey(@".DEFAULT\Software\RalraNor\DataPage+\WebReportServer");
                tmpObj = tmpRegistryKey.GetValue("WebReportServiceURL");
            }

            // With no stored value, the built-in local address is saved before it is returned, so
            // later reads find it in the current user's key.
            if (tmpObj == null || string.IsNullOrEmpty(tmpObj.ToString()))
            {
                WebReportManager.WriteUrlToRegistry("http://localhost:1978/");
                return "http://localhost:1978/";
            }

            return tmpObj.ToString();
        }

        public static void WriteUrlToRegistry(string url)
        {
            // The current user's key is always written; the .DEFAULT copy below is written only
            // for administrators, which matches where GetWebReportServiceURL looks.
            RegistryKey tmpRegistryKey = Registry.CurrentUser.CreateSubKey(@"Software\RalraNor\DataPage+\WebReportServer");
            tmpRegistryKey.SetValue("WebReportServiceURL", url);

            // If it is admin privilege, write twice both in current user and Default place;
            // Otherwise, write just in current user. And below step does the former one        
            if (DPApplication.IsAdmin())
            {
                tmpRegistryKey = Registry.Users.CreateSubKey(@".DEFAULT\Software\RalraNor\DataPage+\WebReportServer");
                tmpRegistryKey.SetValue("WebReportServiceURL", url);
            }
        }

        #region Handling Service Host

        /// <summary>
        /// This is the base address for the ServiceHost. Start reads it, so a new value takes
        /// effect only after Restart.
        /// </summary>
        string _webReportServiceURL;
        public string WebReportServiceURL
        {
            get { return _webReportServiceURL; }
            set { _webReportServiceURL = value; }
        }

        /// <summary>
        /// Null whenever no host is running; Start refuses to run while it is set, and Stop clears
        /// it.
        /// </summary>
        ServiceHost _serviceHost;


        /// <summary>
        /// To receive the message when the communication channel has faulted.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _serviceHost_Faulted(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// To receive the message when the communication channel is closed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _serviceHost_Closed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// To receive the message when the communication channel is being closed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _serviceHost_Closing(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// To receive the message when the communication channel is opened successfuly.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _serviceHost_Opened(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// To receive the message when the communication channel is being opened.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _serviceHost_Opening(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Initialize the class
        /// </summary>
        public void Initialize()
        {
            // Reading from registry
            WebReportServiceURL = WebReportManager.GetWebReportServiceURL();

            // Service
            Start();
        }

        /// <summary>
        /// To save the setting to the registry.
        /// </summary>
        public void Save()
        {
            // Makes the same two writes as WriteUrlToRegistry but uses the instance property, so
            // an address edited through WebReportServiceURL survives the next Initialize.
            Microsoft.Win32.RegistryKey tmpRegistryKey= Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\RalraNor\DataPage+\WebReportServer");
            tmpRegistryKey.SetValue("WebReportServiceURL", this.WebReportServiceURL);

            // Under .Default
            if (DPApplication.IsAdmin())
            {
                tmpRegistryKey = Microsoft.Win32.Registry.Users.CreateSubKey(@".DEFAULT\Software\RalraNor\DataPage+\WebReportServer");
                tmpRegistryKey.SetValue("WebReportServiceURL", this.WebReportServiceURL);
            }
        }

        public void Dispose()
        {

        }

        /// <summary>
        /// To start the indigo coummunication channel.
        /// </summary>
        /// <returns></returns>
        public bool Start()
        {
            try
            {
                if (_serviceHost != null)
                {
                    // This is thrown inside the try so it reaches the catch below, where the
                    // running host is in the Opened state and is left untouched.
                    throw new Exception("The service is started already.");
                }

                Type type = typeof(HaspService);
                // The endpoint addresses added below are relative to this base URI; for example,
                // the service endpoint is the base address followed by HaspService.
                _serviceHost = new ServiceHost(type,new Uri(this.WebReportServiceURL));

                _serviceHost.Opening += _serviceHost_Opening;
                _serviceHost.Opened += _serviceHost_Opened;
                _serviceHost.Closing += _serviceHost_Closing;
                _serviceHost.Closed += _serviceHost_Closed;
                _serviceHost.Faulted += _serviceHost_Faulted;

                //Enabling metadata
                ServiceMetadataBehavior wsdlBehaviour = new ServiceMetadataBehavior();
                // Lets the service description be fetched with an HTTP GET on the base address.
                wsdlBehaviour.HttpGetEnabled = true;
                _serviceHost.Description.Behaviors.Add(wsdlBehaviour);

                //Adding service endpoint here
                BasicHttpBinding binding = new BasicHttpBinding();
                binding.TransferMode = TransferMode.Buffered;
                // Raises the size limits of the endpoint binding to the largest Int32, so large
                // messages and arrays are not rejected by the default quotas.
                binding.MaxReceivedMessageSize = Int32.MaxValue;
                binding.ReaderQuotas.MaxArrayLength = Int32.MaxValue;
                // HaspService carries ServiceContract itself, so the class serves as both the
                // contract and the implementation.
                _serviceHost.AddServiceEndpoint(type, binding, "HaspService");

                //Adding Meta Data
                _serviceHost.AddServiceEndpoint(typeof(IMetadataExchange), new BasicHttpBinding(), "MEX");

                // Opening binds both endpoints, including the MEX metadata endpoint, which uses a
                // binding with default settings; a failure here lands in the catch.
                _serviceHost.Open();
                return true;

            }
            catch (Exception ex)
            {
                // A host that failed before or during Open is aborted and cleared so that a later
                // Start can try again; a host that is already open is kept.
                if (_serviceHost != null && _serviceHost.State != CommunicationState.Opened)
                {
                    _serviceHost.Abort();
                    _serviceHost = null;
                }
                // False is returned only if control comes back from
                // ExceptionHandler.ThrowException.
                ExceptionHandler.ThrowException(ex);
                return false;
            }
        }

        /// <summary>
        /// Closed the communication channel.
        /// </summary>
        /// <returns></returns>
        public bool Stop()
        {
            try
            {
                if (_serviceHost == null)
                {
                    // Stopping twice lands here and is reported through the same handler as other
                    // failures.
                    throw new Exception("The service is not started yet.");
                }
                _serviceHost.Close();
                // Clearing the field is what lets Start build a new host afterwards.
                _serviceHost = null;

                return true;
            }
            catch (Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
                return false;
            }
        }

        /// <summary>
        /// Restart the communication channel.
        /// </summary>
        public void Restart()
        {
            // Stop reports a failure through ExceptionHandler if no host is running; Start then
            // builds a host from the current WebReportServiceURL.
            Stop();
            Start();
        }

        #endregion // Handling Service Host


        #region Notifycation Area
        /// <summary>
        /// The icon object is created with the manager but shows nothing until AddNotifyIcon sets
        /// its image and makes it visible.
        /// </summary>
        System.Windows.Forms.NotifyIcon _notifyIcon = new System.Windows.Forms.NotifyIcon();

        /// <summary>
        /// To add a notification icon in the notification area of the window taskbar.
        /// </summary>
        public void AddNotifyIcon()
        {
            _notifyIcon.Text = "WebReport Server";
            // The image is loaded from a WPF pack resource in the WebReportServiceSetting assembly
            // through DPApplication.GetResourceStream.
            _notifyIcon.Icon = new System.Drawing.Icon(DPApplication.GetResourceStream(@"/WebReportServiceSetting;component/PCDMIS_WebReporter.ico"));
            _notifyIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            _notifyIcon.MouseDoubleClick += OnNotifyIconDoubleClick;


            // The menu holds two items, Open and Exit; Open is the default item, so it is shown in
            // bold.
            _notifyIcon.ContextMenu = CreateContextMenu();

            _notifyIcon.Visible = true;
        }

        /// <summary>
        /// Displays an instance of contextmenu for the notification area of the window taskbar
        /// </summary>
        /// <returns></returns>
        private System.Windows.Forms.ContextMenu CreateContextMenu()
        {
            System.Windows.Forms.ContextMenu menu = new System.Windows.Forms.ContextMenu();

            System.Windows.Forms.MenuItem menuItemOpen = new System.Windows.Forms.MenuItem();
            menuItemOpen.Text = "Open...";
            menuItemOpen.DefaultItem = true;
            menuItemOpen.Click += OnOpenClick;
            menu.MenuItems.Add(menuItemOpen);

            System.Windows.Forms.MenuItem menuItemExit = new System.Windows.Forms.MenuItem();
            menuItemExit.Text = "Exit";
            menuItemExit.Click += OnExitClick;
            menu.MenuItems.Add(menuItemExit);

            return menu;
        }

        /// <summary>
        /// To get the action that double clicking the icon in the notification area of the window taskbar
        /// </summary>
        void OnNotifyIconDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Only the left button restores the window; other buttons do nothing.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (Application.Current.MainWindow != null)
                {
                    Application.Current.MainWindow.Show();
                    // Show alone would leave a minimized window minimized, so the state is reset
                    // before activation.
                    Application.Current.MainWindow.WindowState = WindowState.Normal;
                    Application.Current.MainWindow.Activate();
                }

                // This is called after the restore whether or not a main window exists.
                ExceptionHandler.ShowErrorMessageBox();
            }
        }

        /// <summary>
        /// Display a balloon tip associate to the icon in the notificayion area
        /// of the window taskbar
        /// </summary>
        void ShowBalloonTip()
        {
            _notifyIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // The title and text keep their previous values when no window or no host exists at
            // the time of the call.
            if (Application.Current != null && Application.Current.MainWindow != null)
            {
                _notifyIcon.BalloonTipTitle = Application.Current.MainWindow.Title;
            }

            if (_serviceHost != null)
            {
                // The text is the name of the host's communication state, such as Opened or
                // Faulted.
                _notifyIcon.BalloonTipText = _serviceHost.State.ToString();
            }

            // The argument is a timeout in milliseconds.
            _notifyIcon.ShowBalloonTip(5000);
        }

        private void OnOpenClick(object sender, EventArgs e)
        {
            if (Application.Current.MainWindow != null)
            {
                Application.Current.MainWindow.Show();
                Application.Current.MainWindow.WindowState = WindowState.Normal;
                Application.Current.MainWindow.Activate();
            }

            // As in the double-click handler, this runs whether or not a main window exists.
            ExceptionHandler.ShowErrorMessageBox();
        }

        /// <summary>
        /// Stop the communication channel and close the application when clicked "Exit" in the context menu from the notification area
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnExitClick(object sender, EventArgs e)
        {
            // The null check avoids Stop's not-started failure when the service was never started.
            if (_serviceHost != null)
            {
                Stop();
            }
            Application.Current.Shutdown();
        }
        #endregion // Notifycation Area

        /// <summary>
        /// The list is shared by every HaspService call and by GetLicenseDetails; its count is
        /// compared with DPApplication.MaxProp to admit new clients.
        /// </summary>
        public static List<RegisteredClient> RegisteredClientList = new List<RegisteredClient>();

        public static List<string> GetLicenseDetails()
        {
            List<string> output = new List<string>();

            // This failure adds its message but does not end the report, unlike the two checks
            // after it, which return at once.
            if (!DPApplication.IsPropOk)
            {
                string location = DPApplication.GetAppResource("strNotFoundHasp");
                output.Add(location);
            }

            if (DPApplication.IsE)
            {
                output.Add("Your HASP has expired!");
                return output;
            }

            if (!DPApplication.IsDP)
            {
                output.Add("DatapagePlus functionality is not allowed!");
                return output;
            }

            if (!DPApplication.IsNotTimeDemoMode)
            {
                output.Add("Temporary license");
                DateTime bTime = DateTime.Now;
                DateTime fTime = DateTime.Now;
                // Because both dates are out arguments, CodedHelper.Decoded assigns them, and the
                // initial values of now are replaced.
                CodedHelper.Decoded(DPApplication.strTimeLicenseWhole, out bTime, out fTime);
                output.Add(string.Format("Maintenance is available between {0} and {1}", bTime.ToShortDateString(), fTime.ToShortDateString()));
            }
            else
            {
                output.Add("Hasp license");
            }

            output.Add(string.Format("Up to {0} clients allowed", DPApplication.MaxProp));
            // Plural wording starts at two, so counts of 0 and 1 both use the singular, for
            // example 0 client logged.
            if (RegisteredClientList.Count()>1)
            {
                output.Add(string.Format("{0} clients logged", RegisteredClientList.Count()));
            }
            else
            {
                output.Add(string.Format("{0} client logged", RegisteredClientList.Count()));
            }

            return output;
        }
    }

    /// <summary>
    /// The class implementation of AddReference/ReleaseReference service
    /// </summary>
    [ServiceContract]
    public class HaspService
    {
        [OperationContract]
        public string GetData(int value)
        {
            // This is an echo operation; an input of 5 returns You entered: 5.
            return string.Format("You entered: {0}", value);
        }

        [OperationContract]
        public CompositeType GetDataUsingDataContract(CompositeType composite)
        {
            // With the default values, Hello plus Suffix gives Hello Suffix; a null argument
            // throws a NullReferenceException out of the call.
            if (composite.BoolValue)
            {
                composite.StringValue += "Suffix";
            }
            return composite;
        }

        [OperationContract]
        public ResultData AddReference()
        {
            try
            {
                // The checks run in the same order as in GetLicenseDetails, and the first one that
                // fails is returned as an unsuccessful result with its message.
                if (!DPApplication.IsPropOk)
                {
                    string message = DPApplication.GetAppResource("strNotFoundHasp");
                    return new ResultData(false,message);
                }

                if (DPApplication.IsE)
                {
                    return new ResultData(false, "Your HASP has expired!");
                }

                if (!DPApplication.IsDP)
                {
                    return new ResultData(false, "DatapagePlus functionality is not allowed!");
                }

                // The limit counts as reached at equality: with MaxProp 3 and three registered
                // clients, a fourth request is refused.
                if (DPApplication.MaxProp <= WebReportManager.RegisteredClientList.Count)
                {
                    return new ResultData(false, "Reach the maximum number allowed!");
                }

                RegisteredClient tmpRecord = new RegisteredClient();
                // The new GUID is the client's handle for KeepReferenceLive and ReleaseReference,
                // and it is returned in ExtraData.
                tmpRecord.UID = Guid.NewGuid();
                tmpRecord.LastLiveTime = DateTime.Now;

                WebReportManager.RegisteredClientList.Add(tmpRecord);
                return new ResultData(true, tmpRecord.UID);
            }
            catch (Exception ex)
            {
                // Any exception becomes a failed result carrying its message instead of a service
                // fault.
                return new ResultData(false, ex.Message);
            }
        }

        [OperationContract]
        public ResultData KeepReferenceLive(Guid client)
        {
            // Matching is by GUID; an unknown or already released client gets a failed result with
            // an empty message.
            RegisteredClient tmpRecord = WebReportManager.RegisteredClientList.Find(p => p.UID == client);
            if (tmpRecord == null)
            {
                return new ResultData(false, "");
            }

            // Records the time of the last keep-alive on the shared entry.
            tmpRecord.LastLiveTime = DateTime.Now;
            return  new ResultData(true);
        }

        [OperationContract]
        public ResultData ReleaseReference(Guid client)
        {
            RegisteredClient tmpRecord = WebReportManager.RegisteredClientList.Find(p => p.UID == client);
            if (tmpRecord == null)
            {
                return new ResultData(false, "");
            }

            // Removing the entry frees its seat for the next AddReference.
            WebReportManager.RegisteredClientList.Remove(tmpRecord);
            return new ResultData(true);
        }

        [OperationContract]
        public ResultData GetLicenseDetails()
        {
            List<String> resultList= WebReportManager.GetLicenseDetails();
            // The report lines are joined with CRLF into one string, and the result is always
            // marked successful.
            return new ResultData(true, DPApplication.ConvertListToString(resultList, "\r\n"));
        }


        /// <summary>
        /// The OperationContract attribute, not the method's visibility, decides what is exposed,
        /// so this private method is still a service operation.
        /// </summary>
        [OperationContract]
        private string HelloWorld (string name)
        {
            return string.Format("Hello {0}", name);
        }
    }

    // Use a data contract as illustrated in the sample below to add composite types to service operations
    [DataContract]
    public class CompositeType
    {
        /// <summary>
        /// These are the initial values for instances built with new.
        /// </summary>
        bool boolValue = true;
        string stringValue = "Hello ";
        [DataMember]
        public bool BoolValue
        {
            get { return boolValue; }
            set { boolValue = value; }
        }

        [DataMember]
        public string StringValue
        {
            get { return stringValue; }
            set { stringValue = value; }
        }
    }


    /// <summary>
    /// Holds the outcome of each HaspService call: a success flag and an optional payload, which
    /// the calls here fill with a message string, a GUID or a report string.
    /// </summary>
    [DataContract]
    public class ResultData
    {
        private bool _successed;
        private object _extraData;

        /// <summary>
        /// Means success with no payload, as used by KeepReferenceLive and ReleaseReference.
        /// </summary>
        public ResultData(bool suc)
        {
            _successed = suc;
            _extraData = null;
        }

        public ResultData(bool suc, object data)
        {
            _successed = suc;
            _extraData = data;
        }


        [DataMember]
        public bool Successed
        {
            get { return _successed; }
            set { _successed = value; }
        }

        [DataMember]
        public object ExtraData
        {
            get { return _extraData; }
            set { _extraData = value; }
        }
    }

    /// <summary>
    /// A durable class for the registered client id and last live time
    /// </summary>
    [DataContract]
    public class RegisteredClient
    {
        /// <summary>
        /// The unique id of the client
        /// </summary>
        private Guid _uid = Guid.Empty;
        /// <summary>
        /// Stays Guid.Empty until AddReference assigns a new GUID.
        /// </summary>
        [DataMember]
        public Guid UID
        {
            get { return _uid; }
            set { _uid = value; }
        }

        /// <summary>
        /// The time when the logging happened
        /// </summary>
        private DateTime _lastLiveTime = DateTime.MinValue;
        /// <summary>
        /// Stays DateTime.MinValue until AddReference sets it; KeepReferenceLive resets it to the
        /// current time.
        /// </summary>
        [DataMember]
        public DateTime LastLiveTime
        {
            get { return _lastLiveTime; }
            set { _lastLiveTime = value; }
        }
    }
}
