/*
 * Queries the server for measurement reports and turns each reply into a list of RENVATECReport
 * objects. Reports can be selected by machine, by machine and routine, by serial number, or as the
 * latest N. Each public query builds a ServerRequest on the login user's session and adds named
 * query elements. It then executes the request, throws the first failure or exception reported,
 * instantiates the reply's "/Reply/Container" node and hands it to ConvertToReportList.
 * CreateReport works differently: it delegates to a RENVATECAssetManagement built for the given
 * factory and machine to create an execution report.
 */
using System;
using System.Collections.Generic;

using SPF.Client;
using SPF.Client.Schema;
using SPF.Client.Schema.Query;
using SPF.Client.Schema.Box;
using SPF.Client.Schema.Qualifier;
using QueryModel = SPF.Client.Schema.Query.Model;
using SPF.Client.Schema.Object;
using SPF.Client.Schema.Collection;
using SPF.Client.Schema.Commit;
using SPF.Client.Schema.Model;
using SPF.Client.Administration;
//=========================================
namespace SPF.DocumentManagement
{
    /// <summary>
    /// This class make calls to server to retrieve of inspection reports based
    /// on input parameters.
    /// </summary>
    public class MeasurementReportManager
    {
        /// <summary>
        /// Supplies the SPF session for every request and for CreateReport; it is set once by the
        /// constructor and never replaced, so every call made through one manager runs under that
        /// user's session.
        /// </summary>
        RENVATECLoginUser _loginUser = null;
        //=====================================
        public MeasurementReportManager(RENVATECLoginUser loginUser)
        {
            _loginUser = loginUser;
        }

        /// <summary>
        /// Query the server for reports of the given machines within a date range.
        /// </summary>
        public List<RENVATECReport> GetReportsForMachines(
            List<string> machineUIDs, DateTime startDateTime, DateTime endDateTime, 
                RENVATECSortOrder sortOrder, string sortProperty = "CreationDate")
        {
            IObjectDictionary objReports = null;

            // The second argument names the server-side query; the machine-only and
            // machine-and-routine queries both use this one and differ only in whether RoutineUID
            // elements are added.
            ServerRequest sr = new ServerRequest(_loginUser.SPFSession, "RENVATECWebGetReportDataNew");

            // Both bounds are interpreted as local times and sent in the server's string form; the
            // two dates are not compared, so the range is passed on exactly as given.
            SPFDate startDate = SPFDate.CreateLocal(startDateTime);
            sr.AddQueryElement("StartDate", startDate.ToServerString());
            SPFDate endDate = SPFDate.CreateLocal(endDateTime);
            sr.AddQueryElement("EndDate", endDate.ToServerString());
            sr.AddQueryElement("SortProperty", sortProperty);
            // Only ascending order is sent explicitly; for DESC no SortOrder element is added at
            // all and the ordering is left to the server.
            if (sortOrder == RENVATECSortOrder.ASC)
            {
                sr.AddQueryElement("SortOrder", "ASC");
            }

            // Each UID becomes its own MachineUID element with the same name, so three machines
            // add three elements; a null or empty list adds none.
            if (machineUIDs != null && machineUIDs.Count > 0)
            {
                foreach (string pstrMachineObjectUID in machineUIDs)
                {
                    sr.AddQueryElement("MachineUID", pstrMachineObjectUID);
                }
            }

            sr.Execute();
            // Failures are checked before exceptions, and for exceptions only the first entry of
            // the returned collection is thrown, so any later ones never reach the caller.
            if (sr.HasFailures())
            {
                throw sr.GetFailureException();
            }

            if (sr.HasExceptions())
            {
                throw (Exception)sr.GetFailureExceptions()[0];
            }

            // The container is instantiated in the same session that ran the request;
            // ConvertToReportList then yields null, not an empty list, when the container is null
            // or holds nothing.
            objReports = _loginUser.SPFSession.InstantiateContainer(sr.Response.SelectSingleNode("/Reply/Container"));

            return ConvertToReportList(objReports);
        }

        /// <summary>
        /// Query the server for reports of the given machines and routines within a date range.
        /// </summary>
        public List<RENVATECReport> GetReportsForMachinesAndRoutines(
            List<string> machineUIDs, List<string> routineUIDs, DateTime startDateTime, DateTime endDateTime, 
                RENVATECSortOrder sortOrder, string sortProperty = "CreationDate")
        {
            IObjectDictionary objReports = null;

            ServerRequest sr = new ServerRequest(_loginUser.SPFSession, "RENVATECWebGetReportDataNew");

            SPFDate startDate = SPFDate.CreateLocal(startDateTime);
            sr.AddQueryElement("StartDate", startDate.ToServerString());
            SPFDate endDate = SPFDate.CreateLocal(endDateTime);
            sr.AddQueryElement("EndDate", endDate.ToServerString());
            sr.AddQueryElement("SortProperty", sortProperty);
            if (sortOrder == RENVATECSortOrder.ASC)
            {
                sr.AddQueryElement("SortOrder", "ASC");
            }

            if (machineUIDs != null && machineUIDs.Count > 0)
            {
                foreach (string pstrMachineObjectUID in machineUIDs)
                {
                    sr.AddQueryElement("MachineUID", pstrMachineObjectUID);
                }
            }

            // Routine UIDs are added after the machine UIDs in the same repeated-element way; a
            // null or empty list adds no RoutineUID element.
            if (routineUIDs != null && routineUIDs.Count > 0)
            {
                foreach (string pstrRoutineObjectUID in routineUIDs)
                {
                    sr.AddQueryElement("RoutineUID", pstrRoutineObjectUID);
                }
            }

            sr.Execute();
            if (sr.HasFailures())
            {
                throw sr.GetFailureException();
            }

            if (sr.HasExceptions())
            {
                throw (Exception)sr.GetFailureExceptions()[0];
            }

            objReports = _loginUser.SPFSession.InstantiateContainer(sr.Response.SelectSingleNode("/Reply/Container"));


            return ConvertToReportList(objReports);
        }

