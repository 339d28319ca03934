/*
 * RectangularFeature adds an end-type string and a nominal SlotData and optional actual SlotData
 * to the Feature base. It reuses the SlotData class from the slot feature types. Rectangular adds
 * only its contract name.
 */
using System.Runtime.Serialization;
using CoreViewData.ResultFile.Feature.SlotFeature;

using CoreViewData.ResultFile.Geometry;

namespace CoreViewData.ResultFile.Feature.RectangularFeature
{
    [DataContractAttribute(Name = "RectangularFeature", Namespace = "http://schemas.valneno.com/inline/")]
    public class RectangularFeature : Feature
    {
        /// <summary>
        /// The contract element is spelled "Endtype" with a lowercase t. Changing it changes the
        /// serialized name.
        /// </summary>
        [DataMemberAttribute(Name = "Endtype", Order = 1)]
        public string endType { get; set; }

        /// <summary>
        /// Because SlotData is shared with SlotFeature, any change to its members alters both
        /// feature kinds.
        /// </summary>
        [DataMemberAttribute(Name = "Nominal", Order = 2)]
        public SlotData nominal { get; set; }

        [DataMemberAttribute(Name = "Actual", Order = 3)]
        public SlotData actual { get; set; }

        public RectangularFeature()
        {
            endType = null;
            nominal = new SlotData();
            actual = null;
        }
    }

    [DataContractAttribute(Name = "Rectangular", Namespace = "http://schemas.valneno.com/inline/")]
    public class Rectangular : RectangularFeature
    {
        public Rectangular()
        {

        }
    }
}
