/*
 * Top of the result header, holding a list of processing applications followed by measurement
 * information. Construction gives an empty list and a fully built measurement information tree.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CoreViewData.ResultFile.Header
{
    [DataContract(Name = "ResultHeader", Namespace = "http://schemas.example/inline/")]
    public class ResultHeader  
    {
        public ResultHeader()
        {
            processingApplication = new List<ProcessingApplication>();
            measurementInformation = new MeasurementInformation();
        }
        [DataMember(Name = "ProcessingApplications", Order = 1)]
        public List<ProcessingApplication> processingApplication { get; set; }
        [DataMember(Name = "MeasurementInformation",Order=2)]
        public MeasurementInformation measurementInformation { get; set; }
       
    }
}
