/*
 * These are the shared data contracts for inspection features. Every Feature carries a type, ID,
 * name, status, location and an optional list of Dimension entries. A Dimension holds nominal,
 * actual and deviation values together with Limits, which group four Delta bands of lower and
 * upper offsets. Members that have no DataMember attribute are left out of serialization and exist
 * only in memory, such as the critical flags, the rules lists, the attribute-set flags, the
 * decimal limit copies and dimensionId. Two static helpers convert between nullable double and
 * nullable decimal and carry null through unchanged.
 */
using System;
using System.Collections.Generic;
using DataServerDataContracts;
using System.Runtime.Serialization;
using CoreViewData.ResultFile.Feature.CircleFeature;
using CoreViewData.ResultFile.Feature.CylinderFeature;
using CoreViewData.ResultFile.Feature.DoublePointFeature;
using CoreViewData.ResultFile.Feature.KeyHoleFeature;
using CoreViewData.ResultFile.Feature.PlaneFeature;
using CoreViewData.ResultFile.Feature.PointFeature;
using CoreViewData.ResultFile.Feature.RectangularFeature;
using CoreViewData.ResultFile.Feature.SlotFeature;
using CoreViewData.ResultFile.Feature.SphereFeature;
using CoreViewData.ResultFile.Feature.SymmetryPointFeature;

namespace CoreViewData.ResultFile.Feature
{
    /// <summary>
    /// A member typed as Feature can carry a subclass only if the serializer knows that type. The
    /// KnownType list names each leaf feature class, and a new subclass left out of the list will
    /// be rejected when serialized or deserialized as a Feature.
    /// </summary>
    [DataContractAttribute(Name = "Feature", Namespace = "http://schemas.valneno.com/inline/")]
    [KnownType(typeof(RoundHole))]
    [KnownType(typeof(FlangedRndHole))]
    [KnownType(typeof(HexHole))]
    [KnownType(typeof(EdgePoint))]
    [KnownType(typeof(HemLinePoint))]
    [KnownType(typeof(HemPoint))]
    [KnownType(typeof(RoundEdgePoint))]
    [KnownType(typeof(SurfacePoint))]
    [KnownType(typeof(TrimLinePoint))]
    [KnownType(typeof(TrimPoint))]
    [KnownType(typeof(KeyHole))]
    [KnownType(typeof(Cylinder))]
    [KnownType(typeof(Stud))]
    [KnownType(typeof(TornadoPoint))]
    [KnownType(typeof(ComboPoint))]
    [KnownType(typeof(Slot))]
    [KnownType(typeof(FlangedSlot))]
    [KnownType(typeof(SymmetryPoint))]
    [KnownType(typeof(Sphere))]
    [KnownType(typeof(Rectangular))]
    [KnownType(typeof(Plane))]
    [KnownType(typeof(UserAttributes))]
    [KnownType(typeof(List<Dimension>))]
    [KnownType(typeof(Dimension))]
    public class Feature : IStatus
    {
        /// <summary>
        /// This flag is not serialized. It starts false and is set only by code outside these
        /// types.
        /// </summary>
        public bool featureAttributesSet { get; set; }

        [DataMemberAttribute(Name = "Type", Order = 1)]
        public string type { get; set; }

        [DataMemberAttribute(Name = "ID", Order = 2)]
        public string id { get; set; }

        [DataMemberAttribute(Name = "Name", Order = 3)]
        public string name { get; set; }

        /// <summary>
        /// A new feature starts as Uncalculated until a status is assigned.
        /// </summary>
        [DataMemberAttribute(Name = "Status", Order = 4)]
        public Status status { get; set; }

        [DataMemberAttribute(Name = "Location", Order = 5)]
        public string location { get; set; }

        /// <summary>
        /// Dimensions defaults to null rather than an empty list, so code that iterates it must
        /// check for null first.
        /// </summary>
        [DataMemberAttribute(Name = "Dimensions", Order = 6)]
        public List<Dimension> Dimensions { get; set; }

        public bool critical { get; set; }

        public List<object> rules { get; set; }

        /// <summary>
        /// DataContractSerializer does not run this constructor when it deserializes. These
        /// defaults therefore apply only to objects created in code, and after a read any member
        /// missing from the input stays at the CLR default.
        /// </summary>
        public Feature()
        {
            type = null;
            id = null;
            name = null;
            status = Status.Uncalculated;
            critical = false;
            rules = new List<object>();
            location = null;
            Dimensions = null;
            featureAttributesSet = false;
        }

        /// <summary>
        /// Null maps to null, and any other value goes through Convert.ToDecimal, which keeps at
        /// most 15 significant digits. For example, 1.0/3 becomes 0.333333333333333m. NaN,
        /// infinities and magnitudes beyond the decimal range throw OverflowException.
        /// </summary>
        public static decimal? convertDoubleToDecimal(double? doubleToConvert)
        {
            if (!doubleToConvert.HasValue)
            {
                return null;
            }
            else
            {
                return Convert.ToDecimal(doubleToConvert);
            }
        }

