namespace DataServerDataContracts.Planner
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents a dimension object in an inspection plan
    /// </summary>
    [DataContract(
        Name = "dimension",
        Namespace = "http://schemas.valneno.com/inline/")]
    public class Dimension
    {

        /// <summary>
        /// Dimension identifier
        /// </summary>
        [DataMember(Name = "id", Order = 1)]
        public string id
        {
            get;
            set;
        }

        /// <summary>
        /// Type of dimension
        /// </summary>
        [DataMember(Name = "type", Order = 2)]
        public string type
        {
            get;
            set;
        }


        /// <summary>
        /// Feature identifier
        /// </summary>
        [DataMember(Name = "featureId", Order = 3)]
        public List<string> featureId
        {
            get;
            set;
        }

        /// <summary>
        /// guid identifier
        /// </summary>
        [DataMember(Name = "guid", Order = 4)]
        public string guid
        {
            get;
            set;
        }

      /// <summary>
      /// Constructor for Dimension class
      /// </summary>
        public Dimension()
        {
            // Only featureId starts non-null. Deserialization skips this constructor, so a missing
            // featureId element leaves the list null.
            id = null;
            type = null;
            featureId = new List<string>();
            guid = null;
        }
    }
}
