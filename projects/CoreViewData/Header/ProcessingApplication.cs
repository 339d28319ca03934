/*
 * Serializable record of one application that processed the result, with its name and time both
 * kept as strings.
 */
using System;
using System.Runtime.Serialization;

namespace CoreViewData.ResultFile.Header
{
    [DataContract(Name = "ProcessingApplication", Namespace = "http://schemas.example/inline/")]
    public class ProcessingApplication
    {
        public ProcessingApplication()
        {
            appName = null;
            time = null;
        }
        [DataMember(Name="ApplicationName",Order=1)]
        public String appName { get; set; }
        [DataMember(Name = "Time", Order = 2)]
        public String time { get; set; }
    }
}
