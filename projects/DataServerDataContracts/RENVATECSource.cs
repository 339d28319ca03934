/*
 * Serializable name and version strings with no defaults set, so both stay null until assigned.
 */
using System;
using System.Runtime.Serialization;

namespace DataServerDataContracts
{
    [DataContract]
    public class RENVATECSource
    {
        #region Public Properties

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Version { get; set; }

        #endregion //Public Properties
    }
}
