using System.Runtime.Serialization;

namespace DataServerCommon
{
    /// <summary>
    /// This class represents an instance of a measurement for the CMMDataServer
    /// database. All fields are optional.
    /// </summary>
    [DataContract(Name = "DBMeasurement")]
    public class DBMeasurement
    {

        /// <summary>
        /// Sets every field explicitly so an unset record is recognisable: -1 marks a missing
        /// feature or dimension ID, since IDs are longs and cannot be null.
        /// </summary>
        public DBMeasurement()
        {
            FEATURE_ID = -1;
            FEATURE_NAME = null;
            GLOBAL_ID = null;
            FEATURE_TYPE = null;
            FEATURE_SUBTYPE = null;
            // -1 lies below the minimum allowed ID of 1, so it cannot collide with a stored
            // dimension.
            DIMENSION_ID = -1;
            DIMENSION_NAME = null;
            DIMENSION_TYPE = null;
            // The numeric values are nullable decimals, so a missing measured, nominal or
            // tolerance value stays null instead of being read as zero.
            NOMINAL_VALUE = null;
            MEASURED_VALUE = null;
            DEVIATION = null;
            UPPER_TOLERANCE = null;
            LOWER_TOLERANCE = null;
            BONUS = null;
        }

        /// <summary>
        /// Defines the feature ID
        /// </summary>
        [DataMember(Name = "FeatureID", Order = 1)]
        public long FEATURE_ID { get; set; }

        /// <summary>
        /// Defines the feature name
        /// </summary>
        [DataMember(Name = "FeatureName", Order = 2)]
        public string FEATURE_NAME { get; set; }

        /// <summary>
        /// This represents the global ID for the feature.
        /// </summary>
        [DataMember(Name = "GlobalId", Order = 3)]
        public string GLOBAL_ID { get; set; }

        /// <summary>
        /// Defines the feature type (e.g., plane, cylinder, point).
        /// </summary>
        [DataMember(Name = "FeatureType", Order = 4)]
        public string FEATURE_TYPE { get; set; }

        /// <summary>
        /// Defines the feature subtype
        /// </summary>
        [DataMember(Name = "FeatureSubType", Order = 5)]
        public string FEATURE_SUBTYPE { get; set; }

        /// <summary>
        ///Defines the dimension ID
        /// </summary>
        [DataMember(Name = "DimensionID", Order = 6)]
        public long DIMENSION_ID { get; set; }

        /// <summary>
        /// Defines the dimension name
        /// </summary>
        [DataMember(Name = "DimensionName", Order = 7)]
        public string DIMENSION_NAME { get; set; }

        /// <summary>
        /// Defines the dimension type.
        /// </summary>
        [DataMember(Name = "DimensionType", Order = 8)]
        public string DIMENSION_TYPE { get; set; }

        /// <summary>
        /// Defines the nominal value.
        /// </summary>
        [DataMember(Name = "NominalValue", Order = 9)]
        public decimal? NOMINAL_VALUE { get; set; }

        /// <summary>
        /// Defines the measured value
        /// </summary>
        [DataMember(Name = "MeasuredValue", Order = 10)]
        public decimal? MEASURED_VALUE { get; set; }

        /// <summary>
        /// Defines the deviation
        /// </summary>
        [DataMember(Name = "Deviation", Order = 11)]
        public decimal? DEVIATION { get; set; }

        /// <summary>
        /// Defines the upper tolerance.
        /// </summary>
        [DataMember(Name = "UpperTolerance", Order = 12)]
        public decimal? UPPER_TOLERANCE { get; set; }
        
        /// <summary>
        /// Defines the lower tolerance
        /// </summary>
        [DataMember(Name = "LowerTolerance", Order = 13)]
        public decimal? LOWER_TOLERANCE { get; set; }

        /// <summary>
        /// Defines the bonus
        /// </summary>
        [DataMember(Name = "Bonus", Order = 14)]
        public decimal? BONUS { get; set; }
        
    }
}
