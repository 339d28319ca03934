/*
 * Makes MEASURED_PARTS a Telerik OpenAccess PersistenceCapable object by giving each of its 25
 * persistent fields a numbered slot and a pair of static accessors that the public properties
 * call. While no state manager is attached, the accessors read and write the private fields
 * directly. Once one is attached, unloaded slots are fetched from it and writes are handed to it,
 * with scalar slots additionally gated on the flags value it supplies. In the other direction, the
 * state manager pushes values in and pulls them out by slot number through the ReplaceField and
 * ProvideField switches. A static constructor registers the field list, in the same slot order,
 * with the persistent class registry together with a long-valued identity type and a factory. Slot
 * numbers in the accessors, both switches, the registry array and the count 25 must stay aligned
 * when a field is added or reordered.
 */
using System;
using System.ComponentModel;
using Telerik.OpenAccess.SPI;
using Telerik.OpenAccess.Metadata;
using Telerik.OpenAccess;

namespace MeasuredPartsDomain
{
	#pragma warning disable 1591

	public partial class MEASURED_PARTS : Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable
	{
		#region OpenAccessEnhanced
		/// <summary>
		/// Offset added to every slot number. This class registers no persistent base type
		/// (inheritedType is null in the static constructor), and the field has neither an
		/// initializer nor an assignment there, so it stays 0. Slot numbers therefore equal the
		/// case labels; for example, STATUS uses slot 22 + 0 = 22.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static readonly int OpenAccessEnhancedInheritedFieldCount;
		/// <summary>
		/// The attached state manager, or null while the object is detached; every accessor and
		/// lifecycle method branches on it. NonSerialized keeps it out of copies made by
		/// serializers that honour that attribute, so such a copy starts detached.
		/// </summary>
		[NonSerialized, EditorBrowsable(EditorBrowsableState.Never)]
		protected Telerik.OpenAccess.SPI.dataobjects.StateManager OpenAccessEnhancedStateManager;
		/// <summary>
		/// Flag value copied from the state manager by OpenAccessEnhancedReplaceFlags; it is 0 on a
		/// new object. Scalar getters consult the state manager only when this is above zero, and
		/// scalar setters whenever it is non-zero. Reference, list and id accessors ignore it.
		/// </summary>
		[NonSerialized, EditorBrowsable(EditorBrowsableState.Never)]
		protected Int16 OpenAccessEnhancedFlags;
		/// <summary>
		/// Set to 25 in the static constructor, matching the number of registered slots and switch
		/// cases.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static readonly int OpenAccessEnhancedSlotCount;
		
