/*
 * Maps one statistics row onto the Telerik OpenAccess persistence runtime: a status, two nullable
 * percentages, a parent part link with its key, and creation and modification stamps. Each public
 * property forwards to a static get or set helper. That helper either touches the private field
 * directly or goes through the attached StateManager, which can load an unloaded slot or record a
 * change. The runtime drives the object through the other members: the static constructor
 * registers the field map, new instances get a manager and flags attached, and values are copied
 * in and out by slot number. Slot numbers 0 to 9 follow the alphabetical order of the private
 * field names and must agree across the field map, the helpers and both switch statements.
 */
#pragma warning disable 1591

namespace MeasuredPartsDomain
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using Telerik.OpenAccess;
	using Telerik.OpenAccess.Exceptions;
	using Telerik.OpenAccess.Metadata;
	using Telerik.OpenAccess.Query;
	using Telerik.OpenAccess.SPI;
	using Telerik.OpenAccess.SPI.dataobjects;
	using System.ComponentModel;
	using System.Runtime.Serialization;

	/// <summary>
	/// Only the four properties marked DataMember (ID, STATUS, FEATURE_PERCENTAGE and
	/// DIMENSION_PERCENTAGE) take part in data contract serialization. Their values are read
	/// through the getters, so an unloaded slot can be fetched from the manager first.
	/// </summary>
	[DataContract(Name = "STATIC_STATISTICS")]
	public class STATIC_STATISTICS : PersistenceCapable
	{
		/// <summary>
		/// Key value, slot 5. Its getter always returns this field as it is, and
		/// OpenAccessEnhancedCopyKeyFieldsFromObjectId fills it when an instance is built for a
		/// known id.
		/// </summary>
		private long id;
		private string status;
		private decimal? feature_percentage;
		private decimal? dimension_percentage;
		/// <summary>
		/// Foreign key to the parent part, slot 7, kept beside the object reference in slot 6. Each
		/// slot has its own helpers, and nothing in this class copies one into the other.
		/// </summary>
		private long measured_parts_id;
		private DateTime? date_created;
		private string created_by;
		private DateTime? date_modified;
		private string modified_by;
		/// <summary>
		/// Parent object reference, slot 6. Unlike the scalar slots, its helpers go to the manager
		/// whenever one is attached, without checking OpenAccessEnhancedFlags first.
		/// </summary>
		private MEASURED_PARTS measured_parts;

		#region OpenAccessEnhanced

		/// <summary>
		/// The total inherited OpenAccess field count. This field is a constant.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static readonly int OpenAccessEnhancedInheritedFieldCount;

		/// <summary>
		/// The OpenAccess state manager.
		/// </summary>
		[NonSerialized]
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected StateManager OpenAccessEnhancedStateManager;

		/// <summary>
		/// Cache for the managed persistent fields in this class.
		/// </summary>
		[NonSerialized]
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected short OpenAccessEnhancedFlags;

		/// <summary>
		/// The total OpenAccess<sup>&reg;</sup> class field count. This field is a constant.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static readonly int OpenAccessEnhancedSlotCount;
		#endregion OpenAccessEnhanced

		#region Mapped Properties
		/// <summary>
		/// Every mapped property has the same shape: the getter and setter hand off to a static
		/// helper named after the private field, so loading and change tracking for that field live
		/// in one place.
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
		public virtual decimal? FEATURE_PERCENTAGE
		{
			get
			{
				return OpenAccessEnhancedGetfeature_percentage(this);
			}

			set
			{
				OpenAccessEnhancedSetfeature_percentage(this, value);
			}
		}

		[DataMember]
		public virtual decimal? DIMENSION_PERCENTAGE
		{
			get
			{
				return OpenAccessEnhancedGetdimension_percentage(this);
			}

			set
			{
				OpenAccessEnhancedSetdimension_percentage(this, value);
			}
		}

		/// <summary>
		/// Not a DataMember, so this property and the ones below it are left out of data contract
		/// output even though the runtime persists them.
		/// </summary>
		public virtual long MEASURED_PARTS_ID
		{
			get
			{
				return OpenAccessEnhancedGetmeasured_parts_id(this);
			}

			set
			{
				OpenAccessEnhancedSetmeasured_parts_id(this, value);
			}
		}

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

		/// <summary>
		/// Setting this records a change for slot 6 only; MEASURED_PARTS_ID is a separate slot with
		/// its own setter.
		/// </summary>
		public virtual MEASURED_PARTS MEASURED_PARTS
		{
			get
			{
				return OpenAccessEnhancedGetmeasured_parts(this);
			}

			set
			{
				OpenAccessEnhancedSetmeasured_parts(this, value);
			}
		}
		#endregion Mapped Properties

		/// <summary>
		/// OpenAccessEnhancedCreateInstance and both OpenAccessEnhancedNewInstance overloads call
		/// this constructor before any manager is attached. It must therefore stay parameterless,
		/// and anything it set through the properties would take the local path.
		/// </summary>
		public STATIC_STATISTICS()
		{
		}

		#region OpenAccessEnhanced
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool OpenAccessEnhancedIsPersistent()
		{
			// A transient object has no manager yet, so this and the other state queries answer
			// false, and the object-returning queries answer null, instead of throwing.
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

			// fieldName is passed on unchanged; this class does not check it against its own field
			// names.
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

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void OpenAccessEnhancedMakeDirty(string fieldName)
		{
			// Without a manager there is nothing to notify, so marking a field dirty on a
			// transient object silently does nothing.
			if (OpenAccessEnhancedStateManager == null)
			{
				return;
			}

			OpenAccessEnhancedStateManager.MakeDirty(this, fieldName);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public IPersistenceManager OpenAccessEnhancedGetPersistenceManager()
		{
			if (OpenAccessEnhancedStateManager == null)
			{
				return null;
			}

			return OpenAccessEnhancedStateManager.GetPersistenceManager(this);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public Telerik.OpenAccess.IObjectId OpenAccessEnhancedGetObjectId()
		{
			if (OpenAccessEnhancedStateManager == null)
			{
				return null;
			}

			return OpenAccessEnhancedStateManager.GetObjectId(this);
		}

		/// <summary>
		/// Shared getter pattern for the scalar fields. With positive flags and an attached
		/// manager, an unloaded slot is read through the manager, which is handed the current field
		/// value; otherwise the private field is returned.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static System.String OpenAccessEnhancedGetcreated_by(STATIC_STATISTICS owner)
		{
			// Only a positive flags value enables the manager path; at 0 or below the local field
			// is returned even when a manager is attached. Example: with flags at -1 and a manager
			// present, this returns the local value, while the setter, which tests for non-zero,
			// still goes through the manager.
			if (owner.OpenAccessEnhancedFlags > 0)
			{
				StateManager manager = owner.OpenAccessEnhancedStateManager;
				if (manager != null)
				{
					// OpenAccessEnhancedInheritedFieldCount is never assigned in this class, so it
					// keeps its default of 0 and this slot is simply 0. Every helper, both
					// switches and OpenAccessEnhancedGetManagedFieldCount add the same offset.
					int slot = 0 + OpenAccessEnhancedInheritedFieldCount;
					// A slot the manager reports as loaded skips the manager call, and the private
					// field is returned below.
					if (!manager.IsLoaded(owner, slot))
					{
						return (System.String)manager.GetStringField(owner, slot, owner.created_by);
					}
				}
			}

			return owner.created_by;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetcreated_by(STATIC_STATISTICS owner, System.String value)
		{
			// Shared setter pattern: any non-zero flags with an attached manager hands the old and
			// new values to the manager and returns without writing created_by here. The field
			// then changes only through the manager, for instance by
			// OpenAccessEnhancedReplaceField.
			if (owner.OpenAccessEnhancedFlags != 0)
			{
				StateManager manager = owner.OpenAccessEnhancedStateManager;
				if (manager != null)
				{
					manager.SetStringField(owner, 0 + OpenAccessEnhancedInheritedFieldCount, owner.created_by, value);
					return;
				}
			}

			// Reached for a transient object or when flags are 0, so values set before attachment
			// are stored directly and no manager records them.
			owner.created_by = value;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static System.Nullable<System.DateTime> OpenAccessEnhancedGetdate_created(STATIC_STATISTICS owner)
		{
			if (owner.OpenAccessEnhancedFlags > 0)
			{
				StateManager manager = owner.OpenAccessEnhancedStateManager;
				if (manager != null)
				{
					int slot = 1 + OpenAccessEnhancedInheritedFieldCount;
					if (!manager.IsLoaded(owner, slot))
					{
						return manager.GetNullableField<System.DateTime>(owner, slot, owner.date_created);
					}
				}
			}

			return owner.date_created;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetdate_created(STATIC_STATISTICS owner, System.Nullable<System.DateTime> value)
		{
			if (owner.OpenAccessEnhancedFlags != 0)
			{
				StateManager manager = owner.OpenAccessEnhancedStateManager;
				if (manager != null)
				{
					manager.SetNullableField(owner, 1 + OpenAccessEnhancedInheritedFieldCount, owner.date_created, value);
					return;
				}
			}

			owner.date_created = value;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static System.Nullable<System.DateTime> OpenAccessEnhancedGetdate_modified(STATIC_STATISTICS owner)
		{
			if (owner.OpenAccessEnhancedFlags > 0)
			{
				StateManager manager = owner.OpenAccessEnhancedStateManager;
				if (manager != null)
				{
					int slot = 2 + OpenAccessEnhancedInheritedFieldCount;
					if (!manager.IsLoaded(owner, slot))
					{
						return manager.GetNullableField<System.DateTime>(owner, slot, owner.date_modified);
					}
				}
			}

			return owner.date_modified;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetdate_modified(STATIC_STATISTICS owner, System.Nullable<System.DateTime> value)
		{
			if (owner.OpenAccessEnhancedFlags != 0)
			{
				StateManager manager = owner.OpenAccessEnhancedStateManager;
				if (manager != null)
				{
					manager.SetNullableField(owner, 2 + OpenAccessEnhancedInheritedFieldCount, owner.date_modified, value);
					return;
				}
			}

			owner.date_modified = value;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static System.Nullable<System.Decimal> OpenAccessEnhancedGetdimension_percentage(STATIC_STATISTICS owner)
		{
			if (owner.OpenAccessEnhancedFlags > 0)
			{
				StateManager manager = owner.OpenAccessEnhancedStateManager;
				if (manager != null)
				{
					// Slot 3 must match the dimension_percentage index in the static constructor's
					// field map and case 3 in both switch statements.
					int slot = 3 + OpenAccessEnhancedInheritedFieldCount;
					if (!manager.IsLoaded(owner, slot))
					{
						return manager.GetNullableField<System.Decimal>(owner, slot, owner.dimension_percentage);
					}
				}
			}

			return owner.dimension_percentage;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetdimension_percentage(STATIC_STATISTICS owner, System.Nullable<System.Decimal> value)
		{
			if (owner.OpenAccessEnhancedFlags != 0)
			{
				StateManager manager = owner.OpenAccessEnhancedStateManager;
				if (manager != null)
				{
					manager.SetNullableField(owner, 3 + OpenAccessEnhancedInheritedFieldCount, owner.dimension_percentage, value);
					return;
				}
			}

			owner.dimension_percentage = value;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static System.Nullable<System.Decimal> OpenAccessEnhancedGetfeature_percentage(STATIC_STATISTICS owner)
		{
			if (owner.OpenAccessEnhancedFlags > 0)
			{
				StateManager manager = owner.OpenAccessEnhancedStateManager;
				if (manager != null)
				{
					int slot = 4 + OpenAccessEnhancedInheritedFieldCount;
					if (!manager.IsLoaded(owner, slot))
					{
						return manager.GetNullableField<System.Decimal>(owner, slot, owner.feature_percentage);
					}
				}
			}

			return owner.feature_percentage;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetfeature_percentage(STATIC_STATISTICS owner, System.Nullable<System.Decimal> value)
		{
			if (owner.OpenAccessEnhancedFlags != 0)
			{
				StateManager manager = owner.OpenAccessEnhancedStateManager;
				if (manager != null)
				{
					manager.SetNullableField(owner, 4 + OpenAccessEnhancedInheritedFieldCount, owner.feature_percentage, value);
					return;
				}
			}

			owner.feature_percentage = value;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static System.Int64 OpenAccessEnhancedGetid(STATIC_STATISTICS owner)
		{
			// The key is never loaded through the manager on read; it is whatever was last written
			// here or copied from an object id.
			return owner.id;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetid(STATIC_STATISTICS owner, System.Int64 value)
		{
			// Unlike the other scalar setters, this one ignores OpenAccessEnhancedFlags and uses
			// the manager whenever one is attached, as slot 5.
			StateManager manager = owner.OpenAccessEnhancedStateManager;
			if (manager != null)
			{
				manager.SetField(owner, 5 + OpenAccessEnhancedInheritedFieldCount, owner.id, value);
				return;
			}

			owner.id = value;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static MeasuredPartsDomain.MEASURED_PARTS OpenAccessEnhancedGetmeasured_parts(STATIC_STATISTICS owner)
		{
			StateManager manager = owner.OpenAccessEnhancedStateManager;
			if (manager != null)
			{
				// With a manager attached, an unloaded reference is resolved through
				// GetObjectField whatever the flags, and the result is cast to MEASURED_PARTS.
				int slot = 6 + OpenAccessEnhancedInheritedFieldCount;
				if (!manager.IsLoaded(owner, slot))
				{
					return (MeasuredPartsDomain.MEASURED_PARTS)manager.GetObjectField(owner, slot, owner.measured_parts);
				}
			}

			return owner.measured_parts;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetmeasured_parts(STATIC_STATISTICS owner, MeasuredPartsDomain.MEASURED_PARTS value)
		{
			StateManager manager = owner.OpenAccessEnhancedStateManager;
			if (manager != null)
			{
				manager.SetObjectField(owner, 6 + OpenAccessEnhancedInheritedFieldCount, owner.measured_parts, value);
				return;
			}

			owner.measured_parts = value;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static System.Int64 OpenAccessEnhancedGetmeasured_parts_id(STATIC_STATISTICS owner)
		{
			if (owner.OpenAccessEnhancedFlags > 0)
			{
				StateManager manager = owner.OpenAccessEnhancedStateManager;
				if (manager != null)
				{
					// Slot 7 holds the key value of the parent; the reference to the same parent
					// sits in slot 6.
					int slot = 7 + OpenAccessEnhancedInheritedFieldCount;
					if (!manager.IsLoaded(owner, slot))
					{
						return (System.Int64)manager.GetField(owner, slot, owner.measured_parts_id);
					}
				}
			}

			return owner.measured_parts_id;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetmeasured_parts_id(STATIC_STATISTICS owner, System.Int64 value)
		{
			if (owner.OpenAccessEnhancedFlags != 0)
			{
				StateManager manager = owner.OpenAccessEnhancedStateManager;
				if (manager != null)
				{
					manager.SetField(owner, 7 + OpenAccessEnhancedInheritedFieldCount, owner.measured_parts_id, value);
					return;
				}
			}

			owner.measured_parts_id = value;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static System.String OpenAccessEnhancedGetmodified_by(STATIC_STATISTICS owner)
		{
			if (owner.OpenAccessEnhancedFlags > 0)
			{
				StateManager manager = owner.OpenAccessEnhancedStateManager;
				if (manager != null)
				{
					int slot = 8 + OpenAccessEnhancedInheritedFieldCount;
					if (!manager.IsLoaded(owner, slot))
					{
						return (System.String)manager.GetStringField(owner, slot, owner.modified_by);
					}
				}
			}

			return owner.modified_by;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetmodified_by(STATIC_STATISTICS owner, System.String value)
		{
			if (owner.OpenAccessEnhancedFlags != 0)
			{
				StateManager manager = owner.OpenAccessEnhancedStateManager;
				if (manager != null)
				{
					manager.SetStringField(owner, 8 + OpenAccessEnhancedInheritedFieldCount, owner.modified_by, value);
					return;
				}
			}

			owner.modified_by = value;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static System.String OpenAccessEnhancedGetstatus(STATIC_STATISTICS owner)
		{
			if (owner.OpenAccessEnhancedFlags > 0)
			{
				StateManager manager = owner.OpenAccessEnhancedStateManager;
				if (manager != null)
				{
					// Status is slot 9, the last index, because slots follow the alphabetical
					// order of the private field names, not the order in which the fields are
					// declared.
					int slot = 9 + OpenAccessEnhancedInheritedFieldCount;
					if (!manager.IsLoaded(owner, slot))
					{
						return (System.String)manager.GetStringField(owner, slot, owner.status);
					}
				}
			}

			return owner.status;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetstatus(STATIC_STATISTICS owner, System.String value)
		{
			if (owner.OpenAccessEnhancedFlags != 0)
			{
				StateManager manager = owner.OpenAccessEnhancedStateManager;
				if (manager != null)
				{
					manager.SetStringField(owner, 9 + OpenAccessEnhancedInheritedFieldCount, owner.status, value);
					return;
				}
			}

			owner.status = value;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OpenAccessEnhancedReplaceStateManager(StateManager stateManager)
		{
			// When a manager is already attached, the current one decides what to install through
			// ReplacingStateManager, and whatever it returns is stored; only a detached object
			// takes the argument directly.
			if (OpenAccessEnhancedStateManager != null)
			{
				OpenAccessEnhancedStateManager = OpenAccessEnhancedStateManager.ReplacingStateManager(this, stateManager);
			}
			else
			{
				OpenAccessEnhancedStateManager = stateManager;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OpenAccessEnhancedReplaceField(
			int fieldNumber)
		{
			// Subtracting the inherited count turns the runtime's absolute field number into this
			// class's local slot. With the count at 0, field number 4 lands on case 4 and replaces
			// feature_percentage.
			switch (fieldNumber - OpenAccessEnhancedInheritedFieldCount)
			{
				case 0:
					// Values are written straight to the private fields, not through the setters,
					// so no setter logic runs while the manager fills them in.
					this.created_by = (System.String)OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
					break;
				case 1:
					this.date_created = OpenAccessEnhancedStateManager.ReplacingNullableField<System.DateTime>(this, fieldNumber);
					break;
				case 2:
					this.date_modified = OpenAccessEnhancedStateManager.ReplacingNullableField<System.DateTime>(this, fieldNumber);
					break;
				case 3:
					this.dimension_percentage = OpenAccessEnhancedStateManager.ReplacingNullableField<System.Decimal>(this, fieldNumber);
					break;
				case 4:
					this.feature_percentage = OpenAccessEnhancedStateManager.ReplacingNullableField<System.Decimal>(this, fieldNumber);
					break;
				case 5:
					this.id = OpenAccessEnhancedStateManager.ReplacingField<System.Int64>(this, fieldNumber);
					break;
				case 6:
					this.measured_parts = (MeasuredPartsDomain.MEASURED_PARTS)OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber);
					break;
				case 7:
					this.measured_parts_id = OpenAccessEnhancedStateManager.ReplacingField<System.Int64>(this, fieldNumber);
					break;
				case 8:
					this.modified_by = (System.String)OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
					break;
				case 9:
					this.status = (System.String)OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
					break;
				// A number outside 0 to 9 after the offset reaches no case and throws
				// MemberAccessException.
				default:
					throw new System.MemberAccessException("Internal error: struct slot access (replaceField_invalidSlotNumber, slot=-1)");
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OpenAccessEnhancedProvideField(
			int fieldNumber)
		{
			// Mirror of OpenAccessEnhancedReplaceField: each case hands the current private value
			// for that slot to the manager, reading the field directly so the getter's load path
			// is not entered.
			switch (fieldNumber - OpenAccessEnhancedInheritedFieldCount)
			{
				case 0:
					OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this.created_by);
					break;
				case 1:
					OpenAccessEnhancedStateManager.ProvidedNullableField<System.DateTime>(this, fieldNumber, this.date_created);
					break;
				case 2:
					OpenAccessEnhancedStateManager.ProvidedNullableField<System.DateTime>(this, fieldNumber, this.date_modified);
					break;
				case 3:
					OpenAccessEnhancedStateManager.ProvidedNullableField<System.Decimal>(this, fieldNumber, this.dimension_percentage);
					break;
				case 4:
					OpenAccessEnhancedStateManager.ProvidedNullableField<System.Decimal>(this, fieldNumber, this.feature_percentage);
					break;
				case 5:
					OpenAccessEnhancedStateManager.ProvidedField<System.Int64>(this, fieldNumber, this.id);
					break;
				case 6:
					OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, this.measured_parts);
					break;
				case 7:
					OpenAccessEnhancedStateManager.ProvidedField<System.Int64>(this, fieldNumber, this.measured_parts_id);
					break;
				case 8:
					OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this.modified_by);
					break;
				case 9:
					OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this.status);
					break;
				default:
					throw new System.MemberAccessException("Internal error: struct slot access (provideField_invalidSlotNumber, slot=-1)");
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OpenAccessEnhancedPreSerialize()
		{
			// A transient object skips the manager's preparation before serialization.
			if (OpenAccessEnhancedStateManager == null)
			{
				return;
			}
			
			OpenAccessEnhancedStateManager.PreSerialize(this);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OpenAccessEnhancedReplaceFlags()
		{
			if (OpenAccessEnhancedStateManager == null)
			{
				return;
			}

			// In the shown code, flags are assigned only here. Until this runs they stay 0, and
			// every flag-checking helper uses the private fields even with a manager attached.
			this.OpenAccessEnhancedFlags = OpenAccessEnhancedStateManager.ReplacingFlags(this);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OpenAccessEnhancedReplaceFields(
			int[] fieldNumbers)
		{
			// Fields are replaced in array order, and the loop stops at the first invalid number
			// with the earlier ones already written. A null array throws, and an empty one does
			// nothing.
			for (int i = 0; i < fieldNumbers.Length; ++i)
			{
				OpenAccessEnhancedReplaceField(fieldNumbers[i]);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OpenAccessEnhancedProvideFields(
			int[] fieldNumbers)
		{
			// Same order and failure behaviour as OpenAccessEnhancedReplaceFields, but values flow
			// from the object to the manager.
			for (int i = 0; i < fieldNumbers.Length; ++i)
			{
				OpenAccessEnhancedProvideField(fieldNumbers[i]);
			}
		}

		/// <summary>
		/// Passed to the registry in the static constructor so the runtime can create blank
		/// instances of this type, with no manager and flags at 0.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static PersistenceCapable OpenAccessEnhancedCreateInstance()
		{
			return new STATIC_STATISTICS();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		static STATIC_STATISTICS()
		{
			// Ten slots, matching the field map length, switch cases 0 to 9 and
			// OpenAccessEnhancedGetManagedFieldCount.
			OpenAccessEnhancedSlotCount = 10;

			// The index in this array is the slot number. Each entry finds its private field by
			// name through reflection, so renaming a field without updating its string here makes
			// GetField return null for that entry.
			Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo[] fieldMap = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo[10];

			// The three flags after the FieldInfo follow a fixed pattern: false, true, false for
			// every field except id, which alone has true, false, false, and measured_parts, which
			// alone has false, false, false.
			fieldMap[0] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(STATIC_STATISTICS).GetField("created_by", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), false, true, false, "CREATED_BY");

			fieldMap[1] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(STATIC_STATISTICS).GetField("date_created", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), false, true, false, "DATE_CREATED");

			fieldMap[2] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(STATIC_STATISTICS).GetField("date_modified", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), false, true, false, "DATE_MODIFIED");

			fieldMap[3] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(STATIC_STATISTICS).GetField("dimension_percentage", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), false, true, false, "DIMENSION_PERCENTAGE");

			fieldMap[4] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(STATIC_STATISTICS).GetField("feature_percentage", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), false, true, false, "FEATURE_PERCENTAGE");

			fieldMap[5] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(STATIC_STATISTICS).GetField("id", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), true, false, false, "ID");

			fieldMap[6] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(STATIC_STATISTICS).GetField("measured_parts", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), false, false, false, "MEASURED_PARTS");

			fieldMap[7] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(STATIC_STATISTICS).GetField("measured_parts_id", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), false, true, false, "MEASURED_PARTS_ID");

			fieldMap[8] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(STATIC_STATISTICS).GetField("modified_by", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), false, true, false, "MODIFIED_BY");

			fieldMap[9] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(STATIC_STATISTICS).GetField("status", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), false, true, false, "STATUS");

			// No base persistent type is passed, consistent with
			// OpenAccessEnhancedInheritedFieldCount staying at 0.
			System.Type inheritedType = null;
			// Identity is a single long key wrapped in LongIdentity, which is why the key-copying
			// and object id methods below cast to or build that type from id.
			System.Type idType = typeof(Telerik.OpenAccess.RT.OID.LongIdentity);
			Telerik.OpenAccess.RT.PersistentClassesRegistry.RegisterType(typeof(STATIC_STATISTICS), idType, fieldMap, inheritedType, OpenAccessEnhancedCreateInstance);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static int OpenAccessEnhancedGetManagedFieldCount()
		{
			// Evaluates to 10 here, since the inherited count is 0.
			return 10 + OpenAccessEnhancedInheritedFieldCount;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OpenAccessEnhancedCopyKeyFieldsToObjectId(Telerik.OpenAccess.IObjectId id)
		{
			// With a single-field identity, copying keys into an existing object id is not
			// supported, and this always throws MemberAccessException.
			throw new System.MemberAccessException("Called CopyKeyFieldsToOjectId with Single Field Id.");
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OpenAccessEnhancedCopyKeyFieldsFromObjectId(Telerik.OpenAccess.IObjectId id)
		{
			// The cast requires a LongIdentity, so any other IObjectId throws
			// InvalidCastException; a null id passes the cast and then throws
			// NullReferenceException at getKey.
			Telerik.OpenAccess.RT.OID.LongIdentity oid = (Telerik.OpenAccess.RT.OID.LongIdentity)id;
			// Written straight to the field, bypassing OpenAccessEnhancedSetid, so no manager sees
			// this as a change of key.
			this.id = (System.Int64)oid.getKey();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual Telerik.OpenAccess.IObjectId OpenAccessEnhancedNewObjectIdInstance()
		{
			// Built from the current key; for an object whose key was never set, that key is 0.
			return new Telerik.OpenAccess.RT.OID.LongIdentity(typeof(STATIC_STATISTICS), this.id);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual Telerik.OpenAccess.IObjectId OpenAccessEnhancedNewObjectIdInstance(System.String idString)
		{
			// Turning the string into a key is left to LongIdentity; this class only supplies its
			// own type.
			return new Telerik.OpenAccess.RT.OID.LongIdentity(typeof(STATIC_STATISTICS), idString);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual PersistenceCapable OpenAccessEnhancedNewInstance(StateManager stateManager, Telerik.OpenAccess.IObjectId id)
		{
			MeasuredPartsDomain.STATIC_STATISTICS instance = new STATIC_STATISTICS();
			// Order matters here. The manager must be attached before
			// OpenAccessEnhancedReplaceFlags, which returns early without one. The key is copied
			// last, straight into the field rather than through the setter.
			instance.OpenAccessEnhancedReplaceStateManager(stateManager);
			instance.OpenAccessEnhancedReplaceFlags();
			instance.OpenAccessEnhancedCopyKeyFieldsFromObjectId(id);
			return instance;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual PersistenceCapable OpenAccessEnhancedNewInstance(StateManager stateManager)
		{
			MeasuredPartsDomain.STATIC_STATISTICS instance = new STATIC_STATISTICS();
			instance.OpenAccessEnhancedReplaceStateManager(stateManager);
			instance.OpenAccessEnhancedReplaceFlags();
			return instance;
		}

		#endregion OpenAccessEnhanced
	}
}
#pragma warning restore 1591
