using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.Configuration;
using System.Collections.Specialized;
using System.Data;
using SPF.Utilities;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Web;
using System.IO;
using System.Collections;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System.Reflection;
using Microsoft.VisualBasic.CompilerServices;

namespace SPF.Diagnostics
{
    /// <summary>
    /// This class acts as a wrapper around .Net Tracing capabilities. 
    /// It includes methods that ensure the consistent formatting and content of messages in the trace files.
    /// </summary>
    public class Tracing
    {
        // Provides access to the "tracesettings" part of the web.config file
        private static NameValueCollection mobjTraceSettings;

        // The common delimiter that is used to separate the output in the trace files. With this it is possible
        // to import the trace output into Microsoft Excel or any other program that can read delimited text files.
        private static string mstrDelimiter;

        // Tracing Source Path 
        private static Dictionary<string, string> mobjListenerFilePath;

        // Locking for the trace files: guards the first build of the listener file path cache.
        private static object mobjSyncLock = new Object();

        /// <summary>
        /// This class and method combination traces an exception, all exception information and the
        /// call stack. Additionally Method and Class name are traced, if they can be determined.
        /// </summary>
        /// <param name="pobjType">SPF TracingType</param>
        /// <param name="pobjException">Exception instance of the exception to be traced</param>
        /// <remarks></remarks>
        public static void Error(TracingTypes pobjType, Exception pobjException)
        {
            // A "loggingConfiguration" section selects the logging-block path. A "tracesettings"
            // section is used only when that section is absent. With neither section, nothing is
            // traced.
            bool blnUsingRobustTrace = false;
            CalledFromMethod objCall;

            if (ConfigurationManager.GetSection("loggingConfiguration") !=null)
            {
                blnUsingRobustTrace = true;
            }
        
            if (blnUsingRobustTrace == true)
             {
                 // The source level must include Error before the caller's stack is walked, so a
                 // filtered-out call costs only the level check.
                 if (CheckContinue(pobjType, SourceLevels.Error))
                 {
                     // CalledFromMethod must be built inside this method, so the stack walk begins
                     // from the public entry point and skips every frame of this class.
                     objCall = new CalledFromMethod();
                     Dictionary<string, object> extendedProperties = new Dictionary<string, object>();
                     extendedProperties.Add("ClassName", objCall.ClassName);
                     extendedProperties.Add("MethodName", objCall.MethodName);

                     WriteLoggingTrace(pobjException, pobjType.ToString(), 1, 0, TraceEventType.Error, null, extendedProperties);
                 }
             }
            else if (ConfigurationManager.GetSection("tracesettings") != null)
            {
                 // Level 1 is the lowest numeric trace level, so errors are written whenever the
                 // switch is set to 1 or higher. A missing switch yields 0, and nothing is
                 // written.
                 if (CheckContinue(pobjType) >= 1)
                 {
                     objCall = new CalledFromMethod();
                     // The description is empty here, so Write emits only the messages and stack
                     // traces of the exception chain.
                     Write(pobjType, objCall.ClassName, objCall.MethodName, "", pobjException);
                 }
             }
        }

        /// <summary>
        /// This class and method combination traces an exception (with a user defined message), all exception 
        /// information and the call stack. Additionally Method and Class name are traced, if 
        /// they can be determined.
        /// </summary>
        /// <param name="pobjType">SPF TracingType</param>
        /// <param name="pstrDescription">A user defined description or message to be written in the trace</param>
        /// <param name="pobjException">Exception instance of the exception to be traced</param>
        /// <remarks></remarks>
        public static void Error(TracingTypes pobjType, string pstrDescription, Exception pobjException)
        {
            CalledFromMethod objCall;

            bool blnUsingRobustTrace = false;
            if (ConfigurationManager.GetSection("loggingConfiguration") != null)
            {
                blnUsingRobustTrace = true;
            }
        
            if (blnUsingRobustTrace == true)
             {
                 if (CheckContinue(pobjType, SourceLevels.Error))
                 {
                     objCall = new CalledFromMethod();
                     Dictionary<string, object> extendedProperties = new Dictionary<string, object>();
                     extendedProperties.Add("ClassName", objCall.ClassName);
                     extendedProperties.Add("MethodName", objCall.MethodName);

                     // The description goes in as the log entry title. The exception itself
                     // becomes the message.
                     WriteLoggingTrace(pobjException, pobjType.ToString(), 1, 0, TraceEventType.Error, pstrDescription, extendedProperties);
                 }
             }
            else if (ConfigurationManager.GetSection("tracesettings") != null)
             {
                 if (CheckContinue(pobjType) >= 1)
                 {
                     objCall = new CalledFromMethod();
                     Write(pobjType, objCall.ClassName, objCall.MethodName, pstrDescription, pobjException);
                 }
             }
        }


        /// <summary>
        /// This class and method combination traces a message with WARNING status. Additionally 
        /// Method and Class name are traced, if they can be determined.
        /// </summary>
        /// <param name="pobjType">SPF TracingType</param>
        /// <param name="pstrMessage">The message to be written in the trace.</param>
        /// <remarks></remarks>
        public static void Warning(TracingTypes pobjType, string pstrMessage)
        {
            // The empty time span still adds a trailing delimiter and an empty column to the file
            // entry. That keeps the column count the same as for calls that pass a time span.
            Warning(pobjType, pstrMessage, "");
        }