		/// <summary>
		/// Lifecycle query: answers false for a detached object and otherwise asks the state
		/// manager. The transactional, new, dirty and deleted checks below follow the same
		/// detached-means-false rule.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool OpenAccessEnhancedIsPersistent()
		{
			if (OpenAccessEnhancedStateManager == null)
				return false;
			if ((object)this as Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable == null)
				return false;
			return this.OpenAccessEnhancedStateManager.IsPersistent(this);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool OpenAccessEnhancedIsTransactional()
		{
			if (OpenAccessEnhancedStateManager == null)
				return false;
			if ((object)this as Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable == null)
				return false;
			return this.OpenAccessEnhancedStateManager.IsTransactional(this);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool OpenAccessEnhancedIsNew()
		{
			if (OpenAccessEnhancedStateManager == null)
				return false;
			if ((object)this as Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable == null)
				return false;
			return this.OpenAccessEnhancedStateManager.IsNew(this);
		}

		/// <summary>
		/// fieldName is passed through unchanged to the state manager. On a detached object the
		/// answer is false whatever name is given, so a new part never reports a dirty field.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool OpenAccessEnhancedIsDirty(string fieldName)
		{
			if (OpenAccessEnhancedStateManager == null)
				return false;
			if ((object)this as Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable == null)
				return false;
			return this.OpenAccessEnhancedStateManager.IsDirty(this, fieldName);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool OpenAccessEnhancedIsDeleted()
		{
			if (OpenAccessEnhancedStateManager == null)
				return false;
			if ((object)this as Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable == null)
				return false;
			return this.OpenAccessEnhancedStateManager.IsDeleted(this);
		}

		/// <summary>
		/// Does nothing while detached, so marking a field dirty before the object is attached has
		/// no effect. Once attached, the state manager receives the field name.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void OpenAccessEnhancedMakeDirty(string fieldName)
		{
			if (OpenAccessEnhancedStateManager == null)
				return;
			if ((object)this as Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable == null)
				return;
			this.OpenAccessEnhancedStateManager.MakeDirty(this, fieldName);
		}

		/// <summary>
		/// Returns null instead of throwing when detached, so callers must check the result before
		/// using it.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Telerik.OpenAccess.SPI.IPersistenceManager OpenAccessEnhancedGetPersistenceManager()
		{
			if (this.OpenAccessEnhancedStateManager == null)
				return null;
			return this.OpenAccessEnhancedStateManager.GetPersistenceManager(this);
		}

		/// <summary>
		/// Also null when detached; otherwise the identity object is whatever the state manager
		/// returns for this instance.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public IObjectId OpenAccessEnhancedGetObjectId()
		{
			if (this.OpenAccessEnhancedStateManager == null)
				return null;
			return this.OpenAccessEnhancedStateManager.GetObjectId(this);
		}

		#region IObjectScope Members
		#region Field Key: ALIGNMENTS
		/// <summary>
		/// Reference accessor for slot 0. When a state manager is attached and reports the slot as
		/// not loaded, the value comes from GetObjectField, which is handed the current field
		/// value; in every other case the private field is returned. Reference and list slots skip
		/// the flags check.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static ALIGNMENTS OpenAccessEnhancedGetalignments(MEASURED_PARTS owner)
		{
			Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
			if (stateManager != null)
			{
				int fieldIndex = 0+OpenAccessEnhancedInheritedFieldCount;
				if (!stateManager.IsLoaded(owner, fieldIndex))
					return (ALIGNMENTS)stateManager.GetObjectField(owner, fieldIndex, owner.alignments);
			}
			return owner.alignments;
		}

		/// <summary>
		/// Whenever a state manager is attached, the write goes to it with both the current and the
		/// new value for slot 0, and the field is not assigned here. Only a detached object stores
		/// the value into the field directly.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetalignments(MEASURED_PARTS owner, ALIGNMENTS value)
		{
			Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
			if (stateManager != null)
				stateManager.SetObjectField(owner, 0+OpenAccessEnhancedInheritedFieldCount, owner.alignments, value);
			else
				owner.alignments = value;
		}
		#endregion
		#region Field Key: ALIGNMENTS_ID
		/// <summary>
		/// Scalar getter pattern for slot 1. Three conditions must all hold before the state
		/// manager is asked: flags above zero, a state manager attached, and the slot not loaded.
		/// Otherwise the field is returned. A detached new part has flags 0 and so returns
		/// alignments_id directly, which is null until set.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static long? OpenAccessEnhancedGetalignments_id(MEASURED_PARTS owner)
		{
			if(owner.OpenAccessEnhancedFlags > 0)
			{
				Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
				if (stateManager != null)
				{
					int fieldIndex = 1+OpenAccessEnhancedInheritedFieldCount;
					if (!stateManager.IsLoaded(owner, fieldIndex))
						return stateManager.GetNullableField<long>(owner, fieldIndex, owner.alignments_id);
				}
			}
			return owner.alignments_id;
		}

		/// <summary>
		/// Scalar setter pattern. With non-zero flags and a state manager, the write is handed over
		/// and the method returns before touching the field. Otherwise the field is set directly,
		/// including the case of an attached state manager with flags still 0.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetalignments_id(MEASURED_PARTS owner, long? value)
		{
			if(owner.OpenAccessEnhancedFlags != 0)
			{
				Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
				if (stateManager != null)
				{
					stateManager.SetNullableField<long>(owner, 1+OpenAccessEnhancedInheritedFieldCount, owner.alignments_id, value);
					return;
				}
			}
			owner.alignments_id = value;
		}
		#endregion
		#region Field Key: COMMENTS
		/// <summary>
		/// Slot 2. An attached, unloaded part obtains the list from the state manager; once the
		/// slot reports loaded, later reads return the stored field.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static System.Collections.Generic.IList<COMMENTS> OpenAccessEnhancedGetcomments(MEASURED_PARTS owner)
		{
			Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
			if (stateManager != null)
			{
				int fieldIndex = 2+OpenAccessEnhancedInheritedFieldCount;
				if (!stateManager.IsLoaded(owner, fieldIndex))
					return (System.Collections.Generic.IList<COMMENTS>)stateManager.GetObjectField(owner, fieldIndex, owner.comments);
			}
			return owner.comments;
		}

		/// <summary>
		/// When reached through the COMMENTS property, the value arriving here is already a ToList
		/// copy or null.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetcomments(MEASURED_PARTS owner, System.Collections.Generic.IList<COMMENTS> value)
		{
			Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
			if (stateManager != null)
				stateManager.SetObjectField(owner, 2+OpenAccessEnhancedInheritedFieldCount, owner.comments, value);
			else
				owner.comments = value;
		}
		#endregion
		#region Field Key: CREATED_BY
		/// <summary>
		/// String slots use GetStringField rather than the generic GetField; this one is slot 3.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static string OpenAccessEnhancedGetcreated_by(MEASURED_PARTS owner)
		{
			if(owner.OpenAccessEnhancedFlags > 0)
			{
				Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
				if (stateManager != null)
				{
					int fieldIndex = 3+OpenAccessEnhancedInheritedFieldCount;
					if (!stateManager.IsLoaded(owner, fieldIndex))
						return stateManager.GetStringField(owner, fieldIndex, owner.created_by);
				}
			}
			return owner.created_by;
		}

		/// <summary>
		/// String writes likewise use SetStringField, with the same flags and state-manager routing
		/// as other scalar setters.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetcreated_by(MEASURED_PARTS owner, string value)
		{
			if(owner.OpenAccessEnhancedFlags != 0)
			{
				Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
				if (stateManager != null)
				{
					stateManager.SetStringField(owner, 3+OpenAccessEnhancedInheritedFieldCount, owner.created_by, value);
					return;
				}
			}
			owner.created_by = value;
		}
		#endregion
		#region Field Key: CYCLE_COMPLETE
		/// <summary>
		/// A char value type uses the generic GetField&lt;char&gt; for slot 4.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static char OpenAccessEnhancedGetcycle_complete(MEASURED_PARTS owner)
		{
			if(owner.OpenAccessEnhancedFlags > 0)
			{
				Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
				if (stateManager != null)
				{
					int fieldIndex = 4+OpenAccessEnhancedInheritedFieldCount;
					if (!stateManager.IsLoaded(owner, fieldIndex))
						return stateManager.GetField<char>(owner, fieldIndex, owner.cycle_complete);
				}
			}
			return owner.cycle_complete;
		}

		/// <summary>
		/// Value-type writes use SetField&lt;char&gt;, passing the old and new char.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetcycle_complete(MEASURED_PARTS owner, char value)
		{
			if(owner.OpenAccessEnhancedFlags != 0)
			{
				Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
				if (stateManager != null)
				{
					stateManager.SetField<char>(owner, 4+OpenAccessEnhancedInheritedFieldCount, owner.cycle_complete, value);
					return;
				}
			}
			owner.cycle_complete = value;
		}
		#endregion
		#region Field Key: DATE_CREATED
		/// <summary>
		/// Nullable columns use the Nullable variants of the state manager calls, typed on the
		/// underlying DateTime; slot 5.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static System.DateTime? OpenAccessEnhancedGetdate_created(MEASURED_PARTS owner)
		{
			if(owner.OpenAccessEnhancedFlags > 0)
			{
				Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
				if (stateManager != null)
				{
					int fieldIndex = 5+OpenAccessEnhancedInheritedFieldCount;
					if (!stateManager.IsLoaded(owner, fieldIndex))
						return stateManager.GetNullableField<DateTime>(owner, fieldIndex, owner.date_created);
				}
			}
			return owner.date_created;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetdate_created(MEASURED_PARTS owner, System.DateTime? value)
		{
			if(owner.OpenAccessEnhancedFlags != 0)
			{
				Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
				if (stateManager != null)
				{
					stateManager.SetNullableField<DateTime>(owner, 5+OpenAccessEnhancedInheritedFieldCount, owner.date_created, value);
					return;
				}
			}
			owner.date_created = value;
		}
		#endregion
		#region Field Key: DATE_MODIFIED
		/// <summary>
		/// Same nullable pattern for slot 6.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static System.DateTime? OpenAccessEnhancedGetdate_modified(MEASURED_PARTS owner)
		{
			if(owner.OpenAccessEnhancedFlags > 0)
			{
				Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
				if (stateManager != null)
				{
					int fieldIndex = 6+OpenAccessEnhancedInheritedFieldCount;
					if (!stateManager.IsLoaded(owner, fieldIndex))
						return stateManager.GetNullableField<DateTime>(owner, fieldIndex, owner.date_modified);
				}
			}
			return owner.date_modified;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetdate_modified(MEASURED_PARTS owner, System.DateTime? value)
		{
			if(owner.OpenAccessEnhancedFlags != 0)
			{
				Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
				if (stateManager != null)
				{
					stateManager.SetNullableField<DateTime>(owner, 6+OpenAccessEnhancedInheritedFieldCount, owner.date_modified, value);
					return;
				}
			}
			owner.date_modified = value;
		}
		#endregion
		#region Field Key: DATE_TIME
		/// <summary>
		/// DATE_TIME is not nullable, so unlike slots 5 and 6 it uses GetField&lt;DateTime&gt;. A
		/// detached new part reports DateTime.MinValue until it is set.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static System.DateTime OpenAccessEnhancedGetdate_time(MEASURED_PARTS owner)
		{
			if(owner.OpenAccessEnhancedFlags > 0)
			{
				Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
				if (stateManager != null)
				{
					int fieldIndex = 7+OpenAccessEnhancedInheritedFieldCount;
					if (!stateManager.IsLoaded(owner, fieldIndex))
						return stateManager.GetField<DateTime>(owner, fieldIndex, owner.date_time);
				}
			}
			return owner.date_time;
		}

		/// <summary>
		/// Slot 7 write, using SetField&lt;DateTime&gt;.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetdate_time(MEASURED_PARTS owner, System.DateTime value)
		{
			if(owner.OpenAccessEnhancedFlags != 0)
			{
				Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
				if (stateManager != null)
				{
					stateManager.SetField<DateTime>(owner, 7+OpenAccessEnhancedInheritedFieldCount, owner.date_time, value);
					return;
				}
			}
			owner.date_time = value;
		}
		#endregion
		#region Field Key: ID
		/// <summary>
		/// The key getter never looks at the state manager or the flags; it always returns the
		/// private field. When an instance is built for an existing identity,
		/// OpenAccessEnhancedCopyKeyFieldsFromObjectId fills that field.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static long OpenAccessEnhancedGetid(MEASURED_PARTS owner)
		{
			return owner.id;
		}

		/// <summary>
		/// Unlike the other scalar setters, this one has no flags check. Any attached state manager
		/// receives the write for slot 8, and only a detached object assigns the field here.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetid(MEASURED_PARTS owner, long value)
		{
			Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
			if (stateManager != null)
				stateManager.SetField<long>(owner, 8+OpenAccessEnhancedInheritedFieldCount, owner.id, value);
			else
				owner.id = value;
		}
		#endregion
		#region Field Key: LOCATION
		/// <summary>
		/// String slot 9, same routing as the other string getters.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static string OpenAccessEnhancedGetlocation(MEASURED_PARTS owner)
		{
			if(owner.OpenAccessEnhancedFlags > 0)
			{
				Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
				if (stateManager != null)
				{
					int fieldIndex = 9+OpenAccessEnhancedInheritedFieldCount;
					if (!stateManager.IsLoaded(owner, fieldIndex))
						return stateManager.GetStringField(owner, fieldIndex, owner.location);
				}
			}
			return owner.location;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetlocation(MEASURED_PARTS owner, string value)
		{
			if(owner.OpenAccessEnhancedFlags != 0)
			{
				Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
				if (stateManager != null)
				{
					stateManager.SetStringField(owner, 9+OpenAccessEnhancedInheritedFieldCount, owner.location, value);
					return;
				}
			}
			owner.location = value;
		}
		#endregion
		#region Field Key: MASTER_THEO_PARTS_ID
		/// <summary>
		/// Nullable long slot 10; GetNullableField&lt;long&gt; is used as for the other id columns.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static long? OpenAccessEnhancedGetmaster_theo_parts_id(MEASURED_PARTS owner)
		{
			if(owner.OpenAccessEnhancedFlags > 0)
			{
				Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
				if (stateManager != null)
				{
					int fieldIndex = 10+OpenAccessEnhancedInheritedFieldCount;
					if (!stateManager.IsLoaded(owner, fieldIndex))
						return stateManager.GetNullableField<long>(owner, fieldIndex, owner.master_theo_parts_id);
				}
			}
			return owner.master_theo_parts_id;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetmaster_theo_parts_id(MEASURED_PARTS owner, long? value)
		{
			if(owner.OpenAccessEnhancedFlags != 0)
			{
				Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
				if (stateManager != null)
				{
					stateManager.SetNullableField<long>(owner, 10+OpenAccessEnhancedInheritedFieldCount, owner.master_theo_parts_id, value);
					return;
				}
			}
			owner.master_theo_parts_id = value;
		}
		#endregion
		#region Field Key: MEASURED_BINARIES
		/// <summary>
		/// Slot 11. Because the field starts as an empty list, a detached part returns that list.
		/// An attached, unloaded one returns whatever GetObjectField supplies for the slot.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static System.Collections.Generic.IList<MEASURED_BINARIES> OpenAccessEnhancedGetmeasured_binaries(MEASURED_PARTS owner)
		{
			Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
			if (stateManager != null)
			{
				int fieldIndex = 11+OpenAccessEnhancedInheritedFieldCount;
				if (!stateManager.IsLoaded(owner, fieldIndex))
					return (System.Collections.Generic.IList<MEASURED_BINARIES>)stateManager.GetObjectField(owner, fieldIndex, owner.measured_binaries);
			}
			return owner.measured_binaries;
		}

		/// <summary>
		/// Replacing the list goes through the state manager when attached, so the initial empty
		/// list is only a detached default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetmeasured_binaries(MEASURED_PARTS owner, System.Collections.Generic.IList<MEASURED_BINARIES> value)
		{
			Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
			if (stateManager != null)
				stateManager.SetObjectField(owner, 11+OpenAccessEnhancedInheritedFieldCount, owner.measured_binaries, value);
			else
				owner.measured_binaries = value;
		}
		#endregion
		#region Field Key: MEASURED_DIMENSIONS
		/// <summary>
		/// Slot 12, list of measured dimensions, same reference-slot pattern as slot 2.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static System.Collections.Generic.IList<MEASURED_DIMENSIONS> OpenAccessEnhancedGetmeasured_dimensions(MEASURED_PARTS owner)
		{
			Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
			if (stateManager != null)
			{
				int fieldIndex = 12+OpenAccessEnhancedInheritedFieldCount;
				if (!stateManager.IsLoaded(owner, fieldIndex))
					return (System.Collections.Generic.IList<MEASURED_DIMENSIONS>)stateManager.GetObjectField(owner, fieldIndex, owner.measured_dimensions);
			}
			return owner.measured_dimensions;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetmeasured_dimensions(MEASURED_PARTS owner, System.Collections.Generic.IList<MEASURED_DIMENSIONS> value)
		{
			Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
			if (stateManager != null)
				stateManager.SetObjectField(owner, 12+OpenAccessEnhancedInheritedFieldCount, owner.measured_dimensions, value);
			else
				owner.measured_dimensions = value;
		}
		#endregion
		#region Field Key: MEASURED_FEATURE_DIMENSIONS
		/// <summary>
		/// Slot 13; the state manager is consulted regardless of flags, as for every list slot.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static System.Collections.Generic.IList<MEASURED_FEATURE_DIMENSIONS> OpenAccessEnhancedGetmeasured_feature_dimensions(MEASURED_PARTS owner)
		{
			Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
			if (stateManager != null)
			{
				int fieldIndex = 13+OpenAccessEnhancedInheritedFieldCount;
				if (!stateManager.IsLoaded(owner, fieldIndex))
					return (System.Collections.Generic.IList<MEASURED_FEATURE_DIMENSIONS>)stateManager.GetObjectField(owner, fieldIndex, owner.measured_feature_dimensions);
			}
			return owner.measured_feature_dimensions;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetmeasured_feature_dimensions(MEASURED_PARTS owner, System.Collections.Generic.IList<MEASURED_FEATURE_DIMENSIONS> value)
		{
			Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
			if (stateManager != null)
				stateManager.SetObjectField(owner, 13+OpenAccessEnhancedInheritedFieldCount, owner.measured_feature_dimensions, value);
			else
				owner.measured_feature_dimensions = value;
		}
		#endregion
		#region Field Key: MEASURED_FEATURES
		/// <summary>
		/// Slot 14, list of measured features.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static System.Collections.Generic.IList<MEASURED_FEATURES> OpenAccessEnhancedGetmeasured_features(MEASURED_PARTS owner)
		{
			Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
			if (stateManager != null)
			{
				int fieldIndex = 14+OpenAccessEnhancedInheritedFieldCount;
				if (!stateManager.IsLoaded(owner, fieldIndex))
					return (System.Collections.Generic.IList<MEASURED_FEATURES>)stateManager.GetObjectField(owner, fieldIndex, owner.measured_features);
			}
			return owner.measured_features;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetmeasured_features(MEASURED_PARTS owner, System.Collections.Generic.IList<MEASURED_FEATURES> value)
		{
			Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
			if (stateManager != null)
				stateManager.SetObjectField(owner, 14+OpenAccessEnhancedInheritedFieldCount, owner.measured_features, value);
			else
				owner.measured_features = value;
		}
		#endregion
		#region Field Key: MEASURED_PART_ATTRIBUTES
		/// <summary>
		/// Slot 15, list of part attributes.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static System.Collections.Generic.IList<MEASURED_PART_ATTRIBUTES> OpenAccessEnhancedGetmeasured_part_attributes(MEASURED_PARTS owner)
		{
			Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
			if (stateManager != null)
			{
				int fieldIndex = 15+OpenAccessEnhancedInheritedFieldCount;
				if (!stateManager.IsLoaded(owner, fieldIndex))
					return (System.Collections.Generic.IList<MEASURED_PART_ATTRIBUTES>)stateManager.GetObjectField(owner, fieldIndex, owner.measured_part_attributes);
			}
			return owner.measured_part_attributes;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetmeasured_part_attributes(MEASURED_PARTS owner, System.Collections.Generic.IList<MEASURED_PART_ATTRIBUTES> value)
		{
			Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
			if (stateManager != null)
				stateManager.SetObjectField(owner, 15+OpenAccessEnhancedInheritedFieldCount, owner.measured_part_attributes, value);
			else
				owner.measured_part_attributes = value;
		}
		#endregion
		#region Field Key: MODIFIED_BY
		/// <summary>
		/// String slot 16.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static string OpenAccessEnhancedGetmodified_by(MEASURED_PARTS owner)
		{
			if(owner.OpenAccessEnhancedFlags > 0)
			{
				Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
				if (stateManager != null)
				{
					int fieldIndex = 16+OpenAccessEnhancedInheritedFieldCount;
					if (!stateManager.IsLoaded(owner, fieldIndex))
						return stateManager.GetStringField(owner, fieldIndex, owner.modified_by);
				}
			}
			return owner.modified_by;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetmodified_by(MEASURED_PARTS owner, string value)
		{
			if(owner.OpenAccessEnhancedFlags != 0)
			{
				Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
				if (stateManager != null)
				{
					stateManager.SetStringField(owner, 16+OpenAccessEnhancedInheritedFieldCount, owner.modified_by, value);
					return;
				}
			}
			owner.modified_by = value;
		}
		#endregion
		#region Field Key: NAME
		/// <summary>
		/// String slot 17; backs the NAME property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static string OpenAccessEnhancedGetname(MEASURED_PARTS owner)
		{
			if(owner.OpenAccessEnhancedFlags > 0)
			{
				Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
				if (stateManager != null)
				{
					int fieldIndex = 17+OpenAccessEnhancedInheritedFieldCount;
					if (!stateManager.IsLoaded(owner, fieldIndex))
						return stateManager.GetStringField(owner, fieldIndex, owner.name);
				}
			}
			return owner.name;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetname(MEASURED_PARTS owner, string value)
		{
			if(owner.OpenAccessEnhancedFlags != 0)
			{
				Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
				if (stateManager != null)
				{
					stateManager.SetStringField(owner, 17+OpenAccessEnhancedInheritedFieldCount, owner.name, value);
					return;
				}
			}
			owner.name = value;
		}
		#endregion
		#region Field Key: SERIAL_NUMBER
		/// <summary>
		/// String slot 18.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static string OpenAccessEnhancedGetserial_number(MEASURED_PARTS owner)
		{
			if(owner.OpenAccessEnhancedFlags > 0)
			{
				Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
				if (stateManager != null)
				{
					int fieldIndex = 18+OpenAccessEnhancedInheritedFieldCount;
					if (!stateManager.IsLoaded(owner, fieldIndex))
						return stateManager.GetStringField(owner, fieldIndex, owner.serial_number);
				}
			}
			return owner.serial_number;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetserial_number(MEASURED_PARTS owner, string value)
		{
			if(owner.OpenAccessEnhancedFlags != 0)
			{
				Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
				if (stateManager != null)
				{
					stateManager.SetStringField(owner, 18+OpenAccessEnhancedInheritedFieldCount, owner.serial_number, value);
					return;
				}
			}
			owner.serial_number = value;
		}
		#endregion
		#region Field Key: SOURCE_ID
		/// <summary>
		/// Nullable long slot 19; backs SOURCE_ID, which is separate from the SOURCES reference in
		/// slot 20.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static long? OpenAccessEnhancedGetsource_id(MEASURED_PARTS owner)
		{
			if(owner.OpenAccessEnhancedFlags > 0)
			{
				Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
				if (stateManager != null)
				{
					int fieldIndex = 19+OpenAccessEnhancedInheritedFieldCount;
					if (!stateManager.IsLoaded(owner, fieldIndex))
						return stateManager.GetNullableField<long>(owner, fieldIndex, owner.source_id);
				}
			}
			return owner.source_id;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetsource_id(MEASURED_PARTS owner, long? value)
		{
			if(owner.OpenAccessEnhancedFlags != 0)
			{
				Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
				if (stateManager != null)
				{
					stateManager.SetNullableField<long>(owner, 19+OpenAccessEnhancedInheritedFieldCount, owner.source_id, value);
					return;
				}
			}
			owner.source_id = value;
		}
		#endregion
		#region Field Key: SOURCES
		/// <summary>
		/// Reference slot 20 holds the related source object. Like slot 0, it is read through
		/// GetObjectField when attached and unloaded.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static SOURCES OpenAccessEnhancedGetsources(MEASURED_PARTS owner)
		{
			Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
			if (stateManager != null)
			{
				int fieldIndex = 20+OpenAccessEnhancedInheritedFieldCount;
				if (!stateManager.IsLoaded(owner, fieldIndex))
					return (SOURCES)stateManager.GetObjectField(owner, fieldIndex, owner.sources);
			}
			return owner.sources;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetsources(MEASURED_PARTS owner, SOURCES value)
		{
			Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
			if (stateManager != null)
				stateManager.SetObjectField(owner, 20+OpenAccessEnhancedInheritedFieldCount, owner.sources, value);
			else
				owner.sources = value;
		}
		#endregion
		#region Field Key: STATIC_STATISTICS
		/// <summary>
		/// Slot 21, list of static statistics.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static System.Collections.Generic.IList<STATIC_STATISTICS> OpenAccessEnhancedGetstatic_statistics(MEASURED_PARTS owner)
		{
			Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
			if (stateManager != null)
			{
				int fieldIndex = 21+OpenAccessEnhancedInheritedFieldCount;
				if (!stateManager.IsLoaded(owner, fieldIndex))
					return (System.Collections.Generic.IList<STATIC_STATISTICS>)stateManager.GetObjectField(owner, fieldIndex, owner.static_statistics);
			}
			return owner.static_statistics;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetstatic_statistics(MEASURED_PARTS owner, System.Collections.Generic.IList<STATIC_STATISTICS> value)
		{
			Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
			if (stateManager != null)
				stateManager.SetObjectField(owner, 21+OpenAccessEnhancedInheritedFieldCount, owner.static_statistics, value);
			else
				owner.static_statistics = value;
		}
		#endregion
		#region Field Key: STATUS
		/// <summary>
		/// String slot 22; with offset 0 the fieldIndex passed here is 22.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static string OpenAccessEnhancedGetstatus(MEASURED_PARTS owner)
		{
			if(owner.OpenAccessEnhancedFlags > 0)
			{
				Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
				if (stateManager != null)
				{
					int fieldIndex = 22+OpenAccessEnhancedInheritedFieldCount;
					if (!stateManager.IsLoaded(owner, fieldIndex))
						return stateManager.GetStringField(owner, fieldIndex, owner.status);
				}
			}
			return owner.status;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetstatus(MEASURED_PARTS owner, string value)
		{
			if(owner.OpenAccessEnhancedFlags != 0)
			{
				Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
				if (stateManager != null)
				{
					stateManager.SetStringField(owner, 22+OpenAccessEnhancedInheritedFieldCount, owner.status, value);
					return;
				}
			}
			owner.status = value;
		}
		#endregion
		#region Field Key: THEORETICAL_PARTS_ID
		/// <summary>
		/// Nullable long slot 23.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static long? OpenAccessEnhancedGettheoretical_parts_id(MEASURED_PARTS owner)
		{
			if(owner.OpenAccessEnhancedFlags > 0)
			{
				Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
				if (stateManager != null)
				{
					int fieldIndex = 23+OpenAccessEnhancedInheritedFieldCount;
					if (!stateManager.IsLoaded(owner, fieldIndex))
						return stateManager.GetNullableField<long>(owner, fieldIndex, owner.theoretical_parts_id);
				}
			}
			return owner.theoretical_parts_id;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSettheoretical_parts_id(MEASURED_PARTS owner, long? value)
		{
			if(owner.OpenAccessEnhancedFlags != 0)
			{
				Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
				if (stateManager != null)
				{
					stateManager.SetNullableField<long>(owner, 23+OpenAccessEnhancedInheritedFieldCount, owner.theoretical_parts_id, value);
					return;
				}
			}
			owner.theoretical_parts_id = value;
		}
		#endregion
		#region Field Key: TRANSFORMATIONS
		/// <summary>
		/// Slot 24 is the last slot. It corresponds to case 24 in both switches and to
		/// registryFields[24], so a new field would take slot 25 everywhere at once.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static System.Collections.Generic.IList<TRANSFORMATIONS> OpenAccessEnhancedGettransformations(MEASURED_PARTS owner)
		{
			Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
			if (stateManager != null)
			{
				int fieldIndex = 24+OpenAccessEnhancedInheritedFieldCount;
				if (!stateManager.IsLoaded(owner, fieldIndex))
					return (System.Collections.Generic.IList<TRANSFORMATIONS>)stateManager.GetObjectField(owner, fieldIndex, owner.transformations);
			}
			return owner.transformations;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSettransformations(MEASURED_PARTS owner, System.Collections.Generic.IList<TRANSFORMATIONS> value)
		{
			Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
			if (stateManager != null)
				stateManager.SetObjectField(owner, 24+OpenAccessEnhancedInheritedFieldCount, owner.transformations, value);
			else
				owner.transformations = value;
		}
		#endregion

		#endregion

		#region Managed Fields

		/// <summary>
		/// When a state manager is already attached, the field takes whatever that manager's
		/// ReplacingStateManager returns for the proposed replacement. Only a detached object
		/// adopts the argument directly. Passing null to a detached object leaves it detached.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OpenAccessEnhancedReplaceStateManager(Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager)
		{
			if (this.OpenAccessEnhancedStateManager != null)
				this.OpenAccessEnhancedStateManager = this.OpenAccessEnhancedStateManager.ReplacingStateManager(this, stateManager);
			else
				this.OpenAccessEnhancedStateManager = stateManager;
		}

		/// <summary>
		/// Lets the state manager push a value into one slot. The private field is assigned
		/// directly rather than through its static setter, so the write is not routed back to the
		/// state manager.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OpenAccessEnhancedReplaceField(int fieldNumber)
		{
		// The switch subtracts the inherited offset before matching a case. Every case
		// dereferences OpenAccessEnhancedStateManager, so these calls require an attached state
		// manager; on a detached object a valid slot throws NullReferenceException.
		switch (fieldNumber - OpenAccessEnhancedInheritedFieldCount)
			{
			// Case labels follow the slot numbers used by the accessors and the registry array.
			// Reference and list slots cast the object returned by ReplacingObjectField to the
			// field's type.
			case 0:
				alignments = (ALIGNMENTS)this.OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber);
				break;

			case 1:
				alignments_id = this.OpenAccessEnhancedStateManager.ReplacingNullableField<long>(this, fieldNumber);
				break;

			case 2:
				comments = (System.Collections.Generic.IList<COMMENTS>)this.OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber);
				break;

			case 3:
				created_by = this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
				break;

			case 4:
				cycle_complete = this.OpenAccessEnhancedStateManager.ReplacingField<char>(this, fieldNumber);
				break;

			case 5:
				date_created = this.OpenAccessEnhancedStateManager.ReplacingNullableField<DateTime>(this, fieldNumber);
				break;

			case 6:
				date_modified = this.OpenAccessEnhancedStateManager.ReplacingNullableField<DateTime>(this, fieldNumber);
				break;

			case 7:
				date_time = this.OpenAccessEnhancedStateManager.ReplacingField<DateTime>(this, fieldNumber);
				break;

			case 8:
				// Slot 8 restores the key field, the same field that
				// OpenAccessEnhancedCopyKeyFieldsFromObjectId writes.
				id = this.OpenAccessEnhancedStateManager.ReplacingField<long>(this, fieldNumber);
				break;

			case 9:
				location = this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
				break;

			case 10:
				master_theo_parts_id = this.OpenAccessEnhancedStateManager.ReplacingNullableField<long>(this, fieldNumber);
				break;

			case 11:
				measured_binaries = (System.Collections.Generic.IList<MEASURED_BINARIES>)this.OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber);
				break;

			case 12:
				measured_dimensions = (System.Collections.Generic.IList<MEASURED_DIMENSIONS>)this.OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber);
				break;

			case 13:
				measured_feature_dimensions = (System.Collections.Generic.IList<MEASURED_FEATURE_DIMENSIONS>)this.OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber);
				break;

			case 14:
				measured_features = (System.Collections.Generic.IList<MEASURED_FEATURES>)this.OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber);
				break;

			case 15:
				measured_part_attributes = (System.Collections.Generic.IList<MEASURED_PART_ATTRIBUTES>)this.OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber);
				break;

			case 16:
				modified_by = this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
				break;

			case 17:
				name = this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
				break;

			case 18:
				serial_number = this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
				break;

			case 19:
				source_id = this.OpenAccessEnhancedStateManager.ReplacingNullableField<long>(this, fieldNumber);
				break;

			case 20:
				sources = (SOURCES)this.OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber);
				break;

			case 21:
				static_statistics = (System.Collections.Generic.IList<STATIC_STATISTICS>)this.OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber);
				break;

			case 22:
				status = this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
				break;

			case 23:
				theoretical_parts_id = this.OpenAccessEnhancedStateManager.ReplacingNullableField<long>(this, fieldNumber);
				break;

			case 24:
				transformations = (System.Collections.Generic.IList<TRANSFORMATIONS>)this.OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber);
				break;

			// Any slot outside 0 to 24 lands here, for example fieldNumber 25 or -1 with offset 0,
			// and throws MemberAccessException.
			default:
				throw new MemberAccessException("Internal error: struct slot access (replaceField_invalidSlotNumber, slot=-1)");
			}
		}

		/// <summary>
		/// Reverse of ReplaceField: hands the current value of one private field to the state
		/// manager. The field is read directly, so the getter's state-manager path is not taken for
		/// it.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OpenAccessEnhancedProvideField(int fieldNumber)
		{
		switch (fieldNumber - OpenAccessEnhancedInheritedFieldCount)
			{
			// Same slot-to-field mapping as in ReplaceField; the two switches must list identical
			// numbers for identical fields.
			case 0:
				this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, alignments);
				break;

			case 1:
				this.OpenAccessEnhancedStateManager.ProvidedNullableField<long>(this, fieldNumber, alignments_id);
				break;

			case 2:
				this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, comments);
				break;

			case 3:
				this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, created_by);
				break;

			case 4:
				this.OpenAccessEnhancedStateManager.ProvidedField<char>(this, fieldNumber, cycle_complete);
				break;

			case 5:
				this.OpenAccessEnhancedStateManager.ProvidedNullableField<DateTime>(this, fieldNumber, date_created);
				break;

			case 6:
				this.OpenAccessEnhancedStateManager.ProvidedNullableField<DateTime>(this, fieldNumber, date_modified);
				break;

			case 7:
				this.OpenAccessEnhancedStateManager.ProvidedField<DateTime>(this, fieldNumber, date_time);
				break;

			case 8:
				// The key field is provided like any other value-type slot.
				this.OpenAccessEnhancedStateManager.ProvidedField<long>(this, fieldNumber, id);
				break;

			case 9:
				this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, location);
				break;

			case 10:
				this.OpenAccessEnhancedStateManager.ProvidedNullableField<long>(this, fieldNumber, master_theo_parts_id);
				break;

			case 11:
				this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, measured_binaries);
				break;

			case 12:
				this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, measured_dimensions);
				break;

			case 13:
				this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, measured_feature_dimensions);
				break;

			case 14:
				this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, measured_features);
				break;

			case 15:
				this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, measured_part_attributes);
				break;

			case 16:
				this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, modified_by);
				break;

			case 17:
				this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, name);
				break;

			case 18:
				this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, serial_number);
				break;

