/*
 * Holds one vector as three decimals, I, J and K, with audit stamps and the characteristics whose
 * VECTOR3_VALUES_ID points at it. The mapping gives each component precision 38 with 15 digits
 * after the point, so at most 23 before it. Only the key and the three components are serialized.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace TheoreticalPartsDomain
{
	/// <summary>
	/// Nominal vector (I, J, K) of a theoretical characteristic (same table as
	/// MeasuredPartsDomain.VECTOR3_VALUES).
	/// </summary>
	[DataContract(Name = "VECTOR3_VALUE")]
	public class VECTOR3_VALUES
	{
		private long id;
		private decimal i;
		private decimal j;
		private decimal k;
		private Nullable<DateTime> date_created;
		private string created_by;
		private Nullable<DateTime> date_modified;
		private string modified_by;
		private IList<CHARACTERISTICS> characteristics;

		[DataMember] public virtual long ID { get { return this.id; } set { this.id = value; } }
		[DataMember] public virtual decimal I { get { return this.i; } set { this.i = value; } }
		[DataMember] public virtual decimal J { get { return this.j; } set { this.j = value; } }
		[DataMember] public virtual decimal K { get { return this.k; } set { this.k = value; } }
		public virtual Nullable<DateTime> DATE_CREATED { get { return this.date_created; } set { this.date_created = value; } }
		public virtual string CREATED_BY { get { return this.created_by; } set { this.created_by = value; } }
		public virtual Nullable<DateTime> DATE_MODIFIED { get { return this.date_modified; } set { this.date_modified = value; } }
		public virtual string MODIFIED_BY { get { return this.modified_by; } set { this.modified_by = value; } }
		/// <summary>
		/// The setter stores a new list made by ToList, so later changes to the caller's list do
		/// not reach this one. Null stays null, and the getter hands back the stored list itself.
		/// </summary>
		public virtual IList<CHARACTERISTICS> CHARACTERISTICS { get { return this.characteristics; } set { this.characteristics = value == null ? null : value.ToList(); } }
	}
}
