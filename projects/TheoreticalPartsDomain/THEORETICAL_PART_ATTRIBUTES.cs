/*
 * Stores one attribute of a theoretical part as three strings (name, type and value), plus the
 * owning part's key and its reference. VALUE is a string whatever ATTRIBUTE_TYPE says, so turning
 * it into its type falls to the code that reads it. Only ID, the three strings and
 * THEORETICAL_PARTS_ID are serialized; the audit stamps and the part reference are left out of
 * copies.
 */
using System;
using System.Runtime.Serialization;

namespace TheoreticalPartsDomain
{
	/// <summary>
	/// A named, typed value attached to a theoretical part.
	/// </summary>
	[DataContract(Name = "THEORETICAL_PART_ATTRIBUTE")]
	public class THEORETICAL_PART_ATTRIBUTES
	{
		private long id;
		private string part_attribute_name;
		private string attribute_type;
		private string value;
		private long theoretical_parts_id;
		private Nullable<DateTime> date_created;
		private string created_by;
		private Nullable<DateTime> date_modified;
		private string modified_by;
		private THEORETICAL_PARTS theoretical_parts;

		[DataMember] public virtual long ID { get { return this.id; } set { this.id = value; } }
		[DataMember] public virtual string PART_ATTRIBUTE_NAME { get { return this.part_attribute_name; } set { this.part_attribute_name = value; } }
		[DataMember] public virtual string ATTRIBUTE_TYPE { get { return this.attribute_type; } set { this.attribute_type = value; } }
		/// <summary>
		/// this.value names the field, because inside a setter plain value is the incoming
		/// argument. Without this. the setter would assign the argument to itself.
		/// </summary>
		[DataMember] public virtual string VALUE { get { return this.value; } set { this.value = value; } }
		[DataMember] public virtual long THEORETICAL_PARTS_ID { get { return this.theoretical_parts_id; } set { this.theoretical_parts_id = value; } }
		public virtual Nullable<DateTime> DATE_CREATED { get { return this.date_created; } set { this.date_created = value; } }
		public virtual string CREATED_BY { get { return this.created_by; } set { this.created_by = value; } }
		public virtual Nullable<DateTime> DATE_MODIFIED { get { return this.date_modified; } set { this.date_modified = value; } }
		public virtual string MODIFIED_BY { get { return this.modified_by; } set { this.modified_by = value; } }
		public virtual THEORETICAL_PARTS THEORETICAL_PARTS { get { return this.theoretical_parts; } set { this.theoretical_parts = value; } }
	}
}
