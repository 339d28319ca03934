namespace DataServerDataContracts.Planner
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents the planHeader object within ValnenoPlanInspectionPlan
    /// </summary>
    [DataContract(
        Name = "PlanHeader",
        Namespace = "http://schemas.valneno.com/inline/")]
    public class PlanHeader
    {

        /// <summary>
        /// Time when plan was created
        /// </summary>
        [DataMember(Name = "planCreated", Order = 1)]
        public DateTime planCreated
        {
            get;
            set;
        }

        /// <summary>
        /// Associated guid identifier
        /// </summary>
        [DataMember(Name = "guid", Order = 2)]
        public string guid
        {
            get;
            set;
        }

        /// <summary>
        /// Inspection plan information
        /// </summary>
        [DataMember(Name = "inspectionPlanInfo", Order = 3)]
        public InspectionPlanInfo inspectionPlanInfo
        {
            get;
            set;
        }

        /// <summary>
        /// Name of the part
        /// </summary>
        [DataMember(Name = "partName", Order = 4)]
        public string partName
        {
            get;
            set;
        }

        /// <summary>
        /// Constructor for PlanHeader data contract
        /// </summary>
        public PlanHeader()
        {
            // planCreated is local time at construction. Deserialization does not run this
            // constructor, so a read plan keeps the stored time, or DateTime.MinValue if the
            // element is missing.
            planCreated = DateTime.Now;
            guid = null;
            // inspectionPlanInfo is created so that header.inspectionPlanInfo.name can be set
            // without a null check.
            inspectionPlanInfo = new InspectionPlanInfo();
            partName = null;
        }
    }
}
