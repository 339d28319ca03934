/*
 * Defines serializable contracts for trend data: a feature identity plus a list of measurements,
 * each holding a nominal, an actual and upper/lower pairs of trending, tolerance and rejected
 * limits, along with separate version strings. Every number is a nullable decimal, so an unset
 * limit stays null instead of reading as zero.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Legacy.CoreView
{
    [DataContract]
    public class FeatureInfo
    {
        [DataMember]
        public string featureType { get; set; }
        [DataMember]
        public string featureName { get; set; }
        [DataMember]
        public string dimensionName { get; set; }
    }

    [DataContract]
    public class MeasurementData
    {
        [DataMember]
        public CycleInfo cycleInfo { get; set; }

        /// <summary>
        /// Without an explicit Name, the property name becomes the serialized member name, so
        /// renaming setupbundle changes the wire contract.
        /// </summary>
        [DataMember]
        public SetupBundle setupbundle { get; set; }

        [DataMember]
        public decimal? nominal { get; set; }

        [DataMember]
        public decimal? actual { get; set; }

        [DataMember]
        public decimal? upperTrending { get; set; }

        [DataMember]
        public decimal? lowerTrending { get; set; }

        [DataMember]
        public decimal? upperTolerance { get; set; }

        [DataMember]
        public decimal? lowerTolerance { get; set; }

        [DataMember]
        public decimal? upperRejected { get; set; }

        [DataMember]
        public decimal? lowerRejected { get; set; }
    }

    [DataContract]
    public class TrendData
    {
        [DataMember]
        public FeatureInfo featureInfo { get; set; }

        /// <summary>
        /// No constructor sets this list, so it is null until assigned.
        /// </summary>
        [DataMember]
        public List<MeasurementData> listMeasurementData { get; set; }

        [DataMember]
        public decimal? maxValue { get; set; }

        [DataMember]
        public decimal? minValue { get; set; }
    }

    [DataContract]
    public class VersionInfo
    {
        [DataMember]
        public string DataBaseVersion { get; set; }

        [DataMember]
        public string DataServerVersion { get; set; }

        [DataMember]
        public string MeasurementComponentVersion { get; set; }
    }
}
