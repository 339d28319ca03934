/*
 * Rectangular feature contracts: RectangularFeature adds an end type string and reuses the slot's
 * SlotData shape for its nominal and actual values. Rectangular subclasses it for its contract
 * name.
 */
using CoreViewData.ResultFile.Geometry;
using System.Runtime.Serialization;

namespace Legacy.CoreView.ResultFile.Feature.RectangularFeature
{
    [DataContractAttribute(Namespace = "http://schemas.valneno.com/inline/", Name = "RectangularFeature")]
    public class RectangularFeature : Feature
    {
        [DataMemberAttribute(Name = "Endtype", Order = 1)]
        public string endType { get; set; }
        [DataMemberAttribute(Name = "Nominal", Order = 2)]
        public CoreView.ResultFile.Feature.SlotFeature.SlotData nominal { get; set; }
        [DataMemberAttribute(Name = "Actual", Order = 3)]
        public CoreView.ResultFile.Feature.SlotFeature.SlotData actual { get; set; }

        public RectangularFeature() : base() 
        {
            endType = null;
            nominal = new CoreView.ResultFile.Feature.SlotFeature.SlotData();
            // Actual starts null; only nominal is ready to fill.
            actual = null;
        }
    }

    [DataContractAttribute(Namespace = "http://schemas.valneno.com/inline/", Name = "Rectangular")]
    public class Rectangular : RectangularFeature
    {
        public Rectangular()
            : base()
        {
            
        }
    }
}
