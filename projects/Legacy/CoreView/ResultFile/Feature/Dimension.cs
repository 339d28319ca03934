/*
 * Per-dimension result records: Dimension holds identity, status, nominal, actual and deviation
 * values, and a Limits set whose bands are each a Delta pair of optional lower and upper offsets.
 * Only members marked as data members are written. The Decimal tolerance, trending and rejected
 * fields, the rules list, the dimensionAttributesSet flag and dimensionId live only in memory.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Legacy.CoreView.ResultFile.Feature
{
    /// <summary>
    /// Each bound is nullable and is serialized as its own element, LowerDelta before UpperDelta.
    /// </summary>
    [DataContractAttribute(Namespace = "http://schemas.valneno.com/inline/", Name = "Delta")]
public class Delta
    {
        [DataMemberAttribute(Name = "LowerDelta", Order = 1)]
        public Double? lowerdelta { get; set; }
        [DataMemberAttribute(Name = "UpperDelta", Order = 2)]
        public Double? upperdelta { get; set; }

        public Delta() 
        {
            lowerdelta = null;
            upperdelta = null;
        }
    }

    [DataContractAttribute(Namespace = "http://schemas.valneno.com/inline/", Name = "Dimension")]
    public class Dimension : IStatus
    {
        [DataMemberAttribute(Name = "Type", Order = 1)]
        public string type { get; set; }
        [DataMemberAttribute(Name = "ID", Order = 2)]
        public string id { get; set; }
        [DataMemberAttribute(Name = "Name", Order = 3)]
        public string name { get; set; }
        [DataMemberAttribute(Name = "Deviation", Order = 4)]
        public Double? deviation { get; set; }
        [DataMemberAttribute(Name = "Status", Order = 5)]
        public Status status { get; set; }
        [DataMemberAttribute(Name = "Limits", Order = 6)]
        public Limits limits { get; set; }
        [DataMemberAttribute(Name = "Actual", Order = 7)]
        public Double? actual { get; set; }
        [DataMemberAttribute(Name = "Nominal", Order = 8)]
        public Double? nominal { get; set; }
        [DataMemberAttribute(Name = "Critical", Order = 9)]
        public int critical { get; set; }
        /// <summary>
        /// Not a data member: after deserialization this and the fields below hold type defaults
        /// (false, null, 0) because the constructor is not run, so dimensionId reads 0 there, not
        /// -1.
        /// </summary>
        public bool dimensionAttributesSet { get; set; }
        public List<object> rules { get; set;}
        /// <summary>
        /// These are Decimal and nullable; Feature.convertDoubleToDecimal can fill them from the
        /// Double? values in Delta, passing null through as null.
        /// </summary>
        public Decimal? tolerance_upper { get; set; }
        public Decimal? tolerance_lower { get; set; }
        public Decimal? trending_upper { get; set; }
        public Decimal? trending_lower { get; set; }
        public Decimal? rejected_upper { get; set; }
        public Decimal? rejected_lower { get; set; }
        public Decimal? trending_percent { get; set; }
        public Decimal? rejected_percent { get; set; }
        public int dimensionId { get; set; }

        public Dimension()
        {
            type = null;
            id = null;
            name = null;
            deviation = null;
            status = Status.Uncalculated;
            critical = 0;
            rules = new List<object>();
            dimensionId = -1;
            // Limits is built with four empty Delta bands, so limits.tolerance.lowerdelta can be
            // read without null checks on an object made in code.
            limits = new Limits();
            actual = null;
            nominal = null;
            dimensionAttributesSet = false;
            tolerance_upper = null;
            tolerance_lower = null;
            trending_upper = null;
            trending_lower = null;
            rejected_upper = null;
            rejected_lower = null;
            trending_percent = null;
            rejected_percent = null;
        }
    }
}
