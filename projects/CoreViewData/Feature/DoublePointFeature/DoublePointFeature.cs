/*
 * Two-point features are data contracts in which DoublePointFeature adds a nominal DoublePoint and
 * an optional actual DoublePoint to the Feature base. A DoublePoint pairs two points with two
 * normal vectors. TornadoPoint and ComboPoint add only their contract names.
 */
using System.Runtime.Serialization;

using CoreViewData.ResultFile.Geometry;

namespace CoreViewData.ResultFile.Feature.DoublePointFeature
{
    [DataContractAttribute(Name = "DoublePointFeature", Namespace = "http://schemas.valneno.com/inline/")]
    public class DoublePointFeature : Feature
    {
        [DataMemberAttribute(Name = "Nominal", Order = 1)]
        public DoublePoint nominal { get; set; }

        [DataMemberAttribute(Name = "Actual", Order = 2)]
        public DoublePoint actual { get; set; }

        public DoublePointFeature()
        {
            nominal = new DoublePoint();
            // Actual stays null until assigned, so readers must check for null first.
            actual = null;
        }
    }

    [DataContractAttribute(Name = "DoublePoint", Namespace = "http://schemas.valneno.com/inline/")]
    public class DoublePoint
    {
        [DataMemberAttribute(Name = "Point1", Order = 1)]
        public Point point1 { get; set; }

        [DataMemberAttribute(Name = "Point2", Order = 2)]
        public Point point2 { get; set; }

        [DataMemberAttribute(Name = "Normal1", Order = 3)]
        public Vector normal1 { get; set; }

        [DataMemberAttribute(Name = "Normal2", Order = 4)]
        public Vector normal2 { get; set; }

        public DoublePoint()
        {
            point1 = new Point();
            // Only the first point and the first normal are allocated. Point2 and normal2 start as
            // null, so code that reads the second pair must check for null even on a new object.
            point2 = null;
            normal1 = new Vector();
            normal2 = null;
        }
    }

    [DataContractAttribute(Name = "TornadoPoint", Namespace = "http://schemas.valneno.com/inline/")]
    public class TornadoPoint : DoublePointFeature
    {
        public TornadoPoint()
        {

        }
    }

    [DataContractAttribute(Name = "ComboPoint", Namespace = "http://schemas.valneno.com/inline/")]
    public class ComboPoint : DoublePointFeature
    {
        public ComboPoint()
        {

        }
    }
}
