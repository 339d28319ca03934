/*
 * Serializable summary of one measurement cycle. It holds a status string, counts of measured,
 * failed and rejected points, and path, cell and measurement-type strings. Counts start at 0 and
 * strings at null.
 */
using System;
using System.Runtime.Serialization;

namespace CoreViewData.ResultFile.Header
{
    [DataContract(Name = "GlobalInformation", Namespace = "http://schemas.example/inline/")]
    public class GlobalInformation
    {
        public GlobalInformation()
        {

            measurementCycleStatus = null;
            numberPointMeasured = 0;
            numberPointFaildToMeasured = 0;
            numberPointRejected = 0;
            ctoFullPath = null;
            cellInformation = null;
            measurementType = null;
        }

        /// <summary>
        /// The status is kept as free text, not as the Status enum.
        /// </summary>
        [DataMember(Name = "MeasurementCycleStatus", Order = 1)]
        public String measurementCycleStatus { get; set; }

        [DataMember(Name = "NumberPointMeasured", Order = 2)]
        public int numberPointMeasured {get;set;}
        
        /// <summary>
        /// Readers and writers see the element name NumberPointFailedToMeasure, so renaming the
        /// property leaves the XML unchanged.
        /// </summary>
        [DataMember(Name = "NumberPointFailedToMeasure", Order = 3)]
        public int numberPointFaildToMeasured {get;set;}
        
        [DataMember(Name = "NumberPointRejected", Order = 4)]
        public int numberPointRejected {get;set;}

        [DataMember(Name = "CtoFullPath", Order = 5)]
        public String ctoFullPath { get; set; }

        [DataMember(Name = "CellInformation", Order = 6)]
        public String cellInformation { get; set; }

        [DataMember(Name = "MeasurementType", Order = 7)]
        public String measurementType { get; set; }
    }
}
