/*
 * Writes a byte array to a file path and reports success as a boolean instead of throwing. The
 * constructor creates a DataServerLogger, and each public call wraps its work in LogEnter and
 * LogExit under a name built from the class and method, so the logger can pair the two and time
 * the call.
 */
using System;
using System.Reflection;
using System.IO;

using DataServerResources.Properties;
using DataServerCommon;

namespace DataServerCommon
{
    /// <summary>
    /// The FileIO class
    /// </summary>
    public class FileIO
    {
        #region Constructors

        /// <summary>
        /// Assigned only in the constructor, so writeDataToDisk depends on construction having
        /// succeeded.
        /// </summary>
        protected readonly DataServerLogger logger;

        /// <summary>
        /// Default constructor for class.
        /// </summary>
        public FileIO()
        {
            // Get the current method
            Type currentClass = MethodInfo.GetCurrentMethod().ReflectedType;
            String apiBaseName = String.Format(LogStrings.DataServerAPIBaseFormat, currentClass != null ? currentClass.FullName : String.Empty, MethodInfo.GetCurrentMethod().Name);
            try
            {
                logger = new DataServerLogger();
                logger.LogEnter(apiBaseName);
                logger.LogExit(apiBaseName);
            }
            catch (Exception)
            {
                // Log Exit statement
                if (logger != null) logger.LogExit(apiBaseName);

                // Rethrows so a failed logger setup stops construction instead of leaving logger
                // null.
                throw;
            }
        }
        #endregion

        #region Public Methods

        public bool writeDataToDisk(byte[] data, string fileLocation)
        {
            // Get the current method
            Type currentClass = MethodInfo.GetCurrentMethod().ReflectedType;
            String apiBaseName = String.Format(LogStrings.DataServerAPIBaseFormat, currentClass != null ? currentClass.FullName : String.Empty, MethodInfo.GetCurrentMethod().Name);

            try
            {
                logger.LogEnter(apiBaseName);
 
                File.WriteAllBytes(fileLocation, data);

                logger.LogExit(apiBaseName);

                return true;
            }
            catch (Exception)
            {
                // Log Exit statement
                logger.LogExit(apiBaseName);

                // Any failure, such as a missing directory or denied access, is swallowed and
                // surfaces only as this false result.
                return false;
            }
        }

        #endregion
    }
}