        /// <summary>
        /// This class and method combination traces a message with WARNING status and additionally a time span to 
        /// give information on performance. Additionally Method and Class name are traced, if 
        /// they can be determined.
        /// </summary>
        /// <param name="pobjType">SPF TracingType</param>
        /// <param name="pstrMessage">The message to be written in the trace.</param>
        /// <param name="pstrTimeSpan">A string containing additional information on runtime performance (e.g. TimeSpan)</param>
        /// <remarks></remarks>
        public static void Warning(TracingTypes pobjType, string pstrMessage, string pstrTimeSpan)
        {

            bool blnUsingRobustTrace = false;

            CalledFromMethod objCall;
            Dictionary<string, object> extendedProperties;
            if (ConfigurationManager.GetSection("loggingConfiguration") != null)
            {
               blnUsingRobustTrace = true;
            }
        
            if (blnUsingRobustTrace == true)
            {
                if (CheckContinue(pobjType, SourceLevels.Warning))
                {
                    objCall = new CalledFromMethod();
                    extendedProperties = new Dictionary<string, object>();
                    extendedProperties.Add("ClassName", objCall.ClassName);
                    extendedProperties.Add("MethodName", objCall.MethodName);
                    // Only the message is sent on this path, and the time span is dropped. Info
                    // and Verbose append it instead.
                    WriteLoggingTrace(pstrMessage, pobjType.ToString(), 2, 0, TraceEventType.Warning, null, extendedProperties);
                }
            }
            else if (ConfigurationManager.GetSection("tracesettings") != null)
            {
                // Warnings need switch level 2 or higher. Levels are cumulative: 1 error, 2
                // warning, 3 info, 4 verbose.
                if (CheckContinue(pobjType) >= 2)
                {
                    objCall = new CalledFromMethod();
                    Write(pobjType, "WARNING", objCall.ClassName, objCall.MethodName, pstrMessage, pstrTimeSpan);
                }
            }
        }

        /// <summary>
        /// This class and method combination traces a message with INFO status. Additionally 
        /// Method and Class name are traced, if they can be determined.
        /// </summary>
        /// <param name="pobjType">SPF TracingType</param>
        /// <param name="pstrMessage">The message to be written in the trace.</param>
        /// <remarks></remarks>
        public static void Info(TracingTypes pobjType, string pstrMessage)
        {
            Info(pobjType, pstrMessage, "");
        }

        /// <summary>
        /// This class and method combination traces a message with INFO status and additionally a time span to 
        /// give information on performance. Additionally Method and Class name are traced, if 
        /// they can be determined.
        /// </summary>
        /// <param name="pobjType">SPF TracingType</param>
        /// <param name="pstrMessage">The message to be written in the trace.</param>
        /// <param name="pstrTimeSpan">A string containing additional information on runtime performance (e.g. TimeSpan)</param>
        /// <remarks></remarks>
        public static void Info(TracingTypes pobjType, string pstrMessage, string pstrTimeSpan)
        {
            bool blnUsingRobustTrace = false;
            CalledFromMethod objCall;
            Dictionary<string, object> extendedProperties;

            if (ConfigurationManager.GetSection("loggingConfiguration") != null)
            {
                blnUsingRobustTrace = true;
            }

            if (blnUsingRobustTrace == true)
            {
                if (CheckContinue(pobjType, SourceLevels.Information))
                {
                    objCall = new CalledFromMethod();
                    extendedProperties = new Dictionary<string, object>();
                    extendedProperties.Add("ClassName", objCall.ClassName);
                    extendedProperties.Add("MethodName", objCall.MethodName);
                    // The time span is joined to the message text, e.g. "Load done - 00:00:01.5".
                    // An empty time span still leaves the trailing " - ".
                    WriteLoggingTrace(pstrMessage + " - " + pstrTimeSpan, pobjType.ToString(), 3, 0, TraceEventType.Information, null, extendedProperties);
                }
            }
            else if (ConfigurationManager.GetSection("tracesettings") != null)
            {
                // Info needs switch level 3 or higher.
                if (CheckContinue(pobjType) >= 3)
                {
                    objCall = new CalledFromMethod();
                    Write(pobjType, "INFO", objCall.ClassName, objCall.MethodName, pstrMessage, pstrTimeSpan);
                }
            }
        }

        /// <summary>
        /// This class and method combination traces a message with VERBOSE status. Additionally 
        /// Method and Class name are traced, if they can be determined.
        /// </summary>
        /// <param name="pobjType">SPF TracingType</param>
        /// <param name="pstrMessage">The message to be written in the trace.</param>
        /// <remarks></remarks>
        public static void Verbose(TracingTypes pobjType, string pstrMessage)
        {
            bool blnUsingRobustTrace = false;
            CalledFromMethod objCall;
            Dictionary<string, object> extendedProperties;

            if (ConfigurationManager.GetSection("loggingConfiguration") != null)
            {
               blnUsingRobustTrace = true;
            }

            if (blnUsingRobustTrace == true)
            {
                if (CheckContinue(pobjType, SourceLevels.Verbose))
                {
                    objCall = new CalledFromMethod();
                    extendedProperties = new Dictionary<string, object>();
                    extendedProperties.Add("ClassName", objCall.ClassName);
                    extendedProperties.Add("MethodName", objCall.MethodName);
                    WriteLoggingTrace(pstrMessage, pobjType.ToString(), 4, 0, TraceEventType.Verbose, null, extendedProperties);
                }
            }
            else if (ConfigurationManager.GetSection("tracesettings") != null)
            {
                // This overload passes no time span, so the file entry ends after the message
                // column with no trailing delimiter.
                if (CheckContinue(pobjType) >= 4)
                {
                    objCall = new CalledFromMethod();
                    // Verbose needs switch level 4.
                    Write(pobjType, "VERBOSE", objCall.ClassName, objCall.MethodName, pstrMessage);
                }
            }
        }

