/*
 * Serializable cycle data holding the serial number, program type, split number and two setup
 * names, written in that order.
 */
using System;
using System.Runtime.Serialization;

namespace CoreViewData.ResultFile.Header
{
    [DataContract(Name = "CycleInformation", Namespace = "http://schemas.example/inline/")]
    public class CycleInformation
    {
        public CycleInformation()
        {
            serialNumber = null;
            programType = null;
            // A plain int, so it is always written and reads back as 0 when never set.
            splitNumber = 0;
            visualSetupName = null;
            bundleSetupName = null;
        }
        /// <summary>
        /// IsRequired makes reading fail when the SerialNumber element is absent. Every other
        /// member here may be missing, since IsRequired defaults to false.
        /// </summary>
        [DataMember(IsRequired = true, Name = "SerialNumber", Order = 1)]
        public String serialNumber { get; set; }
        [DataMember(IsRequired = false, Name = "ProgramType", Order = 2)]
        public String programType { get; set; }
        [DataMember(Name = "SplitNumber", Order = 3)]
        public int splitNumber { get; set; }
        [DataMember(IsRequired = false, Name = "VisualSetupName", Order = 4)]
        public String visualSetupName { get; set; }
        [DataMember(Name = "BundleSetupName", Order = 5)]
        public String bundleSetupName { get; set; }
    }
}
