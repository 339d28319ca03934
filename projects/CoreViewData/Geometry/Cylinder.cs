/*
 * Serializable cylinder under the contract name CylinderGeometry, holding a center point, a normal
 * vector, then an optional diameter and height. Construction gives empty nested point and vector
 * objects whose coordinates are unset. Diameter and height stay null until assigned.
 */
using System.Runtime.Serialization;

namespace CoreViewData.ResultFile.Geometry
{
    [DataContract(Name = "CylinderGeometry", Namespace = "http://schemas.example/inline/")]
    public class Cylinder
    {
        public Cylinder()
        {
            centerPoint = new Point();
            normal = new Vector();
            diameter = null;
            height = null;
        }
        [DataMember(Name = "CenterPoint", Order = 1)]
        public Geometry.Point centerPoint { get; set; }
        [DataMember(Name = "Normal", Order = 2)]
        public Geometry.Vector normal { get; set; }

        [DataMember(Name = "Diameter", Order = 3)]
        public double? diameter { get; set; }
        
        [DataMember(Name = "Height", Order = 4)]
        public double? height { get; set; }
    }
}