        /// <summary>
        /// Null maps to null, and any other value is converted to the nearest double. The
        /// conversion cannot overflow, but it can lose digits: 0.1m becomes the double closest to
        /// 0.1.
        /// </summary>
        public static double? convertDecimalToDouble(decimal? decimalToConvert)
        {
            if (!decimalToConvert.HasValue)
            {
                return null;
            }
            else
            {
                return Convert.ToDouble(decimalToConvert);
            }
        }
    }

    /// <summary>
    /// One measured quantity of a feature. Only the eight DataMember properties are serialized, and
    /// the rest hold in-memory working state.
    /// </summary>
    [DataContractAttribute(Name = "Dimension", Namespace = "http://schemas.valneno.com/inline/")]
    public class Dimension : IStatus
    {
        [DataMemberAttribute(Name = "Type", Order = 1)]
        public string type { get; set; }

        [DataMemberAttribute(Name = "ID", Order = 2)]
        public string id { get; set; }

        [DataMemberAttribute(Name = "Name", Order = 3)]
        public string name { get; set; }

        [DataMemberAttribute(Name = "Deviation", Order = 4)]
        public double? deviation { get; set; }

        [DataMemberAttribute(Name = "Status", Order = 5)]
        public Status status { get; set; }

        [DataMemberAttribute(Name = "Limits", Order = 6)]
        public Limits limits { get; set; }

        [DataMemberAttribute(Name = "Actual", Order = 7)]
        public double? actual { get; set; }

        [DataMemberAttribute(Name = "Nominal", Order = 8)]
        public double? nominal { get; set; }

        public bool dimensionAttributesSet { get; set; }

        public List<object> rules { get; set; }

        public bool critical { get; set; }

        /// <summary>
        /// These decimal copies of the band limits are not serialized. Nothing in this class keeps
        /// them in step with the double-based limits. The static helpers on Feature convert between
        /// the two types.
        /// </summary>
        public decimal? tolerance_upper { get; set; }
        public decimal? tolerance_lower { get; set; }
        public decimal? trending_upper { get; set; }
        public decimal? trending_lower { get; set; }
        public decimal? rejected_upper { get; set; }
        public decimal? rejected_lower { get; set; }
        public decimal? trending_percent { get; set; }
        public decimal? rejected_percent { get; set; }

        /// <summary>
        /// Starts at -1 rather than 0 and is not serialized.
        /// </summary>
        public int dimensionId { get; set; }

        public Dimension()
        {
            type = null;
            id = null;
            name = null;
            deviation = null;
            status = Status.Uncalculated;
            critical = false;
            rules = new List<object>();
            dimensionId = -1;
            // Limits builds all four Delta bands itself, so on a new object code can read
            // limits.tolerance.upperdelta without null checks.
            limits = new Limits();
            actual = null;
            nominal = null;
            dimensionAttributesSet = false;
            tolerance_upper = null;
            tolerance_lower = null;
            trending_upper = null;
            trending_lower = null;
            rejected_upper = null;
            rejected_lower = null;
            trending_percent = null;
            rejected_percent = null;
        }
    }

    [DataContractAttribute(Name = "Limits", Namespace = "http://schemas.valneno.com/inline/")]
    public class Limits
    {
        [DataMemberAttribute(Name = "Tolerance", Order = 1)]
        public Delta tolerance { get; set; }

        [DataMemberAttribute(Name = "Ok", Order = 2)]
        public Delta ok { get; set; }

        [DataMemberAttribute(Name = "Trending", Order = 3)]
        public Delta trending { get; set; }

        /// <summary>
        /// IsRequired is already false by default, so this matches the other members. If Rejected
        /// is absent on read, the property stays null, because the deserializer skips the Limits
        /// constructor that would have created it.
        /// </summary>
        [DataMemberAttribute(Name = "Rejected", Order = 4, IsRequired = false)]
        public Delta rejected { get; set; }

        public Limits()
        {
            tolerance = new Delta();
            ok = new Delta();
            trending = new Delta();
            rejected = new Delta();
        }
    }

    /// <summary>
    /// Both offsets are nullable, so a side that was never set stays distinct from an offset of
    /// zero.
    /// </summary>
    [DataContractAttribute(Name = "Delta", Namespace = "http://schemas.valneno.com/inline/")]
    public class Delta
    {
        [DataMemberAttribute(Name = "LowerDelta", Order = 1)]
        public double? lowerdelta { get; set; }

        [DataMemberAttribute(Name = "UpperDelta", Order = 2)]
        public double? upperdelta { get; set; }

        public Delta()
        {
            lowerdelta = null;
            upperdelta = null;
        }
    }
}
