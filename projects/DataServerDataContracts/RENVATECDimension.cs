/*
 * Serializable record of one measured dimension: its name and type, nominal and measured values,
 * deviation, tolerances, bonus, and the names of related features. The numeric values are nullable
 * decimals, so an unset value travels as null rather than zero.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataServerDataContracts
{
    [DataContract]
    public class RENVATECDimension
    {
        #region Constructor

        /// <summary>
        /// ID starts at -1 rather than 0, and FeatureNames starts as an empty list so names can be
        /// added without a null check.
        /// </summary>
        public RENVATECDimension()
        {
            ID = -1;
            Name = null;
            Type = null;
            Nominal = null;
            Measured = null;
            Deviation = null;
            UpperTolerance = null;
            LowerTolerance = null;
            Bonus = null;
            FeatureNames = new List<string>();
        }
        #endregion Constructor

        #region Public Properties
        [DataMember]
        public long ID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Type { get; set; }

        [DataMember]
        public decimal? Nominal { get; set; }

        [DataMember]
        public decimal? Measured { get; set; }

        [DataMember]
        public decimal? Deviation { get; set; }

        [DataMember]
        public decimal? UpperTolerance { get; set; }

        [DataMember]
        public decimal? LowerTolerance { get; set; }

        [DataMember]
        public decimal? Bonus { get; set; }

        [DataMember]
        public List<string> FeatureNames { get; set; }

        #endregion //Public Properties
    }
}
