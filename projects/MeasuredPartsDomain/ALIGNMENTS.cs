/*
 * Holds an alignment record: an identifier, a name, creation and modification audit stamps, and
 * lists of related transformations, measured parts, measured features and measured dimensions.
 * Only ID, NAME and the transformations list carry DataMember, so a data-contract serializer
 * writes just those three and leaves out the audit fields and the other three lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Telerik.OpenAccess;
using Telerik.OpenAccess.Metadata;

namespace MeasuredPartsDomain
{
    /// <summary>
    /// IsReference = true makes the serializer write each instance once and refer back to it
    /// afterwards, so shared or cyclic references in an object graph survive a round trip.
    /// </summary>
    [DataContract(Name="ALIGNMENT", IsReference = true)]
    public class ALIGNMENTS
    {
		private long id;
		[DataMember]
		public virtual long ID
		{
			get { return this.id; }
			set { this.id = value; }
		}
		
		private string name;
		[DataMember]
		public virtual string NAME
		{
			get { return this.name; }
			set { this.name = value; }
		}
		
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
		
		private IList<MeasuredPartsDomain.TRANSFORMATIONS> transformations;
		[DataMember(Name="TRANSFORMATIONS")]
		public virtual IList<MeasuredPartsDomain.TRANSFORMATIONS> TRANSFORMATIONS {
			get { return this.transformations; }
			// A non-null list is copied with ToList, so later changes to the caller's list don't
			// reach this object; null stays null.
			set { this.transformations = value == null ? value : value.ToList(); }
		}
		
		private IList<MeasuredPartsDomain.MEASURED_PARTS> measured_parts;
		/// <summary>
		/// Unlike TRANSFORMATIONS, this setter keeps the caller's own list, so changes made through
		/// either reference are seen by both.
		/// </summary>
		public virtual IList<MeasuredPartsDomain.MEASURED_PARTS> MEASURED_PARTS {
			get { return this.measured_parts; }
			set { this.measured_parts = value; }
		}
		
		private IList<MeasuredPartsDomain.MEASURED_FEATURES> measured_features;
		public virtual IList<MeasuredPartsDomain.MEASURED_FEATURES> MEASURED_FEATURES {
			get { return this.measured_features; }
			set { this.measured_features = value; }
		}
		
		private IList<MeasuredPartsDomain.MEASURED_DIMENSIONS> measured_dimensions;
		public virtual IList<MeasuredPartsDomain.MEASURED_DIMENSIONS> MEASURED_DIMENSIONS {
			get { return this.measured_dimensions; }
			set { this.measured_dimensions = value; }
		}
	}
}
