/*
 * Serializable 3D point whose X, Y and Z are nullable, so an unset coordinate is distinct from
 * zero. All three start as null.
 */
using System.Runtime.Serialization;

namespace CoreViewData.ResultFile.Geometry
{
    [DataContract(Name = "Point", Namespace = "http://schemas.example/inline/")]
    public class Point
    {
        public Point()
        {
            x = null;
            y = null;
            z = null;
        }

        [DataMember(Name = "X", Order = 1)]
        public double? x { get; set; }

        [DataMember(Name = "Y", Order = 2)]
        public double? y { get; set; }

        [DataMember(Name = "Z", Order = 3)]
        public double? z { get; set; }
    }
}
