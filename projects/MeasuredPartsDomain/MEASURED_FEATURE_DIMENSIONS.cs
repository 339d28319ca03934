/*
 * Defines a persistent record that links one measured feature, one measured dimension and one
 * measured part, both by long key values and by object references, and carries creation and
 * modification audit stamps. Each public property forwards to a static get/set pair. That pair
 * either uses the private field directly or, when a state manager is attached and the flags call
 * for it, routes the access through the manager so it can load values on demand and track changes.
 * Every persistent field has a fixed slot number from 0 to 10. The same numbers are used by those
 * accessors, by the replace/provide switches the manager calls to move values in and out, and by
 * the registry array built in the static constructor. Managed instances are created by attaching a
 * state manager, then refreshing the flags, then optionally copying the key from a LongIdentity.
 */
namespace MeasuredPartsDomain
{
    using System;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// The data contract uses the singular name. Only the properties marked as data members take
    /// part: ID, MEASURED_FEATURES_ID, MEASURED_DIMENSIONS_ID, MEASURED_DIMENSIONS and
    /// MEASURED_FEATURES. The part link, the part key and the four audit properties are left out of
    /// the contract.
    /// </summary>
    [DataContractAttribute(Name="MEASURED_FEATURE_DIMENSION")]
    public class MEASURED_FEATURE_DIMENSIONS : Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable
    {
        /// <summary>
        /// Slot 3. This key value is wrapped in a LongIdentity by NewObjectIdInstance and filled
        /// from one by CopyKeyFieldsFromObjectId; its getter reads it directly.
        /// </summary>
        private long id;

        /// <summary>
        /// Slot 7. It is stored apart from the measured_features reference in slot 6, and the two
        /// are read and written through separate accessors, so nothing in this class keeps them in
        /// step.
        /// </summary>
        private long measured_features_id;

        /// <summary>
        /// Slot 5. It is paired with the measured_dimensions reference in slot 4 and, like the
        /// other key fields, is set independently of that reference.
        /// </summary>
        private long measured_dimensions_id;

        /// <summary>
        /// Slot 9. It is paired with the measured_parts reference in slot 8.
        /// </summary>
        private long measured_parts_id;

        /// <summary>
        /// Slot 1. It is null until it is assigned or loaded.
        /// </summary>
        private System.Nullable<System.DateTime> date_created;

        /// <summary>
        /// Slot 0, the first entry in the registry array and in both slot switches.
        /// </summary>
        private string created_by;

        /// <summary>
        /// Slot 2.
        /// </summary>
        private System.Nullable<System.DateTime> date_modified;

        /// <summary>
        /// Slot 10, the last slot; any new persistent field must extend the slot count, the
        /// switches and the registry array together.
        /// </summary>
        private string modified_by;

        /// <summary>
        /// Slot 4. Unlike the scalar fields, its getter consults the state manager without checking
        /// the flags first.
        /// </summary>
        private MeasuredPartsDomain.MEASURED_DIMENSIONS measured_dimensions;

        private MeasuredPartsDomain.MEASURED_PARTS measured_parts;

        private MeasuredPartsDomain.MEASURED_FEATURES measured_features;

        /// <summary>
        /// Added to every local slot number to give the absolute field number the manager uses. It
        /// is never assigned in this class, so it keeps its default of 0, and absolute numbers
        /// equal the local slots 0 to 10.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private static readonly int OpenAccessEnhancedInheritedFieldCount;

        /// <summary>
        /// Stays null until ReplaceStateManager attaches one. While it is null, every accessor
        /// falls back to the raw field and every state query returns false or null.
        /// </summary>
        [NonSerialized]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        protected Telerik.OpenAccess.SPI.dataobjects.StateManager OpenAccessEnhancedStateManager;

        /// <summary>
        /// Changed only by ReplaceFlags, from the manager. Getters consult the manager only when
        /// this is greater than 0, and setters only when it is not 0. A default of 0 therefore
        /// means direct field access even when a manager is attached, and a negative value sends
        /// writes, but not reads, to the manager.
        /// </summary>
        [NonSerialized]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        protected short OpenAccessEnhancedFlags;

        /// <summary>
        /// Set to 11 in the static constructor, which matches the length of the registry array and
        /// the count returned by GetManagedFieldCount.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private static readonly int OpenAccessEnhancedSlotCount;

