/*
 * Holds one dimension record: its name and type, a nominal value with nullable tolerances and
 * bonus, a critical flag, the owning part's id, a change-set id, a guid and audit stamps, plus
 * links to limits, feature dimensions, the owning part and characteristics. Each value sits in a
 * private field that is reached only through a virtual property with a plain getter and setter.
 * The three list setters copy the incoming list instead of keeping it. Data contract attributes
 * choose which properties are serialized, and the audit fields, change-set id and owning part
 * object are left out.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Telerik.OpenAccess;
using Telerik.OpenAccess.Metadata;
using Telerik.OpenAccess.Data.Common;
using Telerik.OpenAccess.Metadata.Fluent;
using Telerik.OpenAccess.Metadata.Fluent.Advanced;


namespace TheoreticalPartsDomain
{
    /// <summary>
    /// The contract name is the singular THEORETICAL_DIMENSION, not the class name.
    /// IsReference=true makes the serializer keep object identity, so an object reached twice in
    /// the graph is written once and then referenced, which lets cycles between linked entities
    /// serialize.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="THEORETICAL_DIMENSION", IsReference=true)]
    public class THEORETICAL_DIMENSIONS
    {
        private long id;
        private string name;
        private string dimension_type;
        /// <summary>
        /// Null means no value was given, which is distinct from zero; the same holds for the
        /// tolerances and bonus below.
        /// </summary>
        private global::System.Nullable<decimal> nominal_value;
        private global::System.Nullable<decimal> upper_tolerance;
        private global::System.Nullable<decimal> lower_tolerance;
        private global::System.Nullable<decimal> bonus;
        /// <summary>
        /// A char, not a bool. It is '\0' until set, and this class gives no other value any
        /// meaning.
        /// </summary>
        private char critical;
        /// <summary>
        /// Both this id and the theoretical_parts object identify the owning part. Setting one
        /// never updates the other, so a caller changing the owner must keep the two in step.
        /// </summary>
        private long theoretical_parts_id;
        private long change_set_id;
        private string guid;
        private global::System.Nullable<System.DateTime> date_created;
        private string created_by;
        private global::System.Nullable<System.DateTime> date_modified;
        private string modified_by;
        /// <summary>
        /// Every collection field stays null until its setter runs, because the constructor does
        /// not create empty lists.
        /// </summary>
        private global::System.Collections.Generic.IList<THEORETICAL_LIMITS> theoretical_limits;
        private global::System.Collections.Generic.IList<THEORETICAL_FEATURE_DIMENSIONS> theoretical_feature_dimensions;
        private THEORETICAL_PARTS theoretical_parts;
        private global::System.Collections.Generic.IList<CHARACTERISTICS> characteristics;

        #region Enhanced properties
    /// <summary>
    /// Not marked as a data member, so it is not serialized; the same goes for DATE_MODIFIED,
    /// CREATED_BY and MODIFIED_BY.
    /// </summary>
    public virtual global::System.Nullable<System.DateTime> DATE_CREATED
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
        
    public virtual global::System.Nullable<System.DateTime> DATE_MODIFIED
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
        
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public virtual string DIMENSION_TYPE
        {
            get
            {
                return this.dimension_type;
            }
            set
            {
                this.dimension_type = value;
            }
        }
        
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public virtual string GUID
        {
            get
            {
                return this.guid;
            }
            set
            {
                this.guid = value;
            }
        }
        
    [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public virtual global::System.Nullable<decimal> LOWER_TOLERANCE
        {
            get
            {
                return this.lower_tolerance;
            }
            set
            {
                this.lower_tolerance = value;
            }
        }
        
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public virtual string NAME
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }
        
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public virtual global::System.Nullable<decimal> NOMINAL_VALUE
        {
            get
            {
                return this.nominal_value;
            }
            set
            {
                this.nominal_value = value;
            }
        }
        
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public virtual global::System.Collections.Generic.IList<THEORETICAL_FEATURE_DIMENSIONS> THEORETICAL_FEATURE_DIMENSIONS
        {
            get
            {
                return this.theoretical_feature_dimensions;
            }
            set
            {
                // A non-null value is copied into a new List, so later adds or removes on the
                // caller's list do not show here, while null is stored as null. The getter returns
                // the stored list itself, so changes made through it do alter this entity.
                this.theoretical_feature_dimensions = value == null ? value : new System.Collections.Generic.List<THEORETICAL_FEATURE_DIMENSIONS>(value);
            }
        }
        
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public virtual global::System.Collections.Generic.IList<THEORETICAL_LIMITS> THEORETICAL_LIMITS
        {
            get
            {
                return this.theoretical_limits;
            }
            set
            {
                // Same copy-or-null rule as THEORETICAL_FEATURE_DIMENSIONS: a new List from a
                // non-null value, null kept as null.
                this.theoretical_limits = value == null ? value : new System.Collections.Generic.List<THEORETICAL_LIMITS>(value);
            }
        }
        
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public virtual long THEORETICAL_PARTS_ID
        {
            get
            {
                return this.theoretical_parts_id;
            }
            set
            {
                this.theoretical_parts_id = value;
            }
        }
        
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public virtual global::System.Nullable<decimal> UPPER_TOLERANCE
        {
            get
            {
                return this.upper_tolerance;
            }
            set
            {
                this.upper_tolerance = value;
            }
        }
        
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public virtual global::System.Nullable<decimal> BONUS
        {
            get
            {
                return this.bonus;
            }
            set
            {
                this.bonus = value;
            }
        }
        
    /// <summary>
    /// Left out of serialization, so a deserialized copy has CHANGE_SET_ID 0 unless it is set
    /// afterwards.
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
        
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public virtual global::System.Collections.Generic.IList<CHARACTERISTICS> CHARACTERISTICS
        {
            get
            {
                return this.characteristics;
            }
            set
            {
                // Copies a non-null list into a new List and stores null as null, like the other
                // collection setters.
                this.characteristics = value == null ? value : new System.Collections.Generic.List<CHARACTERISTICS>(value);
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
        
    /// <summary>
    /// Serialized as a char; an unset value travels as '\0'.
    /// </summary>
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public virtual char CRITICAL
        {
            get
            {
                return this.critical;
            }
            set
            {
                this.critical = value;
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
    /// This navigation to the owning part is not a data member, so serialization sends only
    /// THEORETICAL_PARTS_ID and a deserialized copy has this property null.
    /// </summary>
    public virtual THEORETICAL_PARTS THEORETICAL_PARTS
        {
            get
            {
                return this.theoretical_parts;
            }
            set
            {
                this.theoretical_parts = value;
            }
        }

        #endregion

        #region Default ctor

        /// <summary>
        /// Leaves every field at its default: ID, THEORETICAL_PARTS_ID and CHANGE_SET_ID are 0,
        /// strings and lists are null, and the nullable decimals and dates have no value.
        /// </summary>
        public THEORETICAL_DIMENSIONS()
        {
        }
        #endregion
    }
}
