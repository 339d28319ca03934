/*
 * A data-contract entity for one measured feature: property pairs hold its scalar columns, key
 * values and audit fields, and collection and reference properties link it to sensor data, raw
 * data, an alignment, its part, dimensions, comments and characteristics. Only members marked
 * DataMember enter the serialized contract; the others are still readable and settable in code.
 * Every property is virtual, so a derived type can override it.
 */
using System;
using System.Linq;
using Telerik.OpenAccess;
using Telerik.OpenAccess.Metadata;
using Telerik.OpenAccess.Data.Common;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MeasuredPartsDomain
{
	// IsReference=true makes the serializer write a shared instance once and point later
	// occurrences at it, instead of duplicating it.
	[DataContract(Name="MEASURED_FEATURE", IsReference=true)]

#pragma warning disable 1591

	public class MEASURED_FEATURES
	{
		#region Primitive properties
		private long id;
		[DataMember]public virtual long ID
		{
			get { return this.id; }
			set { this.id = value; }
		}
		
		private string name;
		[DataMember]public virtual string NAME
		{
			get { return this.name; }
			set { this.name = value; }
		}
		
		private string feature_type;
		[DataMember]public virtual string FEATURE_TYPE
		{
			get { return this.feature_type; }
			set { this.feature_type = value; }
		}
		
		private string subtype;
		[DataMember]public virtual string SUBTYPE
		{
			get { return this.subtype; }
			set { this.subtype = value; }
		}
		
		private string status;
		[DataMember]public virtual string STATUS
		{
			get { return this.status; }
			set { this.status = value; }
		}
		
		/// <summary>
		/// Held as a char rather than a bool; an unset value is the default '\0'.
		/// </summary>
		private char critical;
		[DataMember]public virtual char CRITICAL
		{
			get { return this.critical; }
			set { this.critical = value; }
		}
		
		private long measured_parts_id;
		[DataMember]public virtual long MEASURED_PARTS_ID
		{
			get { return this.measured_parts_id; }
			set { this.measured_parts_id = value; }
		}
		
		/// <summary>
		/// Nullable, so null means no linked value; not a DataMember, so it is absent from
		/// serialized output.
		/// </summary>
		private long? theoretical_features_id;
		public virtual long? THEORETICAL_FEATURES_ID
		{
			get { return this.theoretical_features_id; }
			set { this.theoretical_features_id = value; }
		}
		
		/// <summary>
		/// Only the ALIGNMENTS reference is serialized; this key value stays out of the contract.
		/// </summary>
		private long? alignments_id;
		public virtual long? ALIGNMENTS_ID
		{
			get { return this.alignments_id; }
			set { this.alignments_id = value; }
		}
		
		private string global_id;
		[DataMember]public virtual string GLOBAL_ID
		{
			get { return this.global_id; }
			set { this.global_id = value; }
		}
		
		/// <summary>
		/// None of the four audit fields are DataMembers, so they never appear in serialized
		/// output.
		/// </summary>
		private DateTime? date_created;
		public virtual DateTime? DATE_CREATED
		{
			get { return this.date_created; }
			set { this.date_created = value; }
		}
		
		private string created_by;
		public virtual string CREATED_BY
		{
			get { return this.created_by; }
			set { this.created_by = value; }
		}
		
		private DateTime? date_modified;
		public virtual DateTime? DATE_MODIFIED
		{
			get { return this.date_modified; }
			set { this.date_modified = value; }
		}
		
		private string modified_by;
		public virtual string MODIFIED_BY
		{
			get { return this.modified_by; }
			set { this.modified_by = value; }
		}
		#endregion
		
		#region Complex properties
		private IList<SENSOR_DATA> sensor_data;
		[DataMember]public virtual IList<SENSOR_DATA> SENSOR_DATA
		{
			get { return this.sensor_data; }
			// A non-null list is copied with ToList, so later changes to the caller's list are not
			// seen here. Assigning an array gives a growable List, on which Add works. Null stays
			// null.
			set { this.sensor_data = value == null ? value : value.ToList();}
		}
		
		private IList<MEASURED_RAW_DATA> measured_raw_data;
		[DataMember(Name="MEASURED_RAW_DATA")]public virtual IList<MEASURED_RAW_DATA> MEASURED_RAW_DATA
		{
			get { return this.measured_raw_data; }
			set { this.measured_raw_data = value == null ? value : value.ToList();}
		}
		
		private ALIGNMENTS alignments;
		/// <summary>
		/// Serialized under the singular name ALIGNMENT, not the property name.
		/// </summary>
		[DataMember(Name="ALIGNMENT")]public virtual ALIGNMENTS ALIGNMENTS
		{
			get { return this.alignments; }
			set { this.alignments = value; }
		}
		
		private MEASURED_PARTS measured_parts;
		/// <summary>
		/// The part reference is not serialized, while MEASURED_PARTS_ID is.
		/// </summary>
		public virtual MEASURED_PARTS MEASURED_PARTS
		{
			get { return this.measured_parts; }
			set { this.measured_parts = value; }
		}
		
		private IList<MEASURED_FEATURE_DIMENSIONS> measured_feature_dimensions;
		/// <summary>
		/// Dimensions are left out of the serialized contract.
		/// </summary>
		public virtual IList<MEASURED_FEATURE_DIMENSIONS> MEASURED_FEATURE_DIMENSIONS
		{
			get { return this.measured_feature_dimensions; }
			set { this.measured_feature_dimensions = value == null ? value : value.ToList();}
		}
		
		private IList<COMMENTS> comments;
		[DataMember]public virtual IList<COMMENTS> COMMENTS
		{
			get { return this.comments; }
			set { this.comments = value == null ? value : value.ToList();}
		}
		
		private IList<CHARACTERISTICS> characteristics;
		[DataMember]public virtual IList<CHARACTERISTICS> CHARACTERISTICS
		{
			get { return this.characteristics; }
			set { this.characteristics = value == null ? value : value.ToList();}
		}
		#endregion
		
	}

#pragma warning restore 1591
}