        /// <summary>
        /// The getter never goes through the state manager, so the key is never loaded on demand.
        /// The setter reports every change to an attached manager regardless of the flags.
        /// </summary>
        [DataMemberAttribute()]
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
        /// Backed by slot 7; the value is fetched from the manager only when the flags are positive
        /// and the manager reports the slot as not loaded.
        /// </summary>
        [DataMemberAttribute()]
        public virtual long MEASURED_FEATURES_ID
        {
            get
            {
                return OpenAccessEnhancedGetmeasured_features_id(this);
            }
            set
            {
                OpenAccessEnhancedSetmeasured_features_id(this, value);
            }
        }

        [DataMemberAttribute()]
        public virtual long MEASURED_DIMENSIONS_ID
        {
            get
            {
                return OpenAccessEnhancedGetmeasured_dimensions_id(this);
            }
            set
            {
                OpenAccessEnhancedSetmeasured_dimensions_id(this, value);
            }
        }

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

        /// <summary>
        /// Nullable, so an unset creation stamp reads as null rather than DateTime.MinValue.
        /// </summary>
        public virtual System.Nullable<System.DateTime> DATE_CREATED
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

        public virtual System.Nullable<System.DateTime> DATE_MODIFIED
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
        /// Serialized under the singular name MEASURED_DIMENSION. Reading it may ask the manager
        /// for the referenced object when slot 4 is not yet loaded.
        /// </summary>
        [DataMemberAttribute(Name="MEASURED_DIMENSION")]
        public virtual MeasuredPartsDomain.MEASURED_DIMENSIONS MEASURED_DIMENSIONS
        {
            get
            {
                return OpenAccessEnhancedGetmeasured_dimensions(this);
            }
            set
            {
                OpenAccessEnhancedSetmeasured_dimensions(this, value);
            }
        }

        /// <summary>
        /// Not a data member, so the linked part is not carried in the data contract even though it
        /// is persisted.
        /// </summary>
        public virtual MeasuredPartsDomain.MEASURED_PARTS MEASURED_PARTS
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

        /// <summary>
        /// Serialized under the singular name MEASURED_FEATURE and loaded through slot 6 in the
        /// same way as the dimension link.
        /// </summary>
        [DataMemberAttribute(Name="MEASURED_FEATURE")]
        public virtual MeasuredPartsDomain.MEASURED_FEATURES MEASURED_FEATURES
        {
            get
            {
                return OpenAccessEnhancedGetmeasured_features(this);
            }
            set
            {
                OpenAccessEnhancedSetmeasured_features(this, value);
            }
        }

        /// <summary>
        /// This query and the ones after it return false when no manager is attached. A newly
        /// constructed object therefore reports itself as not persistent, not transactional, not
        /// new, not dirty and not deleted until the runtime attaches a manager.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsPersistent()
        {
            if ((OpenAccessEnhancedStateManager == null))
            {
                return false;
            }
            return OpenAccessEnhancedStateManager.IsPersistent(this);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsTransactional()
        {
            if ((OpenAccessEnhancedStateManager == null))
            {
                return false;
            }
            return OpenAccessEnhancedStateManager.IsTransactional(this);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsNew()
        {
            if ((OpenAccessEnhancedStateManager == null))
            {
                return false;
            }
            return OpenAccessEnhancedStateManager.IsNew(this);
        }

        /// <summary>
        /// The field name is passed to the manager unchanged; this class does not check it against
        /// its own field names.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsDirty(string fieldName)
        {
            if ((OpenAccessEnhancedStateManager == null))
            {
                return false;
            }
            return OpenAccessEnhancedStateManager.IsDirty(this, fieldName);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsDeleted()
        {
            if ((OpenAccessEnhancedStateManager == null))
            {
                return false;
            }
            return OpenAccessEnhancedStateManager.IsDeleted(this);
        }

        /// <summary>
        /// With no manager this does nothing, so a field marked dirty before an object is attached
        /// is not remembered.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public void OpenAccessEnhancedMakeDirty(string fieldName)
        {
            if ((OpenAccessEnhancedStateManager == null))
            {
                return;
            }
            OpenAccessEnhancedStateManager.MakeDirty(this, fieldName);
        }

        /// <summary>
        /// Returns null for an object with no manager, so callers must handle a null persistence
        /// manager.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Telerik.OpenAccess.SPI.IPersistenceManager OpenAccessEnhancedGetPersistenceManager()
        {
            if ((OpenAccessEnhancedStateManager == null))
            {
                return null;
            }
            return OpenAccessEnhancedStateManager.GetPersistenceManager(this);
        }

        /// <summary>
        /// Returns null while the object is detached; for an attached object the identity comes
        /// from the manager, not from NewObjectIdInstance.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Telerik.OpenAccess.IObjectId OpenAccessEnhancedGetObjectId()
        {
            if ((OpenAccessEnhancedStateManager == null))
            {
                return null;
            }
            return OpenAccessEnhancedStateManager.GetObjectId(this);
        }

        /// <summary>
        /// Example: with flags 1, a manager attached and slot 0 not loaded, fieldNo is 0 + 0 = 0
        /// and the manager's GetStringField result is returned. It receives the current field value
        /// as a fallback. With flags 0 or -1, or no manager, the raw field is returned.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static string OpenAccessEnhancedGetcreated_by(MEASURED_FEATURE_DIMENSIONS owner)
        {
            if ((owner.OpenAccessEnhancedFlags > 0))
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null))
                {
                    int fieldNo = (0 + OpenAccessEnhancedInheritedFieldCount);
                    if ((stateManager.IsLoaded(owner, fieldNo) == false))
                    {
                        return stateManager.GetStringField(owner, fieldNo, owner.created_by);
                    }
                }
            }
            return owner.created_by;
        }