			case 19:
				this.OpenAccessEnhancedStateManager.ProvidedNullableField<long>(this, fieldNumber, source_id);
				break;

			case 20:
				this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, sources);
				break;

			case 21:
				this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, static_statistics);
				break;

			case 22:
				this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, status);
				break;

			case 23:
				this.OpenAccessEnhancedStateManager.ProvidedNullableField<long>(this, fieldNumber, theoretical_parts_id);
				break;

			case 24:
				this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, transformations);
				break;

			// Unknown slots throw here exactly as in ReplaceField.
			default:
				throw new MemberAccessException("Internal error: struct slot access (provideField_invalidSlotNumber, slot=-1)");
			}
		}

		/// <summary>
		/// Calls the state manager's PreSerialize for this object ahead of serialization; does
		/// nothing when detached.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OpenAccessEnhancedPreSerialize()
		{
			if (this.OpenAccessEnhancedStateManager == null)
				return;
			if ((object)this as Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable == null)
				return;
			this.OpenAccessEnhancedStateManager.PreSerialize(this);
		}

		/// <summary>
		/// Copies the state manager's current flag value into OpenAccessEnhancedFlags, which
		/// decides whether scalar accessors route through the state manager. Without a state
		/// manager the flags keep their current value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OpenAccessEnhancedReplaceFlags()
		{
			if (this.OpenAccessEnhancedStateManager == null)
				return;
			if ((object)this as Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable == null)
				return;
			OpenAccessEnhancedFlags = this.OpenAccessEnhancedStateManager.ReplacingFlags(this);
		}

		/// <summary>
		/// Applies ReplaceField to each number in array order. An empty array does nothing, and an
		/// invalid number throws after the earlier slots have already been replaced.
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
		/// Provides each listed slot in array order; the same partial-progress behaviour on an
		/// invalid number applies.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OpenAccessEnhancedProvideFields(int[] fieldNumbers)
		{
			for (int i = 0; i < fieldNumbers.Length; i++)
			{
				OpenAccessEnhancedProvideField(fieldNumbers[i]);
			}
		}

		#endregion

		#region ClassMetaData

		/// <summary>
		/// The type initializer runs once before the type is first used and registers its 25 slots
		/// with PersistentClassesRegistry, so the registry knows the field layout before any
		/// instance is created through it.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Code generated invokes ctor with info about managed fields.")]
		static MEASURED_PARTS()
		{
			OpenAccessEnhancedSlotCount = 25;
			// The array index is the slot number. Each entry reflects a private instance field by
			// its exact name, so renaming a backing field without updating the string here makes
			// GetField return null for that entry.
			Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo[] registryFields = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo[25];
			// Entry layout: only the id entry (index 8) sets the first flag, the scalar columns
			// set the second, and reference and list entries such as this one set neither. The
			// third flag is false throughout, and the trailing string is the property name.
			registryFields[0]=new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(
				typeof(MEASURED_PARTS).GetField("alignments", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance),
				false,
				false,
				false,
				"ALIGNMENTS");
			registryFields[1]=new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(
				typeof(MEASURED_PARTS).GetField("alignments_id", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance),
				false,
				true,
				false,
				"ALIGNMENTS_ID");
			registryFields[2]=new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(
				typeof(MEASURED_PARTS).GetField("comments", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance),
				false,
				false,
				false,
				"COMMENTS");
			registryFields[3]=new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(
				typeof(MEASURED_PARTS).GetField("created_by", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance),
				false,
				true,
				false,
				"CREATED_BY");
			registryFields[4]=new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(
				typeof(MEASURED_PARTS).GetField("cycle_complete", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance),
				false,
				true,
				false,
				"CYCLE_COMPLETE");
			registryFields[5]=new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(
				typeof(MEASURED_PARTS).GetField("date_created", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance),
				false,
				true,
				false,
				"DATE_CREATED");
			registryFields[6]=new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(
				typeof(MEASURED_PARTS).GetField("date_modified", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance),
				false,
				true,
				false,
				"DATE_MODIFIED");
			registryFields[7]=new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(
				typeof(MEASURED_PARTS).GetField("date_time", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance),
				false,
				true,
				false,
				"DATE_TIME");
			// Slot 8 ties the private id field to the key slot used by OpenAccessEnhancedSetid and
			// by case 8 of both switches.
			registryFields[8]=new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(
				typeof(MEASURED_PARTS).GetField("id", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance),
				true,
				false,
				false,
				"ID");
			registryFields[9]=new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(
				typeof(MEASURED_PARTS).GetField("location", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance),
				false,
				true,
				false,
				"LOCATION");
			registryFields[10]=new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(
				typeof(MEASURED_PARTS).GetField("master_theo_parts_id", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance),
				false,
				true,
				false,
				"MASTER_THEO_PARTS_ID");
			registryFields[11]=new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(
				typeof(MEASURED_PARTS).GetField("measured_binaries", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance),
				false,
				false,
				false,
				"MEASURED_BINARIES");
			registryFields[12]=new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(
				typeof(MEASURED_PARTS).GetField("measured_dimensions", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance),
				false,
				false,
				false,
				"MEASURED_DIMENSIONS");
			registryFields[13]=new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(
				typeof(MEASURED_PARTS).GetField("measured_feature_dimensions", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance),
				false,
				false,
				false,
				"MEASURED_FEATURE_DIMENSIONS");
			registryFields[14]=new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(
				typeof(MEASURED_PARTS).GetField("measured_features", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance),
				false,
				false,
				false,
				"MEASURED_FEATURES");
			registryFields[15]=new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(
				typeof(MEASURED_PARTS).GetField("measured_part_attributes", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance),
				false,
				false,
				false,
				"MEASURED_PART_ATTRIBUTES");
			registryFields[16]=new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(
				typeof(MEASURED_PARTS).GetField("modified_by", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance),
				false,
				true,
				false,
				"MODIFIED_BY");
			registryFields[17]=new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(
				typeof(MEASURED_PARTS).GetField("name", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance),
				false,
				true,
				false,
				"NAME");
			registryFields[18]=new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(
				typeof(MEASURED_PARTS).GetField("serial_number", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance),
				false,
				true,
				false,
				"SERIAL_NUMBER");
			registryFields[19]=new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(
				typeof(MEASURED_PARTS).GetField("source_id", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance),
				false,
				true,
				false,
				"SOURCE_ID");
			registryFields[20]=new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(
				typeof(MEASURED_PARTS).GetField("sources", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance),
				false,
				false,
				false,
				"SOURCES");
			registryFields[21]=new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(
				typeof(MEASURED_PARTS).GetField("static_statistics", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance),
				false,
				false,
				false,
				"STATIC_STATISTICS");
			registryFields[22]=new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(
				typeof(MEASURED_PARTS).GetField("status", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance),
				false,
				true,
				false,
				"STATUS");
			registryFields[23]=new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(
				typeof(MEASURED_PARTS).GetField("theoretical_parts_id", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance),
				false,
				true,
				false,
				"THEORETICAL_PARTS_ID");
			registryFields[24]=new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(
				typeof(MEASURED_PARTS).GetField("transformations", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance),
				false,
				false,
				false,
				"TRANSFORMATIONS");
			// No persistent base type, consistent with an inherited field count of 0.
			Type inheritedType = null;
			// The identity is a single long value, matching the long id field copied in and out by
			// the key-field methods below.
			Type identityType = typeof(Telerik.OpenAccess.RT.OID.LongIdentity);
			// Registers the type, its identity type, the slot array, the absent base type and the
			// factory method the registry can use to create new MEASURED_PARTS objects.
			Telerik.OpenAccess.RT.PersistentClassesRegistry.RegisterType(typeof(MEASURED_PARTS), identityType, registryFields, inheritedType, OpenAccessEnhancedCreateInstance);

		}
		
		/// <summary>
		/// Returns 25 own slots plus the inherited offset, which gives 25 here. It must match the
		/// registry array size and the 0 to 24 switch range.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static int OpenAccessEnhancedGetManagedFieldCount()
		{
			return 25 + OpenAccessEnhancedInheritedFieldCount;
		}

		/// <summary>
		/// The instance is detached: no state manager, flags 0, and measured_binaries an empty
		/// list.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedCreateInstance()
		{
			return new MEASURED_PARTS();
		}

		/// <summary>
		/// Always throws; for this single-field identity, an identity object is built by
		/// OpenAccessEnhancedNewObjectIdInstance instead of having key fields copied into it.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OpenAccessEnhancedCopyKeyFieldsToObjectId(IObjectId id)
		{
			throw new MemberAccessException("Called CopyKeyFieldsToOjectId with Single Field Id.");
		}

		/// <summary>
		/// The cast accepts only LongIdentity, so any other IObjectId throws InvalidCastException.
		/// A null id passes the cast and then fails on getKey. The key goes straight into the
		/// field, bypassing the setter and thus the state manager.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OpenAccessEnhancedCopyKeyFieldsFromObjectId(IObjectId id)
		{
			Telerik.OpenAccess.RT.OID.LongIdentity singleFieldId = (Telerik.OpenAccess.RT.OID.LongIdentity)id;
			this.id = singleFieldId.getKey();
		}

		/// <summary>
		/// Builds a LongIdentity for this type from the id field's current value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual IObjectId OpenAccessEnhancedNewObjectIdInstance()
		{
			return new Telerik.OpenAccess.RT.OID.LongIdentity(typeof(MeasuredPartsDomain.MEASURED_PARTS), id);
		}

		/// <summary>
		/// Builds the identity from its string form; which strings are accepted is decided by the
		/// LongIdentity constructor.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual IObjectId OpenAccessEnhancedNewObjectIdInstance(string idString)
		{
			return new Telerik.OpenAccess.RT.OID.LongIdentity(typeof(MeasuredPartsDomain.MEASURED_PARTS), idString);
		}

		/// <summary>
		/// Order matters. The state manager is attached first because
		/// OpenAccessEnhancedReplaceFlags returns without doing anything on a detached object.
		/// Swapping the first two calls would leave the flags at 0, and the scalar getters would
		/// then skip the state manager. The key is copied from the identity last.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedNewInstance(Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager, IObjectId id)
		{
			MEASURED_PARTS pc = new MEASURED_PARTS();
			pc.OpenAccessEnhancedReplaceStateManager(stateManager);
			pc.OpenAccessEnhancedReplaceFlags();
			pc.OpenAccessEnhancedCopyKeyFieldsFromObjectId(id);
			return pc;
		}

		/// <summary>
		/// Same steps without a key copy, so id keeps the default value it had after construction.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedNewInstance(Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager)
		{
			MEASURED_PARTS pc = new MEASURED_PARTS();
			pc.OpenAccessEnhancedReplaceStateManager(stateManager);
			pc.OpenAccessEnhancedReplaceFlags();
			return pc;
		}

		#endregion

		#endregion
	}

	#pragma warning restore 1591
}
