/*
 * Writes leveled trace lines to a single comma-separated log file whose location is set by
 * InitializeLogger, which must run before any entry is written. Each public method compares the
 * stored level with its own threshold. writeEntry then prefixes each line with a timestamp and the
 * caller found through CalledFromMethod, and it serializes file access with a lock. The level and
 * path are static, so every caller in the process shares one file.
 */
using System;
using System.IO;

namespace RENVATEC
{
    /// <summary>
    /// Responsible for logging traces.
    /// 
    /// Trace Levels
    ///  0  -> Off
    ///  1  -> Errors
    ///  2  -> Warnings
    ///  3  -> Info
    ///  4  -> Verbose
    /// 
    /// Creates a file in a user selected location and deletes it every new instance
    /// </summary>

    internal static class RENVATECLogger
    {
        #region Private Members
        private const string CONST_TRACE_LOG = "RENVATECConnect_Trace.log";
        /// <summary>
        /// Level 0, the value before initialization, writes nothing. Each method writes only when
        /// the level reaches its threshold, so level 2 records errors and warnings but not info or
        /// verbose.
        /// </summary>
        private static int mintTraceFlag;
        private static string mstrLogFolder;
        private static string mstrLogFile;
        private static readonly object mobjLogLock = new object();
        #endregion

        #region Public Methods
        /// <summary>
        /// Responsible for initializing the logger.
        /// </summary>
        /// <param name="pintTraceFlag"></param>
        /// <param name="pstrLogFolder"></param>
        public static void InitializeLogger(int pintTraceFlag, string pstrLogFolder)
        {
            try
            {
                mintTraceFlag = pintTraceFlag;
                // At level 0 or below, the folder and file path are left as they were and no file
                // is created or deleted.
                if (mintTraceFlag > 0)
                {
                    mstrLogFolder = pstrLogFolder;
                    // Create the log folder if it is not present.
                    if (!string.IsNullOrEmpty(mstrLogFolder) && !Directory.Exists(mstrLogFolder))
                        Directory.CreateDirectory(mstrLogFolder);
                    // A null or empty folder fails this check and falls back to the system temp
                    // folder.
                    if (!Directory.Exists(mstrLogFolder))
                        mstrLogFolder = Path.GetTempPath();
                    mstrLogFile = Path.Combine(mstrLogFolder, CONST_TRACE_LOG);
                    // Deleting the old file gives each initialization a fresh log, and entries are
                    // appended from then on.
                    if (File.Exists(mstrLogFile))
                        File.Delete(mstrLogFile);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Responsible for trace errors
        /// </summary>
        /// <param name="message"></param>
        public static void Error(string message)
        {
            if (mintTraceFlag >= 1)
            {
                writeEntry(message, Resources.SPFMMSResources.LoggerError);
            }
        }

        /// <summary>
        /// Responsible for trace errors with exception
        /// </summary>
        /// <param name="ex"></param>
        public static void Error(Exception ex)
        {
            if (mintTraceFlag >= 1)
            {
                // Walks from the outer exception inward, writing each level's message and stack
                // trace as separate entries. An exception that was never thrown has a null
                // StackTrace, so only its message is written.
                Exception loopException = ex;
                while (loopException != null)
                {
                    var innerEx = loopException.Message;
                    var innerTrace = loopException.StackTrace;
                    //To avoid empty messages
                    if (innerEx.Length > 0)
                    {
                        writeEntry(innerEx, Resources.SPFMMSResources.LoggerException);
                    }
                    if (innerTrace != null)
                    {
                        writeEntry(innerTrace, Resources.SPFMMSResources.LoggerException);
                    }
                    loopException = loopException.InnerException;
                }
            }
        }

        /// <summary>
        /// Responsible for trace warnings
        /// </summary>
        /// <param name="message"></param>
        public static void Warning(string message)
        {
            if (mintTraceFlag != 0)
            {
                // A negative level passes the outer test but fails this threshold, so nothing is
                // written.
                if (mintTraceFlag >= 2)
                {
                    writeEntry(message, Resources.SPFMMSResources.LoggerWarning);
                }
            }
        }

        /// <summary>
        /// Responsible for trace info
        /// </summary>
        /// <param name="message"></param>
        public static void Info(string message)
        {
            if (mintTraceFlag != 0)
            {
                if (mintTraceFlag >= 3)
                {
                    writeEntry(message, Resources.SPFMMSResources.LoggerInfo);
                }
            }
        }

        /// <summary>
        /// Responsible for trace verbose messages
        /// </summary>
        /// <param name="message"></param>
        public static void Verbose(string message)
        {
            if (mintTraceFlag != 0)
            {
                if (mintTraceFlag >= 4)
                {
                    writeEntry(message, Resources.SPFMMSResources.LoggerVerbose);
                }
            }
        }
        #endregion

        #region Private Methods
        private static void writeEntry(string message, string type)
        {
            // Built before the lock, on the calling thread. Because CalledFromMethod skips logger
            // frames, the walk records the code that called Error, Warning, Info or Verbose.
            CalledFromMethod objCalledFromMethod = new CalledFromMethod();
            // Fields are written in order: local time as yyyy-MM-dd HH:mm:ss, class, method, level
            // label and message. Commas inside the message are written as they are.
            string strLog = String.Format("{0},{1},{2},{3},{4}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                objCalledFromMethod.ClassName, objCalledFromMethod.MethodName, type, message);
            // The lock keeps lines from concurrent threads in this process from interleaving, and
            // each entry opens and closes the file.
            lock (mobjLogLock)
            {
                if (!(File.Exists(mstrLogFile)))
                {
                    using (StreamWriter sw = File.CreateText(mstrLogFile))
                    {
                        sw.WriteLine(strLog);
                    }
                }
                else
                {
                    using (StreamWriter sw = File.AppendText(mstrLogFile))
                    {
                        sw.WriteLine(strLog);
                    }
                }
            }
        }

        /// <summary>
        /// Recurses down to the innermost exception in the chain. An exception without an inner one
        /// is returned itself, and a null argument throws NullReferenceException.
        /// </summary>
        public static Exception GetInnerException(Exception pobjException)
        {
            if (pobjException.InnerException != null)
            {
                return GetInnerException(pobjException.InnerException);
            }
            else
            {
                return pobjException;
            }
        }
        #endregion

    }
}
