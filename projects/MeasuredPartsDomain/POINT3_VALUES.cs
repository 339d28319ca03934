/*
 * Defines a persisted record of three decimal coordinates (X, Y, Z) with audit stamps and a list
 * of CHARACTERISTICS, keyed by a single long ID and managed by Telerik OpenAccess. Each public
 * property delegates to a static accessor pair. While no StateManager is attached, these read and
 * write the private field directly. Once one is attached, they route through it for lazy loading
 * and change tracking. Nine managed slots, 0 to 8 in alphabetical field order, tie the accessors,
 * the ReplaceField/ProvideField switches and the registration in the static constructor together,
 * so these must stay in step. New instances must get their state manager before their flags, and
 * only then their key.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MeasuredPartsDomain
{         
    /// <summary>
    /// Serialized under the data contract name POINT3_VALUE, not the class name; only members
    /// marked DataMember (ID, X, Y, Z) travel, so audit fields and CHARACTERISTICS are dropped on
    /// the wire.
    /// </summary>
    [DataContract(Name="POINT3_VALUE")]
    public class POINT3_VALUES: Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable
    {
                
        /// <summary>
        /// Backing field for slot 4 and the sole key field; it is read and written by
        /// reflection-registered name "id", so renaming it breaks the static constructor's GetField
        /// lookup.
        /// </summary>
        private long id;
        
        /// <summary>
        /// The getter returns the raw field without consulting the state manager, while the setter
        /// still reports the change so the key update is tracked.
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

        /// <summary>
        /// Backing field for slot 6; private so all outside access goes through the accessor pair
        /// that tracks loading and changes.
        /// </summary>
        private decimal x;
        
        /// <summary>
        /// Like Y and Z, reads may trigger a fetch from the state manager when the slot is not yet
        /// loaded.
        /// </summary>
        [DataMember]
        public virtual decimal X
        {
            get
            {
                return OpenAccessEnhancedGetx(this);
            }
            set
            {
                OpenAccessEnhancedSetx(this, value);
            }
        }

        /// <summary>
        /// Backing field for slot 7.
        /// </summary>
        private decimal y;
        
        [DataMember]
        public virtual decimal Y
        {
            get
            {
                return OpenAccessEnhancedGety(this);
            }
            set
            {
                OpenAccessEnhancedSety(this, value);
            }
        }

        /// <summary>
        /// Backing field for slot 8.
        /// </summary>
        private decimal z;
        
        [DataMember]
        public virtual decimal Z
        {
            get
            {
                return OpenAccessEnhancedGetz(this);
            }
            set
            {
                OpenAccessEnhancedSetz(this, value);
            }
        }

        /// <summary>
        /// Backing field for slot 2; null means no creation stamp has been set or loaded.
        /// </summary>
        private Nullable<DateTime> date_created;
        
        /// <summary>
        /// Not a DataMember, so it is lost when the object is sent through the data contract
        /// serializer.
        /// </summary>
        public virtual Nullable<DateTime> DATE_CREATED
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

        /// <summary>
        /// Backing field for slot 1.
        /// </summary>
        private string created_by;
        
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

        /// <summary>
        /// Backing field for slot 3.
        /// </summary>
        private Nullable<DateTime> date_modified;
        
        public virtual Nullable<DateTime> DATE_MODIFIED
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

        /// <summary>
        /// Backing field for slot 5.
        /// </summary>
        private string modified_by;
        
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
        /// Backing field for slot 0, the related CHARACTERISTICS collection, which the state
        /// manager may fill on first read.
        /// </summary>
        private System.Collections.Generic.IList<CHARACTERISTICS> characteristics;
        
        /// <summary>
        /// Not a DataMember; replacing the whole list is reported to the state manager as an
        /// object-field change.
        /// </summary>
        public virtual System.Collections.Generic.IList<CHARACTERISTICS> CHARACTERISTICS
        {
            get
            {
                return OpenAccessEnhancedGetcharacteristics(this);
            }
            set
            {
                OpenAccessEnhancedSetcharacteristics(this, value);
            }
        }

        /// <summary>
        /// Offset added to every local slot number to form the field number the state manager sees.
        /// It is static readonly and assigned nowhere, so it stays 0 and field numbers equal slot
        /// numbers.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private static readonly int OpenAccessEnhancedInheritedFieldCount;

        /// <summary>
        /// Null while the object is transient; every helper below checks for null and falls back to
        /// plain field access or a false/null answer. NonSerialized keeps it out of binary
        /// serialization.
        /// </summary>
        [System.NonSerialized]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected Telerik.OpenAccess.SPI.dataobjects.StateManager OpenAccessEnhancedStateManager;

        /// <summary>
        /// Set only by OpenAccessEnhancedReplaceFlags. Scalar getters consult the state manager
        /// only when this is greater than zero, and scalar setters only when it is non-zero; at 0
        /// both use the field directly.
        /// </summary>
        [System.NonSerialized]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected short OpenAccessEnhancedFlags;

        /// <summary>
        /// Set to 9 in the static constructor, matching the nine registered slots.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private static readonly int OpenAccessEnhancedSlotCount;
        
        /// <summary>
        /// Parameterless constructor used by OpenAccessEnhancedCreateInstance and both
        /// OpenAccessEnhancedNewInstance overloads; it leaves the state manager null.
        /// </summary>
        public POINT3_VALUES()
        {
        }
        
        /// <summary>
        /// Like the other state queries below, returns false for a transient object with no state
        /// manager and otherwise defers to it.
        /// </summary>
        public bool OpenAccessEnhancedIsPersistent()
        {
            if (this.OpenAccessEnhancedStateManager == null)
                return false;
            return this.OpenAccessEnhancedStateManager.IsPersistent(this);
        }
        
        public bool OpenAccessEnhancedIsTransactional()
        {
            if (this.OpenAccessEnhancedStateManager == null)
                return false;
            return this.OpenAccessEnhancedStateManager.IsTransactional(this);
        }
        
        public bool OpenAccessEnhancedIsNew()
        {
            if (this.OpenAccessEnhancedStateManager == null)
                return false;
            return this.OpenAccessEnhancedStateManager.IsNew(this);
        }
        
        /// <summary>
        /// fieldName is passed through unchanged to the state manager, which decides how to match
        /// it.
        /// </summary>
        public bool OpenAccessEnhancedIsDirty(string fieldName)
        {
            if (this.OpenAccessEnhancedStateManager == null)
                return false;
            return this.OpenAccessEnhancedStateManager.IsDirty(this, fieldName);
        }
        
        public bool OpenAccessEnhancedIsDeleted()
        {
            if (this.OpenAccessEnhancedStateManager == null)
                return false;
            return this.OpenAccessEnhancedStateManager.IsDeleted(this);
        }
        
        /// <summary>
        /// A silent no-op on a transient object, so marking a field dirty before attachment has no
        /// later effect.
        /// </summary>
        public void OpenAccessEnhancedMakeDirty(string fieldName)
        {
            if (this.OpenAccessEnhancedStateManager == null)
                return;
            this.OpenAccessEnhancedStateManager.MakeDirty(this, fieldName);
        }
        
        /// <summary>
        /// Returns null when transient, so callers must handle a null persistence manager.
        /// </summary>
        public Telerik.OpenAccess.SPI.IPersistenceManager OpenAccessEnhancedGetPersistenceManager()
        {
            if (this.OpenAccessEnhancedStateManager == null)
                return null;
            return this.OpenAccessEnhancedStateManager.GetPersistenceManager(this);
        }
        
        /// <summary>
        /// Returns null when transient; otherwise the identity the state manager holds, which may
        /// differ from one rebuilt from the current id field.
        /// </summary>
        public Telerik.OpenAccess.IObjectId OpenAccessEnhancedGetObjectId()
        {
            if (this.OpenAccessEnhancedStateManager == null)
                return null;
            return this.OpenAccessEnhancedStateManager.GetObjectId(this);
        }
        
        /// <summary>
        /// Unlike the scalar getters, this does not check OpenAccessEnhancedFlags, only whether a
        /// state manager is attached. When slot 0 is not loaded, it asks the manager for the value,
        /// passing the current field as a fallback, and casts the result. Otherwise it returns the
        /// field as is.
        /// </summary>
        public static System.Collections.Generic.IList<CHARACTERISTICS> OpenAccessEnhancedGetcharacteristics(POINT3_VALUES owner)
        {
            Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
            if (sm != null)
            {
                int field = 0 + OpenAccessEnhancedInheritedFieldCount;
                if (!sm.IsLoaded(owner, field))
                {
      				return ((System.Collections.Generic.IList<CHARACTERISTICS>)(sm.GetObjectField(owner, field, owner.characteristics)));
                }
            }
            return owner.characteristics;
        }
        
        /// <summary>
        /// With a manager attached, the old and new lists are handed over so it can record the
        /// change, and the manager decides when the field is written. Without one, the field is
        /// overwritten directly.
        /// </summary>
        public static void OpenAccessEnhancedSetcharacteristics(POINT3_VALUES owner, System.Collections.Generic.IList<CHARACTERISTICS> value)
        {  
            Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
            if (sm != null)
            {
                sm.SetObjectField(owner, 0 + OpenAccessEnhancedInheritedFieldCount, owner.characteristics, value);
            }
            else
            {
                owner.characteristics = value;
            }
        }
        
        /// <summary>
        /// Shared scalar getter shape: with flags above 0 and a manager attached, an unloaded slot
        /// (here 1) is fetched from the manager with the field as fallback. Flags of 0 or below
        /// skip the manager entirely and return the field.
        /// </summary>
        public static string OpenAccessEnhancedGetcreated_by(POINT3_VALUES owner)
        {
            if (owner.OpenAccessEnhancedFlags > 0)
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if (sm != null)
                {
                    int field = 1 + OpenAccessEnhancedInheritedFieldCount;
                    if (!sm.IsLoaded(owner, field))
                    {
      				// The manager's result is returned directly; the field itself is filled
      				// through OpenAccessEnhancedReplaceField, not here.
      				return sm.GetStringField(owner, field, owner.created_by);
                    }
                }
            }
            return owner.created_by;
        }
        
        /// <summary>
        /// Shared scalar setter shape: any non-zero flags, negative included, routes the write
        /// through the manager with old and new values. Zero flags, or no manager, writes the field
        /// directly.
        /// </summary>
        public static void OpenAccessEnhancedSetcreated_by(POINT3_VALUES owner, string value)
        {  
            if (owner.OpenAccessEnhancedFlags != 0)
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if (sm != null)
                {
                    sm.SetStringField(owner, 1 + OpenAccessEnhancedInheritedFieldCount, owner.created_by, value);
                }
                else
                {
                    owner.created_by = value;
                }
            }
            else
            {
                owner.created_by = value;
            }
        }
        
        /// <summary>
        /// Slot 2 getter; returns null when neither the field nor the manager supplies a creation
        /// stamp.
        /// </summary>
        public static Nullable<DateTime> OpenAccessEnhancedGetdate_created(POINT3_VALUES owner)
        {
            if (owner.OpenAccessEnhancedFlags > 0)
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if (sm != null)
                {
                    int field = 2 + OpenAccessEnhancedInheritedFieldCount;
                    if (!sm.IsLoaded(owner, field))
                    {
      				return sm.GetNullableField<DateTime>(owner, field, owner.date_created);
                    }
                }
            }
            return owner.date_created;
        }
        
        /// <summary>
        /// Slot 2 setter following the same flags-then-manager routing as the other scalar setters.
        /// </summary>
        public static void OpenAccessEnhancedSetdate_created(POINT3_VALUES owner, Nullable<DateTime> value)
        {  
            if (owner.OpenAccessEnhancedFlags != 0)
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if (sm != null)
                {
                    sm.SetNullableField<DateTime>(owner, 2 + OpenAccessEnhancedInheritedFieldCount, owner.date_created, value);
                }
                else
                {
                    owner.date_created = value;
                }
            }
            else
            {
                owner.date_created = value;
            }
        }
        
        /// <summary>
        /// Slot 3 getter with the same lazy-load rule.
        /// </summary>
        public static Nullable<DateTime> OpenAccessEnhancedGetdate_modified(POINT3_VALUES owner)
        {
            if (owner.OpenAccessEnhancedFlags > 0)
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if (sm != null)
                {
                    int field = 3 + OpenAccessEnhancedInheritedFieldCount;
                    if (!sm.IsLoaded(owner, field))
                    {
      				return sm.GetNullableField<DateTime>(owner, field, owner.date_modified);
                    }
                }
            }
            return owner.date_modified;
        }
        
        /// <summary>
        /// Slot 3 setter; old and new stamps both go to the manager so it can compare them.
        /// </summary>
        public static void OpenAccessEnhancedSetdate_modified(POINT3_VALUES owner, Nullable<DateTime> value)
        {  
            if (owner.OpenAccessEnhancedFlags != 0)
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if (sm != null)
                {
                    sm.SetNullableField<DateTime>(owner, 3 + OpenAccessEnhancedInheritedFieldCount, owner.date_modified, value);
                }
                else
                {
                    owner.date_modified = value;
                }
            }
            else
            {
                owner.date_modified = value;
            }
        }
        
        /// <summary>
        /// Reads the key directly with no load check, so the id is taken as always present in the
        /// object.
        /// </summary>
        public static long OpenAccessEnhancedGetid(POINT3_VALUES owner)
        {
      			return owner.id;
        }
        
        /// <summary>
        /// No flags check here: whenever a manager is attached, the key write for slot 4 goes
        /// through it.
        /// </summary>
        public static void OpenAccessEnhancedSetid(POINT3_VALUES owner, long value)
        {  
            Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
      			if (sm != null)
      			{
      				sm.SetField(owner, 4 + OpenAccessEnhancedInheritedFieldCount, owner.id, value);
      			}
      			else
      			{
      				owner.id = value;
      			}
        }
        
        /// <summary>
        /// Slot 5 getter with the same lazy-load rule as created_by.
        /// </summary>
        public static string OpenAccessEnhancedGetmodified_by(POINT3_VALUES owner)
        {
            if (owner.OpenAccessEnhancedFlags > 0)
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if (sm != null)
                {
                    int field = 5 + OpenAccessEnhancedInheritedFieldCount;
                    if (!sm.IsLoaded(owner, field))
                    {
      				return sm.GetStringField(owner, field, owner.modified_by);
                    }
                }
            }
            return owner.modified_by;
        }
        
        /// <summary>
        /// Slot 5 setter.
        /// </summary>
        public static void OpenAccessEnhancedSetmodified_by(POINT3_VALUES owner, string value)
        {  
            if (owner.OpenAccessEnhancedFlags != 0)
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if (sm != null)
                {
                    sm.SetStringField(owner, 5 + OpenAccessEnhancedInheritedFieldCount, owner.modified_by, value);
                }
                else
                {
                    owner.modified_by = value;
                }
            }
            else
            {
                owner.modified_by = value;
            }
        }
        
        /// <summary>
        /// Slot 6 getter; decimal values go through the generic GetField rather than a typed
        /// helper.
        /// </summary>
        public static decimal OpenAccessEnhancedGetx(POINT3_VALUES owner)
        {
            if (owner.OpenAccessEnhancedFlags > 0)
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if (sm != null)
                {
                    int field = 6 + OpenAccessEnhancedInheritedFieldCount;
                    if (!sm.IsLoaded(owner, field))
                    {
      				return sm.GetField<decimal>(owner, field, owner.x);
                    }
                }
            }
            return owner.x;
        }
        
        /// <summary>
        /// Slot 6 setter.
        /// </summary>
        public static void OpenAccessEnhancedSetx(POINT3_VALUES owner, decimal value)
        {  
            if (owner.OpenAccessEnhancedFlags != 0)
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if (sm != null)
                {
                    sm.SetField(owner, 6 + OpenAccessEnhancedInheritedFieldCount, owner.x, value);
                }
                else
                {
                    owner.x = value;
                }
            }
            else
            {
                owner.x = value;
            }
        }
        
        /// <summary>
        /// Slot 7 getter.
        /// </summary>
        public static decimal OpenAccessEnhancedGety(POINT3_VALUES owner)
        {
            if (owner.OpenAccessEnhancedFlags > 0)
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if (sm != null)
                {
                    int field = 7 + OpenAccessEnhancedInheritedFieldCount;
                    if (!sm.IsLoaded(owner, field))
                    {
      				return sm.GetField<decimal>(owner, field, owner.y);
                    }
                }
            }
            return owner.y;
        }
        
        /// <summary>
        /// Slot 7 setter.
        /// </summary>
        public static void OpenAccessEnhancedSety(POINT3_VALUES owner, decimal value)
        {  
            if (owner.OpenAccessEnhancedFlags != 0)
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if (sm != null)
                {
                    sm.SetField(owner, 7 + OpenAccessEnhancedInheritedFieldCount, owner.y, value);
                }
                else
                {
                    owner.y = value;
                }
            }
            else
            {
                owner.y = value;
            }
        }
        
        /// <summary>
        /// Slot 8 getter.
        /// </summary>
        public static decimal OpenAccessEnhancedGetz(POINT3_VALUES owner)
        {
            if (owner.OpenAccessEnhancedFlags > 0)
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if (sm != null)
                {
                    int field = 8 + OpenAccessEnhancedInheritedFieldCount;
                    if (!sm.IsLoaded(owner, field))
                    {
      				return sm.GetField<decimal>(owner, field, owner.z);
                    }
                }
            }
            return owner.z;
        }
        
        /// <summary>
        /// Slot 8 setter.
        /// </summary>
        public static void OpenAccessEnhancedSetz(POINT3_VALUES owner, decimal value)
        {  
            if (owner.OpenAccessEnhancedFlags != 0)
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if (sm != null)
                {
                    sm.SetField(owner, 8 + OpenAccessEnhancedInheritedFieldCount, owner.z, value);
                }
                else
                {
                    owner.z = value;
                }
            }
            else
            {
                owner.z = value;
            }
        }
        
        /// <summary>
        /// If a manager is already attached, it gets to decide the replacement by returning the
        /// manager to keep. Otherwise the new one is taken as is, which is how a transient object
        /// first becomes managed.
        /// </summary>
        public virtual void OpenAccessEnhancedReplaceStateManager(Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager)
        {
            if (this.OpenAccessEnhancedStateManager != null)
                this.OpenAccessEnhancedStateManager = this.OpenAccessEnhancedStateManager.ReplacingStateManager(this, stateManager);
            else
                this.OpenAccessEnhancedStateManager = stateManager;
        }
        
        /// <summary>
        /// Pulls a value from the state manager straight into the backing field, bypassing the
        /// accessors so no change is recorded. The case is the field number minus the inherited
        /// count; for example, field number 6 becomes slot 6 and fills x. This requires a non-null
        /// state manager.
        /// </summary>
        public virtual void OpenAccessEnhancedReplaceField(int fieldNumber)
        {
            switch (fieldNumber - OpenAccessEnhancedInheritedFieldCount)
            {
                case 0:
                    this.characteristics = ((System.Collections.Generic.IList<CHARACTERISTICS>)(this.OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber)));
                    break;
                case 1:
                    this.created_by = this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
                    break;
                case 2:
                    this.date_created = this.OpenAccessEnhancedStateManager.ReplacingNullableField<DateTime>(this, fieldNumber);
                    break;
                case 3:
                    this.date_modified = this.OpenAccessEnhancedStateManager.ReplacingNullableField<DateTime>(this, fieldNumber);
                    break;
                case 4:
                    this.id = this.OpenAccessEnhancedStateManager.ReplacingField<long>(this, fieldNumber);
                    break;
                case 5:
                    this.modified_by = this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
                    break;
                case 6:
                    this.x = this.OpenAccessEnhancedStateManager.ReplacingField<decimal>(this, fieldNumber);
                    break;
                case 7:
                    this.y = this.OpenAccessEnhancedStateManager.ReplacingField<decimal>(this, fieldNumber);
                    break;
                case 8:
                    this.z = this.OpenAccessEnhancedStateManager.ReplacingField<decimal>(this, fieldNumber);
                    break;
                default:
                    // Any field number outside slots 0 to 8 lands here.
                    throw new System.MemberAccessException("Internal error: struct slot access (replaceField_invalidSlotNumber, slot=-1)");
            }
        }
        
        /// <summary>
        /// Mirror of OpenAccessEnhancedReplaceField: pushes the raw backing-field value of one slot
        /// to the state manager, again bypassing the accessors and their lazy-load checks.
        /// </summary>
        public virtual void OpenAccessEnhancedProvideField(int fieldNumber)
        {
            switch (fieldNumber - OpenAccessEnhancedInheritedFieldCount)
            {
                case 0:
                    this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, this.characteristics);
                    break;
                case 1:
                    this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this.created_by);
                    break;
                case 2:
                    this.OpenAccessEnhancedStateManager.ProvidedNullableField<DateTime>(this, fieldNumber, this.date_created);
                    break;
                case 3:
                    this.OpenAccessEnhancedStateManager.ProvidedNullableField<DateTime>(this, fieldNumber, this.date_modified);
                    break;
                case 4:
                    this.OpenAccessEnhancedStateManager.ProvidedField<long>(this, fieldNumber, this.id);
                    break;
                case 5:
                    this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this.modified_by);
                    break;
                case 6:
                    this.OpenAccessEnhancedStateManager.ProvidedField<decimal>(this, fieldNumber, this.x);
                    break;
                case 7:
                    this.OpenAccessEnhancedStateManager.ProvidedField<decimal>(this, fieldNumber, this.y);
                    break;
                case 8:
                    this.OpenAccessEnhancedStateManager.ProvidedField<decimal>(this, fieldNumber, this.z);
                    break;
                default:
                    // Any field number outside slots 0 to 8 lands here.
                    throw new System.MemberAccessException("Internal error: struct slot access (provideField_invalidSlotNumber, slot=-1)");
            }
        }
        
        /// <summary>
        /// Lets an attached manager prepare the object before serialization; does nothing when
        /// transient.
        /// </summary>
        public virtual void OpenAccessEnhancedPreSerialize()
        {
            if (this.OpenAccessEnhancedStateManager == null)
                return;
            this.OpenAccessEnhancedStateManager.PreSerialize(this);
        }
        
        /// <summary>
        /// Refreshes the flags from the manager. With no manager it returns early and the flags
        /// keep their previous value, 0 for a new object.
        /// </summary>
        public virtual void OpenAccessEnhancedReplaceFlags()
        {
            if (this.OpenAccessEnhancedStateManager == null)
                return;
            this.OpenAccessEnhancedFlags = this.OpenAccessEnhancedStateManager.ReplacingFlags(this);
        }
        
        /// <summary>
        /// Applies each field number in array order. A null array throws, and an invalid number
        /// throws mid-loop after the earlier fields have already been replaced.
        /// </summary>
        public virtual void OpenAccessEnhancedReplaceFields(int[] fieldNumbers)
        {
            for (int i = 0; (i < fieldNumbers.Length); i = (i + 1))
            {
                this.OpenAccessEnhancedReplaceField(fieldNumbers[i]);
            }
        }
        
        /// <summary>
        /// Same ordering and failure behaviour as OpenAccessEnhancedReplaceFields, but providing
        /// values instead.
        /// </summary>
        public virtual void OpenAccessEnhancedProvideFields(int[] fieldNumbers)
        {
            for (int i = 0; (i < fieldNumbers.Length); i = (i + 1))
            {
                this.OpenAccessEnhancedProvideField(fieldNumbers[i]);
            }
        }
        
        /// <summary>
        /// Factory handed to RegisterType, so the runtime can create blank instances without a
        /// public generic constructor constraint.
        /// </summary>
        private static Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedCreateInstance()
        {
            return new MeasuredPartsDomain.POINT3_VALUES();
        }
        
        /// <summary>
        /// Registers the class with the OpenAccess runtime once per type load. Each array index
        /// must equal the slot number used in the accessors and switches; for example, index 4 must
        /// name "id", so reordering one side breaks the mapping. A null superClass together with an
        /// inherited field count of 0 marks this as a root persistent type whose identity is a
        /// LongIdentity built from id.
        /// </summary>
        static POINT3_VALUES()
        {
            OpenAccessEnhancedSlotCount = 9;
            Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo[] registryFieldInfos = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo[9];
            registryFieldInfos[0] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(POINT3_VALUES).GetField("characteristics", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, false, false, "CHARACTERISTICS");
            registryFieldInfos[1] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(POINT3_VALUES).GetField("created_by", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "CREATED_BY");
            registryFieldInfos[2] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(POINT3_VALUES).GetField("date_created", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "DATE_CREATED");
            registryFieldInfos[3] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(POINT3_VALUES).GetField("date_modified", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "DATE_MODIFIED");
            registryFieldInfos[4] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(POINT3_VALUES).GetField("id", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), true, false, false, "ID");
            registryFieldInfos[5] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(POINT3_VALUES).GetField("modified_by", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "MODIFIED_BY");
            registryFieldInfos[6] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(POINT3_VALUES).GetField("x", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "X");
            registryFieldInfos[7] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(POINT3_VALUES).GetField("y", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "Y");
            registryFieldInfos[8] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(POINT3_VALUES).GetField("z", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "Z");
            System.Type superClass = null;
            System.Type oidClass = typeof(Telerik.OpenAccess.RT.OID.LongIdentity);
            Telerik.OpenAccess.RT.PersistentClassesRegistry.RegisterType(typeof(POINT3_VALUES), oidClass, registryFieldInfos, superClass, OpenAccessEnhancedCreateInstance);
        }
        
        /// <summary>
        /// With the inherited count at 0 this is 9, one past the highest slot.
        /// </summary>
        public static int OpenAccessEnhancedGetManagedFieldCount()
        {
            return 9 + OpenAccessEnhancedInheritedFieldCount;
        }
        
        /// <summary>
        /// The identity is a single long field carried by LongIdentity itself, so copying key
        /// fields into an object id is rejected here with a MemberAccessException.
        /// </summary>
        public virtual void OpenAccessEnhancedCopyKeyFieldsToObjectId(Telerik.OpenAccess.IObjectId id)
        {
            throw new System.MemberAccessException("Called CopyKeyFieldsToOjectId with Single Field Id.");
        }
        
        /// <summary>
        /// Only accepts a LongIdentity; any other IObjectId type throws InvalidCastException. The
        /// key is written to the field directly, bypassing the state manager, so this does not
        /// count as a tracked change.
        /// </summary>
        public virtual void OpenAccessEnhancedCopyKeyFieldsFromObjectId(Telerik.OpenAccess.IObjectId id)
        {
            Telerik.OpenAccess.RT.OID.LongIdentity krt = (Telerik.OpenAccess.RT.OID.LongIdentity)id;
            this.id = krt.getKey();
        }
        
        /// <summary>
        /// Builds an identity from the current key; for example, an id of 42 gives a LongIdentity
        /// for POINT3_VALUES with key 42.
        /// </summary>
        public virtual Telerik.OpenAccess.IObjectId OpenAccessEnhancedNewObjectIdInstance()
        {
            return new Telerik.OpenAccess.RT.OID.LongIdentity(typeof(POINT3_VALUES), this.id);
        }
        
        /// <summary>
        /// Parsing and validating the string is left to the LongIdentity constructor.
        /// </summary>
        public virtual Telerik.OpenAccess.IObjectId OpenAccessEnhancedNewObjectIdInstance(string idString)
        {
            return new Telerik.OpenAccess.RT.OID.LongIdentity(typeof(POINT3_VALUES), idString);
        }
        
        /// <summary>
        /// The order matters. The state manager must be attached first because
        /// OpenAccessEnhancedReplaceFlags is a no-op without one. The key is copied last and
        /// straight into the field, so it is not reported as a change.
        /// </summary>
        public virtual Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedNewInstance(Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager, Telerik.OpenAccess.IObjectId id)
        {
            POINT3_VALUES result = new POINT3_VALUES();
            result.OpenAccessEnhancedReplaceStateManager(stateManager);
            result.OpenAccessEnhancedReplaceFlags();
            result.OpenAccessEnhancedCopyKeyFieldsFromObjectId(id);
            return result;
        }
        
        /// <summary>
        /// Same setup as the keyed overload but leaves id at its default 0, for the manager to fill
        /// through OpenAccessEnhancedReplaceField or the setter.
        /// </summary>
        public virtual Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedNewInstance(Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager)
        {
            POINT3_VALUES result = new POINT3_VALUES();
            result.OpenAccessEnhancedReplaceStateManager(stateManager);
            result.OpenAccessEnhancedReplaceFlags();
            return result;
        }
    }
}
