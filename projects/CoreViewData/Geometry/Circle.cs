/*
 * Serializable circle made of a center point, a normal vector and an optional diameter, written in
 * that element order. The constructor supplies empty point and vector objects so callers can set
 * coordinates directly, and leaves the diameter unset.
 */
using System.Runtime.Serialization;

namespace CoreViewData.ResultFile.Geometry
{
    [DataContract(Name = "Circle", Namespace = "http://schemas.example/inline/")]
    public class Circle
    {
        public Circle()
        {
            centerPoint = new Point();
            normal = new Vector();
            diameter = null;
        }
        [DataMember(Name = "CenterPoint", Order = 1)]
        public Geometry.Point centerPoint { get; set; }
        [DataMember(Name = "Normal", Order = 2)]
        public Vector normal { get; set; }

        [DataMember(Name = "Diameter", Order = 3)]
        public double? diameter { get; set; }
        
    }
}
