/*
 * Symmetry point contracts: SymmetryPointFeature holds one ConstructedPoint element, and
 * SymmetryPoint subclasses it for its contract name. BaseFeet is a separate contract with two
 * string elements, Feet and Using.
 */
using System.Runtime.Serialization;

namespace Legacy.CoreView.ResultFile.Feature.SymmetryPointFeature
{
    [DataContractAttribute(Namespace = "http://schemas.valneno.com/inline/", Name = "SymmetryPointFeature")]
    public class SymmetryPointFeature : Feature
    {
        [DataMemberAttribute(Name = "ConstructedPoint", Order = 1)]
        public ConstructedPoint constructedPoint { get; set; }

        public SymmetryPointFeature()
            : base()
        {
            // ConstructedPoint is allocated here; on deserialization the constructor is skipped,
            // so a missing element leaves it null.
            constructedPoint = new ConstructedPoint();
        }
    }

    [DataContractAttribute(Namespace = "http://schemas.valneno.com/inline/", Name = "SymmetryPoint")]
    public class SymmetryPoint : SymmetryPointFeature
    {
        public SymmetryPoint()
            : base()
        {
        }
    }

    /// <summary>
    /// Not derived from Feature; both strings start null.
    /// </summary>
    [DataContractAttribute(Namespace = "http://schemas.valneno.com/inline/", Name = "BaseFeet")]
    public class BaseFeet
    {
        [DataMemberAttribute(Name = "Feet", Order = 1)]
        public string feetData { get; set; }
        [DataMemberAttribute(Name = "Using", Order = 2)]
        public string usingData { get; set; }

        public BaseFeet()
        {
            feetData = null;
            usingData = null;
        }
    }
}
