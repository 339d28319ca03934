/*
 * SphereFeature adds a SphereData to the Feature base, holding a nominal and an optional actual
 * geometry sphere. Sphere adds only its contract name.
 */
using System.Runtime.Serialization;

using CoreViewData.ResultFile.Geometry;

namespace CoreViewData.ResultFile.Feature.SphereFeature
{
    [DataContractAttribute(Name = "SphereFeature", Namespace = "http://schemas.valneno.com/inline/")]
    public class SphereFeature : Feature
    {
        /// <summary>
        /// This is serialized under the element name "CircleSphere", not the name of the property.
        /// </summary>
        [DataMemberAttribute(Name = "CircleSphere", Order = 1)]
        public SphereData sphereData { get; set; }

        public SphereFeature()
        {
            sphereData = new SphereData();
        }
    }

    [DataContractAttribute(Name = "SphereData", Namespace = "http://schemas.valneno.com/inline/")]
    public class SphereData
    {
        /// <summary>
        /// This is qualified as Geometry.Sphere because this namespace declares its own Sphere
        /// feature class, which would otherwise be picked.
        /// </summary>
        [DataMemberAttribute(Name = "Nominal", Order = 1)]
        public Geometry.Sphere nominal { get; set; }

        [DataMemberAttribute(Name = "Actual", Order = 2)]
        public Geometry.Sphere actual { get; set; }

        public SphereData()
        {
            nominal = new Geometry.Sphere();
            actual = null;
        }
    }

    [DataContractAttribute(Name = "Sphere", Namespace = "http://schemas.valneno.com/inline/")]
    public class Sphere : SphereFeature
    {
        public Sphere()
        {

        }
    }
}
