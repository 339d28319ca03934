/*
 * Key hole feature contracts: KeyHoleFeature pairs a nominal and an actual KeyHoleData, each with
 * a key normal stored as a Point, two centers and two radii. KeyHole subclasses it only for its
 * contract name.
 */
using System;
using System.Runtime.Serialization;
using CoreViewData.ResultFile.Geometry;

namespace Legacy.CoreView.ResultFile.Feature.KeyHoleFeature
{
    [DataContractAttribute(Namespace = "http://schemas.valneno.com/inline/", Name = "KeyHoleFeature")]
    public class KeyHoleFeature : Feature
    {
        [DataMemberAttribute(Name = "Nominal", Order = 1)]
        public KeyHoleData nominal { get; set; }
        [DataMemberAttribute(Name = "Actual", Order = 2)]
        public KeyHoleData actual { get; set; }

        public KeyHoleFeature()
            : base()
        {
            nominal = new KeyHoleData();
            // Actual is left null while nominal is allocated, so code reading actual must check it
            // first.
            actual = null;
        }
    }

    [DataContractAttribute(Namespace = "http://schemas.valneno.com/inline/", Name = "KeyHole")]
    public class KeyHole : KeyHoleFeature
    {
        public KeyHole()
            : base()
        {
        }
    }

    [DataContractAttribute(Namespace = "http://schemas.valneno.com/inline/", Name = "KeyHoleData")]
    public class KeyHoleData
    {
        [DataMemberAttribute(Name = "KeyNormal", Order = 1)]
        public Point keyNormal { get; set; }
        [DataMemberAttribute(Name = "LCenter", Order = 2)]
        public Point lCenter { get; set; }
        [DataMemberAttribute(Name = "SCenter", Order = 3)]
        public Point sCenter { get; set; }

        /// <summary>
        /// Nullable, so an unset radius can be told apart from zero.
        /// </summary>
        [DataMemberAttribute(Name = "LRadius", Order = 4)]
        public Double? lRadius { get; set; }
        [DataMemberAttribute(Name = "SRadius", Order = 5)]
        public Double? sRadius { get; set; }

        /// <summary>
        /// Points are allocated and radii left null; a deserialized instance skips this constructor
        /// and keeps null for any element absent from the data.
        /// </summary>
        public KeyHoleData()
        {
            keyNormal = new Point();
            lCenter = new Point();
            sCenter = new Point();
            lRadius = null;
            sRadius = null;
        }
    }
}
