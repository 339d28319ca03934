/*
 * Writes info and error messages through NLog. An error with an exception adds a second error line
 * that joins the exception's message with each inner exception's message, outermost first.
 */
using System;
using NLog;

namespace Licensing
{
    public class DataLogger
    {
        /// <summary>
        /// Static, so each new instance reassigns the one logger that all instances share.
        /// </summary>
        private static Logger logger;

        public DataLogger()
        {
            logger = LogManager.GetCurrentClassLogger();
        }

        public void LogMessage(string msg)
        {
            logger.Info(msg);
        }

        public void LogError(string error,Exception ex =null)
        {
            logger.Error(error);

            if (ex != null)
            {
                String innerEx = ex.Message;

                for (Exception inner = ex.InnerException; inner != null; inner = inner.InnerException)
                {
                    innerEx = String.Format("{0}, {1}", innerEx, inner.Message);
                
                }


                logger.Error(innerEx);
            }
            

        }
    }
}
