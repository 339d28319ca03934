/*
 * Interface for reporting machine activity as paired start and end calls, each identified by a UID
 * string. It covers a login, executions tied to that login by routine UID or local routine name,
 * execution and general exceptions, and service messages. A parameterless alive message is also
 * provided.
 */
using System.Net.NetworkInformation;
using System.Windows.Forms;

public interface IMMSAssetManagement
{
    void StartLogin(string UID, string SourceName);

    void EndLogin(string UID);

    void StartExecute(string UID, string LoginUID, string RoutineUID);

    void StartExecuteLocal(string UID, string LoginUID, string RoutineName);

    void EndExecute(string UID);

    /// <summary>
    /// Ends an execution with its report file, serial number and tolerance counts, all passed as
    /// strings, and returns a report object.
    /// </summary>
    SPF.DocumentManagement.RENVATECReport EndExecuteReport(string ExecuteUID, string ReportFile, string SerialNo, string NegativeTolCount, string PositiveTolCount,
        string InTolCount);

    void StartExecuteException(string UID, string ExecuteUID, string ExceptionMessage);

    void EndExecuteException(string UID);

    void StartGeneralException(string UID, string LoginUID, string ExceptionMessage);

    void EndGeneralException(string UID);

    void StartService(string UID, string LoginUID, string ServiceMessage);

    void EndService(string UID);

    void SendAliveMessage();
}
