/*
 * Defines GENERAL_PARAMETERS, a persistent record with seven stored values: a long key, a name, a
 * string value, and created/modified dates and user names. Each public property forwards to a
 * static OpenAccessEnhancedGet/Set helper. Each helper either reads or writes the private field
 * directly or routes through the attached Telerik OpenAccess StateManager, depending on
 * OpenAccessEnhancedFlags and whether a manager is present. The state manager drives the object
 * through slot-numbered callbacks: ReplaceField/ProvideField, key copying, and NewInstance. The
 * static constructor registers the seven fields and the LongIdentity key type with the runtime
 * registry before first use. Slot numbers 0–6 must stay consistent across the accessors, both
 * switches and the registry array.
 */
#pragma warning disable 1591

namespace DataServerDomain {
    
    
    /// <summary>
    /// Data contract serialization exposes this type under the name GENERAL_PARAMETER. Only
    /// properties marked DataMember (ID, GENERAL_PARAMETER_NAME, VALUE) are written; the audit date
    /// and user properties are left out of that contract.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="GENERAL_PARAMETER")]
    public class GENERAL_PARAMETERS : Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable {
        
        /// <summary>
        /// This is the key, at slot 4. It is the value wrapped in LongIdentity by
        /// OpenAccessEnhancedNewObjectIdInstance and restored by
        /// OpenAccessEnhancedCopyKeyFieldsFromObjectId.
        /// </summary>
        private long id;
        
        private string general_parameter_name;
        
        private string value;
        
        /// <summary>
        /// Both dates are nullable, so an unset created or modified time is held as null rather
        /// than DateTime.MinValue.
        /// </summary>
        private System.Nullable<System.DateTime> date_created;
        
        private string created_by;
        
        private System.Nullable<System.DateTime> date_modified;
        
        private string modified_by;

        /// <summary>
        /// This count is added to every local slot index (0–6) to form the absolute field number
        /// used by the state manager. Nothing in this class assigns it, so it keeps its default of
        /// 0. With that default, created_by is field 0 and value is field 6.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private static readonly int OpenAccessEnhancedInheritedFieldCount;

        /// <summary>
        /// This is null while the object is not attached to OpenAccess. Every instance query below
        /// then answers false or null, and every accessor falls back to the raw field.
        /// </summary>
        [System.NonSerialized()]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected Telerik.OpenAccess.SPI.dataobjects.StateManager OpenAccessEnhancedStateManager;

        /// <summary>
        /// This value is filled only by OpenAccessEnhancedReplaceFlags, from the state manager.
        /// Getters consult the manager only when it is positive; setters do so whenever it is
        /// nonzero. At 0, both read and write the field directly.
        /// </summary>
        [System.NonSerialized()]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected short OpenAccessEnhancedFlags;

        /// <summary>
        /// This is set to 7 in the static constructor, matching the number of registered persistent
        /// fields.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private static readonly int OpenAccessEnhancedSlotCount;

