namespace DataServerDataContracts.Planner
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents a list of dimensions and features
    /// </summary>
    [DataContract(
        Name = "planList",
        Namespace = "http://schemas.valneno.com/inline/")]
    public class PlanList
    {

        /// <summary>
        /// Generic list containing features
        /// </summary>
        [DataMember(Name = "feature", Order = 1)]
        public List<Feature> features
        {
            get;
            set;
        }

        /// <summary>
        /// Generic list containing dimensions
        /// </summary>
        [DataMember(Name = "dimension", Order = 1)]
        public List<Dimension> dimensions
        {
            get;
            set;
        }

      /// <summary>
      /// Constructor for PlanList class
      /// </summary>
        public PlanList()
        {
            // Both lists start empty, so CreateInspectionPlan can loop over them without a null
            // check on a freshly built plan.
            features = new List<Feature>();
            dimensions = new List<Dimension>();
        }
    }
}
