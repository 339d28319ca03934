/*
 * Defines an exception for data server errors that can carry a DataServerFaultStatus along with
 * its message and an optional inner exception.
 */
using System;
using DataServerDataContracts;

namespace DataServerCommon
{
    [Serializable]
    public class DataServerException : Exception
    {
        public DataServerFaultStatus status { get; set; }

        /// <summary>
        /// Constructors that take no status argument leave status at the default value of
        /// DataServerFaultStatus.
        /// </summary>
        public DataServerException(string message)
            : base(message)
        {
        }

        public DataServerException(string message, DataServerFaultStatus status)
            : base(message)
        {
            this.status = status;
        }

        public DataServerException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public DataServerException(string message, Exception innerException, DataServerFaultStatus status)
            : base(message, innerException)
        {
            this.status = status;
        }
    }
}
