/*
 * Planar features are data contracts in which PlaneFeature adds a nominal PlaneData and an
 * optional actual PlaneData to the Feature base. A PlaneData holds a point on the plane, its
 * normal, a list of corner points and an optional flatness value. Plane adds only its contract
 * name.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

using CoreViewData.ResultFile.Geometry;

namespace CoreViewData.ResultFile.Feature.PlaneFeature
{
    [DataContractAttribute(Name = "PlaneFeature", Namespace = "http://schemas.valneno.com/inline/")]
    public class PlaneFeature : Feature
    {
        [DataMemberAttribute(Name = "Nominal", Order = 1)]
        public PlaneData nominal { get; set; }

        [DataMemberAttribute(Name = "Actual", Order = 2)]
        public PlaneData actual { get; set; }

        public PlaneFeature()
        {
            nominal = new PlaneData();
            actual = null;
        }
    }

    [DataContractAttribute(Name = "PlaneData", Namespace = "http://schemas.valneno.com/inline/")]
    public class PlaneData
    {
        [DataMemberAttribute(Name = "PlanePoint", Order = 1)]
        public Point planePoint { get; set; }

        [DataMemberAttribute(Name = "PlaneNormal", Order = 2)]
        public Vector planeNormal { get; set; }

        /// <summary>
        /// Corners starts as an empty list rather than null, so a new object can be iterated at
        /// once. The type does not fix how many corners there are.
        /// </summary>
        [DataMemberAttribute(Name = "Corners", Order = 3)]
        public List<Point> corners { get; set; }

        /// <summary>
        /// Flatness starts as null, which keeps "not set" distinct from a flatness of zero.
        /// </summary>
        [DataMemberAttribute(Name = "Flatness", Order = 4)]
        public double? flatness { get; set; }

        public PlaneData()
        {
            planePoint = new Point();
            planeNormal = new Vector();
            corners = new List<Point>();
            flatness = null;
        }
    }

    [DataContractAttribute(Name = "Plane", Namespace = "http://schemas.valneno.com/inline/")]
    public class Plane : PlaneFeature
    {
        public Plane()
        {

        }
    }
}