        /// <summary>
        /// This class and method combination traces a message with VERBOSE status and additionally a time span to 
        /// give information on performance. Additionally Method and Class name are traced, if 
        /// they can be determined.
        /// </summary>
        /// <param name="pobjType">SPF TracingType</param>
        /// <param name="pstrMessage">The message to be written in the trace.</param>
        /// <param name="pstrTimeSpan">A string containing additional information on runtime performance (e.g. TimeSpan)</param>
        /// <remarks></remarks>
        public static void Verbose(TracingTypes pobjType, string pstrMessage, string pstrTimeSpan)
        {
            bool blnUsingRobustTrace = false;
            CalledFromMethod objCall;
            Dictionary<string, object> extendedProperties;

            if (ConfigurationManager.GetSection("loggingConfiguration") != null)
            {
                blnUsingRobustTrace = true;
            }

            if (blnUsingRobustTrace == true)
            {
                if (CheckContinue(pobjType, SourceLevels.Verbose))
                {
                    objCall = new CalledFromMethod();
                    extendedProperties = new Dictionary<string, object>();
                    extendedProperties.Add("ClassName", objCall.ClassName);
                    extendedProperties.Add("MethodName", objCall.MethodName);
                    WriteLoggingTrace(pstrMessage + " - " + pstrTimeSpan, pobjType.ToString(), 4, 0, TraceEventType.Verbose, null, extendedProperties);
                }
            }
            else if (ConfigurationManager.GetSection("tracesettings") != null)
            {
                if (CheckContinue(pobjType) >= 4)
                {
                    objCall = new CalledFromMethod();
                    Write(pobjType, "VERBOSE", objCall.ClassName, objCall.MethodName, pstrMessage, pstrTimeSpan);
                }
            }
        }

        /// <summary>
        /// This special trace method takes a SQL command and writes it on trace level INFO. By default
        /// LineFeads are removed.
        /// </summary>
        /// <param name="pobjType">SPF TracingType</param>
        /// <param name="pobjCommand">The database query as command to be returned in the trace</param>
        /// <remarks></remarks>
        public static void SQLInfo(TracingTypes pobjType, IDbCommand pobjCommand)
        {
            bool blnUsingRobustTrace = false;
            CalledFromMethod objCall;
            string strMessage;
            Dictionary<string, object> extendedProperties;

            if (ConfigurationManager.GetSection("loggingConfiguration") != null)
            {
                blnUsingRobustTrace = true;
            }

            if (blnUsingRobustTrace == true)
            {
                if (CheckContinue(pobjType, SourceLevels.Information))
                {
                    objCall = new CalledFromMethod();
                    // All CR/LF pairs are removed so that a multi-line statement stays on one
                    // delimited trace line. A lone "\n" is not removed.
                    strMessage = "SQL: " + SQLUtilities.WriteSQL(pobjCommand).Replace("\r\n","");
                    // The return value is not used here. Only the SQL text goes into the entry.
                    SQLUtilities.WriteParams(pobjCommand);
                    extendedProperties = new Dictionary<string, object>();
                    extendedProperties.Add("ClassName", objCall.ClassName);
                    extendedProperties.Add("MethodName", objCall.MethodName);
                    // Priority 4 is passed although the level check is Information.
                    WriteLoggingTrace(strMessage, pobjType.ToString(), 4, 0, TraceEventType.Information, null, extendedProperties);
                }
            }
            else if (ConfigurationManager.GetSection("tracesettings") != null)
            {
                // On the file path, SQL text is treated as INFO and needs switch level 3.
                if (CheckContinue(pobjType) >= 3)
                {
                    objCall = new CalledFromMethod();
                    strMessage = "SQL: " + SQLUtilities.WriteSQL(pobjCommand).Replace("\r\n", "");
                    Write(pobjType, "INFO", objCall.ClassName, objCall.MethodName, strMessage);
                }
            }
        }

        /// <summary>
        /// This special trace method takes a SQL command and writes it on trace level VERBOSE. By default
        /// LineFeeds are removed.
        /// </summary>
        /// <param name="pobjType">SPF TracingType</param>
        /// <param name="pobjCommand">The database query as command to be returned in the trace</param>
        /// <remarks></remarks>
        public static void SQLVerbose(TracingTypes pobjType, IDbCommand pobjCommand)
        {
            bool blnUsingRobustTrace = false;
            CalledFromMethod objCall;
            Dictionary<string, object> extendedProperties;

            if (ConfigurationManager.GetSection("loggingConfiguration") != null)
            {
                blnUsingRobustTrace = true;
            }

            if (blnUsingRobustTrace == true)
            {
                if (CheckContinue(pobjType, SourceLevels.Verbose))
                {
                    objCall = new CalledFromMethod();
                    extendedProperties = new Dictionary<string, object>();
                    extendedProperties.Add("ClassName", objCall.ClassName);
                    extendedProperties.Add("MethodName", objCall.MethodName);
                    // The logging-block path writes the parameter text, while the file path writes
                    // the SQL text.
                    WriteLoggingTrace("SQL: " + SQLUtilities.WriteParamsAsString(pobjCommand).Replace("\r\n", ""), pobjType.ToString(), 4, 0, TraceEventType.Verbose, null, extendedProperties);
                }
            }
            else if (ConfigurationManager.GetSection("tracesettings") != null)
            {
                if (CheckContinue(pobjType) >= 4)
                {
                    objCall = new CalledFromMethod();
                    // The entry carries no "SQL: " prefix on this path.
                    Write(pobjType, "VERBOSE", objCall.ClassName, objCall.MethodName, SQLUtilities.WriteSQL(pobjCommand).Replace("\r\n", ""));
                }
            }
        }

