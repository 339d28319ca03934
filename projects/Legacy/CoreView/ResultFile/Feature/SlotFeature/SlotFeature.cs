/*
 * Slot feature contracts: SlotFeature carries a nominal and an actual SlotData, each with a center
 * point, a normal, a major direction and major and minor lengths. FlangedSlot and Slot subclass it
 * for their contract names, and RectangularFeature also uses SlotData.
 */
using System;
using System.Runtime.Serialization;
using CoreViewData.ResultFile.Geometry;

namespace Legacy.CoreView.ResultFile.Feature.SlotFeature
{
    [DataContractAttribute(Namespace = "http://schemas.valneno.com/inline/", Name = "SlotFeature")]
    public class SlotFeature : Feature
    {
        [DataMemberAttribute(Name = "Nominal", Order = 1)]
        public SlotData nominal { get; set; }
        [DataMemberAttribute(Name = "Actual", Order = 2)]
        public SlotData actual { get; set; }

        public SlotFeature()
            : base()
        {
            nominal = new SlotData();
            // Actual is left null, so readers must check it before use.
            actual = null;
        }
    }

    [DataContractAttribute(Namespace = "http://schemas.valneno.com/inline/", Name = "FlangedSlot")]
    public class FlangedSlot : SlotFeature
    {
        public FlangedSlot()
            : base()
        {
        }
    }

    [DataContractAttribute(Namespace = "http://schemas.valneno.com/inline/", Name = "Slot")]
    public class Slot : SlotFeature
    {
        public Slot()
            : base()
        {
        }
    }

    [DataContractAttribute(Namespace = "http://schemas.valneno.com/inline/", Name = "SlotData")]
    public class SlotData
    {
        [DataMemberAttribute(Name = "CenterPoint", Order = 1)]
        public Point centerPoint{get; set;}
        [DataMemberAttribute(Name = "ActualNormal", Order = 2)]
        public Vector actualNormal{get; set;}
        /// <summary>
        /// The element name is MajorDir, shorter than the property name; renaming the property
        /// keeps the format, but changing Name stops stored data from being read.
        /// </summary>
        [DataMemberAttribute(Name = "MajorDir", Order = 3)]
        public Vector majorDirection { get; set; }
        [DataMemberAttribute(Name = "MajorLength", Order = 4)]
        public Double? majorLength { get; set; }
        [DataMemberAttribute(Name = "MinorLength", Order = 5)]
        public Double? minorLength { get; set; }

        /// <summary>
        /// Vectors and the point are allocated and both lengths left null, so an unset length stays
        /// distinguishable from zero.
        /// </summary>
        public SlotData() 
        {
            centerPoint = new Point();
            actualNormal = new Vector();
            majorDirection = new Vector();
            majorLength = null;
            minorLength = null;
        }
    }

}
