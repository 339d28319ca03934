/*
 * Holds one named binary of a theoretical part: its type as text, its bytes, and the owning part
 * both as an ID and as an object reference. Only the plain values, including the part ID, are in
 * the data contract.
 */
using System;
using System.Runtime.Serialization;

namespace TheoreticalPartsDomain
{
	/// <summary>
	/// A named binary (image, CAD, CTN, VOD ...) stored for a theoretical part; BINARY_TYPE tells
	/// which kind it is.
	/// </summary>
	[DataContract(Name = "THEORETICAL_BINARY")]
	public class THEORETICAL_BINARIES
	{
		private long id;
		private string name;
		/// <summary>
		/// The type is free text; nothing here limits which values BINARY_TYPE may take.
		/// </summary>
		private string binary_type;
		private byte[] binary_image;
		/// <summary>
		/// The part appears twice, as this ID and as the reference below; the setters keep each on
		/// its own, so setting one leaves the other unchanged.
		/// </summary>
		private long theoretical_parts_id;
		private Nullable<DateTime> date_created;
		private string created_by;
		private Nullable<DateTime> date_modified;
		private string modified_by;
		private THEORETICAL_PARTS theoretical_parts;

		[DataMember] public virtual long ID { get { return this.id; } set { this.id = value; } }
		[DataMember] public virtual string NAME { get { return this.name; } set { this.name = value; } }
		[DataMember] public virtual string BINARY_TYPE { get { return this.binary_type; } set { this.binary_type = value; } }
		[DataMember] public virtual byte[] BINARY_IMAGE { get { return this.binary_image; } set { this.binary_image = value; } }
		[DataMember] public virtual long THEORETICAL_PARTS_ID { get { return this.theoretical_parts_id; } set { this.theoretical_parts_id = value; } }
		/// <summary>
		/// The audit fields carry no DataMember, so a serialized binary has no creation or change
		/// data.
		/// </summary>
		public virtual Nullable<DateTime> DATE_CREATED { get { return this.date_created; } set { this.date_created = value; } }
		public virtual string CREATED_BY { get { return this.created_by; } set { this.created_by = value; } }
		public virtual Nullable<DateTime> DATE_MODIFIED { get { return this.date_modified; } set { this.date_modified = value; } }
		public virtual string MODIFIED_BY { get { return this.modified_by; } set { this.modified_by = value; } }
		/// <summary>
		/// Only THEORETICAL_PARTS_ID is serialized, not this reference, so a deserialized binary
		/// names its part by ID alone.
		/// </summary>
		public virtual THEORETICAL_PARTS THEORETICAL_PARTS { get { return this.theoretical_parts; } set { this.theoretical_parts = value; } }
	}
}