        /// <summary>
        /// This special trace method takes a SQL command and writes it on trace level ERROR. By default
        /// LineFeeds are removed. Additionally exception information is written.
        /// </summary>
        /// <param name="pobjType">SPF TracingType</param>
        /// <param name="pstrDescription">A user defined description or message to be written in the trace</param>
        /// <param name="pobjException">Exception instance of the exception to be traced</param>
        /// <param name="pobjCommand">The database query as command to be returned in the trace</param>
        /// <remarks></remarks>
        public static void SQLError(TracingTypes pobjType, string pstrDescription, Exception pobjException, IDbCommand pobjCommand)
        {
            IEnumerable<int> intErrorRowIndex = null;
            string strMessage;
            bool blnUsingRobustTrace = false;

            if (ConfigurationManager.GetSection("loggingConfiguration") != null)
            {
              blnUsingRobustTrace = true;
            }
        
            if (blnUsingRobustTrace == true)
            {
                if (CheckContinue(pobjType, SourceLevels.Error))
                {
                    CalledFromMethod objCall = new CalledFromMethod();
                    Dictionary<string, object> extendedProperties = new Dictionary<string, object>();
                    extendedProperties.Add("ClassName", objCall.ClassName);
                    extendedProperties.Add("MethodName", objCall.MethodName);

                    // Reflection on the Oracle error collection yields one array-bind index per
                    // error. Each index is used to write the statement as bound for that row.
                    intErrorRowIndex = ExtractErrorRows(pobjException, pobjCommand);

                    // ExtractErrorRows always returns a list. When the exception is not an Oracle
                    // exception, that list is empty and this branch writes the plain SQL.
                    if (intErrorRowIndex == null || !intErrorRowIndex.Any())
                    {
                        strMessage = "SQL: " + SQLUtilities.WriteSQL(pobjCommand).Replace("\r\n", "");
                        // Only the inner exception is written when there is one. The outer
                        // exception text is then left out of the entry.
                        if (pobjException.InnerException != null)
                            WriteLoggingTrace(pobjException.InnerException.ToString() + "-" + strMessage, pobjType.ToString(), 4, 0, TraceEventType.Error, pstrDescription, extendedProperties);
                        else
                        {
                            WriteLoggingTrace(pobjException.ToString() + "-" + strMessage, pobjType.ToString(), 4, 0, TraceEventType.Error, pstrDescription, extendedProperties);
                        }

                    }
                    else
                    {
                        // One entry is written per failing bound row. For example, errors at bind
                        // indexes 2 and 7 give two entries, each with that row's parameter values.
                        foreach (int errorRow in intErrorRowIndex)
                        {
                            strMessage = "SQL: " + SQLUtilities.WriteSQL(pobjCommand,errorRow).Replace("\r\n", "");

                            if (pobjException.InnerException != null)
                                WriteLoggingTrace(pobjException.InnerException.ToString() + "-" + strMessage, pobjType.ToString(), 4, 0, TraceEventType.Error, pstrDescription, extendedProperties);
                            else
                            {
                                WriteLoggingTrace(pobjException.ToString() + "-" + strMessage, pobjType.ToString(), 4, 0, TraceEventType.Error, pstrDescription, extendedProperties);
                            }
                        }
                    }
                }
            }
            else if (ConfigurationManager.GetSection("tracesettings") != null)
            {
                // Level 1 is enough here, the same as for Error.
                if (CheckContinue(pobjType) >= 1)
                 {
                     CalledFromMethod objCall = new CalledFromMethod();

                     // This is the same per-row expansion as on the logging-block path. A
                     // non-Oracle exception gives an empty list and the plain SQL entry.
                     intErrorRowIndex = ExtractErrorRows(pobjException, pobjCommand);

                     if( intErrorRowIndex == null || !intErrorRowIndex.Any()){
                        strMessage = "SQL: " + SQLUtilities.WriteSQL(pobjCommand).Replace("\r\n","");
                        Write(pobjType, objCall.ClassName, objCall.MethodName, pstrDescription, pobjException, strMessage);
                     }
                     else
                     {
                         foreach (int errorRow in intErrorRowIndex){
                            strMessage = "SQL: " + SQLUtilities.WriteSQL(pobjCommand,errorRow).Replace("\r\n","");
                            // Each row repeats the description and the whole exception chain
                            // before its SQL line, so n failing rows give n full exception blocks.
                            Write(pobjType, objCall.ClassName, objCall.MethodName, pstrDescription, pobjException, strMessage);
                     }                     
                     }
                 }
             }
        }

        /// <summary>
        /// This special trace method takes a SQL command and writes it on trace level ERROR. By default
        /// LineFeeds are removed. Additionally exception information is written.
        /// </summary>
        /// <param name="pobjType">SPF TracingType</param>
        /// <param name="pobjException">Exception instance of the exception to be traced</param>
        /// <param name="pobjCommand">The database query as command to be returned in the trace</param>
        /// <remarks></remarks>
        public static void SQLError(TracingTypes pobjType, Exception pobjException, IDbCommand pobjCommand)
        {
            // An empty description makes Write skip the extra description line.
            SQLError(pobjType, "", pobjException, pobjCommand);
        }

