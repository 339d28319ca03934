/*
 * Point-type features are data contracts in which PointFeature adds a PointData to the Feature
 * base. The PointData holds a free-form point type string, a nominal PointInstanceData and an
 * optional actual PointInstanceData. Each instance combines a position with normal and direction
 * vectors, and all three are allocated on construction. The seven subclasses add nothing except
 * their contract names, which is what tells them apart once serialized.
 */
using System;
using System.Runtime.Serialization;

using CoreViewData.ResultFile.Geometry;

namespace CoreViewData.ResultFile.Feature.PointFeature
{
    [DataContractAttribute(Name = "PointFeature", Namespace = "http://schemas.valneno.com/inline/")]
    public class PointFeature : Feature
    {
        /// <summary>
        /// The element name "Point" matches the name of a member inside PointInstanceData. The two
        /// sit at different nesting levels, so they do not clash.
        /// </summary>
        [DataMemberAttribute(Name = "Point", Order = 1)]
        public PointData pointData { get; set; }

        public PointFeature()
        {
            pointData = new PointData();
        }
    }

    [DataContractAttribute(Name = "PointData", Namespace = "http://schemas.valneno.com/inline/")]
    public class PointData
    {
        /// <summary>
        /// This "Type" element lives inside the Point element. It is separate from the Type member
        /// that every Feature carries.
        /// </summary>
        [DataMemberAttribute(Name = "Type", Order = 1)]
        public string pointType { get; set; }

        [DataMemberAttribute(Name = "Nominal", Order = 2)]
        public PointInstanceData nominal { get; set; }

        [DataMemberAttribute(Name = "Actual", Order = 3)]
        public PointInstanceData actual { get; set; }

        public PointData()
        {
            pointType = null;
            nominal = new PointInstanceData();
            // Actual stays null until assigned, while nominal is allocated, so readers must check
            // actual for null.
            actual = null;
        }
    }

    [DataContractAttribute(Name = "PointInstanceData", Namespace = "http://schemas.valneno.com/inline/")]
    public class PointInstanceData
    {
        [DataMemberAttribute(Name = "Point", Order = 1)]
        public Point point { get; set; }

        [DataMemberAttribute(Name = "Normal", Order = 2)]
        public Vector normal { get; set; }

        [DataMemberAttribute(Name = "Direction", Order = 3)]
        public Vector direction { get; set; }

        /// <summary>
        /// Point, normal and direction are all allocated here, so a new instance never holds null
        /// members.
        /// </summary>
        public PointInstanceData()
        {
            point = new Point();
            normal = new Vector();
            direction = new Vector();
        }
    }

    [DataContractAttribute(Name = "EdgePoint", Namespace = "http://schemas.valneno.com/inline/")]
    public class EdgePoint : PointFeature
    {
        public EdgePoint()
        {

        }
    }

    [DataContractAttribute(Name = "HemLinePoint", Namespace = "http://schemas.valneno.com/inline/")]
    public class HemLinePoint : PointFeature
    {
        public HemLinePoint()
        {

        }
    }

    [DataContractAttribute(Name = "HemPoint", Namespace = "http://schemas.valneno.com/inline/")]
    public class HemPoint : PointFeature
    {
        public HemPoint()
        {

        }
    }

    [DataContractAttribute(Name = "RoundEdgePoint", Namespace = "http://schemas.valneno.com/inline/")]
    public class RoundEdgePoint : PointFeature
    {
        public RoundEdgePoint()
        {

        }
    }

    [DataContractAttribute(Name = "SurfacePoint", Namespace = "http://schemas.valneno.com/inline/")]
    public class SurfacePoint : PointFeature
    {
        public SurfacePoint()
        {

        }
    }

    [DataContractAttribute(Name = "TrimLinePoint", Namespace = "http://schemas.valneno.com/inline/")]
    public class TrimLinePoint : PointFeature
    {
        public TrimLinePoint()
        {

        }
    }

    [DataContractAttribute(Name = "TrimPoint", Namespace = "http://schemas.valneno.com/inline/")]
    public class TrimPoint : PointFeature
    {
        public TrimPoint()
        {

        }
    }
}
