using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Telerik.OpenAccess;
using Telerik.OpenAccess.Metadata;

using Telerik.OpenAccess.Metadata.Fluent;
using Telerik.OpenAccess.Metadata.Fluent.Advanced;

namespace TheoreticalPartsDomain
{
	/// <summary>
    /// There are no comments for TheoreticalPartsDomain.CHARACTERISTIC_THEO in the schema.
	/// </summary>
    [DataContract(Name = "CHARACTERISTIC_THEO")]
    [Telerik.OpenAccess.PersistenceCapableAttribute()]
	public class CHARACTERISTICS
	{
		/// <summary>
		/// Each foreign key is kept as a plain id next to the matching navigation field below, for
		/// example theoretical_features_id beside theoretical_features. Nothing in this class keeps
		/// the two in step, so setting one leaves the other as it was.
		/// </summary>
		private long id;
		private string name;
		private long? measured_features_id;
		private long? measured_dimensions_id;
		private long? theoretical_features_id;
		private long? theoretical_dimensions_id;
		private long? sensor_data_id;
		private long? point3_values_id;
		private long? vector3_values_id;
		/// <summary>
		/// Double, integer, string and boolean values each have their own nullable field. Nothing
		/// here limits a characteristic to a single value kind, so several may be set at once or
		/// none at all.
		/// </summary>
		private double? double_value;
		private long? integer_value;
		private string string_value;
		/// <summary>
		/// The boolean is held as a nullable Char, not a bool. Null means no value, and callers
		/// have to agree on which characters stand for true and false.
		/// </summary>
		private Char? boolean_value;
		private long? binary_blobs_id;
		private long? user_defined_id;
		private DateTime? date_created;
		private string created_by;
		private DateTime? date_modified;
		private string modified_by;
		private IList<USER_DEFINED_ATTRIBUTES> user_defined_attributes;
		private BINARY_BLOBS binary_blobs;
		private POINT3_VALUES point3_values;
		private THEORETICAL_DIMENSIONS theoretical_dimensions;
		private THEORETICAL_FEATURES theoretical_features;
		private VECTOR3_VALUES vector3_values;
        
		/// <summary>
		/// There are no comments for Id in the schema.
		/// </summary>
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

        /// <summary>
		/// There are no comments for Name in the schema.
		/// </summary>
		[DataMember()]		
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
        
		/// <summary>
		/// There are no comments for MeasuredFeatureId in the schema.
		/// </summary>
		[DataMember()]		
        public virtual long? MEASURED_FEATURES_ID
		{
			get
			{
				return this.measured_features_id;
			}
			set
			{
                this.measured_features_id = value;
			}
		}
        
		/// <summary>
		/// There are no comments for MeasuredDimensionId in the schema.
		/// </summary>
		[DataMember()]		
        public virtual long? MEASURED_DIMENSIONS_ID
		{
			get
			{
				return this.measured_dimensions_id;
			}
			set
			{
                this.measured_dimensions_id = value;
			}
		}
        
		/// <summary>
		/// There are no comments for TheoreticalFeatureId in the schema.
		/// </summary>
		[DataMember()]		
        public virtual long? THEORETICAL_FEATURES_ID
		{
			get
			{
				return this.theoretical_features_id;
			}
			set
			{
                this.theoretical_features_id = value;
			}
		}
        
		/// <summary>
		/// There are no comments for TheoreticalDimensionId in the schema.
		/// </summary>
		[DataMember()]		
        public virtual long? THEORETICAL_DIMENSIONS_ID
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
		/// There are no comments for SensorDataId in the schema.
		/// </summary>
		[DataMember()]		
        public virtual long? SENSOR_DATA_ID
		{
			get
			{
				return this.sensor_data_id;
			}
			set
			{
                this.sensor_data_id = value;
			}
		}
        
        /// <summary>
		/// There are no comments for Point3ValueId in the schema.
		/// </summary>
		public virtual long? POINT3_VALUES_ID
		{
			// This property has no DataMember attribute, so it is left out when the object is
			// serialized. The point data reaches clients only through the POINT3_VALUE member.
			get
			{
				return this.point3_values_id;
			}
			set
			{
                this.point3_values_id = value;
			}
		}
        
		/// <summary>
		/// There are no comments for Vector3ValueId in the schema.
		/// </summary>
		public virtual long? VECTOR3_VALUES_ID
		{
			get
			{
				return this.vector3_values_id;
			}
			set
			{
                this.vector3_values_id = value;
			}
		}
        
		/// <summary>
		/// There are no comments for DoubleValue in the schema.
		/// </summary>
		[DataMember()]		
        public virtual double? DOUBLE_VALUE
		{
			get
			{
				return this.double_value;
			}
			set
			{
                this.double_value = value;
			}
		}
        
