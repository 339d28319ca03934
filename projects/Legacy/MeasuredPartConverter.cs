/*
 * Creates a logger on construction and logs entering and leaving the constructor, doing no other
 * work.
 */
using System;
namespace Legacy
{
    public class MeasuredPartConverter
    {
        protected readonly DataServerCommon.DataServerLogger logger;

        public MeasuredPartConverter()
        {
            Type declaringType = System.Reflection.MethodBase.GetCurrentMethod().ReflectedType;
            // The log label joins the reflected type's full name, or empty when it is null, with
            // the method name.
            string logBase = string.Format(DataServerResources.Properties.LogStrings.DataServerAPIBaseFormat, declaringType != null ? declaringType.FullName : string.Empty,
                                                                                                                System.Reflection.MethodBase.GetCurrentMethod().Name);
            try
            {
                this.logger = new DataServerCommon.DataServerLogger();
                logger.LogEnter(logBase);

                logger.LogExit(logBase);
            }
            catch (Exception)
            {
                // The logger is still null if its own constructor threw, so exit is logged only
                // once it exists.
                if (this.logger != null)
                    logger.LogExit(logBase);

                // A bare rethrow keeps the original stack trace.
                throw;
            }
        }
    }
}
