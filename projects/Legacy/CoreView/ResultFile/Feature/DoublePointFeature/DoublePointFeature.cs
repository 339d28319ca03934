/*
 * Two-point feature contracts: DoublePointFeature carries a nominal and an actual DoublePoint,
 * each holding two points with a normal vector per point, and ComboPoint and TornadoPoint subclass
 * it only for their contract names.
 */
using System.Runtime.Serialization;
using CoreViewData.ResultFile.Geometry;

namespace Legacy.CoreView.ResultFile.Feature.DoublePointFeature
{
    [DataContractAttribute(Namespace = "http://schemas.valneno.com/inline/", Name = "DoublePointFeature")]
    public class DoublePointFeature : Feature
    {
        [DataMemberAttribute(Name = "Nominal", Order = 1)]
        public DoublePoint nominal { get; set; }
        [DataMemberAttribute(Name = "Actual", Order = 2)]
        public DoublePoint actual { get; set; }

        public DoublePointFeature()
            : base()
        {
            nominal = new DoublePoint();
            // Actual stays null until assigned, so only nominal is ready to fill after
            // construction.
            actual = null;
        }
    }

    [DataContractAttribute(Namespace = "http://schemas.valneno.com/inline/", Name = "ComboPoint")]
    public class ComboPoint : DoublePointFeature
    {
        public ComboPoint()
            : base()
        {
        }
    }

    [DataContractAttribute(Namespace = "http://schemas.valneno.com/inline/", Name = "DoublePoint")]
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

        /// <summary>
        /// All four members are allocated so coordinates can be set directly; a deserialized
        /// DoublePoint instead keeps null for any missing element.
        /// </summary>
        public DoublePoint()
        {
            point1 = new Point();
            point2 = new Point();
            normal1 = new Vector();
            normal2 = new Vector();
        }
    }

    [DataContractAttribute(Namespace = "http://schemas.valneno.com/inline/", Name = "TornadoPoint")]
    public class TornadoPoint : DoublePointFeature
    {
        public TornadoPoint()
            : base()
        {
        }
    }
}
