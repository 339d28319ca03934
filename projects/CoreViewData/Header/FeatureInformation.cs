/*
 * Serializable holder for the feature list, written as FeaturesList and created empty.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using CoreViewData.ResultFile.Feature;

namespace CoreViewData.ResultFile.Header
{
    [DataContract(Name = "FeatureInformation", Namespace = "http://schemas.example/inline/")]
    public class FeatureInformation
    {
        public FeatureInformation()
        {
            features = new List<Feature.Feature>();
            partName = null;
        }
        [DataMember(Name = "FeaturesList", Order = 1)]
        public List<Feature.Feature> features { get; set; }
       
        /// <summary>
        /// This property has no DataMember attribute, so the data contract serializer neither
        /// writes nor reads the part name.
        /// </summary>
        public String partName { get; set; }
    }
}
