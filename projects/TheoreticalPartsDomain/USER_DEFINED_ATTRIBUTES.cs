/*
 * Holds one name/value pair of a characteristic: the row key, NAME, VALUE, the owning
 * characteristic's key and reference, and audit stamps. The mapping stores NAME in a 260-character
 * column and VALUE in a 2000-character one, both not nullable, and requires CHARACTERISTICS_ID.
 * Only the key, the pair and CHARACTERISTICS_ID are serialized.
 */
using System;
using System.Runtime.Serialization;

namespace TheoreticalPartsDomain
{
	/// <summary>
	/// Name/value pair of a theoretical characteristic (same table as
	/// MeasuredPartsDomain.USER_DEFINED_ATTRIBUTES).
	/// </summary>
	[DataContract(Name = "USER_DEFINED_ATTRIBUTE")]
	public class USER_DEFINED_ATTRIBUTES
	{
		private long id;
		private string name;
		private string value;
		private long characteristics_id;
		private Nullable<DateTime> date_created;
		private string created_by;
		private Nullable<DateTime> date_modified;
		private string modified_by;
		private CHARACTERISTICS characteristics;

		[DataMember] public virtual long ID { get { return this.id; } set { this.id = value; } }
		[DataMember] public virtual string NAME { get { return this.name; } set { this.name = value; } }
		/// <summary>
		/// this.value names the field; inside the setter plain value is the incoming argument.
		/// </summary>
		[DataMember] public virtual string VALUE { get { return this.value; } set { this.value = value; } }
		[DataMember] public virtual long CHARACTERISTICS_ID { get { return this.characteristics_id; } set { this.characteristics_id = value; } }
		public virtual Nullable<DateTime> DATE_CREATED { get { return this.date_created; } set { this.date_created = value; } }
		public virtual string CREATED_BY { get { return this.created_by; } set { this.created_by = value; } }
		public virtual Nullable<DateTime> DATE_MODIFIED { get { return this.date_modified; } set { this.date_modified = value; } }
		public virtual string MODIFIED_BY { get { return this.modified_by; } set { this.modified_by = value; } }
		public virtual CHARACTERISTICS CHARACTERISTICS { get { return this.characteristics; } set { this.characteristics = value; } }
	}
}
