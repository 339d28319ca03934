using System;
using System.Runtime.Serialization;

#region Using Directives
using MeasuredPartsDomain;
using Telerik.OpenAccess;
using Telerik.OpenAccess.Metadata;
#endregion

namespace MeasuredPartsDomain
{
    /// <summary>
    /// Serialized under the contract name USER_DEFINED_ATTRIBUTE, singular, so renaming the class
    /// leaves the wire name unchanged; changing this Name breaks existing service clients.
    /// </summary>
    [DataContract(Name="USER_DEFINED_ATTRIBUTE")]
    public class USER_DEFINED_ATTRIBUTES
    {
        private long id;
        private string name;
        private string value;
        /// <summary>
        /// Only ID, NAME and VALUE carry [DataMember], so this key, the audit fields and the
        /// CHARACTERISTICS reference are never sent across the service boundary and arrive as
        /// defaults on the receiving side.
        /// </summary>
        private long characteristics_id;
        /// <summary>
        /// Nullable, so a record not yet stamped reads as null rather than DateTime.MinValue.
        /// </summary>
        private DateTime? date_created;
        private string created_by;
        private DateTime? date_modified;
        private string modified_by;
        /// <summary>
        /// Holds the owning characteristic alongside characteristics_id; the setters never sync the
        /// two, so setting one leaves the other unchanged.
        /// </summary>
        private CHARACTERISTICS characteristics;

       	#region id : Long

        /// <summary>
        /// Defines a get accessor for the property, with an virtual set accessor.
        /// </summary>
        [DataMember()]
        public virtual long ID
        {
            get { return this.id; }
            set { this.id = value; }
        } 
	
        #endregion
		#region name : String

        /// <summary>
        /// Defines a get accessor for the property, with an virtual set accessor.
        /// </summary>
        [DataMember()]
        public virtual string NAME
        {
            get { return this.name; }
            set { this.name = value; }
        } 
	
        #endregion
		#region value : String

        /// <summary>
        /// Defines a get accessor for the property, with an virtual set accessor.
        /// </summary>
        [DataMember()]
        public virtual string VALUE
        {
            get { return this.value; }
            // Inside this setter, value is the keyword parameter while this.value is the field;
            // dropping "this." would assign the parameter to itself.
            set { this.value = value; }
        } 
	
        #endregion
		#region characteristics_id : Long

        /// <summary>
        /// Defines a get accessor for the property, with an virtual set accessor.
        /// </summary>
        public virtual long CHARACTERISTICS_ID
        {
            get { return this.characteristics_id; }
            set { this.characteristics_id = value; }
        } 
	
        #endregion
		#region date_created : DateTime?

        /// <summary>
        /// Defines a get accessor for the property, with an virtual set accessor.
        /// </summary>
        public virtual DateTime? DATE_CREATED
        {
            get { return this.date_created; }
            set { this.date_created = value; }
        } 
	
        #endregion
		#region created_by : String

        /// <summary>
        /// Defines a get accessor for the property, with an virtual set accessor.
        /// </summary>
        public virtual string CREATED_BY
        {
            get { return this.created_by; }
            set { this.created_by = value; }
        } 
	
        #endregion
		#region date_modified : DateTime?

        /// <summary>
        /// Defines a get accessor for the property, with an virtual set accessor.
        /// </summary>
        public virtual DateTime? DATE_MODIFIED
        {
            get { return this.date_modified; }
            set { this.date_modified = value; }
        } 
	
        #endregion
		#region modified_by : String

        /// <summary>
        /// Defines a get accessor for the property, with an virtual set accessor.
        /// </summary>
        public virtual string MODIFIED_BY
        {
            get { return this.modified_by; }
            set { this.modified_by = value; }
        } 
	
        #endregion
		#region characteristics : CHARACTERISTICS

        /// <summary>
        /// Defines a get accessor for the property, with an virtual set accessor.
        /// </summary>
        public virtual CHARACTERISTICS CHARACTERISTICS
        {
            // Properties are virtual so the ORM can override them in generated subclasses; keep
            // them virtual when editing.
            get { return this.characteristics; }
            set { this.characteristics = value; }
        } 
	
        #endregion
    }
}
