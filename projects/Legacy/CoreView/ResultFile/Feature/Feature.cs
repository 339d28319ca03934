/*
 * Base data contract shared by the feature types: identity, status, location, an optional list of
 * Dimension entries and a critical value. The KnownType attributes register derived feature
 * classes with the serializer, so an element declared as Feature can be read back as its concrete
 * subclass; a subclass absent from that list cannot be read through Feature unless it is supplied
 * to the serializer another way. Two static helpers convert between nullable double and decimal
 * for callers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using CoreViewData.ResultFile.Geometry;

namespace Legacy.CoreView.ResultFile.Feature
{
    [DataContractAttribute(Namespace = "http://schemas.valneno.com/inline/", Name = "Feature")]
    [KnownType(typeof(CircleFeature.CircleFeature))]
    [KnownType(typeof(RectangularFeature.Rectangular))]
    [KnownType(typeof(DoublePointFeature.ComboPoint))]
    [KnownType(typeof(PointFeature.PointFeature))]
    [KnownType(typeof(CircleFeature.HexHole))]
    [KnownType(typeof(KeyHoleFeature.KeyHoleFeature))]
    [KnownType(typeof(SlotFeature.Slot))]
    [KnownType(typeof(CircleFeature.FlangedRndHole))]
    [KnownType(typeof(RectangularFeature.RectangularFeature))]
    [KnownType(typeof(UserAttributes))]
    [KnownType(typeof(KeyHoleFeature.KeyHole))]
    [KnownType(typeof(SphereFeature.Sphere))]
    [KnownType(typeof(CircleFeature.RoundHole))]
    [KnownType(typeof(PlaneFeature.Plane))]
    [KnownType(typeof(SymmetryPointFeature.SymmetryPointFeature))]
    [KnownType(typeof(SymmetryPointFeature.SymmetryPoint))]
    [KnownType(typeof(SphereFeature.SphereFeature))]
    [KnownType(typeof(PointFeature.TrimPoint))]
    [KnownType(typeof(CylinderFeature.CylinderFeature))]
    [KnownType(typeof(CylinderFeature.Stud))]
    [KnownType(typeof(PointFeature.SurfacePoint))]
    [KnownType(typeof(PointFeature.TrimLinePoint))]
    [KnownType(typeof(SlotFeature.FlangedSlot))]
    [KnownType(typeof(Dimension))]
    [KnownType(typeof(SlotFeature.SlotFeature))]
    [KnownType(typeof(List<Dimension>))]
    [KnownType(typeof(CylinderFeature.Cylinder))]
    [KnownType(typeof(DoublePointFeature.DoublePointFeature))]
    [KnownType(typeof(DoublePointFeature.TornadoPoint))]
    [KnownType(typeof(PointFeature.HemLinePoint))]
    [KnownType(typeof(PointFeature.EdgePoint))]
    [KnownType(typeof(PointFeature.RoundEdgePoint))]
    [KnownType(typeof(PointFeature.HemPoint))]
    public class Feature : IStatus
    {
        [DataMemberAttribute(Name = "Type", Order = 1)]
        public string type { get; set; }
        [DataMemberAttribute(Name = "ID", Order = 2)]
        public string id { get; set; }
        [DataMemberAttribute(Name = "Name", Order = 3)]
        public string name { get; set; }
        [DataMemberAttribute(Name = "Status", Order = 4)]
        public Status status { get; set; }
        [DataMemberAttribute(Name = "Location", Order = 5)]
        public string location { get; set; }
        /// <summary>
        /// Starts null rather than empty, so callers must check it before iterating or adding; a
        /// null list is written as a nil element.
        /// </summary>
        [DataMemberAttribute(Name = "Dimensions", Order = 6)]
        public List<Dimension> Dimensions { get; set; }
        [DataMemberAttribute(Name = "Critical", Order = 7)]
        public int critical { get; set; }
        /// <summary>
        /// Neither this flag nor rules is a data member, so both are lost on a round trip and come
        /// back as false and null.
        /// </summary>
        public bool featureAttributesSet { get; set; }
        public List<object> rules { get; set; }

        public Feature()
        {
            type = null;
            id = null;
            name = null;
            status = Status.Uncalculated;
            critical = 0;
            rules = new List<object>();
            location = null;
            Dimensions = null;
            featureAttributesSet = false;
        }

        /// <summary>
        /// Returns null for null input; otherwise it boxes the value and converts it. For example,
        /// 2.5 gives 2.5m, while NaN, infinity or a magnitude beyond decimal's range throws
        /// OverflowException.
        /// </summary>
        public static decimal? convertDoubleToDecimal(double? doubleToConvert)
        {
            if (!doubleToConvert.HasValue)
            {
                return null;
            }

            return Convert.ToDecimal(doubleToConvert);
        }

        /// <summary>
        /// Returns null for null input; otherwise it converts to double. This never overflows but
        /// can lose digits past double precision, so a decimal with 28 significant digits is
        /// rounded.
        /// </summary>
        public static double? convertDecimalToDouble(decimal? decimalToConvert)
        {
            if (!decimalToConvert.HasValue)
            {
                return null;
            }

            return Convert.ToDouble(decimalToConvert);
        }
    }
}
