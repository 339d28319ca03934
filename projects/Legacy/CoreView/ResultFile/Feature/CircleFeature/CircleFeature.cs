/*
 * Data-contract types for circle-shaped features: CircleFeature adds one circle data element to
 * the shared Feature members, and FlangedRndHole, HexHole and RoundHole subclass it without new
 * members, so they differ only by contract name.
 */
using System.Runtime.Serialization;

namespace Legacy.CoreView.ResultFile.Feature.CircleFeature
{
    [DataContractAttribute(Namespace = "http://schemas.valneno.com/inline/", Name = "CircleFeature")]
    public class CircleFeature : Feature
    {
        public CircleFeature()
            : base()
        {
            circleData = new CircleData();
        }

        /// <summary>
        /// Written after all base Feature members, since base members serialize first;
        /// deserialization skips the constructor, so a missing Circle element leaves this null.
        /// </summary>
        [DataMemberAttribute(Name = "Circle", Order = 1)]
        public CircleData circleData { get; set; }
    }

    [DataContractAttribute(Namespace = "http://schemas.valneno.com/inline/", Name = "FlangedRndHole")]
    public class FlangedRndHole : CircleFeature
    {
        public FlangedRndHole()
            : base()
        {
        }
    }

    [DataContractAttribute(Namespace = "http://schemas.valneno.com/inline/", Name = "HexHole")]
    public class HexHole : CircleFeature
    {
        public HexHole() : base()
        {
        }
    }

    [DataContractAttribute(Namespace = "http://schemas.valneno.com/inline/", Name = "RoundHole")]
    public class RoundHole : CircleFeature
    {
        public RoundHole() : base()
        {
        }
    }
}
