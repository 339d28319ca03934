/*
 * Serializable pair of a feature and a dimension, each carried as a string.
 */
namespace DataServerDataContracts
{
   using System.Runtime.Serialization;

    [DataContract]
    public class FeatureDimension
    {
        [DataMember]
        public string feature { get; set; }

        [DataMember]
        public string dimension { get; set; }

    }

}
