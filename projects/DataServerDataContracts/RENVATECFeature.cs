/*
 * Serializable record of one feature: its ID, name, global id, type and subtype, and a list of
 * dimension names.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataServerDataContracts
{
    [DataContract]
    public class RENVATECFeature
    {
        #region Constructor

        /// <summary>
        /// ID starts at -1 and DimensionNames starts as an empty list; GlobalId is not set here and
        /// stays null.
        /// </summary>
        public RENVATECFeature()
        {
            ID = -1;
            Name = null;
            Type = null;
            SubType = null;
            DimensionNames = new List<string>();
        }
        #endregion

        #region Public Properties

        [DataMember]
        public long ID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string GlobalId { get; set; }

        [DataMember]
        public string Type { get; set; }

        [DataMember]
        public string SubType { get; set; }

        [DataMember]
        public List<string> DimensionNames { get; set; }


        #endregion //Public Properties
    }

}