        /// <summary>
        /// Gets the switch name(.Net Tracing Source) that is linked with the SPF TracingType.
        /// </summary>
        /// <param name="pobjType">SPF TracingType</param>
        /// <returns>Returns a string containing the name of the .Net Tracing Source</returns>
        /// <remarks></remarks>
        private static string GetSwitch_Name(TracingTypes pobjType)
        {
            // These names are keys in the "tracesettings" section. The value stored under each key
            // is that type's numeric level.
            switch (pobjType)
            {
                case TracingTypes.General:
                    return "GeneralTraceSource_Switch";
                case TracingTypes.Performance:
                    return "PerformanceTraceSource_Switch";
                case TracingTypes.WebRequest:
                    return "WebRequestTraceSource_Switch";
                case TracingTypes.Schema:
                    return "SchemaTraceSource_Switch";
                case TracingTypes.DatabaseAccess:
                    return "DatabaseAccessTraceSource_Switch";
                case TracingTypes.SQL:
                    return "SQLTraceSource_Switch";
                case TracingTypes.Core:
                    return "CoreTraceSource_Switch";
                case TracingTypes.Email:
                    return "EmailTraceSource_Switch";
                case TracingTypes.Login:
                    return "LoginTraceSource_Switch";
                case TracingTypes.RemoteServices:
                    return "RemoteServicesTraceSource_Switch";
                case TracingTypes.Loader:
                    return "LoaderTraceSource_Switch";
                case TracingTypes.TEF:
                    return "TEFTraceSource_Switch";
                case TracingTypes.Scheduler:
                    return "SchedulerTraceSource_Switch";
                case TracingTypes.Custom:
                    return "CustomTraceSource_Switch";
                // Any unmapped type, DocMgmt among them, falls back to the General switch here.
                // The logging-block map below does list DocMgmt.
                default:
                    return "GeneralTraceSource_Switch";
            }
        }

        /// <summary>
        /// Gets the switch name(.Net Tracing Source) that is linked with the SPF TracingType.
        /// </summary>
        /// <param name="pobjType">SPF TracingType</param>
        /// <returns>Returns a string containing the name of the .Net Tracing Source</returns>
        /// <remarks></remarks>
        private static string New_GetSwitch_Name(TracingTypes pobjType)
        {
            // These names must match the trace source names in the logging block configuration. A
            // type without a configured source is never traced on that path.
            switch (pobjType)
            {
                case TracingTypes.General:
                    return "General";
                case TracingTypes.Performance:
                    return "Performance";
                case TracingTypes.WebRequest:
                    return "WebRequest";
                case TracingTypes.Schema:
                    return "Schema";
                case TracingTypes.DatabaseAccess:
                    return "DatabaseAccess";
                case TracingTypes.SQL:
                    return "SQL";
                case TracingTypes.Core:
                    return "Core";
                case TracingTypes.Email:
                    return "Email";
                case TracingTypes.Login:
                    return "Login";
                case TracingTypes.RemoteServices:
                    return "RemoteServices";
                case TracingTypes.Loader:
                    return "Loader";
                case TracingTypes.TEF:
                    return "TEF";
                case TracingTypes.Scheduler:
                    return "Scheduler";
                case TracingTypes.Custom:
                    return "Custom";
                case TracingTypes.DocMgmt:
                    return "DocMgmt";
                default:
                    return "General";
            }
        }

        /// <summary>
        /// This methods checks trace settings for a specified level against the current trace level.
        /// </summary>
        /// <param name="pobjType">SPF TracingType</param>
        /// <param name="pobjLevel">The level against which trace settings are to be checked</param>
        /// <returns>Returns true, if trace setting is higher or equal than the given value, otherwise false.</returns>
        private static bool CheckContinue(TracingTypes pobjType, SourceLevels pobjLevel)
        {
            bool blnContinue = false;

            // Tracing must be enabled globally and a source must exist under this type's name.
            // Otherwise the level is never read and the call is dropped.
            if ((Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Writer.IsTracingEnabled() && Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Writer.TraceSources.ContainsKey(New_GetSwitch_Name(pobjType))))
            {
                // SourceLevels values are cumulative bit masks: Error 3, Warning 7, Information
                // 15, Verbose 31. A source at Warning (7) passes for Error (3) but not for
                // Information (15). All is -1, which fails the numeric compare, so it is tested on
                // its own.
                if ((int)Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Writer.TraceSources[New_GetSwitch_Name(pobjType)].Level >= (int)pobjLevel ||
                    Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Writer.TraceSources[New_GetSwitch_Name(pobjType)].Level == SourceLevels.All)
                {

                    blnContinue = true;
                }
            }   
            return blnContinue;
        }

        /// <summary>
        /// This methods reads the configured trace level for the given tracing type.
        /// </summary>
        /// <param name="pobjType">SPF TracingType</param>
        /// <returns>Returns the configured trace level, or 0 if none is configured.</returns>
        private static int CheckContinue(TracingTypes pobjType)
        {
            int intLevel = 0;
            // The section is read again on every call, so a change to the configuration is picked
            // up at once. A missing section would fail here, so callers first check that the
            // section exists.
            mobjTraceSettings = (NameValueCollection)ConfigurationManager.GetSection("tracesettings");

            // A type with no switch entry returns 0. At 0 every caller's threshold fails.
            if (mobjTraceSettings.Get(GetSwitch_Name(pobjType)) != null)
            {
                // The delimiter is refreshed only here. Write uses the static value, so this check
                // must run before each Write on the file path. If the key is absent, the columns
                // are joined with nothing between them.
                mstrDelimiter = mobjTraceSettings.Get("LogFileDelimiter");
                // A non-numeric value makes this conversion throw, and the exception reaches the
                // tracing caller.
                intLevel = Conversions.ToInteger(mobjTraceSettings.Get(GetSwitch_Name(pobjType)));
            }

            return intLevel;
        }

