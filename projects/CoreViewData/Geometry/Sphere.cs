/*
 * Serializable sphere under the contract name SphereGeometry, holding a center point and an
 * optional diameter. Construction gives an empty point and a null diameter.
 */
using System.Runtime.Serialization;

namespace CoreViewData.ResultFile.Geometry
{
    [DataContract(Name = "SphereGeometry", Namespace = "http://schemas.example/inline/")]
    public class Sphere
    {
        public Sphere()
        {
            centerPoint = new Point();
            diameter = null;
        }
        [DataMember(Name = "CenterPoint", Order = 1)]
        public Geometry.Point centerPoint { get; set; }

        [DataMember(Name = "Diameter", Order = 2)]
        public double? diameter { get; set; }
    }
}