        /// <summary>
        /// Reads skip the state manager entirely, while writes go through it whenever one is
        /// attached; see OpenAccessEnhancedGetid and OpenAccessEnhancedSetid.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public virtual long ID {
            get {
                return GENERAL_PARAMETERS.OpenAccessEnhancedGetid(this);
            }
            set {
                GENERAL_PARAMETERS.OpenAccessEnhancedSetid(this, value);
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public virtual string GENERAL_PARAMETER_NAME {
            get {
                return GENERAL_PARAMETERS.OpenAccessEnhancedGetgeneral_parameter_name(this);
            }
            set {
                GENERAL_PARAMETERS.OpenAccessEnhancedSetgeneral_parameter_name(this, value);
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public virtual string VALUE {
            get {
                return GENERAL_PARAMETERS.OpenAccessEnhancedGetvalue(this);
            }
            set {
                GENERAL_PARAMETERS.OpenAccessEnhancedSetvalue(this, value);
            }
        }
        
        /// <summary>
        /// DATE_CREATED has no DataMember attribute, so it is persisted through the state manager
        /// but not carried in the data contract. The same holds for CREATED_BY, DATE_MODIFIED and
        /// MODIFIED_BY.
        /// </summary>
        public virtual System.Nullable<System.DateTime> DATE_CREATED {
            get {
                return GENERAL_PARAMETERS.OpenAccessEnhancedGetdate_created(this);
            }
            set {
                GENERAL_PARAMETERS.OpenAccessEnhancedSetdate_created(this, value);
            }
        }
        
        public virtual string CREATED_BY {
            get {
                return GENERAL_PARAMETERS.OpenAccessEnhancedGetcreated_by(this);
            }
            set {
                GENERAL_PARAMETERS.OpenAccessEnhancedSetcreated_by(this, value);
            }
        }
        
        public virtual System.Nullable<System.DateTime> DATE_MODIFIED {
            get {
                return GENERAL_PARAMETERS.OpenAccessEnhancedGetdate_modified(this);
            }
            set {
                GENERAL_PARAMETERS.OpenAccessEnhancedSetdate_modified(this, value);
            }
        }
        
        public virtual string MODIFIED_BY {
            get {
                return GENERAL_PARAMETERS.OpenAccessEnhancedGetmodified_by(this);
            }
            set {
                GENERAL_PARAMETERS.OpenAccessEnhancedSetmodified_by(this, value);
            }
        }
        
        /// <summary>
        /// The instance queries through OpenAccessEnhancedIsDeleted share one rule: with no state
        /// manager they return false. Otherwise they pass this object to the manager and return its
        /// answer.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsPersistent() {
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return false;
            }
            return this.OpenAccessEnhancedStateManager.IsPersistent(this);
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsTransactional() {
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return false;
            }
            return this.OpenAccessEnhancedStateManager.IsTransactional(this);
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsNew() {
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return false;
            }
            return this.OpenAccessEnhancedStateManager.IsNew(this);
        }
        
        /// <summary>
        /// fieldName is handed to the state manager unchanged; this class does not check it against
        /// the seven field names.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsDirty(string fieldName) {
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return false;
            }
            return this.OpenAccessEnhancedStateManager.IsDirty(this, fieldName);
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsDeleted() {
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return false;
            }
            return this.OpenAccessEnhancedStateManager.IsDeleted(this);
        }
        
