/*
 * Sends machine status events to the server. Each event is a RENVATECAssetManagement request
 * carrying the factory and machine UIDs, an optional user UID, a StatusType name and the event
 * UID. Status methods build the request through CreateUtilizationRequest, add their own elements,
 * execute it and then act on a keep-alive timer. StartLogin creates or restarts that timer, which
 * sends a SendAliveMessage request every 60 seconds. EndLogin stops it, and every other status
 * method restarts its countdown. The factory and machine UIDs come from the session's selected
 * machine or from the constructor arguments, and ChangeMachine can replace them later.
 */
using System;
using System.Collections.Generic;
using SPF.Client.Administration;
using SPF.Client.Schema;
using SPF.Client.Schema.Collection;
using SPF.Client.Schema.Model;
using SPF.DocumentManagement;
using System.Timers;
namespace SPF
{
    /// <summary>
    /// Reports machine activity to the server as "RENVATECAssetManagement" requests tagged with the
    /// factory and machine UIDs, and keeps a keep-alive timer running between login and logout.
    /// </summary>
    public class RENVATECAssetManagement: IMMSAssetManagement
    {
        private SPFSession mobjSPFSession = null;
        /// <summary>
        /// Set only by the session constructor; Factories and ChangeMachine read it, so they need
        /// an instance built that way.
        /// </summary>
        private RENVATECSession mobjSession = null;
        private string mstrFactoryUID = string.Empty;
        private string mstrMachineUID = string.Empty;
        /// <summary>
        /// Stays empty with the session constructor, and requests then carry no UserUID element.
        /// </summary>
        private string mstrUserUID = string.Empty;
        /// <summary>
        /// Created by the first StartLogin and kept afterwards; while it is null, ResetTimer and
        /// StopTimer do nothing.
        /// </summary>
        private System.Timers.Timer mobjTimer = null;
        #region Constructor
        public RENVATECAssetManagement(RENVATECSession pobjRENVATECSession)
        {
            mobjSession = pobjRENVATECSession;
            mobjSPFSession = mobjSession.SPFSession;
            // Both UIDs come from the session's selected machine read with argument false, whereas
            // ChangeMachine passes true.
            mstrFactoryUID = mobjSession.SelectedMachine(false).Factory.IObject.UID;
            mstrMachineUID = mobjSession.SelectedMachine(false).IObject.UID;
        }

        public RENVATECAssetManagement(SPFSession pobjSPFSession, string pstrFactoryUID, string pstrMachineUID, string pstrUserUID)
        {
            mobjSPFSession = pobjSPFSession;
            mstrFactoryUID = pstrFactoryUID;
            mstrMachineUID = pstrMachineUID;
            mstrUserUID = pstrUserUID;
        }
        #endregion

        #region Properties
        public SPFSession SPFSession
        {
            get { return mobjSPFSession; }
        }

        public List<RENVATECFactory> Factories
        {
            get { return mobjSession.Factories; }
        }
        #endregion

        #region Functions
        public void StartLogin(string UID, string SourceName)
        {
            ServerRequest lobjElementQuery = CreateUtilizationRequest(MachineStatusType.StartLogin, UID);
            // SourceName is appended after the common elements, and the timer starts only after
            // ExecuteServerRequest returns.
            lobjElementQuery.AddQueryElement("SourceName", SourceName);

            HelperModule.ExecuteServerRequest(lobjElementQuery);

            //Start timer
            StartTimer();
        }

        /// <summary>
        /// This stops the timer but keeps it, and a later StartLogin on the same instance starts
        /// that timer again.
        /// </summary>
        public void EndLogin(string UID)
        {
            ServerRequest lobjElementQuery = CreateUtilizationRequest(MachineStatusType.EndLogin, UID);

            HelperModule.ExecuteServerRequest(lobjElementQuery);

            //Stop timer
            StopTimer();
        }

        public void StartExecute(string UID, string LoginUID, string RoutineUID)
        {
            ServerRequest lobjElementQuery = CreateUtilizationRequest(MachineStatusType.StartExecute, UID);
            lobjElementQuery.AddQueryElement("LoginUID", LoginUID);
            lobjElementQuery.AddQueryElement("RoutineUID", RoutineUID);

            HelperModule.ExecuteServerRequest(lobjElementQuery);

            //Timer Reset
            ResetTimer();
        }
        
        public void StartExecuteLocal(string UID, string LoginUID, string RoutineName)
        {
            ServerRequest lobjElementQuery = CreateUtilizationRequest(MachineStatusType.StartExecuteLocal, UID);
            lobjElementQuery.AddQueryElement("LoginUID", LoginUID);
            lobjElementQuery.AddQueryElement("RoutineName", RoutineName);

            HelperModule.ExecuteServerRequest(lobjElementQuery);

            //Timer Reset
            ResetTimer();
        }

