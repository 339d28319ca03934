/*
 * Cylinder-based features are data contracts in which CylinderFeature adds a CylinderData to the
 * Feature base, holding a nominal and an optional actual geometry cylinder. Cylinder and Stud add
 * nothing beyond their own contract names.
 */
using System.Runtime.Serialization;

using CoreViewData.ResultFile.Geometry;

namespace CoreViewData.ResultFile.Feature.CylinderFeature
{
    [DataContractAttribute(Name = "CylinderFeature", Namespace = "http://schemas.valneno.com/inline/")]
    public class CylinderFeature : Feature
    {
        /// <summary>
        /// The element name here is "CylinderFeature", which is the same as the contract name of
        /// the enclosing type.
        /// </summary>
        [DataMemberAttribute(Name = "CylinderFeature", Order = 1)]
        public CylinderData cylinderData { get; set; }

        public CylinderFeature()
        {
            cylinderData = new CylinderData();
        }
    }

    [DataContractAttribute(Name = "CylinderData", Namespace = "http://schemas.valneno.com/inline/")]
    public class CylinderData
    {
        [DataMemberAttribute(Name = "Nominal", Order = 1)]
        public Geometry.Cylinder nominal { get; set; }

        [DataMemberAttribute(Name = "Actual", Order = 2)]
        public Geometry.Cylinder actual { get; set; }

        public CylinderData()
        {
            nominal = new Geometry.Cylinder();
            actual = null;
        }
    }

    [DataContractAttribute(Name = "Cylinder", Namespace = "http://schemas.valneno.com/inline/")]
    public class Cylinder : CylinderFeature
    {
        public Cylinder()
        {

        }
    }

    [DataContractAttribute(Name = "Stud", Namespace = "http://schemas.valneno.com/inline/")]
    public class Stud : CylinderFeature
    {
        public Stud()
        {

        }
    }
}
