/*
 * Holds one named record of sixteen decimal values, optional links to a measured part, a measured
 * dimension and an alignment, and creation and modification audit fields. Only members marked
 * DataMember are serialized, under the contract name TRANSFORMATION. The link ids, audit fields
 * and linked objects are left out.
 */
using System;
using Telerik.OpenAccess;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace MeasuredPartsDomain
{
	/// <summary>
	/// Serialized data carries the contract name TRANSFORMATION, not the plural class name.
	/// </summary>
	[DataContract(Name="TRANSFORMATION")]
	public class TRANSFORMATIONS
	{
	
		[DataMember]
		public virtual long ID
		{
			get;
			set;
		}
		
		[DataMember]
		public virtual string NAME
		{
			get;
			set;
		}
		
		/// <summary>
		/// M11 through M44 are sixteen independent decimals named by two digits from 1 to 4, with
		/// no check between them.
		/// </summary>
		[DataMember]
		public virtual decimal M11
		{
			get;
			set;
		}
		
		[DataMember]
		public virtual decimal M12
		{
			get;
			set;
		}
		
		[DataMember]
		public virtual decimal M13
		{
			get;
			set;
		}
		
		[DataMember]
		public virtual decimal M14
		{
			get;
			set;
		}
		
		[DataMember]
		public virtual decimal M21
		{
			get;
			set;
		}
		
		[DataMember]
		public virtual decimal M22
		{
			get;
			set;
		}
		
		[DataMember]
		public virtual decimal M23
		{
			get;
			set;
		}
		
		[DataMember]
		public virtual decimal M24
		{
			get;
			set;
		}
		
		[DataMember]
		public virtual decimal M31
		{
			get;
			set;
		}
		
		[DataMember]
		public virtual decimal M32
		{
			get;
			set;
		}
		
		[DataMember]
		public virtual decimal M33
		{
			get;
			set;
		}
		
		[DataMember]
		public virtual decimal M34
		{
			get;
			set;
		}
		
		[DataMember]
		public virtual decimal M41
		{
			get;
			set;
		}
		
		[DataMember]
		public virtual decimal M42
		{
			get;
			set;
		}
		
		[DataMember]
		public virtual decimal M43
		{
			get;
			set;
		}
		
		[DataMember]
		public virtual decimal M44
		{
			get;
			set;
		}
		
		/// <summary>
		/// Each nullable id and its matching object property are separate auto-properties, so
		/// setting one does not update the other.
		/// </summary>
		public virtual long? MEASURED_PARTS_ID
		{
			get;
			set;
		}
		
		public virtual long? MEASURED_DIMENSIONS_ID
		{
			get;
			set;
		}
		
		public virtual long? ALIGNMENTS_ID
		{
			get;
			set;
		}
		
		public virtual DateTime? DATE_CREATED
		{
			get;
			set;
		}
		
		public virtual string CREATED_BY
		{
			get;
			set;
		}
		
		public virtual DateTime? DATE_MODIFIED
		{
			get;
			set;
		}
		
		public virtual string MODIFIED_BY
		{
			get;
			set;
		}
		
		public virtual MEASURED_DIMENSIONS MEASURED_DIMENSIONS
		{
			get;
			set;
		}
		
		public virtual MEASURED_PARTS MEASURED_PARTS
		{
			get;
			set;
		}
		
		public virtual ALIGNMENTS ALIGNMENTS
		{
			get;
			set;
		}
	}
}