        public void EndExecute(string UID)
        {
            ServerRequest lobjElementQuery = CreateUtilizationRequest(MachineStatusType.EndExecute, UID);

            HelperModule.ExecuteServerRequest(lobjElementQuery);

            //Timer Reset
            ResetTimer();
        }

        public RENVATECReport EndExecuteReport(string ExecuteUID, string ReportFile, string SerialNo, string NegativeTolCount, string PositiveTolCount, string InTolCount)
        {
            // Passes an empty routine UID, so the request carries no RoutineUID element.
            return CreateExecuteReport(ExecuteUID, string.Empty, ReportFile, SerialNo, NegativeTolCount, PositiveTolCount, InTolCount);
        }

        internal RENVATECReport CreateExecuteReport(string ExecuteUID, string RoutineUID, string ReportFile, string SerialNo, string NegativeTolCount, string PositiveTolCount, string InTolCount)
        {
            // The file is checked locally and uploaded first, and the request carries the server
            // path returned by the upload rather than the local path.
            if (!System.IO.File.Exists(ReportFile))
            {
                throw new Exception("Report file doesn't exist: " + ReportFile);
            }
            string lstrReportFileServerPath = ProductsFormModule.UploadFileToServer(SPFSession, ReportFile);

            ServerRequest lobjElementQuery = CreateUtilizationRequest(MachineStatusType.EndExecuteReport, ExecuteUID);
            if (!string.IsNullOrEmpty(RoutineUID)) lobjElementQuery.AddQueryElement("RoutineUID", RoutineUID);
            lobjElementQuery.AddQueryElement("ReportFile", lstrReportFileServerPath);
            lobjElementQuery.AddQueryElement("SerialNo", SerialNo);
            // The tolerance counts go out as the strings given, with no parsing.
            lobjElementQuery.AddQueryElement("NegativeTolCount", NegativeTolCount);
            lobjElementQuery.AddQueryElement("PositiveTolCount", PositiveTolCount);
            lobjElementQuery.AddQueryElement("InTolCount", InTolCount);

            HelperModule.ExecuteServerRequest(lobjElementQuery);

            // The timer is reset before the reply is read, so it is reset even when no report is
            // returned.
            ResetTimer();

            // Returns the first created item of class RENVATECReport, or null when the reply lists no
            // created items or none of that class.
            if (lobjElementQuery.Response.SelectSingleNode("/Reply/Success/CreatedItems") != null)
            {
                IObjectDictionary lobjObjects;
                IObjectEnumerator lobjEnum;

                lobjObjects = mobjSPFSession.InstantiateObjects(lobjElementQuery.Response.SelectNodes("/Reply/Success/CreatedItems/*"));
                lobjEnum = lobjObjects.GetEnumerator();
                while (lobjEnum.MoveNext())
                {
                    if (lobjEnum.Value.ClassDefinitionUID == "RENVATECReport") return new RENVATECReport(lobjEnum.Value);
                }
            }
            return null;
        }
        
        public void StartExecuteException(string UID, string ExecuteUID, string ExceptionMessage)
        {
            ServerRequest lobjElementQuery = CreateUtilizationRequest(MachineStatusType.StartExecuteException, UID);
            lobjElementQuery.AddQueryElement("ExecuteUID", ExecuteUID);
            lobjElementQuery.AddQueryElement("ExceptionMessage", ExceptionMessage);


            HelperModule.ExecuteServerRequest(lobjElementQuery);

            //Timer Reset
            ResetTimer();
        }

        public void EndExecuteException(string UID)
        {
            ServerRequest lobjElementQuery = CreateUtilizationRequest(MachineStatusType.EndExecuteException, UID);

            HelperModule.ExecuteServerRequest(lobjElementQuery);

            //Timer Reset
            ResetTimer();
        }

        public void StartGeneralException(string UID, string LoginUID, string ExceptionMessage)
        {
            ServerRequest lobjElementQuery = CreateUtilizationRequest(MachineStatusType.StartGeneralException, UID);
            lobjElementQuery.AddQueryElement("LoginUID", LoginUID);
            lobjElementQuery.AddQueryElement("ExceptionMessage", ExceptionMessage);


            HelperModule.ExecuteServerRequest(lobjElementQuery);

            //Timer Reset
            ResetTimer();
        }

