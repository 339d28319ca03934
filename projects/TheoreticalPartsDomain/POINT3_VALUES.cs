/*
 * Holds one point row: decimal X, Y and Z, audit fields and the characteristics that use the
 * point, each a virtual property over a private field. ID and the three coordinates form the data
 * contract.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace TheoreticalPartsDomain
{
	/// <summary>
	/// Nominal point (X, Y, Z) of a theoretical characteristic (same table as
	/// MeasuredPartsDomain.POINT3_VALUES).
	/// </summary>
	[DataContract(Name = "POINT3_VALUE")]
	public class POINT3_VALUES
	{
		private long id;
		/// <summary>
		/// Decimals keep the coordinates exactly as given, with no binary rounding.
		/// </summary>
		private decimal x;
		private decimal y;
		private decimal z;
		private Nullable<DateTime> date_created;
		private string created_by;
		private Nullable<DateTime> date_modified;
		private string modified_by;
		private IList<CHARACTERISTICS> characteristics;

		[DataMember] public virtual long ID { get { return this.id; } set { this.id = value; } }
		[DataMember] public virtual decimal X { get { return this.x; } set { this.x = value; } }
		[DataMember] public virtual decimal Y { get { return this.y; } set { this.y = value; } }
		[DataMember] public virtual decimal Z { get { return this.z; } set { this.z = value; } }
		/// <summary>
		/// The audit dates and names are not data members and are not serialized.
		/// </summary>
		public virtual Nullable<DateTime> DATE_CREATED { get { return this.date_created; } set { this.date_created = value; } }
		public virtual string CREATED_BY { get { return this.created_by; } set { this.created_by = value; } }
		public virtual Nullable<DateTime> DATE_MODIFIED { get { return this.date_modified; } set { this.date_modified = value; } }
		public virtual string MODIFIED_BY { get { return this.modified_by; } set { this.modified_by = value; } }
		/// <summary>
		/// The setter copies the given list into a new one, so the caller's later changes do not
		/// show here; null stays null.
		/// </summary>
		public virtual IList<CHARACTERISTICS> CHARACTERISTICS { get { return this.characteristics; } set { this.characteristics = value == null ? null : value.ToList(); } }
	}
}