        /// <summary>
        /// Extract all parameters values as a collection(List) of integer from the DbException passed.
        /// </summary>
        /// <param name="pobjException">Exception instance from which parameters are to be extracted from</param>
        /// <param name="pobjCommand">The command causing the exception. This parameter is not used.</param>
        /// <returns>Returns a list of int.</returns>
        private static IEnumerable<int> ExtractErrorRows(Exception pobjException, IDbCommand pobjCommand)
        {
            List<int> intErrorRows = new List<int>();

            // The type is matched by its full name and read through reflection, so this assembly
            // needs no reference to the Oracle client. All other exceptions give an empty list.
            if (pobjException.GetType().FullName == "Oracle.DataAccess.Client.OracleException")
            {
                Type errorType = pobjException.GetType();
                PropertyInfo propertyInfo = errorType.GetProperty("Errors");
                // The "Errors" property is assumed to exist on this Oracle type. The lookup is not
                // checked for null before GetValue.
                object errorCollection = propertyInfo.GetValue(pobjException, null);

                if (errorCollection != null)
                {
                    foreach (object objError in (System.Collections.ICollection)errorCollection)
                    {
                        Type errorsType = objError.GetType();
                        PropertyInfo errorPropertyInfo = errorsType.GetProperty("ArrayBindIndex");
                        // ArrayBindIndex is the row of an array-bound command that failed. Each
                        // error adds one index, and duplicates are kept.
                        object errorIndex = errorPropertyInfo.GetValue(RuntimeHelpers.GetObjectValue(objError), null);
                        intErrorRows.Add(Conversions.ToInteger(errorIndex));
                    }
                }
            }

            return intErrorRows;
        }

        /// <summary>
        /// Generates a log entry with the Microsoft Enterprise Libary LoggingBlock and writes it to the configured
        /// logging targets such as a .sdx trace file, the Event Log and an EMail addresse. Additional properties can be linked
        /// to the given log entry and are added to the .sdx file in separate columns (currently not yet implemented, but therefore left).
        /// </summary>
        /// <param name="pstrMessage">The main our primary log entry message</param>
        /// <param name="pstrCategory">The category of the log entry (See Microsoft Docs for Configuration.)</param>
        /// <param name="pintPriority">The priority of the log entry (See Microsoft Docs for Configuration.)</param>
        /// <param name="pintEventID">The EventID of the entry, mainly used for the Windows Event Log.</param>
        /// <param name="pobjEventType">The status (Level) of the log entry (like .sdx trace file)</param>
        /// <param name="pstrTitle">A title of the log entry.</param>
        /// <param name="pobjExtProperties">Additional properties that are to be added to the .sdx as separate columns.</param>
        private static void WriteLoggingTrace(string pstrMessage, string pstrCategory, int pintPriority, int pintEventID, TraceEventType pobjEventType, String pstrTitle, Dictionary<string, object> pobjExtProperties)
        {
            // Category, priority, event id and title are passed through unchanged. The configured
            // logging block decides filtering and targets.
            Logger.Write(pstrMessage, pstrCategory, pintPriority, pintEventID, pobjEventType, pstrTitle, pobjExtProperties);
        }

        /// <summary>
        /// Generates a log entry with the Microsoft Enterprise Libary LoggingBlock and writes it to the configured
        /// logging targets such as a .sdx trace file, the Event Log and an EMail addresse. Additional properties can be linked
        /// to the given log entry and are added to the .sdx file in separate columns (currently not yet implemented, but therefore left).
        /// </summary>
        /// <param name="pobjException">The Exception object to be traced. The exception information is extracted and Trace entries with
        /// status "LOG" are generated for each exception information and either written to the sdx file, eventlog or email.</param>
        /// <param name="pstrCategory">The category of the log entry (See Microsoft Docs for Configuration.)</param>
        /// <param name="pintPriority">The priority of the log entry (See Microsoft Docs for Configuration.)</param>
        /// <param name="pintEventID">The EventID of the entry, mainly used for the Windows Event Log.</param>
        /// <param name="pobjEventType">The status (Level) of the log entry (like .sdx trace file)</param>
        /// <param name="pstrTitle">A title of the log entry.</param>
        /// <param name="pobjExtProperties">Additional properties that are to be added to the .sdx as separate columns.</param>
        private static void WriteLoggingTrace(Exception pobjException, string pstrCategory, int pintPriority, int pintEventID, TraceEventType pobjEventType, String pstrTitle, Dictionary<string, object> pobjExtProperties)
        {
            // The exception object is passed whole. How it is formatted is left to the logging
            // block.
            Logger.Write(pobjException, pstrCategory, pintPriority, pintEventID, pobjEventType, pstrTitle, pobjExtProperties);
        }

        /// <summary>
        /// Writes the exception and all additional information to the trace output.
        /// </summary>
        /// <param name="pobjType">SPF TracingType</param>
        /// <param name="pstrClassName">The name of the class where error was encountered.</param>
        /// <param name="pstrMethodName">Then name of the method where error was encountered.</param>
        /// <param name="pstrDescription">A further description of error.</param>
        /// <param name="pobjException">Exception instance of the exception to be traced.</param>
        private static void Write(TracingTypes pobjType, string pstrClassName, string pstrMethodName, string pstrDescription, Exception pobjException)
        {
            // An empty additional-information string is skipped by the overload it calls.
            Write(pobjType, pstrClassName, pstrMethodName, pstrDescription, pobjException, "");
        }

