/*
 * Groups project, cycle and global information in that element order. The constructor builds all
 * three so a new header can be filled without null checks. The data contract serializer does not
 * run this constructor, so missing elements leave those members null.
 */
using System.Runtime.Serialization;

namespace CoreViewData.ResultFile.Header
{
    [DataContract(Name = "MeasurementInformation", Namespace = "http://schemas.example/inline/")]
    public class MeasurementInformation  
    {
        public MeasurementInformation()
        {
            projectInformation = new ProjectInformation();
            cycleInformation = new CycleInformation();
            globalInformation = new GlobalInformation();
        }
        [DataMember(Name="ProjectInformation",Order=1)]
        public ProjectInformation projectInformation { get; set; }
        [DataMember(Name = "CycleInformation", Order = 2)]
        public CycleInformation cycleInformation { get; set; }
        [DataMember(Name = "GlobalInformation", Order = 3)]
        public GlobalInformation globalInformation { get; set; }
    }
}
