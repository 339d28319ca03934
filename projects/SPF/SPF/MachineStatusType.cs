/*
 * Enum of machine status events, with one value for each IMMSAssetManagement call except
 * SendAliveMessage. EndExecuteReport is placed after EndExecuteException rather than after
 * EndExecute.
 */
using SPF.Client.Schema.Interface;
using SPF.Client.Schema.Collection;
using SPF.Client.Administration;
using SPF.Client.Schema;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using SPF.Client.Schema.Model;
using System.Security.Cryptography;
using SPF.ASM;

namespace SPF
{
    public enum MachineStatusType
    {
        StartLogin,
        EndLogin,
        StartExecute,
        StartExecuteLocal,
        EndExecute,
        StartExecuteException,
        EndExecuteException,
        EndExecuteReport,
        StartGeneralException,
        EndGeneralException,
        StartService,
        EndService
    }
}
