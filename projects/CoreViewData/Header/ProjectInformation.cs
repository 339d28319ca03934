/*
 * Serializable project identity made of a project name, a part name, and an optional CAD name and
 * version, all strings starting as null. IsRequired=false matches the default, so every member
 * here may be absent on reading.
 */
using System;
using System.Runtime.Serialization;

namespace CoreViewData.ResultFile.Header
{
    [DataContract(Name = "ProjectInformation", Namespace = "http://schemas.example/inline/")]
    public class ProjectInformation  
    {
        public ProjectInformation()
        {
            projectName = null;
            partName = null;
            cadName = null;
            cadVersion = null;
        }

        [DataMember(Name="ProjectName",Order=1)]
        public String projectName { get; set; }
        [DataMember(Name="PartName",Order=2)]
        public String partName { get; set; }
        [DataMember(IsRequired=false, Name="CadName",Order=3)]
        public String cadName { get; set; }
        [DataMember(IsRequired=false, Name="CadVersion",Order=4)]
        public String cadVersion { get; set; }
    }
}