        /// <summary>
        /// Without a state manager this is a silent no-op, so marking a detached object dirty has
        /// no effect.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void OpenAccessEnhancedMakeDirty(string fieldName) {
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return;
            }
            this.OpenAccessEnhancedStateManager.MakeDirty(this, fieldName);
        }
        
        /// <summary>
        /// This returns null for an object with no state manager, so callers must handle null
        /// before using the persistence manager.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public Telerik.OpenAccess.SPI.IPersistenceManager OpenAccessEnhancedGetPersistenceManager() {
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return null;
            }
            return this.OpenAccessEnhancedStateManager.GetPersistenceManager(this);
        }
        
        /// <summary>
        /// This returns null while detached. Once attached, the manager supplies the id, which for
        /// this type is built around the long key.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public Telerik.OpenAccess.IObjectId OpenAccessEnhancedGetObjectId() {
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return null;
            }
            return this.OpenAccessEnhancedStateManager.GetObjectId(this);
        }
        
        /// <summary>
        /// This is the read pattern shared by every non-key field. It goes through the manager only
        /// if flags are positive, a manager exists, and the manager reports the slot not loaded. In
        /// that case the manager receives the current field value and its result is returned. In
        /// every other case the raw field is returned.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static string OpenAccessEnhancedGetcreated_by(GENERAL_PARAMETERS owner) {
            if ((owner.OpenAccessEnhancedFlags > 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if ((sm != null)) {
                    int i = (0 + GENERAL_PARAMETERS.OpenAccessEnhancedInheritedFieldCount);
                    if ((sm.IsLoaded(owner, i) == false)) {
                        return sm.GetStringField(owner, i, owner.created_by);
                    }
                }
            }
            return owner.created_by;
        }
        
        /// <summary>
        /// This is the write pattern shared by every non-key field. When flags are nonzero and a
        /// manager is attached, the manager gets the slot, the old value and the new value, and the
        /// field is not written here. Otherwise the field is assigned directly.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetcreated_by(GENERAL_PARAMETERS owner, string value) {
            if ((owner.OpenAccessEnhancedFlags != 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if ((sm != null)) {
                    sm.SetStringField(owner, (0 + GENERAL_PARAMETERS.OpenAccessEnhancedInheritedFieldCount), owner.created_by, value);
                    return;
                }
            }
            owner.created_by = value;
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static System.Nullable<System.DateTime> OpenAccessEnhancedGetdate_created(GENERAL_PARAMETERS owner) {
            if ((owner.OpenAccessEnhancedFlags > 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if ((sm != null)) {
                    // For example, with an inherited count of 0, i = 1 + 0 = 1, the same slot that
                    // OpenAccessEnhancedReplaceField and the registry use for date_created.
                    int i = (1 + GENERAL_PARAMETERS.OpenAccessEnhancedInheritedFieldCount);
                    if ((sm.IsLoaded(owner, i) == false)) {
                        return sm.GetNullableField<System.DateTime>(owner, i, owner.date_created);
                    }
                }
            }
            return owner.date_created;
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetdate_created(GENERAL_PARAMETERS owner, System.Nullable<System.DateTime> value) {
            if ((owner.OpenAccessEnhancedFlags != 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if ((sm != null)) {
                    sm.SetNullableField<System.DateTime>(owner, (1 + GENERAL_PARAMETERS.OpenAccessEnhancedInheritedFieldCount), owner.date_created, value);
                    return;
                }
            }
            owner.date_created = value;
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static System.Nullable<System.DateTime> OpenAccessEnhancedGetdate_modified(GENERAL_PARAMETERS owner) {
            if ((owner.OpenAccessEnhancedFlags > 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if ((sm != null)) {
                    int i = (2 + GENERAL_PARAMETERS.OpenAccessEnhancedInheritedFieldCount);
                    if ((sm.IsLoaded(owner, i) == false)) {
                        return sm.GetNullableField<System.DateTime>(owner, i, owner.date_modified);
                    }
                }
            }
            return owner.date_modified;
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetdate_modified(GENERAL_PARAMETERS owner, System.Nullable<System.DateTime> value) {
            if ((owner.OpenAccessEnhancedFlags != 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if ((sm != null)) {
                    sm.SetNullableField<System.DateTime>(owner, (2 + GENERAL_PARAMETERS.OpenAccessEnhancedInheritedFieldCount), owner.date_modified, value);
                    return;
                }
            }
            owner.date_modified = value;
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static string OpenAccessEnhancedGetgeneral_parameter_name(GENERAL_PARAMETERS owner) {
            if ((owner.OpenAccessEnhancedFlags > 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if ((sm != null)) {
                    // Tracing GENERAL_PARAMETER_NAME with flags 1 and an attached manager: i = 3 +
                    // 0 = 3. If slot 3 is not loaded, GetStringField(owner, 3, current) supplies
                    // the result; once loaded, the private field is returned.
                    int i = (3 + GENERAL_PARAMETERS.OpenAccessEnhancedInheritedFieldCount);
                    if ((sm.IsLoaded(owner, i) == false)) {
                        return sm.GetStringField(owner, i, owner.general_parameter_name);
                    }
                }
            }
            return owner.general_parameter_name;
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetgeneral_parameter_name(GENERAL_PARAMETERS owner, string value) {
            if ((owner.OpenAccessEnhancedFlags != 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if ((sm != null)) {
                    sm.SetStringField(owner, (3 + GENERAL_PARAMETERS.OpenAccessEnhancedInheritedFieldCount), owner.general_parameter_name, value);
                    return;
                }
            }
            owner.general_parameter_name = value;
        }
        
        /// <summary>
        /// The key is always read straight from the field, with no flag or load check.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static long OpenAccessEnhancedGetid(GENERAL_PARAMETERS owner) {
            return owner.id;
        }
        
        /// <summary>
        /// Unlike the other setters, this ignores OpenAccessEnhancedFlags. Any attached manager
        /// receives the key change through SetField at slot 4, old and new value included; only a
        /// detached object writes the field directly.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetid(GENERAL_PARAMETERS owner, long value) {
            Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
            if ((sm != null)) {
                sm.SetField(owner, (4 + GENERAL_PARAMETERS.OpenAccessEnhancedInheritedFieldCount), owner.id, value);
                return;
            }
            owner.id = value;
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static string OpenAccessEnhancedGetmodified_by(GENERAL_PARAMETERS owner) {
            if ((owner.OpenAccessEnhancedFlags > 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if ((sm != null)) {
                    int i = (5 + GENERAL_PARAMETERS.OpenAccessEnhancedInheritedFieldCount);
                    if ((sm.IsLoaded(owner, i) == false)) {
                        return sm.GetStringField(owner, i, owner.modified_by);
                    }
                }
            }
            return owner.modified_by;
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetmodified_by(GENERAL_PARAMETERS owner, string value) {
            if ((owner.OpenAccessEnhancedFlags != 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if ((sm != null)) {
                    sm.SetStringField(owner, (5 + GENERAL_PARAMETERS.OpenAccessEnhancedInheritedFieldCount), owner.modified_by, value);
                    return;
                }
            }
            owner.modified_by = value;
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static string OpenAccessEnhancedGetvalue(GENERAL_PARAMETERS owner) {
            if ((owner.OpenAccessEnhancedFlags > 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if ((sm != null)) {
                    int i = (6 + GENERAL_PARAMETERS.OpenAccessEnhancedInheritedFieldCount);
                    if ((sm.IsLoaded(owner, i) == false)) {
                        return sm.GetStringField(owner, i, owner.value);
                    }
                }
            }
            return owner.value;
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetvalue(GENERAL_PARAMETERS owner, string value) {
            if ((owner.OpenAccessEnhancedFlags != 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if ((sm != null)) {
                    sm.SetStringField(owner, (6 + GENERAL_PARAMETERS.OpenAccessEnhancedInheritedFieldCount), owner.value, value);
                    return;
                }
            }
            owner.value = value;
        }
        
        /// <summary>
        /// If a manager is already attached, it is asked through ReplacingStateManager to produce
        /// the new one, and its return value is stored. Only a detached object takes the passed
        /// manager as is.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceStateManager(Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager) {
            if ((this.OpenAccessEnhancedStateManager != null)) {
                this.OpenAccessEnhancedStateManager = this.OpenAccessEnhancedStateManager.ReplacingStateManager(this, stateManager);
            }
            else {
                this.OpenAccessEnhancedStateManager = stateManager;
            }
        }

        /// <summary>
        /// The state manager calls this to push a value into one slot. The absolute number minus
        /// the inherited count selects the field. The manager must already be attached, since it is
        /// dereferenced without a null check.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceField(int fieldNumber) {
            switch ((fieldNumber - GENERAL_PARAMETERS.OpenAccessEnhancedInheritedFieldCount)) {
                case 0:
                    this.created_by = this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
                    break;
                case 1:
                    this.date_created = this.OpenAccessEnhancedStateManager.ReplacingNullableField<System.DateTime>(this, fieldNumber);
                    break;
                case 2:
                    this.date_modified = this.OpenAccessEnhancedStateManager.ReplacingNullableField<System.DateTime>(this, fieldNumber);
                    break;
                case 3:
                    this.general_parameter_name = this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
                    break;
                case 4:
                    this.id = this.OpenAccessEnhancedStateManager.ReplacingField<long>(this, fieldNumber);
                    break;
                case 5:
                    this.modified_by = this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
                    break;
                case 6:
                    this.value = this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
                    break;
                default:
                    // Any slot outside 0–6 after subtracting the inherited count ends here with a
                    // MemberAccessException; no field is changed.
                    throw new System.MemberAccessException("Internal error: struct slot access (replaceField_invalidSlotNumber, slot=-1)");
            }
        }
        
        /// <summary>
        /// This is the reverse of OpenAccessEnhancedReplaceField: it hands the current raw value of
        /// one slot to the state manager. It uses the same slot mapping and the same exception for
        /// slots outside 0–6.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedProvideField(int fieldNumber) {
            switch ((fieldNumber - GENERAL_PARAMETERS.OpenAccessEnhancedInheritedFieldCount)) {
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
                    this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this.general_parameter_name);
                    break;
                case 4:
                    this.OpenAccessEnhancedStateManager.ProvidedField<long>(this, fieldNumber, this.id);
                    break;
                case 5:
                    this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this.modified_by);
                    break;
                case 6:
                    this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this.value);
                    break;
                default:
                    throw new System.MemberAccessException("Internal error: struct slot access (provideField_invalidSlotNumber, slot=-1)");
            }
        }
        
        /// <summary>
        /// This lets the attached manager prepare the object before serialization. A detached
        /// object is serialized from its raw fields with no call.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedPreSerialize() {
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return;
            }
            this.OpenAccessEnhancedStateManager.PreSerialize(this);
        }
        
        /// <summary>
        /// This must run after a state manager is attached. With none, it returns early and the
        /// flags stay as they were, so all accessors keep using raw fields.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceFlags() {
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return;
            }
            this.OpenAccessEnhancedFlags = this.OpenAccessEnhancedStateManager.ReplacingFlags(this);
        }
        
        /// <summary>
        /// Slots are processed in array order. An empty array does nothing, and an invalid slot
        /// throws part way, leaving the earlier slots already replaced.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceFields(int[] fieldNumbers) {
            int i = 0;
            for (; (i < fieldNumbers.Length); i = (i + 1)) {
                this.OpenAccessEnhancedReplaceField(fieldNumbers[i]);
            }
        }
        
        /// <summary>
        /// This provides each listed slot in array order. It stops with the first invalid slot's
        /// exception after the earlier slots were already provided.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedProvideFields(int[] fieldNumbers) {
            int i = 0;
            for (; (i < fieldNumbers.Length); i = (i + 1)) {
                this.OpenAccessEnhancedProvideField(fieldNumbers[i]);
            }
        }

        /// <summary>
        /// This is passed to RegisterType as the CreateInstance delegate, so the registry can build
        /// empty instances of this type.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private static Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedCreateInstance() {
            return new GENERAL_PARAMETERS();
        }

        /// <summary>
        /// This runs once before first use of the type and registers its seven persistent fields,
        /// in slot order, with their column-style names and the key identity type.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        static GENERAL_PARAMETERS() {
            GENERAL_PARAMETERS.OpenAccessEnhancedSlotCount = 7;
            Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo[] persistentFields = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo[7];
            // GetField finds each private field by its name string. Renaming a field without
            // updating the string here gives a null FieldInfo for that slot.
            persistentFields[0] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(GENERAL_PARAMETERS).GetField("created_by", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "CREATED_BY");
            persistentFields[1] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(GENERAL_PARAMETERS).GetField("date_created", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "DATE_CREATED");
            persistentFields[2] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(GENERAL_PARAMETERS).GetField("date_modified", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "DATE_MODIFIED");
            persistentFields[3] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(GENERAL_PARAMETERS).GetField("general_parameter_name", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "GENERAL_PARAMETER_NAME");
            // id is the only entry with a different flag pattern (true, false, false). This
            // matches its role as the single key field wrapped in LongIdentity.
            persistentFields[4] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(GENERAL_PARAMETERS).GetField("id", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), true, false, false, "ID");
            persistentFields[5] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(GENERAL_PARAMETERS).GetField("modified_by", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "MODIFIED_BY");
            persistentFields[6] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(GENERAL_PARAMETERS).GetField("value", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "VALUE");
            // No separate primary-key class is registered; identity comes from LongIdentity over
            // the single long key.
            System.Type pkType = null;
            System.Type clsType = typeof(Telerik.OpenAccess.RT.OID.LongIdentity);
            Telerik.OpenAccess.RT.PersistentClassesRegistry.RegisterType(typeof(GENERAL_PARAMETERS), clsType, persistentFields, pkType, new Telerik.OpenAccess.RT.PersistentClassesRegistry.CreateInstance(GENERAL_PARAMETERS.OpenAccessEnhancedCreateInstance));
        }

        /// <summary>
        /// This returns 7 plus the inherited count, which equals 7 while that count is 0, the same
        /// figure as OpenAccessEnhancedSlotCount.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static int OpenAccessEnhancedGetManagedFieldCount() {
            return (7 + GENERAL_PARAMETERS.OpenAccessEnhancedInheritedFieldCount);
        }
        
        /// <summary>
        /// This throws on every call. The key goes into an identity only through
        /// OpenAccessEnhancedNewObjectIdInstance.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedCopyKeyFieldsToObjectId(Telerik.OpenAccess.IObjectId id) {
            throw new System.MemberAccessException("Called CopyKeyFieldsToOjectId with Single Field Id.");
        }
        
        /// <summary>
        /// The id must be a LongIdentity; any other IObjectId type fails the cast with
        /// InvalidCastException. The key is written straight to the field, bypassing the state
        /// manager.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedCopyKeyFieldsFromObjectId(Telerik.OpenAccess.IObjectId id) {
            Telerik.OpenAccess.RT.OID.LongIdentity oid = ((Telerik.OpenAccess.RT.OID.LongIdentity)(id));
            this.id = oid.getKey();
        }
        
        /// <summary>
        /// This wraps the current raw key, for example 42, with this type as a LongIdentity. It
        /// does not consult the state manager.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual Telerik.OpenAccess.IObjectId OpenAccessEnhancedNewObjectIdInstance() {
            return new Telerik.OpenAccess.RT.OID.LongIdentity(typeof(GENERAL_PARAMETERS), this.id);
        }
        
        /// <summary>
        /// This builds a LongIdentity for this type from the string form of the key instead of from
        /// the field.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual Telerik.OpenAccess.IObjectId OpenAccessEnhancedNewObjectIdInstance(string idString) {
            return new Telerik.OpenAccess.RT.OID.LongIdentity(typeof(GENERAL_PARAMETERS), idString);
        }
        
        /// <summary>
        /// The order matters. The manager is attached first so that OpenAccessEnhancedReplaceFlags
        /// has something to query, and then the key is copied from the id into the raw field.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedNewInstance(Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager, Telerik.OpenAccess.IObjectId id) {
            GENERAL_PARAMETERS result = new GENERAL_PARAMETERS();
            result.OpenAccessEnhancedReplaceStateManager(stateManager);
            // If stateManager was null, this returns early and the flags stay 0.
            result.OpenAccessEnhancedReplaceFlags();
            result.OpenAccessEnhancedCopyKeyFieldsFromObjectId(id);
            return result;
        }
        
        /// <summary>
        /// This is the same setup as the overload above, without a key; id keeps its default of 0
        /// until set.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedNewInstance(Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager) {
            GENERAL_PARAMETERS result = new GENERAL_PARAMETERS();
            result.OpenAccessEnhancedReplaceStateManager(stateManager);
            result.OpenAccessEnhancedReplaceFlags();
            return result;
        }
    }
}
#pragma warning restore 1591
