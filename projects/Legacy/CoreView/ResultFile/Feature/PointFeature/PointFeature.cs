/*
 * Point feature contracts: PointFeature holds one PointData, which has a type string plus a
 * nominal and an actual PointInstanceData, each a point with a normal and a direction vector.
 * EdgePoint, HemLinePoint, HemPoint, RoundEdgePoint, SurfacePoint, TrimLinePoint and TrimPoint
 * derive from PointFeature without adding members, so they differ only by contract name. The data
 * types nest as PointFeature, then PointData, then PointInstanceData.
 */
using System;
using System.Runtime.Serialization;
using CoreViewData.ResultFile.Geometry;

namespace Legacy.CoreView.ResultFile.Feature.PointFeature
{
    [DataContractAttribute(Namespace = "http://schemas.valneno.com/inline/", Name = "PointFeature")]
    public class PointFeature : Feature
    {
        /// <summary>
        /// The element is named Point and is written after the base Feature members.
        /// </summary>
        [DataMemberAttribute(Name = "Point", Order = 1)]
        public PointData pointData { get; set; }

        public PointFeature()
            : base()
        {
            // Nominal in this PointData is allocated, so pointData.nominal.point can be used right
            // after construction.
            pointData = new PointData();
        }
    }

    [DataContractAttribute(Namespace = "http://schemas.valneno.com/inline/", Name = "EdgePoint")]
    public class EdgePoint : PointFeature
    {
        public EdgePoint()
            : base()
        {
        }
    }

    [DataContractAttribute(Namespace = "http://schemas.valneno.com/inline/", Name = "HemLinePoint")]
    public class HemLinePoint : PointFeature
    {
        public HemLinePoint()
            : base()
        {
        }
    }

    [DataContractAttribute(Namespace = "http://schemas.valneno.com/inline/", Name = "HemPoint")]
    public class HemPoint : PointFeature
    {
        public HemPoint()
            : base()
        {
        }
    }

    [DataContractAttribute(Namespace = "http://schemas.valneno.com/inline/", Name = "PointInstanceData")]
    public class PointInstanceData
    {
        [DataMemberAttribute(Name = "Point", Order = 1)]
        public Point point { get; set; }
        [DataMemberAttribute(Name = "Normal", Order = 2)]
        public Vector normal { get; set; }
        [DataMemberAttribute(Name = "Direction", Order = 3)]
        public Vector direction { get; set; }

        /// <summary>
        /// Allocates all three parts for objects built in code; deserialization skips this, leaving
        /// null for elements missing from the data.
        /// </summary>
        public PointInstanceData() 
        { 
            point = new Point();
            normal = new Vector();
            direction = new Vector();
        }
    }
    
    [DataContractAttribute(Namespace = "http://schemas.valneno.com/inline/", Name = "PointData")]
    public class PointData
    {
        /// <summary>
        /// The element is named Type, the same name Feature uses, but it lives inside the Point
        /// element, so the two do not clash.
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
            // Actual remains null until assigned, so check it before reading.
            actual = null;
        }
    }

    [DataContractAttribute(Namespace = "http://schemas.valneno.com/inline/", Name = "RoundEdgePoint")]
    public class RoundEdgePoint : PointFeature
    {
        public RoundEdgePoint()
            : base()
        {
        }
    }

    [DataContractAttribute(Namespace = "http://schemas.valneno.com/inline/", Name = "SurfacePoint")]
    public class SurfacePoint : PointFeature
    {
        public SurfacePoint()
            : base()
        {
        }
    }

    [DataContractAttribute(Namespace = "http://schemas.valneno.com/inline/", Name = "TrimLinePoint")]
    public class TrimLinePoint : PointFeature
    {
        public TrimLinePoint()
            : base()
        {
        }
    }

    [DataContractAttribute(Namespace = "http://schemas.valneno.com/inline/", Name = "TrimPoint")]
    public class TrimPoint : PointFeature
    {
        public TrimPoint()
            : base()
        {
        }
    }
}
