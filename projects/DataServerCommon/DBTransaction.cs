using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataServerCommon
{
    /// <summary>
    /// This class represents an instance of a transaction for the
    /// DataServerDB database, holding a set of measurements.
    /// </summary>
    [DataContract(Name = "DBTransaction")]
    public class DBTransaction
    {
    	/// <summary>
        /// Default constructor for the class.
        /// </summary>
    	public DBTransaction()
    	{
            // The list starts empty, so callers can iterate or add
            // measurements directly.
            Measurements = new List<DBMeasurement>();
    	}

        /// <summary>
        /// Gets or sets the List of DB Measurements in the transaction.
        /// </summary>
        [DataMember(Name = "DBMeasurements", Order = 1)]
        public System.Collections.Generic.List<DBMeasurement> Measurements { get; set;}
    }
}
