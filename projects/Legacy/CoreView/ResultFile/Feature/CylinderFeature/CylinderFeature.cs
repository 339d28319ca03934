/*
 * Cylinder feature contracts: CylinderFeature wraps a CylinderData that pairs a nominal and an
 * actual geometry cylinder, and Cylinder and Stud subclass it only to carry their own contract
 * names.
 */
using System.Runtime.Serialization;
using CoreViewData.ResultFile.Geometry;

namespace Legacy.CoreView.ResultFile.Feature.CylinderFeature
{
    [DataContractAttribute(Namespace = "http://schemas.valneno.com/inline/", Name = "CylinderFeature")]
    public class CylinderFeature : Feature
    {
        /// <summary>
        /// The element is named CylinderFeature, the same as the class contract name, and it
        /// follows the base Feature members.
        /// </summary>
        [DataMemberAttribute(Name = "CylinderFeature", Order = 1)]
        public CylinderData cylinderData { get; set; }
        

        public CylinderFeature() 
            : base() 
        {
            cylinderData = new CylinderData();
        }
    }

    [DataContractAttribute(Namespace = "http://schemas.valneno.com/inline/", Name = "Cylinder")]
    public class Cylinder : CylinderFeature
    {
        public Cylinder()
            : base()
        {
        }
    }

    [DataContractAttribute(Namespace = "http://schemas.valneno.com/inline/", Name = "CylinderData")]
    public class CylinderData
    {
        [DataMemberAttribute(Name = "Nominal", Order = 1)]
        public CoreViewData.ResultFile.Geometry.Cylinder nominal { get; set; }
        [DataMemberAttribute(Name = "Actual", Order = 2)]
        public CoreViewData.ResultFile.Geometry.Cylinder actual { get; set; }

        public CylinderData()
        {
            nominal = new CoreViewData.ResultFile.Geometry.Cylinder();
            // Actual starts null while nominal is allocated, so readers must null-check actual
            // before using it.
            actual = null;
        }
    }

    [DataContractAttribute(Namespace = "http://schemas.valneno.com/inline/", Name = "Stud")]
    public class Stud : CylinderFeature
    {
        public Stud()
            : base()
        {
        }
    }
}
