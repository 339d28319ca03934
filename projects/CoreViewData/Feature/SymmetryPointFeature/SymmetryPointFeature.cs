/*
 * Symmetry-point features are data contracts in which SymmetryPointFeature adds a ConstructedPoint
 * to the Feature base. A ConstructedPoint holds two descriptive strings, a list of BaseFeet
 * entries, a nominal Point and an optional actual Point. Each BaseFeet entry is a pair of strings.
 * SymmetryPoint adds only its contract name. None of these classes interprets any of the string
 * values.
 */
using System.Collections.Generic;

using System.Runtime.Serialization;

using CoreViewData.ResultFile.Geometry;

namespace CoreViewData.ResultFile.Feature.SymmetryPointFeature
{
    [DataContractAttribute(Name = "SymmetryPointFeature", Namespace = "http://schemas.valneno.com/inline/")]
    public class SymmetryPointFeature : Feature
    {
        [DataMemberAttribute(Name = "ConstructedPoint", Order = 1)]
        public ConstructedPoint constructedPoint { get; set; }

        public SymmetryPointFeature()
        {
            constructedPoint = new ConstructedPoint();
        }
    }

    [DataContractAttribute(Name = "BaseFeet", Namespace = "http://schemas.valneno.com/inline/")]
    public class BaseFeet
    {
        /// <summary>
        /// The feet and using values are stored as plain strings and are not parsed here.
        /// </summary>
        [DataMemberAttribute(Name = "Feet", Order = 1)]
        public string feetData { get; set; }

        [DataMemberAttribute(Name = "Using", Order = 2)]
        public string usingData { get; set; }

        public BaseFeet()
        {
            feetData = null;
            usingData = null;
        }
    }

    [DataContractAttribute(Name = "ConstructedPoint", Namespace = "http://schemas.valneno.com/inline/")]
    public class ConstructedPoint
    {
        /// <summary>
        /// This value is held as a string rather than a bool. Any meaning of its text is left to
        /// the code that reads it.
        /// </summary>
        [DataMemberAttribute(Name = "NominalsCalculated", Order = 1)]
        public string nominalsCalculated { get; set; }

        [DataMemberAttribute(Name = "Method", Order = 2)]
        public string method { get; set; }

        /// <summary>
        /// BaseFeetList starts as an empty list rather than null, so a new object can be iterated
        /// without a null check.
        /// </summary>
        [DataMemberAttribute(Name = "BaseFeetList", Order = 3)]
        public List<BaseFeet> baseFeets { get; set; }

        [DataMemberAttribute(Name = "Nominal", Order = 4)]
        public Point nominal { get; set; }

        [DataMemberAttribute(Name = "Actual", Order = 5)]
        public Point actual { get; set; }

        public ConstructedPoint()
        {
            nominalsCalculated = null;
            method = null;
            baseFeets = new List<BaseFeet>();
            nominal = new Point();
            // The nominal point is allocated, while the actual point starts as null and must be
            // checked before use.
            actual = null;
        }
    }

    [DataContractAttribute(Name = "SymmetryPoint", Namespace = "http://schemas.valneno.com/inline/")]
    public class SymmetryPoint : SymmetryPointFeature
    {
        public SymmetryPoint()
        {

        }
    }
}
