/*
 * Holds one limit record: a limit type, optional lower and upper deltas and a percentage, the id
 * of the dimensions record it belongs to, a change-set id and created/modified audit stamps. Every
 * property is a plain virtual get/set over its own backing field, with no validation and no link
 * between properties. Under DataContract serialization the type goes by the singular contract
 * name, and only the six members marked DataMember are written, so the change-set id, the audit
 * fields and the dimensions object reference never travel with it.
 */
namespace TheoreticalPartsDomain
{
    using System;
    using Telerik.OpenAccess;
    using Telerik.OpenAccess.Metadata;
    using Telerik.OpenAccess.Metadata.Fluent;
    using Telerik.OpenAccess.Query;
    using System.Runtime.Serialization;
    
    
    /// <summary>
    ///Data Transfer Object that represents an instance of an THEORETICAL_LIMIT entity
    ///</summary>
    [DataContract(Name=@"THEORETICAL_LIMIT")]
    public class THEORETICAL_LIMITS
    {
        private long id;
        
        private string limit_type;
        
        /// <summary>
        /// These three values are nullable, so null stays distinct from zero: a null delta means no
        /// value was given, while 0 is a real bound.
        /// </summary>
        private Nullable<decimal> lower_delta;
        
        private Nullable<decimal> upper_delta;
        
        private Nullable<decimal> percentage;
        
        /// <summary>
        /// The dimensions id is kept apart from the dimensions object reference; setting one never
        /// updates the other, so code that changes the owner must set both or they disagree.
        /// </summary>
        private long theoretical_dimensions_id;
        
        private long change_set_id;
        
        private Nullable<System.DateTime> date_created;
        
        private string created_by;
        
        private Nullable<System.DateTime> date_modified;
        
        private string modified_by;
        
        private TheoreticalPartsDomain.THEORETICAL_DIMENSIONS theoretical_dimensions;
        
        /// <summary>
        /// Leaves every field at its default: both ids are 0, and the strings, nullable numbers,
        /// dates and dimensions reference are null.
        /// </summary>
        public THEORETICAL_LIMITS()
        {
        }
        
        [DataMember()]
        public virtual long ID
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }
        
        [DataMember()]
        public virtual string LIMIT_TYPE
        {
            get
            {
                return this.limit_type;
            }
            set
            {
                this.limit_type = value;
            }
        }
        
        [DataMember()]
        public virtual Nullable<decimal> LOWER_DELTA
        {
            get
            {
                return this.lower_delta;
            }
            set
            {
                this.lower_delta = value;
            }
        }
        
        [DataMember()]
        public virtual Nullable<decimal> UPPER_DELTA
        {
            get
            {
                return this.upper_delta;
            }
            set
            {
                this.upper_delta = value;
            }
        }
        
        [DataMember()]
        public virtual Nullable<decimal> PERCENTAGE
        {
            get
            {
                return this.percentage;
            }
            set
            {
                this.percentage = value;
            }
        }
        
        [DataMember()]
        public virtual long THEORETICAL_DIMENSIONS_ID
        {
            get
            {
                return this.theoretical_dimensions_id;
            }
            set
            {
                this.theoretical_dimensions_id = value;
            }
        }
        
        /// <summary>
        /// This and every property after it has no DataMember attribute, so it is dropped when the
        /// object goes through DataContract serialization and comes back at its default value.
        /// </summary>
        public virtual long CHANGE_SET_ID
        {
            get
            {
                return this.change_set_id;
            }
            set
            {
                this.change_set_id = value;
            }
        }
        
        public virtual Nullable<System.DateTime> DATE_CREATED
        {
            get
            {
                return this.date_created;
            }
            set
            {
                this.date_created = value;
            }
        }
        
        public virtual string CREATED_BY
        {
            get
            {
                return this.created_by;
            }
            set
            {
                this.created_by = value;
            }
        }
        
        public virtual Nullable<System.DateTime> DATE_MODIFIED
        {
            get
            {
                return this.date_modified;
            }
            set
            {
                this.date_modified = value;
            }
        }
        
        public virtual string MODIFIED_BY
        {
            get
            {
                return this.modified_by;
            }
            set
            {
                this.modified_by = value;
            }
        }
        
        /// <summary>
        /// Returns only what was last assigned, or null if nothing was; nothing here loads the
        /// record from THEORETICAL_DIMENSIONS_ID.
        /// </summary>
        public virtual TheoreticalPartsDomain.THEORETICAL_DIMENSIONS THEORETICAL_DIMENSIONS
        {
            get
            {
                return this.theoretical_dimensions;
            }
            set
            {
                this.theoretical_dimensions = value;
            }
        }
    }
}
