/*
 * Serializable record of one measurement transaction: part name, serial number, time, status, an
 * optional theoretical part ID, attributes, and features and dimensions keyed by string.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataServerDataContracts
{
    [DataContract]
    public class RENVATECTransaction
    {
        #region Constructor

        /// <summary>
        /// ID starts at -1 and both dictionaries start empty, but Attributes starts null, so
        /// callers must create that list before adding to it; MeasurementTime stays at
        /// DateTime.MinValue until set.
        /// </summary>
        public RENVATECTransaction()
        {
            ID = -1;
            PartName = null;
            SerialNumber = null;
            Status = null;
            TheoreticalPartID = null;
            Features = new Dictionary<string, RENVATECFeature>();
            Dimensions = new Dictionary<string, RENVATECDimension>();
            Attributes = null;
        }

        #endregion //Constructor

        #region Public Properties

        [DataMember]
        public long ID { get; set; }

        [DataMember]
        public string PartName { get; set; }

        [DataMember]
        public string SerialNumber { get; set; }

        [DataMember]
        public DateTime MeasurementTime { get; set; }

        [DataMember]
        public string Status { get; set; }

        [DataMember]
        public long? TheoreticalPartID { get; set; }

        [DataMember]
        public List<RENVATECAttribute> Attributes { get; set; }

        /// <summary>
        /// Keyed by string, so a second Add with the same key throws, while the indexer replaces
        /// the existing entry.
        /// </summary>
        [DataMember]
        public Dictionary<string, RENVATECFeature> Features { get; set; }

        [DataMember]
        public Dictionary<string, RENVATECDimension> Dimensions { get; set; }
        #endregion //Public Properties
    }
}
