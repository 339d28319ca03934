/*
 * Holds one link row between a feature and a dimension as plain fields: the row key, three foreign
 * keys, audit stamps and three object references. Only ID and the three foreign keys carry
 * DataMember, so a data contract round trip drops the audit stamps and all three references. Every
 * setter just assigns. Nothing here keeps a foreign key and its matching reference pointing at the
 * same row; that is left to whoever sets them.
 */
using System;
using System.Runtime.Serialization;

namespace TheoreticalPartsDomain
{
	/// <summary>
	/// Link row between a theoretical feature and a theoretical dimension of the same part.
	/// Serialized by reference, as THEORETICAL_DIMENSIONS is, so one link reached from the part, its
	/// feature and its dimension stays one object.
	/// </summary>
	[DataContract(Name = "THEORETICAL_FEATURE_DIMENSION", IsReference = true)]
	public class THEORETICAL_FEATURE_DIMENSIONS
	{
		private long id;
		/// <summary>
		/// Foreign key to the feature; its object sits in theoretical_features, and changing one
		/// does not change the other.
		/// </summary>
		private long theoretical_features_id;
		private long theoretical_dimensions_id;
		private long theoretical_parts_id;
		private Nullable<DateTime> date_created;
		private string created_by;
		private Nullable<DateTime> date_modified;
		private string modified_by;
		/// <summary>
		/// None of the three references is a DataMember, so on a deserialized copy they are null
		/// and only the *_ID values tell what the link points to.
		/// </summary>
		private THEORETICAL_DIMENSIONS theoretical_dimensions;
		private THEORETICAL_PARTS theoretical_parts;
		private THEORETICAL_FEATURES theoretical_features;

		[DataMember] public virtual long ID { get { return this.id; } set { this.id = value; } }
		[DataMember] public virtual long THEORETICAL_FEATURES_ID { get { return this.theoretical_features_id; } set { this.theoretical_features_id = value; } }
		[DataMember] public virtual long THEORETICAL_DIMENSIONS_ID { get { return this.theoretical_dimensions_id; } set { this.theoretical_dimensions_id = value; } }
		[DataMember] public virtual long THEORETICAL_PARTS_ID { get { return this.theoretical_parts_id; } set { this.theoretical_parts_id = value; } }
		public virtual Nullable<DateTime> DATE_CREATED { get { return this.date_created; } set { this.date_created = value; } }
		public virtual string CREATED_BY { get { return this.created_by; } set { this.created_by = value; } }
		public virtual Nullable<DateTime> DATE_MODIFIED { get { return this.date_modified; } set { this.date_modified = value; } }
		public virtual string MODIFIED_BY { get { return this.modified_by; } set { this.modified_by = value; } }
		public virtual THEORETICAL_DIMENSIONS THEORETICAL_DIMENSIONS { get { return this.theoretical_dimensions; } set { this.theoretical_dimensions = value; } }
		public virtual THEORETICAL_PARTS THEORETICAL_PARTS { get { return this.theoretical_parts; } set { this.theoretical_parts = value; } }
		public virtual THEORETICAL_FEATURES THEORETICAL_FEATURES { get { return this.theoretical_features; } set { this.theoretical_features = value; } }
	}
}
