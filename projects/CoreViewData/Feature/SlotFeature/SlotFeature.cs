/*
 * Slot features are data contracts in which SlotFeature adds a nominal SlotData and an optional
 * actual SlotData to the Feature base. A SlotData holds a centre point, a normal, a major
 * direction, and major and minor lengths. Slot and FlangedSlot add only their contract names.
 */
using System.Runtime.Serialization;

using CoreViewData.ResultFile.Geometry;

namespace CoreViewData.ResultFile.Feature.SlotFeature
{
    [DataContractAttribute(Name = "SlotFeature", Namespace = "http://schemas.valneno.com/inline/")]
    public class SlotFeature : Feature
    {
        [DataMemberAttribute(Name = "Nominal", Order = 1)]
        public SlotData nominal { get; set; }

        [DataMemberAttribute(Name = "Actual", Order = 2)]
        public SlotData actual { get; set; }

        public SlotFeature()
        {
            nominal = new SlotData();
            // Actual starts as null, so readers must check for null before using it.
            actual = null;
        }
    }

    [DataContractAttribute(Name = "SlotData", Namespace = "http://schemas.valneno.com/inline/")]
    public class SlotData
    {
        [DataMemberAttribute(Name = "CenterPoint", Order = 1)]
        public Point centerPoint { get; set; }

        /// <summary>
        /// This member is named "ActualNormal" even though the same class is also used for the
        /// nominal data.
        /// </summary>
        [DataMemberAttribute(Name = "ActualNormal", Order = 2)]
        public Vector actualNormal { get; set; }

        [DataMemberAttribute(Name = "MajorDir", Order = 3)]
        public Vector majorDirection { get; set; }

        /// <summary>
        /// Both lengths are nullable and start as null, so a length that was never set stays
        /// distinct from zero.
        /// </summary>
        [DataMemberAttribute(Name = "MajorLength", Order = 4)]
        public double? majorLength { get; set; }

        [DataMemberAttribute(Name = "MinorLength", Order = 5)]
        public double? minorLength { get; set; }

        public SlotData()
        {
            centerPoint = new Point();
            actualNormal = new Vector();
            majorDirection = new Vector();
            majorLength = null;
            minorLength = null;
        }
    }

    [DataContractAttribute(Name = "Slot", Namespace = "http://schemas.valneno.com/inline/")]
    public class Slot : SlotFeature
    {
        public Slot()
        {

        }
    }

    [DataContractAttribute(Name = "FlangedSlot", Namespace = "http://schemas.valneno.com/inline/")]
    public class FlangedSlot : SlotFeature
    {
        public FlangedSlot()
        {

        }
    }
}
