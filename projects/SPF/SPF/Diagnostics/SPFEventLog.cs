using System;
using System.Diagnostics;

namespace SPF.Diagnostics
{
    /// <summary>
    /// This class acts as a wrapper around .Net Windows Event Logging capabilities. 
    /// It includes methods that ensure the consistent formatting and content of messages 
    /// in the Smartplant Foundation Windows Logs (if not configured differently).
    /// </summary>
    public class SPFEventLog
    {
        /// <summary>
        /// Entries go to the standard Application log under a fixed source name.
        /// </summary>
        private const string LOGNAME = "Application";
        private const string APPLICATIONNAME = "Smartplant Foundation";

        /// <summary>
        /// Writes a trace message with the eventtype error with the given message to the Event Log.
        /// </summary>
        /// <param name="pstrEntry">The message to be written as Error to the Event Log.</param>
        /// <returns></returns>
        public static bool WriteError(string pstrEntry)
        {
            try
            {
                EventLog objEvent = new EventLog();
                EventLogEntryType objEntryType = EventLogEntryType.Error;
                // Checking for and creating a source needs rights that a restricted account may
                // lack. Any exception here ends in the false return.
                if (!EventLog.SourceExists(APPLICATIONNAME))
                    EventLog.CreateEventSource(APPLICATIONNAME, LOGNAME);
                // The source must be set before WriteEntry, or the entry cannot be written.
                objEvent.Source = APPLICATIONNAME;
                objEvent.WriteEntry(pstrEntry, objEntryType);
                return true;
            }
            catch (Exception ex)
            {
                // Failures are reported only through the return value, never as an exception, so
                // callers must test the result.
                return false;
            }
        }
    }
}
