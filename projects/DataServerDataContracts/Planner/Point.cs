namespace DataServerDataContracts.Planner
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents a point object in a plan order
    /// </summary>
    [DataContract(
        Name = "point",
        Namespace = "http://schemas.valneno.com/inline/")]
    public class Point
    {
        /// <summary>
        /// X coordinate
        /// </summary>
        [DataMember(Name = "x", Order = 1)]
        public Double? x
        {
            get;
            set;
        }

        /// <summary>
        /// Y coordinate
        /// </summary>
        [DataMember(Name = "y", Order = 2)]
        public Double? y
        {
            get;
            set;
        }

        /// <summary>
        /// Z coordinate
        /// </summary>
        [DataMember(Name = "z", Order = 3)]
        public Double? z
        {
            get;
            set;
        }

      /// <summary>
      /// Constructor for the Point data contract
      /// </summary>
        public Point()
        {
            // Coordinates start null. In CreateInspectionPlan a null coordinate becomes an empty
            // attribute, because Nullable.ToString returns an empty string when there is no value.
            x = null;
            y = null;
            z = null;
        }
    }
}