        /// <summary>
        /// This process to retrieve measurement reports using the IDR_Serial_Number as a
        /// search criteria. 
        /// </summary>
        public List<RENVATECReport> GetReportsBySerialNumber(
            string serialNumber, DateTime startDateTime, DateTime endDateTime, string factoryName = "",
                RENVATECSortOrder sortOrder = RENVATECSortOrder.DESC, string sortProperty = "CreationDate")
        {
            IObjectDictionary objReports = null;

            // The serial number is the only argument checked before anything is sent; null or ""
            // throws at once without contacting the server.
            if (String.IsNullOrEmpty(serialNumber))
                throw new Exception("Serial Number is a required argument and cannot be empty or null.");

            ServerRequest sr = new ServerRequest(_loginUser.SPFSession, "RENVATECGetReportDataBySerialNumber");
            sr.AddQueryElement("SerialNumber", serialNumber);
            SPFDate startDate = SPFDate.CreateLocal(startDateTime);
            sr.AddQueryElement("StartDate", startDate.ToServerString());
            SPFDate endDate = SPFDate.CreateLocal(endDateTime);
            sr.AddQueryElement("EndDate", endDate.ToServerString());
            
            // With the default factoryName of "" no FactoryName element is sent; any non-empty
            // name is passed through unchanged.
            if (!string.IsNullOrEmpty(factoryName))
                sr.AddQueryElement("FactoryName", factoryName);
            sr.AddQueryElement("SortProperty", sortProperty);
            if (sortOrder == RENVATECSortOrder.ASC)
            {
                sr.AddQueryElement("SortOrder", "ASC");
            }

            sr.Execute();
            if (sr.HasFailures())
            {
                throw sr.GetFailureException();
            }

            if (sr.HasExceptions())
            {
                throw (Exception)sr.GetFailureExceptions()[0];
            }

            objReports = _loginUser.SPFSession.InstantiateContainer(sr.Response.SelectSingleNode("/Reply/Container"));


            return ConvertToReportList(objReports);
        }

        /// <summary>
        /// Query the server for the latest reports, limited to the given count.
        /// </summary>
        public List<RENVATECReport> GetLastReportsWithCount(int reportCount, 
                    RENVATECSortOrder sortOrder, string sortProperty = "CreationDate")
        {
            IObjectDictionary objReports = null;

            // This query sends no date range, only the sort settings and QueryCount; reportCount
            // is sent as its decimal string without a range check, so 25 becomes "25" and a
            // negative value is sent as is.
            ServerRequest sr = new ServerRequest(_loginUser.SPFSession, "RENVATECWebGetReportDataCount");
            sr.AddQueryElement("SortProperty", sortProperty);
            if (sortOrder == RENVATECSortOrder.ASC)
            {
                sr.AddQueryElement("SortOrder", "ASC");
            }
            //Number of reports to retrieve.
            sr.AddQueryElement("QueryCount", reportCount.ToString());

            sr.Execute();
            if (sr.HasFailures())
            {
                throw sr.GetFailureException();
            }

            if (sr.HasExceptions())
            {
                throw (Exception)sr.GetFailureExceptions()[0];
            }

            objReports = _loginUser.SPFSession.InstantiateContainer(sr.Response.SelectSingleNode("/Reply/Container"));

            return ConvertToReportList(objReports);
        }

        /// <summary>
        /// Wraps each value from the container's enumerator in a new RENVATECReport, keeping
        /// enumeration order. A null or empty container returns null rather than an empty list, so
        /// every public query method can return null and callers must check for it.
        /// </summary>
        private List<RENVATECReport> ConvertToReportList(IObjectDictionary pobjReports)
        {
            List<RENVATECReport> reportObjs = null;
            if(pobjReports != null && pobjReports.Count > 0)
            {
                reportObjs = new List<RENVATECReport>();
                IObjectEnumerator objEnumerator = pobjReports.GetEnumerator();
                while (objEnumerator.MoveNext())
                {
                    reportObjs.Add(new RENVATECReport(objEnumerator.Value));
                }
            }

            return reportObjs;
        }

        /// <summary>
        /// Create an Execute report object.
        /// </summary>
        public RENVATECReport CreateReport(string ExecuteUID, string FactoryUID, 
                    string MachineUID, string RoutineUID, string ReportFile, 
                        string SerialNo, string NegativeTolCount, string PositiveTolCount, string InTolCount)
        {
            // Only the factory, machine and routine UIDs are required; ExecuteUID, the file, the
            // serial number and the three tolerance counts are passed on unchecked, and the counts
            // stay strings.
            if (string.IsNullOrEmpty(FactoryUID) ||
                string.IsNullOrEmpty(MachineUID) ||
                string.IsNullOrEmpty(RoutineUID))
                throw new Exception("One of the UIDs for Facotry, Machine or Routine is null or empty.");
            // A fresh asset management object is built on every call, scoped to the given factory
            // and machine, with an empty string as its last argument; nothing is cached between
            // calls.
            RENVATECAssetManagement assetMgt = new RENVATECAssetManagement(_loginUser.SPFSession, FactoryUID, MachineUID, string.Empty);
            return assetMgt.CreateExecuteReport(ExecuteUID, RoutineUID, ReportFile, SerialNo,
                NegativeTolCount, PositiveTolCount, InTolCount);
        }
    }
}
