/*
 * Limits groups four Delta bands (tolerance, ok, trending, rejected) for one Dimension. Its
 * constructor allocates each band so lower and upper values can be set straight away.
 */
using System.Runtime.Serialization;

namespace Legacy.CoreView.ResultFile.Feature
{
    [DataContractAttribute(Namespace = "http://schemas.valneno.com/inline/", Name = "Limits")]
    public class Limits
    {
        [DataMemberAttribute(Name = "Tolerance", Order = 1)]
        public Delta tolerance { get; set; }
        [DataMemberAttribute(Name = "Ok", Order = 2)]
        public Delta ok { get; set; }
        [DataMemberAttribute(Name = "Trending", Order = 3)]
        public Delta trending { get; set; }
        /// <summary>
        /// IsRequired false repeats the default, which every other member here also has.
        /// </summary>
        [DataMemberAttribute(Name = "Rejected", Order = 4, IsRequired = false)]
        public Delta rejected { get; set; }

        public Limits() 
        {
            tolerance = new Delta();
            ok = new Delta();
            trending = new Delta();
            rejected = new Delta();
        }
    }
}
