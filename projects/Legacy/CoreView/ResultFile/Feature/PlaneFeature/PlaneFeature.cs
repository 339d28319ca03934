/*
 * Plane feature contracts: PlaneFeature carries a nominal and an actual PlaneData, each a point on
 * the plane, its normal, a list of corner points and an optional flatness, and Plane subclasses it
 * for its contract name.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using CoreViewData.ResultFile.Geometry;

namespace Legacy.CoreView.ResultFile.Feature.PlaneFeature
{
    [DataContractAttribute(Namespace = "http://schemas.valneno.com/inline/", Name = "PlaneFeature")]
    public class PlaneFeature : Feature
    {
        [DataMemberAttribute(Name = "Nominal", Order = 1)]
        public PlaneData nominal { get; set; }
        [DataMemberAttribute(Name = "Actual", Order = 2)]
        public PlaneData actual { get; set; }

        public PlaneFeature()
            : base()
        {
            nominal = new PlaneData();
            // Only nominal is allocated; actual stays null until set.
            actual = null;
        }
    }

    [DataContractAttribute(Namespace = "http://schemas.valneno.com/inline/", Name = "Plane")]
    public class Plane : PlaneFeature
    {
        public Plane()
            : base()
        {
        }
    }

    [DataContractAttribute(Namespace = "http://schemas.valneno.com/inline/", Name = "PlaneData")]
    public class PlaneData
    {
        [DataMemberAttribute(Name = "PlanePoint", Order = 1)]
        public Point planePoint { get; set; }
        [DataMemberAttribute(Name = "PlaneNormal", Order = 2)]
        public Vector planeNormal { get; set; }

        /// <summary>
        /// Starts as an empty list in code, so corners can be added without a null check; the list
        /// may hold any count, including none.
        /// </summary>
        [DataMemberAttribute(Name = "Corners", Order = 3)]
        public List<Point> corners { get; set; }
        /// <summary>
        /// Null when no flatness value was given, which keeps it distinct from a flatness of zero.
        /// </summary>
        [DataMemberAttribute(Name = "Flatness", Order = 4)]
        public Double? flatness { get; set; }

        public PlaneData() 
        {
            planePoint = new Point();
            planeNormal = new Vector();
            corners = new List<Point>();
            flatness = null;
        }
    }
}
