/*
 * Serializable name, value and type strings for one attribute; RENVATECTransaction carries a list
 * of these.
 */
using System;
using System.Runtime.Serialization;

namespace DataServerDataContracts
{
    [DataContract]
    public class RENVATECAttribute
    {
        #region Public Properties

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Value { get; set; }

        [DataMember]
        public string Type { get; set; }

        #endregion //Public Properties
    }
}