		/// <summary>
		/// There are no comments for IntegerValue in the schema.
		/// </summary>
		[DataMember()]		
        public virtual long? INTEGER_VALUE
		{
			get
			{
				return this.integer_value;
			}
			set
			{
                this.integer_value = value;
			}
		}
        
		/// <summary>
		/// There are no comments for StringValue in the schema.
		/// </summary>
		[DataMember()]		
        public virtual string STRING_VALUE
		{
			get
			{
				return this.string_value;
			}
			set
			{
                this.string_value = value;
			}
		}
        
		/// <summary>
		/// There are no comments for BooleanValue in the schema.
		/// </summary>
		[DataMember()]		
        public virtual Char? BOOLEAN_VALUE
		{
			get
			{
				return this.boolean_value;
			}
			set
			{
                this.boolean_value = value;
			}
		}
        
        /// <summary>
		/// There are no comments for BinaryBlobId in the schema.
		/// </summary>
		public virtual long? BINARY_BLOBS_ID
		{
			get
			{
				return this.binary_blobs_id;
			}
			set
			{
                this.binary_blobs_id = value;
			}
		}
        
		/// <summary>
		/// There are no comments for UserDefinedId in the schema.
		/// </summary>
		public virtual long? USER_DEFINED_ID
		{
			get
			{
				return this.user_defined_id;
			}
			set
			{
                this.user_defined_id = value;
			}
		}
        
		/// <summary>
		/// There are no comments for DateCreated in the schema.
		/// </summary>
		public virtual DateTime? DATE_CREATED
		{
			// The creation and modification stamps are not data members and are never set in this
			// class. Whatever fills them in has to do so outside it, and they are not sent to
			// service clients.
			get
			{
				return this.date_created;
			}
			set
			{
                this.date_created = value;
			}
		}
        
		/// <summary>
		/// There are no comments for CreatedBy in the schema.
		/// </summary>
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
		/// There are no comments for DateModified in the schema.
		/// </summary>
		public virtual DateTime? DATE_MODIFIED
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
        
		/// <summary>
		/// There are no comments for ModifiedBy in the schema.
		/// </summary>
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
		/// There are no comments for TheoreticalPartsDomain.USER_DEFINED_ATTRIBUTES in the schema.
		/// </summary>
        public virtual IList<USER_DEFINED_ATTRIBUTES> USER_DEFINED_ATTRIBUTES
		{
			// The attribute list and the blob, dimension and feature references are not
			// serialized. Only the point and vector navigations are part of the data contract.
			get
			{
				// Returns the stored list itself, not a copy. Adding to or removing from the
				// result changes this entity's attributes directly.
				return this.user_defined_attributes;
			}
			set
			{
				// Stores a fresh List built from the incoming sequence rather than the caller's
				// own list. Later changes to the list that was passed in do not reach this entity,
				// and null is kept as null instead of being turned into an empty list.
				this.user_defined_attributes = value == null ? null : value.ToList();
			}
		}
        
		/// <summary>
		/// There are no comments for BINARY_BLOBS in the schema.
		/// </summary>
		public virtual BINARY_BLOBS BINARY_BLOBS
		{
			get
			{
				return this.binary_blobs;
			}
			set
			{
                this.binary_blobs = value;
			}
		}

        /// <summary>
		/// There are no comments for TheoreticalPartsDomain.POINT3_VALUES in the schema.
		/// </summary>
        [DataMember(Name = "POINT3_VALUE")]		
		public virtual POINT3_VALUES POINT3_VALUES
		{
			get
			{
				return this.point3_values;
			}
			set
			{
                this.point3_values = value;
			}
		}
        
		/// <summary>
		/// There are no comments for TheoreticalPartsDomain.THEORETICAL_DIMENSIONS in the schema.
		/// </summary>
		public virtual THEORETICAL_DIMENSIONS THEORETICAL_DIMENSIONS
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
        
		/// <summary>
		/// There are no comments for TheoreticalPartsDomain.THEORETICAL_FEATURES in the schema.
		/// </summary>
		public virtual THEORETICAL_FEATURES THEORETICAL_FEATURES
		{
			get
			{
				return this.theoretical_features;
			}
			set
			{
                this.theoretical_features = value;
			}
		}

        /// <summary>
		/// There are no comments for TheoreticalPartsDomain.VECTOR3_VALUES in the schema.
		/// </summary>
        [DataMember(Name = "VECTOR3_VALUE")]
		public virtual VECTOR3_VALUES VECTOR3_VALUES
		{
			get
			{
				return this.vector3_values;
			}
			set
			{
                this.vector3_values = value;
			}
		}
	}
}
