/*
 * Holds one measured-part record as a persistent OpenAccess entity whose public properties never
 * touch their backing fields directly. Every getter and setter forwards to a static accessor in
 * the class's other partial part. That accessor either uses the private field or routes through an
 * attached state manager. Scalar properties carry the part's name, serial number, status,
 * location, timestamps and foreign-key ids, while complex properties expose the related alignment
 * and source objects and the lists of transformations, attributes, features, dimensions,
 * statistics, comments and binaries. DataContract attributes decide what is exchanged under the
 * contract name MEASURED_PART, and serializers read through the same accessors as any other
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Runtime.Serialization;
using Telerik.OpenAccess;

namespace MeasuredPartsDomain
{
	[DataContract(Name="MEASURED_PART")]
	public partial class MEASURED_PARTS
	{

		#region Fields

		/// <summary>
		/// Backing fields are reached only through the static OpenAccessEnhanced accessors that the
		/// properties call; assigning them directly from this class would skip the state manager
		/// whenever one is attached.
		/// </summary>
		private long id;
		private string name;
		private DateTime date_time;
		private string serial_number;
		private string status;
		private string location;
		private long? source_id;
		private long? theoretical_parts_id;
		private long? master_theo_parts_id;
		private long? alignments_id;
		private char cycle_complete;
		private DateTime? date_created;
		private string created_by;
		private DateTime? date_modified;
		private string modified_by;
		/// <summary>
		/// Reference and list fields have no initializer, so on a freshly constructed, detached
		/// instance their properties return null until something assigns them.
		/// </summary>
		private IList<TRANSFORMATIONS> transformations;
		private IList<MEASURED_PART_ATTRIBUTES> measured_part_attributes;
		private ALIGNMENTS alignments;
		private SOURCES sources;
		private IList<MEASURED_FEATURES> measured_features;
		private IList<MEASURED_FEATURE_DIMENSIONS> measured_feature_dimensions;
		private IList<MEASURED_DIMENSIONS> measured_dimensions;
		private IList<STATIC_STATISTICS> static_statistics;
		private IList<COMMENTS> comments;
		/// <summary>
		/// The only list with an initial value: a new, detached part returns an empty
		/// MEASURED_BINARIES list instead of null, so binaries can be added with Add before the
		/// list is ever assigned.
		/// </summary>
		private IList<MEASURED_BINARIES> measured_binaries = new List<MEASURED_BINARIES>();

		#endregion

		#region Primitive Properties
	
		/// <summary>
		/// The key column. Its getter always reads the private field without consulting the state
		/// manager, while its setter still routes through one when attached (see
		/// OpenAccessEnhancedSetid).
		/// </summary>
		[DataMember]
		public virtual long ID
		{
			get
			{
				return OpenAccessEnhancedGetid(this);
			}
			set
			{
				OpenAccessEnhancedSetid(this, value);
			}
		}
	
		[DataMember]
		public virtual string NAME
		{
			get
			{
				return OpenAccessEnhancedGetname(this);
			}
			set
			{
				OpenAccessEnhancedSetname(this, value);
			}
		}
	
		[DataMember]
		public virtual DateTime DATE_TIME
		{
			get
			{
				return OpenAccessEnhancedGetdate_time(this);
			}
			set
			{
				OpenAccessEnhancedSetdate_time(this, value);
			}
		}
	
		[DataMember]
		public virtual string SERIAL_NUMBER
		{
			get
			{
				return OpenAccessEnhancedGetserial_number(this);
			}
			set
			{
				OpenAccessEnhancedSetserial_number(this, value);
			}
		}
	
		[DataMember]
		public virtual string STATUS
		{
			get
			{
				return OpenAccessEnhancedGetstatus(this);
			}
			set
			{
				OpenAccessEnhancedSetstatus(this, value);
			}
		}
	
		[DataMember]
		public virtual string LOCATION
		{
			get
			{
				return OpenAccessEnhancedGetlocation(this);
			}
			set
			{
				OpenAccessEnhancedSetlocation(this, value);
			}
		}
	
		/// <summary>
		/// Has no DataMember attribute, so it is left out of the data contract even though it is a
		/// persisted slot; the related SOURCES reference below is serialized under the name SOURCE.
		/// </summary>
		public virtual long? SOURCE_ID
		{
			get
			{
				return OpenAccessEnhancedGetsource_id(this);
			}
			set
			{
				OpenAccessEnhancedSetsource_id(this, value);
			}
		}
	
		[DataMember]
		public virtual long? THEORETICAL_PARTS_ID
		{
			get
			{
				return OpenAccessEnhancedGettheoretical_parts_id(this);
			}
			set
			{
				OpenAccessEnhancedSettheoretical_parts_id(this, value);
			}
		}
	
		public virtual long? MASTER_THEO_PARTS_ID
		{
			get
			{
				return OpenAccessEnhancedGetmaster_theo_parts_id(this);
			}
			set
			{
				OpenAccessEnhancedSetmaster_theo_parts_id(this, value);
			}
		}
	
		public virtual long? ALIGNMENTS_ID
		{
			get
			{
				return OpenAccessEnhancedGetalignments_id(this);
			}
			set
			{
				OpenAccessEnhancedSetalignments_id(this, value);
			}
		}
	
		/// <summary>
		/// Stored as a single char; a new, detached part holds the default char '\0' until it is
		/// set.
		/// </summary>
		[DataMember]
		public virtual char CYCLE_COMPLETE
		{
			get
			{
				return OpenAccessEnhancedGetcycle_complete(this);
			}
			set
			{
				OpenAccessEnhancedSetcycle_complete(this, value);
			}
		}
	
		/// <summary>
		/// This and the three audit properties after it carry no DataMember, so they stay out of
		/// serialized MEASURED_PART data.
		/// </summary>
		public virtual DateTime? DATE_CREATED
		{
			get
			{
				return OpenAccessEnhancedGetdate_created(this);
			}
			set
			{
				OpenAccessEnhancedSetdate_created(this, value);
			}
		}
	
		public virtual string CREATED_BY
		{
			get
			{
				return OpenAccessEnhancedGetcreated_by(this);
			}
			set
			{
				OpenAccessEnhancedSetcreated_by(this, value);
			}
		}
	
		public virtual DateTime? DATE_MODIFIED
		{
			get
			{
				return OpenAccessEnhancedGetdate_modified(this);
			}
			set
			{
				OpenAccessEnhancedSetdate_modified(this, value);
			}
		}
	
		public virtual string MODIFIED_BY
		{
			get
			{
				return OpenAccessEnhancedGetmodified_by(this);
			}
			set
			{
				OpenAccessEnhancedSetmodified_by(this, value);
			}
		}
	
		#endregion
	
		#region Complex Properties
		[DataMember]
		public virtual IList<TRANSFORMATIONS> TRANSFORMATIONS
		{
			get
			{
				return OpenAccessEnhancedGettransformations(this);
			}
			set
			{
				// Copies the incoming sequence with ToList, so the list handed on is a new List
				// and not the caller's instance, and later edits to the caller's list do not reach
				// this part. Null passes through unchanged. Every list setter below follows the
				// same copy-or-null rule.
				OpenAccessEnhancedSettransformations(this, value == null ? value : value.ToList<TRANSFORMATIONS>());
			}
		}
	
		[DataMember]
		public virtual IList<MEASURED_PART_ATTRIBUTES> MEASURED_PART_ATTRIBUTES
		{
			get
			{
				return OpenAccessEnhancedGetmeasured_part_attributes(this);
			}
			set
			{
				OpenAccessEnhancedSetmeasured_part_attributes(this, value == null ? value : value.ToList<MEASURED_PART_ATTRIBUTES>());
			}
		}
	
		/// <summary>
		/// Serialized under the singular name ALIGNMENT, as SOURCES is under SOURCE, so contract
		/// consumers see those names rather than the property names.
		/// </summary>
		[DataMember(Name="ALIGNMENT")]
		public virtual ALIGNMENTS ALIGNMENTS
		{
			get
			{
				return OpenAccessEnhancedGetalignments(this);
			}
			set
			{
				OpenAccessEnhancedSetalignments(this, value);
			}
		}
	
		[DataMember(Name="SOURCE")]
		public virtual SOURCES SOURCES
		{
			get
			{
				return OpenAccessEnhancedGetsources(this);
			}
			set
			{
				OpenAccessEnhancedSetsources(this, value);
			}
		}
	
		[DataMember]
		public virtual IList<MEASURED_FEATURES> MEASURED_FEATURES
		{
			get
			{
				return OpenAccessEnhancedGetmeasured_features(this);
			}
			set
			{
				OpenAccessEnhancedSetmeasured_features(this, value == null ? value : value.ToList<MEASURED_FEATURES>());
			}
		}
	
		[DataMember]
		public virtual IList<MEASURED_FEATURE_DIMENSIONS> MEASURED_FEATURE_DIMENSIONS
		{
			get
			{
				return OpenAccessEnhancedGetmeasured_feature_dimensions(this);
			}
			set
			{
				OpenAccessEnhancedSetmeasured_feature_dimensions(this, value == null ? value : value.ToList<MEASURED_FEATURE_DIMENSIONS>());
			}
		}
	
		[DataMember]
		public virtual IList<MEASURED_DIMENSIONS> MEASURED_DIMENSIONS
		{
			get
			{
				return OpenAccessEnhancedGetmeasured_dimensions(this);
			}
			set
			{
				OpenAccessEnhancedSetmeasured_dimensions(this, value == null ? value : value.ToList<MEASURED_DIMENSIONS>());
			}
		}
	
		/// <summary>
		/// MEASURED_BINARIES and STATIC_STATISTICS have no DataMember and are not serialized with
		/// the part, although both are persisted slots.
		/// </summary>
		public virtual IList<MEASURED_BINARIES> MEASURED_BINARIES
		{
			get
			{
				return OpenAccessEnhancedGetmeasured_binaries(this);
			}
			set
			{
				OpenAccessEnhancedSetmeasured_binaries(this, value == null ? value : value.ToList<MEASURED_BINARIES>());
			}
		}
	
		public virtual IList<STATIC_STATISTICS> STATIC_STATISTICS
		{
			get
			{
				return OpenAccessEnhancedGetstatic_statistics(this);
			}
			set
			{
				OpenAccessEnhancedSetstatic_statistics(this, value == null ? value : value.ToList<STATIC_STATISTICS>());
			}
		}
	
		[DataMember]
		public virtual IList<COMMENTS> COMMENTS
		{
			get
			{
				return OpenAccessEnhancedGetcomments(this);
			}
			set
			{
				OpenAccessEnhancedSetcomments(this, value == null ? value : value.ToList<COMMENTS>());
			}
		}
		
		#endregion
	}
}
