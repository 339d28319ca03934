namespace DataServerDataContracts.Planner
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Represetents a Feature object in an inspection plan
    /// </summary>
    [DataContract(
        Name = "Feature",
        Namespace = "http://schemas.valneno.com/inline/")]
    public class Feature
    {

        /// <summary>
        /// Feature identifier
        /// </summary>
        [DataMember(Name = "id", Order = 1)]
        public string id
        {
            get;
            set;
        }

        /// <summary>
        /// Feature type
        /// </summary>
        [DataMember(Name = "type", Order = 2)]
        public string type
        {
            get;
            set;
        }

        /// <summary>
        /// Point object
        /// </summary>
        [DataMember(Name = "point", Order = 3)]
        public Point point
        {
            get;
            set;
        }

        /// <summary>
        /// Global identifier
        /// </summary>
        [DataMember(Name = "guid", Order = 4)]
        public string guid
        {
            get;
            set;
        }

      /// <summary>
      /// Constructor for Feature class
      /// </summary>
        public Feature()
        {
            // Every member starts null, so point must be set before CreateInspectionPlan reads its
            // coordinates.
            id = null;
            type = null;
            point = null;
            guid = null;
        }
    }
}