        /// <summary>
        /// When the manager takes the write, it receives both the old and the new value, and the
        /// field itself is not assigned on this path. Any write-back is left to the manager.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetcreated_by(MEASURED_FEATURE_DIMENSIONS owner, string value)
        {
            if ((owner.OpenAccessEnhancedFlags != 0))
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null))
                {
                    stateManager.SetStringField(owner, (0 + OpenAccessEnhancedInheritedFieldCount), owner.created_by, value);
                    return;
                }
            }
            owner.created_by = value;
        }

        /// <summary>
        /// Same load-on-demand pattern as the creation-user getter, for slot 1 using the nullable
        /// DateTime overload.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static System.Nullable<System.DateTime> OpenAccessEnhancedGetdate_created(MEASURED_FEATURE_DIMENSIONS owner)
        {
            if ((owner.OpenAccessEnhancedFlags > 0))
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null))
                {
                    int fieldNo = (1 + OpenAccessEnhancedInheritedFieldCount);
                    if ((stateManager.IsLoaded(owner, fieldNo) == false))
                    {
                        return stateManager.GetNullableField<System.DateTime>(owner, fieldNo, owner.date_created);
                    }
                }
            }
            return owner.date_created;
        }

        /// <summary>
        /// Routes to SetNullableField at slot 1 when the flags are not 0 and a manager is attached;
        /// otherwise it assigns the field directly.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetdate_created(MEASURED_FEATURE_DIMENSIONS owner, System.Nullable<System.DateTime> value)
        {
            if ((owner.OpenAccessEnhancedFlags != 0))
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null))
                {
                    stateManager.SetNullableField<System.DateTime>(owner, (1 + OpenAccessEnhancedInheritedFieldCount), owner.date_created, value);
                    return;
                }
            }
            owner.date_created = value;
        }

        /// <summary>
        /// Slot 2; the same nullable DateTime read path as DATE_CREATED.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static System.Nullable<System.DateTime> OpenAccessEnhancedGetdate_modified(MEASURED_FEATURE_DIMENSIONS owner)
        {
            if ((owner.OpenAccessEnhancedFlags > 0))
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null))
                {
                    int fieldNo = (2 + OpenAccessEnhancedInheritedFieldCount);
                    if ((stateManager.IsLoaded(owner, fieldNo) == false))
                    {
                        return stateManager.GetNullableField<System.DateTime>(owner, fieldNo, owner.date_modified);
                    }
                }
            }
            return owner.date_modified;
        }

        /// <summary>
        /// Slot 2 write, with the same flags and manager conditions as the other scalar setters.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetdate_modified(MEASURED_FEATURE_DIMENSIONS owner, System.Nullable<System.DateTime> value)
        {
            if ((owner.OpenAccessEnhancedFlags != 0))
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null))
                {
                    stateManager.SetNullableField<System.DateTime>(owner, (2 + OpenAccessEnhancedInheritedFieldCount), owner.date_modified, value);
                    return;
                }
            }
            owner.date_modified = value;
        }

        /// <summary>
        /// Returns the raw field with no flags or load check.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static long OpenAccessEnhancedGetid(MEASURED_FEATURE_DIMENSIONS owner)
        {
            return owner.id;
        }

        /// <summary>
        /// Unlike the other scalar setters, this skips the flags check. Any attached manager
        /// receives the change through SetField at slot 3, even while the flags are 0.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetid(MEASURED_FEATURE_DIMENSIONS owner, long value)
        {
            Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
            if ((stateManager != null))
            {
                stateManager.SetField(owner, (3 + OpenAccessEnhancedInheritedFieldCount), owner.id, value);
                return;
            }
            owner.id = value;
        }

        /// <summary>
        /// No flags check: whenever a manager is attached and slot 4 is not loaded, the manager
        /// supplies the object. The result is cast to MEASURED_DIMENSIONS, so an object of another
        /// type would raise InvalidCastException.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static MeasuredPartsDomain.MEASURED_DIMENSIONS OpenAccessEnhancedGetmeasured_dimensions(MEASURED_FEATURE_DIMENSIONS owner)
        {
            Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
            if ((stateManager != null))
            {
                int fieldNo = (4 + OpenAccessEnhancedInheritedFieldCount);
                if ((stateManager.IsLoaded(owner, fieldNo) == false))
                {
                    return ((MeasuredPartsDomain.MEASURED_DIMENSIONS)(stateManager.GetObjectField(owner, fieldNo, owner.measured_dimensions)));
                }
            }
            return owner.measured_dimensions;
        }

        /// <summary>
        /// Reference setters also skip the flags check, so any attached manager sees every change
        /// to slot 4, with old and new values.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetmeasured_dimensions(MEASURED_FEATURE_DIMENSIONS owner, MeasuredPartsDomain.MEASURED_DIMENSIONS value)
        {
            Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
            if ((stateManager != null))
            {
                stateManager.SetObjectField(owner, (4 + OpenAccessEnhancedInheritedFieldCount), owner.measured_dimensions, value);
                return;
            }
            owner.measured_dimensions = value;
        }

        /// <summary>
        /// Slot 5, read with GetField&lt;long&gt;; the manager is consulted only when the flags are
        /// positive.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static long OpenAccessEnhancedGetmeasured_dimensions_id(MEASURED_FEATURE_DIMENSIONS owner)
        {
            if ((owner.OpenAccessEnhancedFlags > 0))
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null))
                {
                    int fieldNo = (5 + OpenAccessEnhancedInheritedFieldCount);
                    if ((stateManager.IsLoaded(owner, fieldNo) == false))
                    {
                        return stateManager.GetField<long>(owner, fieldNo, owner.measured_dimensions_id);
                    }
                }
            }
            return owner.measured_dimensions_id;
        }

        /// <summary>
        /// Slot 5 write; with flags 0 the field is set directly even if a manager is attached.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetmeasured_dimensions_id(MEASURED_FEATURE_DIMENSIONS owner, long value)
        {
            if ((owner.OpenAccessEnhancedFlags != 0))
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null))
                {
                    stateManager.SetField(owner, (5 + OpenAccessEnhancedInheritedFieldCount), owner.measured_dimensions_id, value);
                    return;
                }
            }
            owner.measured_dimensions_id = value;
        }

        /// <summary>
        /// Slot 6; the same unconditional load check and cast as the other reference getters.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static MeasuredPartsDomain.MEASURED_FEATURES OpenAccessEnhancedGetmeasured_features(MEASURED_FEATURE_DIMENSIONS owner)
        {
            Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
            if ((stateManager != null))
            {
                int fieldNo = (6 + OpenAccessEnhancedInheritedFieldCount);
                if ((stateManager.IsLoaded(owner, fieldNo) == false))
                {
                    return ((MeasuredPartsDomain.MEASURED_FEATURES)(stateManager.GetObjectField(owner, fieldNo, owner.measured_features)));
                }
            }
            return owner.measured_features;
        }

        /// <summary>
        /// Slot 6 write goes to SetObjectField whenever a manager is attached.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetmeasured_features(MEASURED_FEATURE_DIMENSIONS owner, MeasuredPartsDomain.MEASURED_FEATURES value)
        {
            Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
            if ((stateManager != null))
            {
                stateManager.SetObjectField(owner, (6 + OpenAccessEnhancedInheritedFieldCount), owner.measured_features, value);
                return;
            }
            owner.measured_features = value;
        }

        /// <summary>
        /// Slot 7 read, with the same positive-flag gate as the other key fields.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static long OpenAccessEnhancedGetmeasured_features_id(MEASURED_FEATURE_DIMENSIONS owner)
        {
            if ((owner.OpenAccessEnhancedFlags > 0))
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null))
                {
                    int fieldNo = (7 + OpenAccessEnhancedInheritedFieldCount);
                    if ((stateManager.IsLoaded(owner, fieldNo) == false))
                    {
                        return stateManager.GetField<long>(owner, fieldNo, owner.measured_features_id);
                    }
                }
            }
            return owner.measured_features_id;
        }

        /// <summary>
        /// Slot 7 write.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetmeasured_features_id(MEASURED_FEATURE_DIMENSIONS owner, long value)
        {
            if ((owner.OpenAccessEnhancedFlags != 0))
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null))
                {
                    stateManager.SetField(owner, (7 + OpenAccessEnhancedInheritedFieldCount), owner.measured_features_id, value);
                    return;
                }
            }
            owner.measured_features_id = value;
        }

        /// <summary>
        /// Slot 8; the manager's object is cast to MEASURED_PARTS.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static MeasuredPartsDomain.MEASURED_PARTS OpenAccessEnhancedGetmeasured_parts(MEASURED_FEATURE_DIMENSIONS owner)
        {
            Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
            if ((stateManager != null))
            {
                int fieldNo = (8 + OpenAccessEnhancedInheritedFieldCount);
                if ((stateManager.IsLoaded(owner, fieldNo) == false))
                {
                    return ((MeasuredPartsDomain.MEASURED_PARTS)(stateManager.GetObjectField(owner, fieldNo, owner.measured_parts)));
                }
            }
            return owner.measured_parts;
        }

        /// <summary>
        /// Slot 8 write goes to the manager whenever one is attached.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetmeasured_parts(MEASURED_FEATURE_DIMENSIONS owner, MeasuredPartsDomain.MEASURED_PARTS value)
        {
            Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
            if ((stateManager != null))
            {
                stateManager.SetObjectField(owner, (8 + OpenAccessEnhancedInheritedFieldCount), owner.measured_parts, value);
                return;
            }
            owner.measured_parts = value;
        }

        /// <summary>
        /// Slot 9 read.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static long OpenAccessEnhancedGetmeasured_parts_id(MEASURED_FEATURE_DIMENSIONS owner)
        {
            if ((owner.OpenAccessEnhancedFlags > 0))
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null))
                {
                    int fieldNo = (9 + OpenAccessEnhancedInheritedFieldCount);
                    if ((stateManager.IsLoaded(owner, fieldNo) == false))
                    {
                        return stateManager.GetField<long>(owner, fieldNo, owner.measured_parts_id);
                    }
                }
            }
            return owner.measured_parts_id;
        }

        /// <summary>
        /// Slot 9 write.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetmeasured_parts_id(MEASURED_FEATURE_DIMENSIONS owner, long value)
        {
            if ((owner.OpenAccessEnhancedFlags != 0))
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null))
                {
                    stateManager.SetField(owner, (9 + OpenAccessEnhancedInheritedFieldCount), owner.measured_parts_id, value);
                    return;
                }
            }
            owner.measured_parts_id = value;
        }

        /// <summary>
        /// Slot 10 read; the string overload receives the current value as its fallback.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static string OpenAccessEnhancedGetmodified_by(MEASURED_FEATURE_DIMENSIONS owner)
        {
            if ((owner.OpenAccessEnhancedFlags > 0))
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null))
                {
                    int fieldNo = (10 + OpenAccessEnhancedInheritedFieldCount);
                    if ((stateManager.IsLoaded(owner, fieldNo) == false))
                    {
                        return stateManager.GetStringField(owner, fieldNo, owner.modified_by);
                    }
                }
            }
            return owner.modified_by;
        }

        /// <summary>
        /// Slot 10 write.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetmodified_by(MEASURED_FEATURE_DIMENSIONS owner, string value)
        {
            if ((owner.OpenAccessEnhancedFlags != 0))
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null))
                {
                    stateManager.SetStringField(owner, (10 + OpenAccessEnhancedInheritedFieldCount), owner.modified_by, value);
                    return;
                }
            }
            owner.modified_by = value;
        }

        /// <summary>
        /// When a manager is already attached, the current manager decides which manager results by
        /// returning it from ReplacingStateManager. Only a detached object takes the argument as
        /// is.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceStateManager(Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager)
        {
            if ((OpenAccessEnhancedStateManager != null))
            {
                OpenAccessEnhancedStateManager = OpenAccessEnhancedStateManager.ReplacingStateManager(this, stateManager);
            }
            else
            {
                OpenAccessEnhancedStateManager = stateManager;
            }
        }

        /// <summary>
        /// The manager calls this to push a value into a slot. Example: field number 5 minus an
        /// inherited count of 0 selects case 5 and stores the manager's long in
        /// measured_dimensions_id. The cases must match the slot numbers used by the accessors and
        /// the registry array.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceField(int fieldNumber)
        {
            // Dereferences the manager in every case, so calling this on a detached object raises
            // NullReferenceException.
            switch ((fieldNumber - OpenAccessEnhancedInheritedFieldCount))
            {
                case 0:
                    this.created_by = OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
                    return;
                case 1:
                    this.date_created = OpenAccessEnhancedStateManager.ReplacingNullableField<System.DateTime>(this, fieldNumber);
                    return;
                case 2:
                    this.date_modified = OpenAccessEnhancedStateManager.ReplacingNullableField<System.DateTime>(this, fieldNumber);
                    return;
                case 3:
                    this.id = OpenAccessEnhancedStateManager.ReplacingField<long>(this, fieldNumber);
                    return;
                case 4:
                    this.measured_dimensions = ((MeasuredPartsDomain.MEASURED_DIMENSIONS)(OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber)));
                    return;
                case 5:
                    this.measured_dimensions_id = OpenAccessEnhancedStateManager.ReplacingField<long>(this, fieldNumber);
                    return;
                case 6:
                    this.measured_features = ((MeasuredPartsDomain.MEASURED_FEATURES)(OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber)));
                    return;
                case 7:
                    this.measured_features_id = OpenAccessEnhancedStateManager.ReplacingField<long>(this, fieldNumber);
                    return;
                case 8:
                    this.measured_parts = ((MeasuredPartsDomain.MEASURED_PARTS)(OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber)));
                    return;
                case 9:
                    this.measured_parts_id = OpenAccessEnhancedStateManager.ReplacingField<long>(this, fieldNumber);
                    return;
                case 10:
                    this.modified_by = OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
                    return;
            }
            // Reached for any number outside 0 to 10 after subtracting the inherited count.
            throw new System.MemberAccessException("Internal error: struct slot access (replaceField_invalidSlotNumber, slot=-1)");
        }

        /// <summary>
        /// The reverse of ReplaceField: it hands the current raw field value of the given slot to
        /// the manager, bypassing the accessors.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedProvideField(int fieldNumber)
        {
            switch ((fieldNumber - OpenAccessEnhancedInheritedFieldCount))
            {
                case 0:
                    OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this.created_by);
                    return;
                case 1:
                    OpenAccessEnhancedStateManager.ProvidedNullableField<System.DateTime>(this, fieldNumber, this.date_created);
                    return;
                case 2:
                    OpenAccessEnhancedStateManager.ProvidedNullableField<System.DateTime>(this, fieldNumber, this.date_modified);
                    return;
                case 3:
                    OpenAccessEnhancedStateManager.ProvidedField<long>(this, fieldNumber, this.id);
                    return;
                case 4:
                    OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, this.measured_dimensions);
                    return;
                case 5:
                    OpenAccessEnhancedStateManager.ProvidedField<long>(this, fieldNumber, this.measured_dimensions_id);
                    return;
                case 6:
                    OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, this.measured_features);
                    return;
                case 7:
                    OpenAccessEnhancedStateManager.ProvidedField<long>(this, fieldNumber, this.measured_features_id);
                    return;
                case 8:
                    OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, this.measured_parts);
                    return;
                case 9:
                    OpenAccessEnhancedStateManager.ProvidedField<long>(this, fieldNumber, this.measured_parts_id);
                    return;
                case 10:
                    OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this.modified_by);
                    return;
            }
            // Raised for any slot outside 0 to 10, as in ReplaceField.
            throw new System.MemberAccessException("Internal error: struct slot access (provideField_invalidSlotNumber, slot=-1)");
        }

        /// <summary>
        /// Does nothing for a detached object; otherwise the manager is given the chance to prepare
        /// the instance before serialization.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedPreSerialize()
        {
            if ((OpenAccessEnhancedStateManager == null))
            {
                return;
            }
            OpenAccessEnhancedStateManager.PreSerialize(this);
        }

        /// <summary>
        /// The only place the flags change. A detached object keeps its current flags.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceFlags()
        {
            if ((OpenAccessEnhancedStateManager == null))
            {
                return;
            }
            OpenAccessEnhancedFlags = OpenAccessEnhancedStateManager.ReplacingFlags(this);
        }

        /// <summary>
        /// A null array is ignored and an empty one does nothing. Numbers are applied in order, so
        /// an invalid number throws after the earlier slots have already been replaced.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceFields(int[] fieldNumbers)
        {
            if ((fieldNumbers == null))
            {
                return;
            }
            for (int i = 0; (i < fieldNumbers.Length); i = (i + 1))
            {
                OpenAccessEnhancedReplaceField(fieldNumbers[i]);
            }
        }

        /// <summary>
        /// Same null and ordering rules as ReplaceFields, applied to ProvideField.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedProvideFields(int[] fieldNumbers)
        {
            if ((fieldNumbers == null))
            {
                return;
            }
            for (int i = 0; (i < fieldNumbers.Length); i = (i + 1))
            {
                OpenAccessEnhancedProvideField(fieldNumbers[i]);
            }
        }

        /// <summary>
        /// The factory handed to the registry. It returns a bare instance with no manager and all
        /// fields at their defaults.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private static Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedCreateInstance()
        {
            return new MeasuredPartsDomain.MEASURED_FEATURE_DIMENSIONS();
        }

        /// <summary>
        /// Runs once per type and registers the class, its slot layout, its identity type and its
        /// factory with the persistent class registry.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        static MEASURED_FEATURE_DIMENSIONS()
        {
            // The count of 11 must match the array length, the switch cases and
            // GetManagedFieldCount.
            OpenAccessEnhancedSlotCount = 11;
            Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo[] persistentFields = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo[11];
            // Each array index is a slot number. The field is found by its exact private name, so
            // renaming a backing field makes GetField return null for that slot. The last argument
            // is the column name.
            persistentFields[0] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(MeasuredPartsDomain.MEASURED_FEATURE_DIMENSIONS).GetField("created_by", (System.Reflection.BindingFlags.Instance | (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public))), false, true, false, "CREATED_BY");
            persistentFields[1] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(MeasuredPartsDomain.MEASURED_FEATURE_DIMENSIONS).GetField("date_created", (System.Reflection.BindingFlags.Instance | (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public))), false, true, false, "DATE_CREATED");
            persistentFields[2] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(MeasuredPartsDomain.MEASURED_FEATURE_DIMENSIONS).GetField("date_modified", (System.Reflection.BindingFlags.Instance | (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public))), false, true, false, "DATE_MODIFIED");
            // The key field is registered with a different flag pattern (true, false, false) from
            // the audit and key-value fields (false, true, false).
            persistentFields[3] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(MeasuredPartsDomain.MEASURED_FEATURE_DIMENSIONS).GetField("id", (System.Reflection.BindingFlags.Instance | (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public))), true, false, false, "ID");
            // Reference fields are registered with all three flags false.
            persistentFields[4] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(MeasuredPartsDomain.MEASURED_FEATURE_DIMENSIONS).GetField("measured_dimensions", (System.Reflection.BindingFlags.Instance | (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public))), false, false, false, "MEASURED_DIMENSIONS");
            persistentFields[5] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(MeasuredPartsDomain.MEASURED_FEATURE_DIMENSIONS).GetField("measured_dimensions_id", (System.Reflection.BindingFlags.Instance | (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public))), false, true, false, "MEASURED_DIMENSIONS_ID");
            persistentFields[6] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(MeasuredPartsDomain.MEASURED_FEATURE_DIMENSIONS).GetField("measured_features", (System.Reflection.BindingFlags.Instance | (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public))), false, false, false, "MEASURED_FEATURES");
            persistentFields[7] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(MeasuredPartsDomain.MEASURED_FEATURE_DIMENSIONS).GetField("measured_features_id", (System.Reflection.BindingFlags.Instance | (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public))), false, true, false, "MEASURED_FEATURES_ID");
            persistentFields[8] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(MeasuredPartsDomain.MEASURED_FEATURE_DIMENSIONS).GetField("measured_parts", (System.Reflection.BindingFlags.Instance | (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public))), false, false, false, "MEASURED_PARTS");
            persistentFields[9] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(MeasuredPartsDomain.MEASURED_FEATURE_DIMENSIONS).GetField("measured_parts_id", (System.Reflection.BindingFlags.Instance | (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public))), false, true, false, "MEASURED_PARTS_ID");
            persistentFields[10] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(MeasuredPartsDomain.MEASURED_FEATURE_DIMENSIONS).GetField("modified_by", (System.Reflection.BindingFlags.Instance | (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public))), false, true, false, "MODIFIED_BY");
            // No base persistent type is registered, which fits the inherited field count staying
            // 0.
            System.Type baseType = null;
            // Object ids for this class are LongIdentity values, which matches the casts and
            // constructors in the key methods below.
            System.Type implementationType = typeof(Telerik.OpenAccess.RT.OID.LongIdentity);
            Telerik.OpenAccess.RT.PersistentClassesRegistry.RegisterType(typeof(MeasuredPartsDomain.MEASURED_FEATURE_DIMENSIONS), implementationType, persistentFields, baseType, OpenAccessEnhancedCreateInstance);
        }

        /// <summary>
        /// Returns 11 here, since the inherited count is 0.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static int OpenAccessEnhancedGetManagedFieldCount()
        {
            return (11 + OpenAccessEnhancedInheritedFieldCount);
        }

        /// <summary>
        /// Always throws, whatever argument is given. An id holding this object's key is built by
        /// NewObjectIdInstance.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedCopyKeyFieldsToObjectId(Telerik.OpenAccess.IObjectId id)
        {
            throw new System.MemberAccessException("Called CopyKeyFieldsToOjectId with Single Field Id.");
        }

        /// <summary>
        /// The cast means any IObjectId that is not a LongIdentity raises InvalidCastException. A
        /// null id passes the cast and then fails with NullReferenceException on getKey.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedCopyKeyFieldsFromObjectId(Telerik.OpenAccess.IObjectId id)
        {
            Telerik.OpenAccess.RT.OID.LongIdentity keyTyped = ((Telerik.OpenAccess.RT.OID.LongIdentity)(id));
            this.id = keyTyped.@getKey();
        }

        /// <summary>
        /// Wraps the raw key field directly; an unsaved object whose key was never set yields an id
        /// with key 0.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public virtual Telerik.OpenAccess.IObjectId OpenAccessEnhancedNewObjectIdInstance()
        {
            return new Telerik.OpenAccess.RT.OID.LongIdentity(typeof(MeasuredPartsDomain.MEASURED_FEATURE_DIMENSIONS), this.id);
        }

        /// <summary>
        /// The parsing of the string into a key is left to the LongIdentity constructor.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public virtual Telerik.OpenAccess.IObjectId OpenAccessEnhancedNewObjectIdInstance(string idString)
        {
            return new Telerik.OpenAccess.RT.OID.LongIdentity(typeof(MeasuredPartsDomain.MEASURED_FEATURE_DIMENSIONS), idString);
        }

        /// <summary>
        /// The order matters. ReplaceFlags does nothing without a manager, so the manager must be
        /// attached first. The key is then copied straight into the field without going through the
        /// setter, so the manager is not told about the change.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public virtual Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedNewInstance(Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager, Telerik.OpenAccess.IObjectId id)
        {
            MeasuredPartsDomain.MEASURED_FEATURE_DIMENSIONS result = new MeasuredPartsDomain.MEASURED_FEATURE_DIMENSIONS();
            result.OpenAccessEnhancedReplaceStateManager(stateManager);
            result.OpenAccessEnhancedReplaceFlags();
            result.OpenAccessEnhancedCopyKeyFieldsFromObjectId(id);
            return result;
        }

        /// <summary>
        /// Same setup without a key copy, so id stays 0 until it is set or loaded.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public virtual Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedNewInstance(Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager)
        {
            MeasuredPartsDomain.MEASURED_FEATURE_DIMENSIONS result = new MeasuredPartsDomain.MEASURED_FEATURE_DIMENSIONS();
            result.OpenAccessEnhancedReplaceStateManager(stateManager);
            result.OpenAccessEnhancedReplaceFlags();
            return result;
        }
    }
}