        /// <summary>
        /// Writes the exception and all additional information to the trace output.
        /// </summary>
        /// <param name="pobjType">SPF TracingType</param>
        /// <param name="pstrClassName">The name of the class where error was encountered.</param>
        /// <param name="pstrMethodName">Then name of the method where error was encountered.</param>
        /// <param name="pstrDescription">A further description of error.</param>
        /// <param name="pobjException">Exception instance of the exception to be traced.</param>
        /// <param name="pstrAdditionalInformation">An additional information to be written with the exception</param>
        private static void Write(TracingTypes pobjType, string pstrClassName, string pstrMethodName, string pstrDescription, Exception pobjException, string pstrAdditionalInformation)
        {
            // write the exception (and possibly any inner exceptions)
            Exception ex = pobjException;
            string strMessage;
            string strStackTrace;

            // Entry order is: description, then for each exception from outer to inner its message
            // and its stack trace, then the additional information. Every item becomes a separate
            // EXCEPTION line.
            if (!string.IsNullOrEmpty(pstrDescription))
                Write(pobjType, "EXCEPTION", pstrClassName, pstrMethodName, pstrDescription);

            while (ex != null)
            {
                strMessage = ex.Message;
                strStackTrace = ex.StackTrace;

                // A message is assumed to be non-null. An empty message is skipped.
                if (strMessage.Length > 0)
                    Write(pobjType, "EXCEPTION", pstrClassName, pstrMethodName, strMessage);

                // An exception that was never thrown has a null stack trace, and its stack line is
                // then skipped.
                if (strStackTrace != null)
                    Write(pobjType, "EXCEPTION", pstrClassName, pstrMethodName, strStackTrace);

                ex = ex.InnerException;
            }

            if (!string.IsNullOrEmpty(pstrAdditionalInformation))
                Write(pobjType, "EXCEPTION", pstrClassName, pstrMethodName, pstrAdditionalInformation);
        }

        /// <summary>
        /// Writes a trace message with the specified values to the linked .Net TraceSource.
        /// </summary>
        /// <param name="pobjType">SPF TracingType</param>
        /// <param name="pstrCategory">A lable which defines the category of the message to be written (for better sorting)</param>
        /// <param name="pstrClassName">The name of the class where error was encountered.</param>
        /// <param name="pstrMethodName">Then name of the method where error was encountered.</param>
        /// <param name="pstrMessage">A message to be traced.</param>
        private static void Write(TracingTypes pobjType, string pstrCategory, string pstrClassName, string pstrMethodName, string pstrMessage)
        {
            // A null time span means no time-span column and no trailing delimiter, unlike the
            // empty string passed by the two-argument Warning and Info overloads.
            Write(pobjType, pstrCategory, pstrClassName, pstrMethodName, pstrMessage, null);
        }

