namespace DataServerDataContracts.Planner
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents the inspectionPlanInfo object within ValnenoPlanInspectionPlan
    /// </summary>
    [DataContract (
        Name = "InspectionPlanInfo")]

    public class InspectionPlanInfo
    {
        /// <summary>
        /// Name of part
        /// </summary>
        [DataMember(Name = "name", Order = 1)]
        public string name
        {
            get;
            set;
        }

        /// <summary>
        /// Version of part
        /// </summary>
        [DataMember(Name = "revision", Order = 2)]
        public string revision
        {
            get;
            set;
        }

        /// <summary>
        /// Units of measure
        /// </summary>
        [DataMember(Name = "units", Order = 3)]
        public string units
        {
            get;
            set;
        }

      /// <summary>
      /// Consructor for InspectionPlanInfo class
      /// </summary>
        public InspectionPlanInfo()
        {
            // All members start null; units carries no fixed vocabulary here.
            name = null;
            revision = null;
            units = null;
        }

    }
}
