/*
 * Holds one feature of a theoretical part: name, type, subtype, critical flag and GUID, with the
 * owning part as an ID and as a reference. It also holds the feature's dimensions and
 * characteristics. Unlike the owning part reference, both lists are in the data contract, so they
 * are serialized with the feature.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace TheoreticalPartsDomain
{
	/// <summary>
	/// One designed feature of a theoretical part (mapped by PrepareTHEORETICAL_FEATURES...).
	/// Field names match the HasFieldName values of the mapping.
	/// </summary>
	[DataContract(Name = "THEORETICAL_FEATURE")]
	public class THEORETICAL_FEATURES
	{
		private long id;
		private string name;
		private string feature_type;
		private string subtype;
		/// <summary>
		/// The critical flag is a single char rather than a bool; this class accepts any character.
		/// </summary>
		private char critical;
		private long theoretical_parts_id;
		/// <summary>
		/// The GUID is kept as a string, and nothing here checks its format.
		/// </summary>
		private string guid;
		private Nullable<DateTime> date_created;
		private string created_by;
		private Nullable<DateTime> date_modified;
		private string modified_by;
		private THEORETICAL_PARTS theoretical_parts;
		private IList<THEORETICAL_FEATURE_DIMENSIONS> theoretical_feature_dimensions;
		private IList<CHARACTERISTICS> characteristics;

		[DataMember] public virtual long ID { get { return this.id; } set { this.id = value; } }
		[DataMember] public virtual string NAME { get { return this.name; } set { this.name = value; } }
		[DataMember] public virtual string FEATURE_TYPE { get { return this.feature_type; } set { this.feature_type = value; } }
		[DataMember] public virtual string SUBTYPE { get { return this.subtype; } set { this.subtype = value; } }
		[DataMember] public virtual char CRITICAL { get { return this.critical; } set { this.critical = value; } }
		[DataMember] public virtual long THEORETICAL_PARTS_ID { get { return this.theoretical_parts_id; } set { this.theoretical_parts_id = value; } }
		/// <summary>
		/// GUID is serialized beside ID, so a feature keeps both identifiers after serialization.
		/// </summary>
		[DataMember] public virtual string GUID { get { return this.guid; } set { this.guid = value; } }
		/// <summary>
		/// The audit fields carry no DataMember and are not serialized.
		/// </summary>
		public virtual Nullable<DateTime> DATE_CREATED { get { return this.date_created; } set { this.date_created = value; } }
		public virtual string CREATED_BY { get { return this.created_by; } set { this.created_by = value; } }
		public virtual Nullable<DateTime> DATE_MODIFIED { get { return this.date_modified; } set { this.date_modified = value; } }
		public virtual string MODIFIED_BY { get { return this.modified_by; } set { this.modified_by = value; } }
		/// <summary>
		/// The parent reference is not serialized; THEORETICAL_PARTS_ID is, so the owning part is
		/// known only by ID on the other side.
		/// </summary>
		public virtual THEORETICAL_PARTS THEORETICAL_PARTS { get { return this.theoretical_parts; } set { this.theoretical_parts = value; } }
		/// <summary>
		/// Both list setters store a copy of the given list, so the caller's later additions or
		/// removals do not change this feature. Null stays null, and the serialized feature then
		/// has no list.
		/// </summary>
		[DataMember] public virtual IList<THEORETICAL_FEATURE_DIMENSIONS> THEORETICAL_FEATURE_DIMENSIONS { get { return this.theoretical_feature_dimensions; } set { this.theoretical_feature_dimensions = value == null ? null : value.ToList(); } }
		[DataMember] public virtual IList<CHARACTERISTICS> CHARACTERISTICS { get { return this.characteristics; } set { this.characteristics = value == null ? null : value.ToList(); } }
	}
}
