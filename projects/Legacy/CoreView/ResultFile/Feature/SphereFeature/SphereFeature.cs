/*
 * Sphere feature contracts: SphereFeature holds a SphereData pairing a nominal and an actual
 * geometry sphere, and Sphere subclasses it for its contract name.
 */
using System.Runtime.Serialization;
using CoreViewData.ResultFile.Geometry;

namespace Legacy.CoreView.ResultFile.Feature.SphereFeature
{
    [DataContractAttribute(Namespace = "http://schemas.valneno.com/inline/", Name = "SphereFeature")]
    public class SphereFeature : Feature
    {
        /// <summary>
        /// Serialized as CircleSphere, not Sphere, after the base Feature members.
        /// </summary>
        [DataMemberAttribute(Name = "CircleSphere", Order = 1)]
        public SphereData sphereData { get; set; }

        public SphereFeature()
            : base()
        {
            sphereData = new SphereData();
        }
    }

    [DataContractAttribute(Namespace = "http://schemas.valneno.com/inline/", Name = "Sphere")]
    public class Sphere : SphereFeature
    {
        public Sphere()
            : base()
        {
        }
    }

    [DataContractAttribute(Namespace = "http://schemas.valneno.com/inline/", Name = "SphereData")]
    public class SphereData
    {
        [DataMemberAttribute(Name = "Nominal", Order = 1)]
        public CoreViewData.ResultFile.Geometry.Sphere nominal { get; set; }
        [DataMemberAttribute(Name = "Actual", Order = 2)]
        public CoreViewData.ResultFile.Geometry.Sphere actual { get; set; }

        public SphereData()
        {
            nominal = new CoreViewData.ResultFile.Geometry.Sphere();
            // Actual starts null while nominal is allocated.
            actual = null;
        }
    }
}
