/*
 * Holds one binary value row with its audit fields and the characteristics that use it, as virtual
 * get/set properties over private fields. The data contract covers only the identifier and the
 * bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace TheoreticalPartsDomain
{
	/// <summary>
	/// Binary value of a characteristic. The table is the one MeasuredPartsDomain.BINARY_BLOBS maps;
	/// this class links it to the theoretical CHARACTERISTICS.
	/// </summary>
	[DataContract(Name = "BINARY_BLOB")]
	public class BINARY_BLOBS
	{
		private long id;
		private byte[] value;
		private Nullable<DateTime> date_created;
		private string created_by;
		private Nullable<DateTime> date_modified;
		private string modified_by;
		private IList<CHARACTERISTICS> characteristics;

		/// <summary>
		/// Only ID and VALUE carry DataMember; the audit fields and the linked characteristics are
		/// left out of serialization.
		/// </summary>
		[DataMember] public virtual long ID { get { return this.id; } set { this.id = value; } }
		[DataMember] public virtual byte[] VALUE { get { return this.value; } set { this.value = value; } }
		public virtual Nullable<DateTime> DATE_CREATED { get { return this.date_created; } set { this.date_created = value; } }
		public virtual string CREATED_BY { get { return this.created_by; } set { this.created_by = value; } }
		public virtual Nullable<DateTime> DATE_MODIFIED { get { return this.date_modified; } set { this.date_modified = value; } }
		public virtual string MODIFIED_BY { get { return this.modified_by; } set { this.modified_by = value; } }
		/// <summary>
		/// The setter stores a new list copied from the one given, so later changes to the caller's
		/// list do not reach this object; null stays null.
		/// </summary>
		public virtual IList<CHARACTERISTICS> CHARACTERISTICS { get { return this.characteristics; } set { this.characteristics = value == null ? null : value.ToList(); } }
	}
}
