/*
 * Enumerates trace categories numbered 0 to 15; the vault file code here passes General with every
 * Tracing.Info message.
 */
namespace SPF.Diagnostics
{
    public enum TracingTypes
    {
        General = 0,
        Performance = 1,
        WebRequest = 2,
        Schema = 3,
        DatabaseAccess = 4,
        SQL = 5,
        Core = 6,
        Email = 7,
        Login = 8,
        TEF = 9,
        RemoteServices = 10,
        DocMgmt = 11,
        Loader = 12,
        Scheduler = 13,
        Custom = 14,
        Query = 15
    }
}
