/*
 * Circle-based features are data contracts in which CircleFeature adds a CircleData to the Feature
 * base, holding a nominal Circle and an optional actual Circle. RoundHole, HexHole and
 * FlangedRndHole declare no members of their own. They differ only in the contract name written
 * for them when serialized. A newly constructed feature has an empty nominal and a null actual.
 */
using System.Runtime.Serialization;

using CoreViewData.ResultFile.Geometry;

namespace CoreViewData.ResultFile.Feature.CircleFeature
{
    [DataContractAttribute(Name = "CircleFeature", Namespace = "http://schemas.valneno.com/inline/")]
    public class CircleFeature : Feature
    {
        /// <summary>
        /// Serialized under the element name "Circle" rather than the property name, so renaming
        /// the property leaves the wire format unchanged.
        /// </summary>
        [DataMemberAttribute(Name = "Circle", Order = 1)]
        public CircleData circleData { get; set; }

        public CircleFeature()
        {
            circleData = new CircleData();
        }
    }

    [DataContractAttribute(Name = "CircleData", Namespace = "http://schemas.valneno.com/inline/")]
    public class CircleData
    {
        public CircleData()
        {
            nominal = new Circle();
            // Actual starts as null, so readers must check for null before using it.
            actual = null;
        }

        [DataMemberAttribute(Name = "Nominal", Order = 1)]
        public Circle nominal { get; set; }

        [DataMemberAttribute(Name = "Actual", Order = 2)]
        public Circle actual { get; set; }
    }

    [DataContractAttribute(Name = "RoundHole", Namespace = "http://schemas.valneno.com/inline/")]
    public class RoundHole : CircleFeature
    {
        public RoundHole()
        {

        }
    }

    [DataContractAttribute(Name = "HexHole", Namespace = "http://schemas.valneno.com/inline/")]
    public class HexHole : CircleFeature
    {
        public HexHole()
        {

        }
    }

    [DataContractAttribute(Name = "FlangedRndHole", Namespace = "http://schemas.valneno.com/inline/")]
    public class FlangedRndHole : CircleFeature
    {
        public FlangedRndHole()
        {

        }
    }
}