        public void EndGeneralException(string UID)
        {
            ServerRequest lobjElementQuery = CreateUtilizationRequest(MachineStatusType.EndGeneralException, UID);

            HelperModule.ExecuteServerRequest(lobjElementQuery);

            //Timer Reset
            ResetTimer();
        }
        
        public void StartService(string UID, string LoginUID, string ServiceMessage)
        {
            ServerRequest lobjElementQuery = CreateUtilizationRequest(MachineStatusType.StartService, UID);
            lobjElementQuery.AddQueryElement("LoginUID", LoginUID);
            lobjElementQuery.AddQueryElement("ServiceMessage", ServiceMessage);

            HelperModule.ExecuteServerRequest(lobjElementQuery);

            //Timer Reset
            ResetTimer();
        }

        public void EndService(string UID)
        {
            ServerRequest lobjElementQuery = CreateUtilizationRequest(MachineStatusType.EndService, UID);

            HelperModule.ExecuteServerRequest(lobjElementQuery);

            //Timer Reset
            ResetTimer();
        }

        public void SendAliveMessage()
        {
            ServerRequest lobjElementQuery = CreateAliveRequest();

            HelperModule.ExecuteServerRequest(lobjElementQuery);
        }

        /// <summary>
        /// Builds the shape shared by all status events: factory and machine UIDs, UserUID only
        /// when it is non-empty, the enum member's name as StatusType, and then the event UID. For
        /// example, MachineStatusType.EndExecute gives StatusType "EndExecute". Callers append
        /// their own elements afterwards.
        /// </summary>
        internal ServerRequest CreateUtilizationRequest(MachineStatusType peStatusType, string pstrUID)
        {
            ServerRequest lobjElementQuery = SPFSession.CreateRequest("RENVATECAssetManagement");
            lobjElementQuery.AddQueryElement("FactoryUID", mstrFactoryUID);
            lobjElementQuery.AddQueryElement("MachineUID", mstrMachineUID);
            if (!string.IsNullOrEmpty(mstrUserUID))
            {
                lobjElementQuery.AddQueryElement("UserUID", mstrUserUID);
            }
            lobjElementQuery.AddQueryElement("StatusType", peStatusType.ToString());
            lobjElementQuery.AddQueryElement("UID", pstrUID);

            return lobjElementQuery;
        }
        /// <summary>
        /// Unlike status requests, the alive request carries no UserUID or UID, and its StatusType
        /// is a fixed string rather than a MachineStatusType name.
        /// </summary>
        private ServerRequest CreateAliveRequest()
        {
            ServerRequest lobjElementQuery = SPFSession.CreateRequest("RENVATECAssetManagement");
            lobjElementQuery.AddQueryElement("FactoryUID", mstrFactoryUID);
            lobjElementQuery.AddQueryElement("MachineUID", mstrMachineUID);
            lobjElementQuery.AddQueryElement("StatusType", "SendAliveMessage");

            return lobjElementQuery;
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, not on the thread that
        /// started the timer.
        /// </summary>
        private void OnTimedEvent(object sender, ElapsedEventArgs e)
        {
            SendAliveMessage();
        }
        private void StartTimer()
        {

            // The first call builds a repeating 60000 ms (one-minute) timer; setting Enabled
            // already starts it, so the following Start has no extra effect. Later calls restart
            // the existing timer, so the Elapsed handler is attached only once.
            if (mobjTimer == null)
            {
                mobjTimer = new System.Timers.Timer();
                mobjTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
                mobjTimer.Interval = 60000;
                mobjTimer.Enabled = true;
                mobjTimer.AutoReset = true;
                mobjTimer.Start();
            }
            else
            {
                mobjTimer.Start();
            }
        }

        private void ResetTimer()
        {
            if (mobjTimer != null)
            {
                // Stop followed by Start restarts the interval from zero. On a stopped timer this
                // starts it again, so after EndLogin any status call that resets the timer resumes
                // alive messages.
                mobjTimer.Stop();
                mobjTimer.Start();
            }
        }

        private void StopTimer()
        {
            if (mobjTimer != null)
            {
                mobjTimer.Stop();
            }
        }

        public RENVATECMachine ChangeMachine()
        {
            // When SelectedMachine returns null, the current UIDs are kept and null is returned.
            // The timer is not touched, and its next alive message reads the new UIDs.
            RENVATECMachine lobjMachine = mobjSession.SelectedMachine(true);
            if (lobjMachine != null)
            {
                mstrFactoryUID = lobjMachine.Factory.IObject.UID;
                mstrMachineUID = lobjMachine.IObject.UID;
            }
            return lobjMachine;
        }
        #endregion
    }
}
