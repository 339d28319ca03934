/*
 * Holds one persistent part record whose seventeen stored fields are read and written through a
 * Telerik OpenAccess StateManager. Each public property forwards to a static get/set pair. When
 * the instance has a state manager, that pair asks it to load fields not yet loaded and routes
 * writes through it; otherwise it uses the private field directly. Each stored field has a fixed
 * slot number, 0 through 16 in alphabetical field-name order, and that number must match across
 * the accessors, the ReplaceField and ProvideField switches and the static constructor's registry
 * array. The static constructor registers the type with a LongIdentity key taken from the id
 * field, and NewInstance attaches a fresh object to a state manager, refreshes its flags and
 * copies its key, in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Telerik.OpenAccess.SPI;
using Telerik.OpenAccess.SPI.dataobjects;
using System.ComponentModel;
using Telerik.OpenAccess;
using System.Collections;
namespace TheoreticalPartsDomain
{	
	  
	
	
	/// <summary>
	/// DataContractSerializer is opt-in, so only members marked DataMember travel under the
	/// contract name THEORETICAL_PART. Those are ID, NAME, REVISION, MASTER, GUID and the four
	/// child collections. PARENT_PART_ID, the created and modified audit properties,
	/// THEORETICAL_PARTS1, THEORETICAL_PARTS11, THEORETICAL_BINARIES and guidAdded are left out of
	/// serialized output.
	/// </summary>
	[DataContract(Name = "THEORETICAL_PART")]
	public  class THEORETICAL_PARTS : PersistenceCapable
	{
		/// <summary>
		/// Used by the static factory and both NewInstance overloads. The persistent fields keep
		/// their language defaults, except theoretical_binaries, which its initializer sets to an
		/// empty list before this body runs.
		/// </summary>
		public THEORETICAL_PARTS(){
			guidAdded = false;
		}
		
		/// <summary>
		/// A plain auto-property with no backing slot. It is not in the registry array, so the
		/// state manager never loads, tracks or stores it, and it is not a DataMember either.
		/// </summary>
		public bool guidAdded {get; set;}  
		#region Property ID 
		/// <summary>
		/// Slot 4, the key field. LongIdentity object ids are built from it and copied back into
		/// it.
		/// </summary>
		private System.Int64 id;
		[DataMember] 
		public virtual  System.Int64 ID
		{
			// Unlike the other getters, this reads the raw field through OpenAccessEnhancedGetid
			// with no flag or load check, so a key the state manager has not yet written in reads
			// as 0.
			get { return OpenAccessEnhancedGetid(this);}
			set { OpenAccessEnhancedSetid(this, value);}
		}

		
		#endregion

		#region Property NAME 
		/// <summary>
		/// Slot 7 (7 + inherited count 0).
		/// </summary>
		private string name;
		[DataMember] 
		public virtual  string NAME
		{
			get { return OpenAccessEnhancedGetname(this);}
			set { OpenAccessEnhancedSetname(this, value);}
		}

		
		#endregion

		#region Property REVISION 
		/// <summary>
		/// Slot 9.
		/// </summary>
		private string revision;
		[DataMember] 
		public virtual  string REVISION
		{
			get { return OpenAccessEnhancedGetrevision(this);}
			set { OpenAccessEnhancedSetrevision(this, value);}
		}

		
		#endregion

		#region Property PARENT_PART_ID 
		/// <summary>
		/// Slot 8. It is stored apart from the THEORETICAL_PARTS1 reference in slot 15, and nothing
		/// in this class changes one when the other is set.
		/// </summary>
		private System.Nullable<System.Int64> parent_part_id;
		 
		public virtual  System.Nullable<System.Int64> PARENT_PART_ID
		{
			get { return OpenAccessEnhancedGetparent_part_id(this);}
			set { OpenAccessEnhancedSetparent_part_id(this, value);}
		}

		
		#endregion

		#region Property MASTER 
		/// <summary>
		/// Slot 5. A new instance holds the default char '\0' until a value is set or loaded.
		/// </summary>
		private char master;
		[DataMember] 
		public virtual  char MASTER
		{
			get { return OpenAccessEnhancedGetmaster(this);}
			set { OpenAccessEnhancedSetmaster(this, value);}
		}

		
		#endregion

		#region Property GUID 
		/// <summary>
		/// Slot 3.
		/// </summary>
		private string guid;
		[DataMember] 
		public virtual  string GUID
		{
			get { return OpenAccessEnhancedGetguid(this);}
			set { OpenAccessEnhancedSetguid(this, value);}
		}

		
		#endregion

		#region Property DATE_CREATED 
		/// <summary>
		/// Slot 1. Nullable, so a new instance reads as null rather than DateTime.MinValue.
		/// </summary>
		private System.Nullable<System.DateTime> date_created;
		 
		public virtual  System.Nullable<System.DateTime> DATE_CREATED
		{
			get { return OpenAccessEnhancedGetdate_created(this);}
			set { OpenAccessEnhancedSetdate_created(this, value);}
		}

		
		#endregion

		#region Property CREATED_BY 
		/// <summary>
		/// Slot 0, the first in alphabetical order of the private field names.
		/// </summary>
		private string created_by;
		 
		public virtual  string CREATED_BY
		{
			get { return OpenAccessEnhancedGetcreated_by(this);}
			set { OpenAccessEnhancedSetcreated_by(this, value);}
		}

		
		#endregion

		#region Property DATE_MODIFIED 
		/// <summary>
		/// Slot 2.
		/// </summary>
		private System.Nullable<System.DateTime> date_modified;
		 
		public virtual  System.Nullable<System.DateTime> DATE_MODIFIED
		{
			get { return OpenAccessEnhancedGetdate_modified(this);}
			set { OpenAccessEnhancedSetdate_modified(this, value);}
		}

		
		#endregion

		#region Property MODIFIED_BY 
		/// <summary>
		/// Slot 6.
		/// </summary>
		private string modified_by;
		 
		public virtual  string MODIFIED_BY
		{
			get { return OpenAccessEnhancedGetmodified_by(this);}
			set { OpenAccessEnhancedSetmodified_by(this, value);}
		}

		
		#endregion

		#region Property THEORETICAL_PARTS1 
		/// <summary>
		/// Slot 15, a single reference to another instance of this same type. It is fetched through
		/// GetObjectField when not loaded.
		/// </summary>
		private TheoreticalPartsDomain.THEORETICAL_PARTS theoretical_parts1;
		 
		public virtual  TheoreticalPartsDomain.THEORETICAL_PARTS THEORETICAL_PARTS1
		{
			get { return OpenAccessEnhancedGettheoretical_parts1(this);}
			set { OpenAccessEnhancedSettheoretical_parts1(this, value);}
		}

		
		#endregion

		#region Property THEORETICAL_PARTS11 
		/// <summary>
		/// Slot 16, a list of instances of this same type.
		/// </summary>
		private System.Collections.Generic.IList<TheoreticalPartsDomain.THEORETICAL_PARTS> theoretical_parts11;
		 
		public virtual  System.Collections.Generic.IList<TheoreticalPartsDomain.THEORETICAL_PARTS> THEORETICAL_PARTS11
		{
			get { return OpenAccessEnhancedGettheoretical_parts11(this);}
			// Unlike the other list setters, this one hands the caller's list to the state manager
			// or field as it is, without copying it through ToList.
			set { OpenAccessEnhancedSettheoretical_parts11(this, value);}
		}

		
		#endregion

		#region Property THEORETICAL_PART_ATTRIBUTES 
		/// <summary>
		/// Slot 14. It starts null on a new instance.
		/// </summary>
		private System.Collections.Generic.IList<TheoreticalPartsDomain.THEORETICAL_PART_ATTRIBUTES> theoretical_part_attributes;
		[DataMember] 
		public virtual  System.Collections.Generic.IList<TheoreticalPartsDomain.THEORETICAL_PART_ATTRIBUTES> THEORETICAL_PART_ATTRIBUTES
		{
			get { return OpenAccessEnhancedGettheoretical_part_attributes(this);}
			// ToList stores a fresh List copy, so later changes to the caller's collection are not
			// seen here. A null value is passed through as null instead of throwing.
			set { OpenAccessEnhancedSettheoretical_part_attributes(this, value == null ? null : value.ToList());}
		}

		
		#endregion

		#region Property THEORETICAL_FEATURES 
		/// <summary>
		/// Slot 13.
		/// </summary>
		private System.Collections.Generic.IList<TheoreticalPartsDomain.THEORETICAL_FEATURES> theoretical_features;
		[DataMember] 
		public virtual  System.Collections.Generic.IList<TheoreticalPartsDomain.THEORETICAL_FEATURES> THEORETICAL_FEATURES
		{
			get { return OpenAccessEnhancedGettheoretical_features(this);}
			set { OpenAccessEnhancedSettheoretical_features(this, value == null ? null : value.ToList());}
		}

		
		#endregion

		#region Property THEORETICAL_FEATURE_DIMENSIONS 
		/// <summary>
		/// Slot 12.
		/// </summary>
		private System.Collections.Generic.IList<TheoreticalPartsDomain.THEORETICAL_FEATURE_DIMENSIONS> theoretical_feature_dimensions;
		[DataMember] 
		public virtual  System.Collections.Generic.IList<TheoreticalPartsDomain.THEORETICAL_FEATURE_DIMENSIONS> THEORETICAL_FEATURE_DIMENSIONS
		{
			get { return OpenAccessEnhancedGettheoretical_feature_dimensions(this);}
			set { OpenAccessEnhancedSettheoretical_feature_dimensions(this, value == null ? null : value.ToList());}
		}

		
		#endregion

		#region Property THEORETICAL_DIMENSIONS 
		/// <summary>
		/// Slot 11.
		/// </summary>
		private System.Collections.Generic.IList<TheoreticalPartsDomain.THEORETICAL_DIMENSIONS> theoretical_dimensions;
		[DataMember] 
		public virtual  System.Collections.Generic.IList<TheoreticalPartsDomain.THEORETICAL_DIMENSIONS> THEORETICAL_DIMENSIONS
		{
			get { return OpenAccessEnhancedGettheoretical_dimensions(this);}
			set { OpenAccessEnhancedSettheoretical_dimensions(this, value == null ? null : value.ToList());}
		}

		
		#endregion

		#region Property THEORETICAL_BINARIES 
		 /// <summary>
		 /// Slot 10. It is the only collection with an initializer, so on a new detached instance
		 /// THEORETICAL_BINARIES returns an empty list while the other collections return null.
		 /// </summary>
		 private System.Collections.Generic.IList<TheoreticalPartsDomain.THEORETICAL_BINARIES> theoretical_binaries = new System.Collections.Generic.List<TheoreticalPartsDomain.THEORETICAL_BINARIES>();
		public virtual  System.Collections.Generic.IList<TheoreticalPartsDomain.THEORETICAL_BINARIES> THEORETICAL_BINARIES
		{
			get { return OpenAccessEnhancedGettheoretical_binaries(this);}
			set { OpenAccessEnhancedSettheoretical_binaries(this, value == null ? null : value.ToList());}
		}

		
		#endregion



		/// <summary>
		/// Added to every local slot index before it reaches the state manager. At 0, local and
		/// absolute slots match; for example NAME uses 7 + 0 = 7.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static readonly int OpenAccessEnhancedInheritedFieldCount = 0;
		/// <summary>
		/// Null until OpenAccessEnhancedReplaceStateManager runs. While it is null, every accessor
		/// falls back to the private field, and the query methods below return false or null.
		/// NonSerialized keeps it out of binary serialization.
		/// </summary>
		[NonSerialized]
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected StateManager OpenAccessEnhancedStateManager;
		/// <summary>
		/// Set only by OpenAccessEnhancedReplaceFlags. Scalar getters consult the state manager
		/// only when this is above 0, while scalar setters do so whenever it is not 0. A value of
		/// -1 therefore sends writes through the state manager but lets reads use the raw field.
		/// </summary>
		[NonSerialized]
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected short OpenAccessEnhancedFlags;
		
		/// <summary>
		/// This query and the next four share one shape: with no state manager they report false,
		/// and otherwise they return the state manager's answer for this instance.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool OpenAccessEnhancedIsPersistent()
		{
			if (OpenAccessEnhancedStateManager == null)
			{
				return false;
			}
			return OpenAccessEnhancedStateManager.IsPersistent(this);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool OpenAccessEnhancedIsTransactional()
		{
			if (OpenAccessEnhancedStateManager == null)
			{
				return false;
			}
			return OpenAccessEnhancedStateManager.IsTransactional(this);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool OpenAccessEnhancedIsNew()
		{
			if (OpenAccessEnhancedStateManager == null)
			{
				return false;
			}
			return OpenAccessEnhancedStateManager.IsNew(this);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool OpenAccessEnhancedIsDirty(string fieldName)
		{
			if (OpenAccessEnhancedStateManager == null)
			{
				return false;
			}
			return OpenAccessEnhancedStateManager.IsDirty(this, fieldName);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool OpenAccessEnhancedIsDeleted()
		{
			if (OpenAccessEnhancedStateManager == null)
			{
				return false;
			}
			return OpenAccessEnhancedStateManager.IsDeleted(this);
		}

		/// <summary>
		/// With no state manager this returns without doing anything, so calling it on a detached
		/// instance has no effect and raises no error.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void OpenAccessEnhancedMakeDirty(string fieldName) 
		{
			if (OpenAccessEnhancedStateManager == null)
			{
				return;
			}
			OpenAccessEnhancedStateManager.MakeDirty(this, fieldName);
		}

		/// <summary>
		/// Returns null for a detached instance, so callers must check for null before using the
		/// result.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public IPersistenceManager OpenAccessEnhancedGetPersistenceManager()
		{
			if (OpenAccessEnhancedStateManager == null)
			{
				return null;
			}
			return OpenAccessEnhancedStateManager.GetPersistenceManager(this);
		}

		/// <summary>
		/// Also null when detached, even though OpenAccessEnhancedNewObjectIdInstance can still
		/// build an id from the raw key.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public IObjectId OpenAccessEnhancedGetObjectId()
		{
			if (OpenAccessEnhancedStateManager == null)
			{
				return null;
			}

			return OpenAccessEnhancedStateManager.GetObjectId(this);
		}

		/// <summary>
		/// Scalar getter pattern: the state manager is consulted only when flags are above 0, a
		/// state manager is attached and slot 0 is not yet loaded. In that case GetStringField gets
		/// the current field value and returns whatever the state manager supplies. In every other
		/// case the raw field is returned.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static string OpenAccessEnhancedGetcreated_by(TheoreticalPartsDomain.THEORETICAL_PARTS owner)
		{
			if (owner.OpenAccessEnhancedFlags > 0)
			{
				StateManager sm = owner.OpenAccessEnhancedStateManager;
				if (sm != null)
				{
					int idx = 0 + OpenAccessEnhancedInheritedFieldCount;
					if (!sm.IsLoaded(owner, idx))
					{
						return sm.GetStringField(owner, idx, owner.created_by);
					}
				}
			}
			return owner.created_by;
		}

		/// <summary>
		/// Scalar setter pattern: when flags are non-zero and a state manager is attached, the
		/// write goes to SetStringField with both the old and the new value and returns without
		/// touching the field itself. Otherwise the field is assigned directly.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetcreated_by(TheoreticalPartsDomain.THEORETICAL_PARTS owner, string value)
		{
			if (owner.OpenAccessEnhancedFlags != 0)
			{
				StateManager sm = owner.OpenAccessEnhancedStateManager;
				if (sm != null) 
				{
					sm.SetStringField(owner, 0 + OpenAccessEnhancedInheritedFieldCount, owner.created_by, value);
					return;
				}
			}
			owner.created_by = value;
		}

		/// <summary>
		/// Same pattern as the string getters, but through GetNullableField for slot 1, so a null
		/// DateTime can be returned.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static System.DateTime? OpenAccessEnhancedGetdate_created(TheoreticalPartsDomain.THEORETICAL_PARTS owner)
		{
			if (owner.OpenAccessEnhancedFlags > 0)
			{
				StateManager sm = owner.OpenAccessEnhancedStateManager;
				if (sm != null)
				{
					int idx = 1 + OpenAccessEnhancedInheritedFieldCount;
					if (!sm.IsLoaded(owner, idx))
					{
						return sm.GetNullableField<System.DateTime>(owner, idx, owner.date_created);
					}
				}
			}
			return owner.date_created;
		}

		/// <summary>
		/// Passes the old and new nullable values for slot 1. A null value is a valid argument.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetdate_created(TheoreticalPartsDomain.THEORETICAL_PARTS owner, System.DateTime? value)
		{
			if (owner.OpenAccessEnhancedFlags != 0)
			{
				StateManager sm = owner.OpenAccessEnhancedStateManager;
				if (sm != null) 
				{
					sm.SetNullableField<System.DateTime>(owner, 1 + OpenAccessEnhancedInheritedFieldCount, owner.date_created, value);
					return;
				}
			}
			owner.date_created = value;
		}

		/// <summary>
		/// Slot 2, the same nullable DateTime path as date_created.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static System.DateTime? OpenAccessEnhancedGetdate_modified(TheoreticalPartsDomain.THEORETICAL_PARTS owner)
		{
			if (owner.OpenAccessEnhancedFlags > 0)
			{
				StateManager sm = owner.OpenAccessEnhancedStateManager;
				if (sm != null)
				{
					int idx = 2 + OpenAccessEnhancedInheritedFieldCount;
					if (!sm.IsLoaded(owner, idx))
					{
						return sm.GetNullableField<System.DateTime>(owner, idx, owner.date_modified);
					}
				}
			}
			return owner.date_modified;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetdate_modified(TheoreticalPartsDomain.THEORETICAL_PARTS owner, System.DateTime? value)
		{
			if (owner.OpenAccessEnhancedFlags != 0)
			{
				StateManager sm = owner.OpenAccessEnhancedStateManager;
				if (sm != null) 
				{
					sm.SetNullableField<System.DateTime>(owner, 2 + OpenAccessEnhancedInheritedFieldCount, owner.date_modified, value);
					return;
				}
			}
			owner.date_modified = value;
		}

		/// <summary>
		/// Slot 3, read through the string path.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static string OpenAccessEnhancedGetguid(TheoreticalPartsDomain.THEORETICAL_PARTS owner)
		{
			if (owner.OpenAccessEnhancedFlags > 0)
			{
				StateManager sm = owner.OpenAccessEnhancedStateManager;
				if (sm != null)
				{
					int idx = 3 + OpenAccessEnhancedInheritedFieldCount;
					if (!sm.IsLoaded(owner, idx))
					{
						return sm.GetStringField(owner, idx, owner.guid);
					}
				}
			}
			return owner.guid;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetguid(TheoreticalPartsDomain.THEORETICAL_PARTS owner, string value)
		{
			if (owner.OpenAccessEnhancedFlags != 0)
			{
				StateManager sm = owner.OpenAccessEnhancedStateManager;
				if (sm != null) 
				{
					sm.SetStringField(owner, 3 + OpenAccessEnhancedInheritedFieldCount, owner.guid, value);
					return;
				}
			}
			owner.guid = value;
		}

		/// <summary>
		/// The key getter applies no flag, state-manager or load check and always returns the raw
		/// id.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static System.Int64 OpenAccessEnhancedGetid(TheoreticalPartsDomain.THEORETICAL_PARTS owner)
		{
			
			return owner.id;
		}
		/// <summary>
		/// Has no flag check, unlike the other scalar setters. Any attached state manager receives
		/// the write for slot 4 through SetField&lt;long&gt;, whatever the flags hold.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetid(TheoreticalPartsDomain.THEORETICAL_PARTS owner, System.Int64 value)
		{
			
			StateManager sm = owner.OpenAccessEnhancedStateManager;
			if (sm != null) 
			{
				sm.SetField<System.Int64>(owner, 4 + OpenAccessEnhancedInheritedFieldCount, owner.id, value);
				return;
			}
			owner.id = value;
		}
		/// <summary>
		/// Slot 5 uses the generic GetField&lt;char&gt;, because char is neither a string nor a
		/// nullable type.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static char OpenAccessEnhancedGetmaster(TheoreticalPartsDomain.THEORETICAL_PARTS owner)
		{
			if (owner.OpenAccessEnhancedFlags > 0)
			{
				StateManager sm = owner.OpenAccessEnhancedStateManager;
				if (sm != null)
				{
					int idx = 5 + OpenAccessEnhancedInheritedFieldCount;
					if (!sm.IsLoaded(owner, idx))
					{
						return sm.GetField<char>(owner, idx, owner.master);
					}
				}
			}
			return owner.master;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetmaster(TheoreticalPartsDomain.THEORETICAL_PARTS owner, char value)
		{
			if (owner.OpenAccessEnhancedFlags != 0)
			{
				StateManager sm = owner.OpenAccessEnhancedStateManager;
				if (sm != null) 
				{
					sm.SetField<char>(owner, 5 + OpenAccessEnhancedInheritedFieldCount, owner.master, value);
					return;
				}
			}
			owner.master = value;
		}

		/// <summary>
		/// Slot 6, read through the string path.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static string OpenAccessEnhancedGetmodified_by(TheoreticalPartsDomain.THEORETICAL_PARTS owner)
		{
			if (owner.OpenAccessEnhancedFlags > 0)
			{
				StateManager sm = owner.OpenAccessEnhancedStateManager;
				if (sm != null)
				{
					int idx = 6 + OpenAccessEnhancedInheritedFieldCount;
					if (!sm.IsLoaded(owner, idx))
					{
						return sm.GetStringField(owner, idx, owner.modified_by);
					}
				}
			}
			return owner.modified_by;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetmodified_by(TheoreticalPartsDomain.THEORETICAL_PARTS owner, string value)
		{
			if (owner.OpenAccessEnhancedFlags != 0)
			{
				StateManager sm = owner.OpenAccessEnhancedStateManager;
				if (sm != null) 
				{
					sm.SetStringField(owner, 6 + OpenAccessEnhancedInheritedFieldCount, owner.modified_by, value);
					return;
				}
			}
			owner.modified_by = value;
		}

		/// <summary>
		/// Slot 7, read through the string path.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static string OpenAccessEnhancedGetname(TheoreticalPartsDomain.THEORETICAL_PARTS owner)
		{
			if (owner.OpenAccessEnhancedFlags > 0)
			{
				StateManager sm = owner.OpenAccessEnhancedStateManager;
				if (sm != null)
				{
					int idx = 7 + OpenAccessEnhancedInheritedFieldCount;
					if (!sm.IsLoaded(owner, idx))
					{
						return sm.GetStringField(owner, idx, owner.name);
					}
				}
			}
			return owner.name;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetname(TheoreticalPartsDomain.THEORETICAL_PARTS owner, string value)
		{
			if (owner.OpenAccessEnhancedFlags != 0)
			{
				StateManager sm = owner.OpenAccessEnhancedStateManager;
				if (sm != null) 
				{
					sm.SetStringField(owner, 7 + OpenAccessEnhancedInheritedFieldCount, owner.name, value);
					return;
				}
			}
			owner.name = value;
		}

		/// <summary>
		/// Slot 8 uses GetNullableField&lt;long&gt;, so a missing parent value comes back as null.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static System.Int64? OpenAccessEnhancedGetparent_part_id(TheoreticalPartsDomain.THEORETICAL_PARTS owner)
		{
			if (owner.OpenAccessEnhancedFlags > 0)
			{
				StateManager sm = owner.OpenAccessEnhancedStateManager;
				if (sm != null)
				{
					int idx = 8 + OpenAccessEnhancedInheritedFieldCount;
					if (!sm.IsLoaded(owner, idx))
					{
						return sm.GetNullableField<System.Int64>(owner, idx, owner.parent_part_id);
					}
				}
			}
			return owner.parent_part_id;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetparent_part_id(TheoreticalPartsDomain.THEORETICAL_PARTS owner, System.Int64? value)
		{
			if (owner.OpenAccessEnhancedFlags != 0)
			{
				StateManager sm = owner.OpenAccessEnhancedStateManager;
				if (sm != null) 
				{
					sm.SetNullableField<System.Int64>(owner, 8 + OpenAccessEnhancedInheritedFieldCount, owner.parent_part_id, value);
					return;
				}
			}
			owner.parent_part_id = value;
		}

		/// <summary>
		/// Slot 9, read through the string path.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static string OpenAccessEnhancedGetrevision(TheoreticalPartsDomain.THEORETICAL_PARTS owner)
		{
			if (owner.OpenAccessEnhancedFlags > 0)
			{
				StateManager sm = owner.OpenAccessEnhancedStateManager;
				if (sm != null)
				{
					int idx = 9 + OpenAccessEnhancedInheritedFieldCount;
					if (!sm.IsLoaded(owner, idx))
					{
						return sm.GetStringField(owner, idx, owner.revision);
					}
				}
			}
			return owner.revision;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetrevision(TheoreticalPartsDomain.THEORETICAL_PARTS owner, string value)
		{
			if (owner.OpenAccessEnhancedFlags != 0)
			{
				StateManager sm = owner.OpenAccessEnhancedStateManager;
				if (sm != null) 
				{
					sm.SetStringField(owner, 9 + OpenAccessEnhancedInheritedFieldCount, owner.revision, value);
					return;
				}
			}
			owner.revision = value;
		}

		/// <summary>
		/// Reference and collection getter pattern: there is no flag check, so any attached state
		/// manager is asked about slot 10 whenever it is not loaded. The object it returns is cast
		/// to the list type, and a wrong type there would throw InvalidCastException.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static System.Collections.Generic.IList<TheoreticalPartsDomain.THEORETICAL_BINARIES> OpenAccessEnhancedGettheoretical_binaries(TheoreticalPartsDomain.THEORETICAL_PARTS owner)
		{
			StateManager sm = owner.OpenAccessEnhancedStateManager;
			if (sm != null)
			{
				int idx = 10 + OpenAccessEnhancedInheritedFieldCount;
				if (!sm.IsLoaded(owner, idx))
				{
					return (System.Collections.Generic.IList<TheoreticalPartsDomain.THEORETICAL_BINARIES>)sm.GetObjectField(owner, idx, owner.theoretical_binaries);
				}
			}
			return owner.theoretical_binaries;
		}

		/// <summary>
		/// Reference and collection setter pattern: any attached state manager receives the write
		/// for slot 10, whatever the flags hold. A detached instance simply stores the list.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSettheoretical_binaries(TheoreticalPartsDomain.THEORETICAL_PARTS owner, System.Collections.Generic.IList<TheoreticalPartsDomain.THEORETICAL_BINARIES> value)
		{
			StateManager sm = owner.OpenAccessEnhancedStateManager;
			if (sm != null) 
			{
				sm.SetObjectField(owner, 10 + OpenAccessEnhancedInheritedFieldCount, owner.theoretical_binaries, value);
				return;
			}
			owner.theoretical_binaries = value;
		}

		/// <summary>
		/// Slot 11, following the same object-field path as slot 10.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static System.Collections.Generic.IList<TheoreticalPartsDomain.THEORETICAL_DIMENSIONS> OpenAccessEnhancedGettheoretical_dimensions(TheoreticalPartsDomain.THEORETICAL_PARTS owner)
		{
			StateManager sm = owner.OpenAccessEnhancedStateManager;
			if (sm != null)
			{
				int idx = 11 + OpenAccessEnhancedInheritedFieldCount;
				if (!sm.IsLoaded(owner, idx))
				{
					return (System.Collections.Generic.IList<TheoreticalPartsDomain.THEORETICAL_DIMENSIONS>)sm.GetObjectField(owner, idx, owner.theoretical_dimensions);
				}
			}
			return owner.theoretical_dimensions;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSettheoretical_dimensions(TheoreticalPartsDomain.THEORETICAL_PARTS owner, System.Collections.Generic.IList<TheoreticalPartsDomain.THEORETICAL_DIMENSIONS> value)
		{
			StateManager sm = owner.OpenAccessEnhancedStateManager;
			if (sm != null) 
			{
				sm.SetObjectField(owner, 11 + OpenAccessEnhancedInheritedFieldCount, owner.theoretical_dimensions, value);
				return;
			}
			owner.theoretical_dimensions = value;
		}

		/// <summary>
		/// Slot 12, following the same object-field path.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static System.Collections.Generic.IList<TheoreticalPartsDomain.THEORETICAL_FEATURE_DIMENSIONS> OpenAccessEnhancedGettheoretical_feature_dimensions(TheoreticalPartsDomain.THEORETICAL_PARTS owner)
		{
			StateManager sm = owner.OpenAccessEnhancedStateManager;
			if (sm != null)
			{
				int idx = 12 + OpenAccessEnhancedInheritedFieldCount;
				if (!sm.IsLoaded(owner, idx))
				{
					return (System.Collections.Generic.IList<TheoreticalPartsDomain.THEORETICAL_FEATURE_DIMENSIONS>)sm.GetObjectField(owner, idx, owner.theoretical_feature_dimensions);
				}
			}
			return owner.theoretical_feature_dimensions;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSettheoretical_feature_dimensions(TheoreticalPartsDomain.THEORETICAL_PARTS owner, System.Collections.Generic.IList<TheoreticalPartsDomain.THEORETICAL_FEATURE_DIMENSIONS> value)
		{
			StateManager sm = owner.OpenAccessEnhancedStateManager;
			if (sm != null) 
			{
				sm.SetObjectField(owner, 12 + OpenAccessEnhancedInheritedFieldCount, owner.theoretical_feature_dimensions, value);
				return;
			}
			owner.theoretical_feature_dimensions = value;
		}

		/// <summary>
		/// Slot 13, following the same object-field path.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static System.Collections.Generic.IList<TheoreticalPartsDomain.THEORETICAL_FEATURES> OpenAccessEnhancedGettheoretical_features(TheoreticalPartsDomain.THEORETICAL_PARTS owner)
		{
			StateManager sm = owner.OpenAccessEnhancedStateManager;
			if (sm != null)
			{
				int idx = 13 + OpenAccessEnhancedInheritedFieldCount;
				if (!sm.IsLoaded(owner, idx))
				{
					return (System.Collections.Generic.IList<TheoreticalPartsDomain.THEORETICAL_FEATURES>)sm.GetObjectField(owner, idx, owner.theoretical_features);
				}
			}
			return owner.theoretical_features;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSettheoretical_features(TheoreticalPartsDomain.THEORETICAL_PARTS owner, System.Collections.Generic.IList<TheoreticalPartsDomain.THEORETICAL_FEATURES> value)
		{
			StateManager sm = owner.OpenAccessEnhancedStateManager;
			if (sm != null) 
			{
				sm.SetObjectField(owner, 13 + OpenAccessEnhancedInheritedFieldCount, owner.theoretical_features, value);
				return;
			}
			owner.theoretical_features = value;
		}

		/// <summary>
		/// Slot 14, following the same object-field path.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static System.Collections.Generic.IList<TheoreticalPartsDomain.THEORETICAL_PART_ATTRIBUTES> OpenAccessEnhancedGettheoretical_part_attributes(TheoreticalPartsDomain.THEORETICAL_PARTS owner)
		{
			StateManager sm = owner.OpenAccessEnhancedStateManager;
			if (sm != null)
			{
				int idx = 14 + OpenAccessEnhancedInheritedFieldCount;
				if (!sm.IsLoaded(owner, idx))
				{
					return (System.Collections.Generic.IList<TheoreticalPartsDomain.THEORETICAL_PART_ATTRIBUTES>)sm.GetObjectField(owner, idx, owner.theoretical_part_attributes);
				}
			}
			return owner.theoretical_part_attributes;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSettheoretical_part_attributes(TheoreticalPartsDomain.THEORETICAL_PARTS owner, System.Collections.Generic.IList<TheoreticalPartsDomain.THEORETICAL_PART_ATTRIBUTES> value)
		{
			StateManager sm = owner.OpenAccessEnhancedStateManager;
			if (sm != null) 
			{
				sm.SetObjectField(owner, 14 + OpenAccessEnhancedInheritedFieldCount, owner.theoretical_part_attributes, value);
				return;
			}
			owner.theoretical_part_attributes = value;
		}

		/// <summary>
		/// Slot 15 is cast to this class rather than to a list, because it holds a single related
		/// instance.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static TheoreticalPartsDomain.THEORETICAL_PARTS OpenAccessEnhancedGettheoretical_parts1(TheoreticalPartsDomain.THEORETICAL_PARTS owner)
		{
			StateManager sm = owner.OpenAccessEnhancedStateManager;
			if (sm != null)
			{
				int idx = 15 + OpenAccessEnhancedInheritedFieldCount;
				if (!sm.IsLoaded(owner, idx))
				{
					return (TheoreticalPartsDomain.THEORETICAL_PARTS)sm.GetObjectField(owner, idx, owner.theoretical_parts1);
				}
			}
			return owner.theoretical_parts1;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSettheoretical_parts1(TheoreticalPartsDomain.THEORETICAL_PARTS owner, TheoreticalPartsDomain.THEORETICAL_PARTS value)
		{
			StateManager sm = owner.OpenAccessEnhancedStateManager;
			if (sm != null) 
			{
				sm.SetObjectField(owner, 15 + OpenAccessEnhancedInheritedFieldCount, owner.theoretical_parts1, value);
				return;
			}
			owner.theoretical_parts1 = value;
		}

		/// <summary>
		/// Slot 16, a list of this same type, following the object-field path.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static System.Collections.Generic.IList<TheoreticalPartsDomain.THEORETICAL_PARTS> OpenAccessEnhancedGettheoretical_parts11(TheoreticalPartsDomain.THEORETICAL_PARTS owner)
		{
			StateManager sm = owner.OpenAccessEnhancedStateManager;
			if (sm != null)
			{
				int idx = 16 + OpenAccessEnhancedInheritedFieldCount;
				if (!sm.IsLoaded(owner, idx))
				{
					return (System.Collections.Generic.IList<TheoreticalPartsDomain.THEORETICAL_PARTS>)sm.GetObjectField(owner, idx, owner.theoretical_parts11);
				}
			}
			return owner.theoretical_parts11;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSettheoretical_parts11(TheoreticalPartsDomain.THEORETICAL_PARTS owner, System.Collections.Generic.IList<TheoreticalPartsDomain.THEORETICAL_PARTS> value)
		{
			StateManager sm = owner.OpenAccessEnhancedStateManager;
			if (sm != null) 
			{
				sm.SetObjectField(owner, 16 + OpenAccessEnhancedInheritedFieldCount, owner.theoretical_parts11, value);
				return;
			}
			owner.theoretical_parts11 = value;
		}

		/// <summary>
		/// On first attach the given manager is stored as is. After that, the current manager's
		/// ReplacingStateManager decides what replaces it, so the current manager, not the caller,
		/// controls the swap.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OpenAccessEnhancedReplaceStateManager(StateManager stateManager)
		{
			if (OpenAccessEnhancedStateManager != null)
			{
				OpenAccessEnhancedStateManager = OpenAccessEnhancedStateManager.ReplacingStateManager(this, stateManager);
			}
			else
			{
				OpenAccessEnhancedStateManager = stateManager;
			}
		}

		/// <summary>
		/// The state manager pushes values into the object here. Each case writes the private field
		/// directly, so the accessors and their Set*Field calls do not run during a load. It needs
		/// an attached state manager; otherwise the first case that is hit throws
		/// NullReferenceException.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OpenAccessEnhancedReplaceField(int fieldNumber)
		{
			// Subtracting the inherited count turns the absolute slot into a local case label.
			// With a count of 0, slot 7 reaches case 7 and sets name.
			switch (fieldNumber - OpenAccessEnhancedInheritedFieldCount)
			{
				case 0:
					this.created_by = OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
					break;
				case 1:
					this.date_created = OpenAccessEnhancedStateManager.ReplacingNullableField<System.DateTime>(this, fieldNumber);
					break;
				case 2:
					this.date_modified = OpenAccessEnhancedStateManager.ReplacingNullableField<System.DateTime>(this, fieldNumber);
					break;
				case 3:
					this.guid = OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
					break;
				case 4:
					this.id = OpenAccessEnhancedStateManager.ReplacingField<System.Int64>(this, fieldNumber);
					break;
				case 5:
					this.master = OpenAccessEnhancedStateManager.ReplacingField<char>(this, fieldNumber);
					break;
				case 6:
					this.modified_by = OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
					break;
				case 7:
					this.name = OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
					break;
				case 8:
					this.parent_part_id = OpenAccessEnhancedStateManager.ReplacingNullableField<System.Int64>(this, fieldNumber);
					break;
				case 9:
					this.revision = OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
					break;
				case 10:
					this.theoretical_binaries = (System.Collections.Generic.IList<TheoreticalPartsDomain.THEORETICAL_BINARIES>)OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber);
					break;
				case 11:
					this.theoretical_dimensions = (System.Collections.Generic.IList<TheoreticalPartsDomain.THEORETICAL_DIMENSIONS>)OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber);
					break;
				case 12:
					this.theoretical_feature_dimensions = (System.Collections.Generic.IList<TheoreticalPartsDomain.THEORETICAL_FEATURE_DIMENSIONS>)OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber);
					break;
				case 13:
					this.theoretical_features = (System.Collections.Generic.IList<TheoreticalPartsDomain.THEORETICAL_FEATURES>)OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber);
					break;
				case 14:
					this.theoretical_part_attributes = (System.Collections.Generic.IList<TheoreticalPartsDomain.THEORETICAL_PART_ATTRIBUTES>)OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber);
					break;
				case 15:
					this.theoretical_parts1 = (TheoreticalPartsDomain.THEORETICAL_PARTS)OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber);
					break;
				case 16:
					this.theoretical_parts11 = (System.Collections.Generic.IList<TheoreticalPartsDomain.THEORETICAL_PARTS>)OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber);
					break;
				// Any slot outside 0 through 16 lands here. For example, slot 17 gives 17 - 0 =
				// 17, which has no case and throws MemberAccessException.
				default: 		
					throw new System.MemberAccessException("Internal error: struct slot access (replaceField_invalidSlotNumber, slot=-1)");
			}
		}

		/// <summary>
		/// The reverse of ReplaceField: each case hands the raw field value for the requested slot
		/// to the state manager. It uses the same slot-to-field mapping, so the two switches must
		/// change together.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OpenAccessEnhancedProvideField(int fieldNumber)
		{
			switch (fieldNumber - OpenAccessEnhancedInheritedFieldCount)
			{
				case 0:
					this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this.created_by);
					break;
				case 1:
					this.OpenAccessEnhancedStateManager.ProvidedNullableField<System.DateTime>(this, fieldNumber, this.date_created);
					break;
				case 2:
					this.OpenAccessEnhancedStateManager.ProvidedNullableField<System.DateTime>(this, fieldNumber, this.date_modified);
					break;
				case 3:
					this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this.guid);
					break;
				case 4:
					this.OpenAccessEnhancedStateManager.ProvidedField<System.Int64>(this, fieldNumber, this.id);
					break;
				case 5:
					this.OpenAccessEnhancedStateManager.ProvidedField<char>(this, fieldNumber, this.master);
					break;
				case 6:
					this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this.modified_by);
					break;
				case 7:
					this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this.name);
					break;
				case 8:
					this.OpenAccessEnhancedStateManager.ProvidedNullableField<System.Int64>(this, fieldNumber, this.parent_part_id);
					break;
				case 9:
					this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this.revision);
					break;
				case 10:
					this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, this.theoretical_binaries);
					break;
				case 11:
					this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, this.theoretical_dimensions);
					break;
				case 12:
					this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, this.theoretical_feature_dimensions);
					break;
				case 13:
					this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, this.theoretical_features);
					break;
				case 14:
					this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, this.theoretical_part_attributes);
					break;
				case 15:
					this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, this.theoretical_parts1);
					break;
				case 16:
					this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, this.theoretical_parts11);
					break;
				// An out-of-range slot throws here as well, as in ReplaceField.
				default: 		
					throw new System.MemberAccessException("Internal error: struct slot access (provideField_invalidSlotNumber, slot=-1)");
			}
		}

		/// <summary>
		/// Does nothing when detached. When attached, it lets the state manager act on the instance
		/// before serialization.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OpenAccessEnhancedPreSerialize()
		{
			if (OpenAccessEnhancedStateManager == null)
			{
				return;
			}
			OpenAccessEnhancedStateManager.PreSerialize(this);
		}
		
		/// <summary>
		/// Flags stay unchanged, at 0 for a new object, when no state manager is attached. That is
		/// why NewInstance attaches the manager before calling this.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OpenAccessEnhancedReplaceFlags()
		{
			if (OpenAccessEnhancedStateManager == null)
			{
				return;
			}
			this.OpenAccessEnhancedFlags = OpenAccessEnhancedStateManager.ReplacingFlags(this);
		}

		/// <summary>
		/// Replaces the slots one at a time in array order. An empty array does nothing, a null
		/// array throws NullReferenceException, and a bad slot throws partway through, leaving the
		/// earlier slots already replaced.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OpenAccessEnhancedReplaceFields(int[] fieldNumbers)
		{
			for (int i = 0; i < fieldNumbers.Length; i++)
			{
				OpenAccessEnhancedReplaceField(fieldNumbers[i]);
			}
		}

		/// <summary>
		/// Provides the slots in array order, with the same empty, null and bad-slot behavior as
		/// OpenAccessEnhancedReplaceFields.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OpenAccessEnhancedProvideFields(int[] fieldNumbers)
		{
			for (int i = 0; i < fieldNumbers.Length; i++)
			{
				OpenAccessEnhancedProvideField(fieldNumbers[i]);
			}
		}
		
		
		/// <summary>
		/// The factory handed to RegisterType below, so the runtime can create instances through
		/// the parameterless constructor.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static PersistenceCapable OpenAccessEnhancedCreateInstance()
		{
			return new THEORETICAL_PARTS();
		}
		
		/// <summary>
		/// The same 17 used for the registry array size and returned by
		/// OpenAccessEnhancedGetManagedFieldCount.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static readonly int OpenAccessEnhancedSlotCount = 17;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		static THEORETICAL_PARTS()
		{
			// Each array index is the slot number that the accessors and the switches use, so
			// entries must stay in the same alphabetical field order.
			Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo[] fieldInfoArray = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo[17];
			// GetField looks up the private instance field by its exact name. Renaming a private
			// field without changing this string makes GetField return null for that entry.
			fieldInfoArray[0] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(THEORETICAL_PARTS).GetField("created_by", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "CREATED_BY");
			fieldInfoArray[1] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(THEORETICAL_PARTS).GetField("date_created", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "DATE_CREATED");
			fieldInfoArray[2] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(THEORETICAL_PARTS).GetField("date_modified", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "DATE_MODIFIED");
			fieldInfoArray[3] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(THEORETICAL_PARTS).GetField("guid", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "GUID");
			// The id entry is the only one whose flag pattern is true, false, false. It is also
			// the field that is copied into and out of LongIdentity.
			fieldInfoArray[4] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(THEORETICAL_PARTS).GetField("id", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), true, false, false, "ID");
			fieldInfoArray[5] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(THEORETICAL_PARTS).GetField("master", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "MASTER");
			fieldInfoArray[6] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(THEORETICAL_PARTS).GetField("modified_by", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "MODIFIED_BY");
			fieldInfoArray[7] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(THEORETICAL_PARTS).GetField("name", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "NAME");
			fieldInfoArray[8] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(THEORETICAL_PARTS).GetField("parent_part_id", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "PARENT_PART_ID");
			fieldInfoArray[9] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(THEORETICAL_PARTS).GetField("revision", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "REVISION");
			// Slots 10 through 16, the references and lists, all use false, false, false, which
			// sets them apart from the scalar slots 0 through 9 (other than id).
			fieldInfoArray[10] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(THEORETICAL_PARTS).GetField("theoretical_binaries", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, false, false, "THEORETICAL_BINARIES");
			fieldInfoArray[11] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(THEORETICAL_PARTS).GetField("theoretical_dimensions", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, false, false, "THEORETICAL_DIMENSIONS");
			fieldInfoArray[12] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(THEORETICAL_PARTS).GetField("theoretical_feature_dimensions", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, false, false, "THEORETICAL_FEATURE_DIMENSIONS");
			fieldInfoArray[13] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(THEORETICAL_PARTS).GetField("theoretical_features", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, false, false, "THEORETICAL_FEATURES");
			fieldInfoArray[14] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(THEORETICAL_PARTS).GetField("theoretical_part_attributes", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, false, false, "THEORETICAL_PART_ATTRIBUTES");
			fieldInfoArray[15] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(THEORETICAL_PARTS).GetField("theoretical_parts1", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, false, false, "THEORETICAL_PARTS1");
			fieldInfoArray[16] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(THEORETICAL_PARTS).GetField("theoretical_parts11", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, false, false, "THEORETICAL_PARTS11");
			// No extender type is registered for this class.
			System.Type extenderType = null;
			// The object id is a single long key, which matches id being an Int64 and the
			// LongIdentity casts below.
			System.Type idType = typeof(Telerik.OpenAccess.RT.OID.LongIdentity);
			// Runs once, when the type is first initialized, and links the field table, key type
			// and factory to THEORETICAL_PARTS.
			Telerik.OpenAccess.RT.PersistentClassesRegistry.RegisterType(typeof(THEORETICAL_PARTS), idType, fieldInfoArray, extenderType, OpenAccessEnhancedCreateInstance);
		}
		
		/// <summary>
		/// 17 + 0 = 17, in line with the registry array size and OpenAccessEnhancedSlotCount.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static int OpenAccessEnhancedGetManagedFieldCount()
		{
			return 17 + OpenAccessEnhancedInheritedFieldCount;
		}
		
		/// <summary>
		/// The key is a single-field LongIdentity, so this direction is never supported and always
		/// throws MemberAccessException.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OpenAccessEnhancedCopyKeyFieldsToObjectId(IObjectId id)
		{
			throw new System.MemberAccessException("Called CopyKeyFieldsToOjectId with Single Field Id.");
		}
		
		/// <summary>
		/// The cast throws InvalidCastException for any id that is not a LongIdentity. The key is
		/// written to the raw field, bypassing the ID setter.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OpenAccessEnhancedCopyKeyFieldsFromObjectId(IObjectId id)
		{
			Telerik.OpenAccess.RT.OID.LongIdentity sid = (Telerik.OpenAccess.RT.OID.LongIdentity)id;
			this.id = sid.getKey();
		}

		/// <summary>
		/// Built from the raw id, so an instance whose key was never set yields an identity with
		/// key 0.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual IObjectId OpenAccessEnhancedNewObjectIdInstance()
		{
			return new Telerik.OpenAccess.RT.OID.LongIdentity(typeof(TheoreticalPartsDomain.THEORETICAL_PARTS), this.id);
		}

		/// <summary>
		/// Lets LongIdentity parse the key from idString instead of reading this.id.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual IObjectId OpenAccessEnhancedNewObjectIdInstance(string idString)
		{
			return new Telerik.OpenAccess.RT.OID.LongIdentity(typeof(TheoreticalPartsDomain.THEORETICAL_PARTS), idString);
		}

		/// <summary>
		/// The order matters: the state manager is attached first, so ReplaceFlags can read flags
		/// from it, and then the key is copied from id. Reversing the first two steps would leave
		/// flags at 0.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual PersistenceCapable OpenAccessEnhancedNewInstance(StateManager stateManager, IObjectId id)
		{
			TheoreticalPartsDomain.THEORETICAL_PARTS result = new TheoreticalPartsDomain.THEORETICAL_PARTS();
			result.OpenAccessEnhancedReplaceStateManager(stateManager);
			result.OpenAccessEnhancedReplaceFlags();
			result.OpenAccessEnhancedCopyKeyFieldsFromObjectId(id);
			return result;
		}		
		
		/// <summary>
		/// The same as the overload above without copying a key, so id stays 0 until it is set or
		/// loaded.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual PersistenceCapable OpenAccessEnhancedNewInstance(StateManager stateManager)
		{
			TheoreticalPartsDomain.THEORETICAL_PARTS result = new TheoreticalPartsDomain.THEORETICAL_PARTS();
			result.OpenAccessEnhancedReplaceStateManager(stateManager);
			result.OpenAccessEnhancedReplaceFlags();
			return result;
		}
	}
}
