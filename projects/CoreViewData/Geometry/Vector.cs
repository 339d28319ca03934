/*
 * Serializable three-component vector with nullable I, J and K, all null after construction, so an
 * unset vector differs from a zero vector.
 */
using System.Runtime.Serialization;

namespace CoreViewData.ResultFile.Geometry
{
    [DataContract(Name = "Vector", Namespace = "http://schemas.example/inline/")]
    public class Vector
    {
        public Vector()
        {
            i = null;
            j = null;
            k = null;
        }

        [DataMember(Name = "I", Order = 1)]
        public double? i { get; set; }

        [DataMember(Name = "J", Order = 2)]
        public double? j { get; set; }

        [DataMember(Name = "K", Order = 3)]
        public double? k { get; set; }
    }
}