        /// <summary>
        /// Writes a trace message with the specified values to the linked .Net TraceSource.
        /// </summary>
        /// <param name="pobjType">SPF TracingType</param>
        /// <param name="pstrCategory">A lable which defines the category of the message to be written (for better sorting)</param>
        /// <param name="pstrClassName">The name of the class where error was encountered.</param>
        /// <param name="pstrMethodName">Then name of the method where error was encountered.</param>
        /// <param name="pstrMessage">A message to be traced.</param>
        private static void Write(TracingTypes pobjType, string pstrCategory, string pstrClassName, string pstrMethodName, string pstrMessage, string pstrTimeSpan)
        {
            StringBuilder objTraceEntry = new StringBuilder();
            object objFieldVal;

            // The listener path cache is built once under the lock, so concurrent first calls do
            // not both fill it. Listeners added after the first write are not in it.
            lock (mobjSyncLock)
            {
                if (mobjListenerFilePath == null)
                {
                    mobjListenerFilePath = new Dictionary<string, string>();
                    foreach (TraceListener listener in Trace.Listeners)
                    {
                        Type listenerType = listener.GetType();

                        // This array is filled but never read.
                        FieldInfo[] filiFields = listenerType.GetFields(BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                        // The path comes from a non-public "initializeData" field found by
                        // reflection. Listener types without that field are left out of the cache.
                        FieldInfo initializeDatafield = listenerType.GetField("initializeData", BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                        if (initializeDatafield != null)
                        {
                            string initializeData = Conversions.ToString(initializeDatafield.GetValue(listener));
                            if (!String.IsNullOrWhiteSpace(initializeData))
                                mobjListenerFilePath.Add(listener.Name, initializeData);
                        }
                    }
                }
            }

            // Entry layout: category, type, thread id, class, method, timestamp, message, then
            // optionally the time span. With ";" as the delimiter an example is
            // "INFO;SQL;12;A.B;Run;yyyy/MM/dd HH:mm:ss.fff;msg".
            objTraceEntry.Append(pstrCategory);
            objTraceEntry.Append(mstrDelimiter);

            // write type of trace
            objTraceEntry.Append(pobjType.ToString());
            objTraceEntry.Append(mstrDelimiter);

            // write id of calling thread
            objTraceEntry.Append(Conversions.ToString(Thread.CurrentThread.ManagedThreadId));
            objTraceEntry.Append(mstrDelimiter);

            // write name of calling class
            if (pstrClassName == null)
                objTraceEntry.Append(" ");
            else
            {
                objTraceEntry.Append(pstrClassName);
            }
            objTraceEntry.Append(mstrDelimiter);

            // write method name
            if (pstrMethodName == null)
                objTraceEntry.Append(" ");
            else
            {
                objTraceEntry.Append(pstrMethodName);
            }
            objTraceEntry.Append(mstrDelimiter);

            // write timestamp
            objTraceEntry.Append(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff"));
            objTraceEntry.Append(mstrDelimiter);

            // write the message itself
            objTraceEntry.Append(pstrMessage);
            if (pstrTimeSpan != null)
            {
                objTraceEntry.Append(mstrDelimiter);
                objTraceEntry.Append(pstrTimeSpan);
            }
            
            // Trace file path: write to the listener's own file, caching its path per listener.
            string listenerName = pobjType.ToString() + "fileOut";
            if (Trace.Listeners[listenerName] != null)
            {
                string strOrgFilePath = "";
                // With no cached path, an empty path is passed to WriteTrace.
                if (mobjListenerFilePath.ContainsKey(listenerName))
                    strOrgFilePath = mobjListenerFilePath[listenerName];
                // The entry is written straight to the file rather than through the listener. The
                // returned path may be the "-lck" variant.
                string strFilePath = WriteTrace(objTraceEntry, strOrgFilePath);
                // The cache records the renamed path, so later entries for this listener go to the
                // same file.
                if (string.Compare(strFilePath, strOrgFilePath) != 0)
                    mobjListenerFilePath[listenerName] = strFilePath;
            }
            else
            {
                if (Trace.Listeners["fileOut"] != null)
                {
                    string strOrgFilePath = "";
                    if (mobjListenerFilePath.ContainsKey("fileOut"))
                        strOrgFilePath = mobjListenerFilePath["fileOut"];
                    string strFilePath = WriteTrace(objTraceEntry, strOrgFilePath);
                    if (string.Compare(strFilePath, strOrgFilePath) != 0)
                        mobjListenerFilePath["fileOut"] = strFilePath;
                }
                else
                {
                    // Both branches write through the standard Trace listeners when no file
                    // listener is configured.
                    if (Trace.Listeners["SPFClientTracing"] != null)
                        Trace.WriteLine(objTraceEntry.ToString());
                    else
                    {
                        Trace.WriteLine(objTraceEntry.ToString());
                    }
                }                
            }
        }

        // Handles locking for the trace file write: appends an entry, retrying on IOException.
        private static string WriteTrace(StringBuilder pobjValue, string pstrFilePath)
        {
            // The file is opened in append mode for each entry, with up to 50 attempts on
            // IOException.
            bool blnTraceWritten = false;
            int iteration = 0;

            string strFilePath = pstrFilePath;

            // Accessing multiple trace files throws an exception: outside ASP.NET, write to a "-lck" copy of the file.
            if(HttpContext.Current==null && !pstrFilePath.Contains("-lck")) // keeps the trace file write from being corrupted
            {
                FileInfo objFileInfo = new FileInfo(pstrFilePath);
                // An empty extension still works, because Substring then keeps the whole name. The
                // path must be a valid file path for FileInfo.
                strFilePath = System.IO.Path.Combine(objFileInfo.DirectoryName, objFileInfo.Name.Substring(0, objFileInfo.Name.Length - objFileInfo.Extension.Length) + "-lck" + objFileInfo.Extension);
            }
            
            while (!blnTraceWritten && iteration < 50)
            {
                try
                {
                    // Opening the stream inside the retry lets one writer's hold on the file fail
                    // only this attempt, not the whole trace call.
                    using (var writer = new StreamWriter(strFilePath, true))
                    {
                        writer.WriteLine(pobjValue.ToString());
                        writer.Close();
                        blnTraceWritten = true;
                    };
                }
                catch (IOException ex)
                {
                    // Each failed attempt waits about 1 ms, so a blocked file costs at most about
                    // 50 attempts before falling back.
                    iteration = iteration + 1;
                    // Only IOException is retried. Other exceptions, such as access denied, go up
                    // to the tracing caller.
                    Thread.Sleep(1);
                }
            }
            // Still locked: retry on a "-lck" name.
            if (!blnTraceWritten && !pstrFilePath.Contains("-lck"))
            {
                // After 50 failures the write is retried on a "-lck" name built from the path just
                // tried. The returned path replaces the cached one.
                FileInfo objFileInfo = new FileInfo(strFilePath);
                // The call is recursive, but only from a call whose given path was not already a
                // "-lck" name, so at most one further level runs.
                strFilePath = WriteTrace(pobjValue, System.IO.Path.Combine(objFileInfo.DirectoryName, objFileInfo.Name.Substring(0, objFileInfo.Name.Length - objFileInfo.Extension.Length) + "-lck" + objFileInfo.Extension));
            }
            return strFilePath;
        }

        private class CalledFromMethod
        {
            /// <summary>
            /// Frames whose reflected type name contains any of these strings are skipped. The
            /// match is by substring, so nested types and names that extend these also count.
            /// </summary>
            private HashSet<String> mcolExlcudedNameSpaces = new HashSet<string>(new string[]{
                                                                            "SPF.Diagnostics.Tracing",
                                                                            "System.Timers",
                                                                            "SPF.Server.Services.ConfigService.ServiceDefaults.SPFLoggerService"
                                                                            });
            private string mstrClassName;
            private string mstrMethodName;

            public CalledFromMethod()
            {
                mstrClassName = "";
                mstrMethodName = "";

                // The stack is captured in the constructor, so the frames start inside the tracing
                // code. Those frames are excluded by the first entry in the set.
                StackTrace objStackTrace = new StackTrace();
                StackFrame objStackFrame;
                MethodBase currentMethod;

                foreach (StackFrame objTmpStackFrame in objStackTrace.GetFrames())
                {
                    objStackFrame = objTmpStackFrame;
                    currentMethod = objStackFrame.GetMethod();
                    // The first frame outside the excluded names is taken as the caller. If every
                    // frame is excluded, both names stay empty.
                    if (IsValidNameSpaceForLogging(currentMethod.ReflectedType.FullName))
                    {
                        mstrClassName = currentMethod.ReflectedType.FullName;
                        mstrMethodName = currentMethod.Name;
                        break;
                    }
                }
            }

            public string ClassName
            {
                get
                {
                    return mstrClassName;
                }
            }

            public string MethodName
            {
                get
                {
                    return mstrMethodName;
                }
            }

            private bool IsValidNameSpaceForLogging(string pstrnamespace){
                bool blnValid = true;
                HashSet<String>.Enumerator enumerator = mcolExlcudedNameSpaces.GetEnumerator();
                while (enumerator.MoveNext()) {
                    // Contains makes the test a substring match, not a namespace-prefix match.
                    if(pstrnamespace.Contains(enumerator.Current)){
                        blnValid = false;
                        break;
                    }
                }
                return blnValid;
            }
        }

    }
}
