/*
 * Holds one characteristic record for the OpenAccess persistence runtime. Twenty-six private data
 * fields hold scalar columns, nullable foreign-key ids and references to related entities. Every
 * public property forwards to a static get/set pair, and that pair either touches the field
 * directly or routes the access through the instance's state manager. The static constructor
 * registers the fields with PersistentClassesRegistry in a fixed slot order, and the accessor
 * offsets, OpenAccessEnhancedReplaceField and OpenAccessEnhancedProvideField all share that order.
 * Until the runtime attaches a state manager and sets the flags, the object acts as a plain
 * in-memory object with a long key.
 */
namespace MeasuredPartsDomain {
    using System;
    using System.Runtime.Serialization;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Collections.Generic;
    using System.Linq;
    using Telerik.OpenAccess;
    using Telerik.OpenAccess.Metadata;
    using Telerik.OpenAccess.Data.Common;
    using Telerik.OpenAccess.Metadata.Fluent;
    using Telerik.OpenAccess.Metadata.Fluent.Advanced;
    using Telerik.OpenAccess.Query;
    
    
    /// <summary>
    /// DataContractSerializer writes this type under the contract name CHARACTERISTIC, and only the
    /// eight properties marked DataMember are included. The foreign-key ids, audit fields,
    /// BINARY_BLOBS, MEASURED_DIMENSIONS, MEASURED_FEATURES, SENSOR_DATA and the attribute list
    /// stay out of that form. The slot numbers used by the OpenAccessEnhanced members below come
    /// from the registry array in the static constructor. Adding, removing or renaming a field
    /// therefore means keeping that array, both switches and every accessor offset in step.
    /// </summary>
    [DataContract(Name="CHARACTERISTIC")]
    public class CHARACTERISTICS : Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable {
        
        /// <summary>
        /// Slot 7 and the only key field. Unlike the other slots, it is read without consulting the
        /// state manager, and OpenAccessEnhancedCopyKeyFieldsFromObjectId fills it from a
        /// LongIdentity.
        /// </summary>
        private long id;
        
        private string name;
        
        /// <summary>
        /// Foreign-key columns such as this one (slot 12) sit beside the matching reference fields
        /// further down, for example measured_features at slot 11. Nothing in this class copies one
        /// into the other, so setting MEASURED_FEATURES leaves MEASURED_FEATURES_ID as it was.
        /// </summary>
        private System.Nullable<long> measured_features_id;
        
        private System.Nullable<long> measured_dimensions_id;
        
        /// <summary>
        /// theoretical_features_id (slot 21) and theoretical_dimensions_id (slot 20) have no
        /// companion reference field, unlike the measured ones.
        /// </summary>
        private System.Nullable<long> theoretical_features_id;
        
        private System.Nullable<long> theoretical_dimensions_id;
        
        private System.Nullable<long> sensor_data_id;
        
        private System.Nullable<long> point3_values_id;
        
        private System.Nullable<long> vector3_values_id;
        
        /// <summary>
        /// Value columns are double_value (slot 6), integer_value (8), string_value (19) and
        /// boolean_value (2). All of them can be null, and nothing here limits a record to having
        /// only one of them set.
        /// </summary>
        private System.Nullable<double> double_value;
        
        private System.Nullable<long> integer_value;
        
        private string string_value;
        
        /// <summary>
        /// Stored as a nullable char rather than a bool. The class does no conversion to bool, so
        /// readers get back exactly the character that was stored.
        /// </summary>
        private System.Nullable<char> boolean_value;
        
        private System.Nullable<long> binary_blobs_id;
        
        private System.Nullable<long> user_defined_id;
        
        /// <summary>
        /// Audit columns date_created (slot 4), created_by (3), date_modified (5) and modified_by
        /// (13) are plain values. Nothing in this class sets them on create or update.
        /// </summary>
        private System.Nullable<System.DateTime> date_created;
        
        private string created_by;
        
        private System.Nullable<System.DateTime> date_modified;
        
        private string modified_by;
        
        /// <summary>
        /// Slot 22. The state manager gets and replaces this list reference as a whole object
        /// field. The public USER_DEFINED_ATTRIBUTES setter stores a fresh List copy instead of the
        /// caller's list.
        /// </summary>
        private System.Collections.Generic.IList<USER_DEFINED_ATTRIBUTES> user_defined_attributes;
        
        /// <summary>
        /// Reference fields are binary_blobs (0), measured_dimensions (9), measured_features (11),
        /// point3_values (15), sensor_data (17) and vector3_values (24). Their accessors skip the
        /// flags test that scalar slots use, so an attached manager is consulted whatever the flags
        /// hold.
        /// </summary>
        private BINARY_BLOBS binary_blobs;
        
        private MEASURED_DIMENSIONS measured_dimensions;
        
        private MEASURED_FEATURES measured_features;
        
        private POINT3_VALUES point3_values;
        
        private SENSOR_DATA sensor_data;
        
        private VECTOR3_VALUES vector3_values;
        
        /// <summary>
        /// The getter reads the raw id with no state manager call. The setter still routes through
        /// SetField whenever a manager is attached (see OpenAccessEnhancedSetid).
        /// </summary>
        [DataMember()]
        public virtual long ID {
            get {
                return OpenAccessEnhancedGetid(this);
            }
            set {
                OpenAccessEnhancedSetid(this, value);
            }
        }
        
        /// <summary>
        /// NAME is slot 14. With a manager attached and nonzero flags, assigning a new name becomes
        /// SetStringField(this, 14, oldName, newName) and the private field is not written here.
        /// With no manager the field is assigned directly.
        /// </summary>
        [DataMember()]
        public virtual string NAME {
            get {
                return OpenAccessEnhancedGetname(this);
            }
            set {
                OpenAccessEnhancedSetname(this, value);
            }
        }
        
        /// <summary>
        /// None of the *_ID properties is a DataMember, so they are persisted but left out of the
        /// data-contract form.
        /// </summary>
        public virtual System.Nullable<long> MEASURED_FEATURES_ID {
            get {
                return OpenAccessEnhancedGetmeasured_features_id(this);
            }
            set {
                OpenAccessEnhancedSetmeasured_features_id(this, value);
            }
        }
        
        /// <summary>
        /// Slot 10. No reference to MEASURED_DIMENSIONS is kept in sync here when this value
        /// changes.
        /// </summary>
        public virtual System.Nullable<long> MEASURED_DIMENSIONS_ID {
            get {
                return OpenAccessEnhancedGetmeasured_dimensions_id(this);
            }
            set {
                OpenAccessEnhancedSetmeasured_dimensions_id(this, value);
            }
        }
        
        /// <summary>
        /// Slot 21. This is a plain nullable key with no navigation property beside it in this
        /// class.
        /// </summary>
        public virtual System.Nullable<long> THEORETICAL_FEATURES_ID {
            get {
                return OpenAccessEnhancedGettheoretical_features_id(this);
            }
            set {
                OpenAccessEnhancedSettheoretical_features_id(this, value);
            }
        }
        
        public virtual System.Nullable<long> THEORETICAL_DIMENSIONS_ID {
            get {
                return OpenAccessEnhancedGettheoretical_dimensions_id(this);
            }
            set {
                OpenAccessEnhancedSettheoretical_dimensions_id(this, value);
            }
        }
        
        public virtual System.Nullable<long> SENSOR_DATA_ID {
            get {
                return OpenAccessEnhancedGetsensor_data_id(this);
            }
            set {
                OpenAccessEnhancedSetsensor_data_id(this, value);
            }
        }
        
        public virtual System.Nullable<long> POINT3_VALUES_ID {
            get {
                return OpenAccessEnhancedGetpoint3_values_id(this);
            }
            set {
                OpenAccessEnhancedSetpoint3_values_id(this, value);
            }
        }
        
        public virtual System.Nullable<long> VECTOR3_VALUES_ID {
            get {
                return OpenAccessEnhancedGetvector3_values_id(this);
            }
            set {
                OpenAccessEnhancedSetvector3_values_id(this, value);
            }
        }
        
        /// <summary>
        /// A DataMember with no Name keeps the contract member name DOUBLE_VALUE.
        /// </summary>
        [DataMember()]
        public virtual System.Nullable<double> DOUBLE_VALUE {
            get {
                return OpenAccessEnhancedGetdouble_value(this);
            }
            set {
                OpenAccessEnhancedSetdouble_value(this, value);
            }
        }
        
        /// <summary>
        /// Slot 8. A nullable long, so a missing integer is null rather than zero.
        /// </summary>
        [DataMember()]
        public virtual System.Nullable<long> INTEGER_VALUE {
            get {
                return OpenAccessEnhancedGetinteger_value(this);
            }
            set {
                OpenAccessEnhancedSetinteger_value(this, value);
            }
        }
        
        /// <summary>
        /// Slot 19. Strings are read and written through the string-specific state manager calls,
        /// not the nullable ones.
        /// </summary>
        [DataMember()]
        public virtual string STRING_VALUE {
            get {
                return OpenAccessEnhancedGetstring_value(this);
            }
            set {
                OpenAccessEnhancedSetstring_value(this, value);
            }
        }
        
        /// <summary>
        /// Serialized as a nullable char, so contract consumers see a character or null rather than
        /// a boolean.
        /// </summary>
        [DataMember()]
        public virtual System.Nullable<char> BOOLEAN_VALUE {
            get {
                return OpenAccessEnhancedGetboolean_value(this);
            }
            set {
                OpenAccessEnhancedSetboolean_value(this, value);
            }
        }
        
        /// <summary>
        /// Slot 1. This is the id column beside the BINARY_BLOBS reference at slot 0.
        /// </summary>
        public virtual System.Nullable<long> BINARY_BLOBS_ID {
            get {
                return OpenAccessEnhancedGetbinary_blobs_id(this);
            }
            set {
                OpenAccessEnhancedSetbinary_blobs_id(this, value);
            }
        }
        
        public virtual System.Nullable<long> USER_DEFINED_ID {
            get {
                return OpenAccessEnhancedGetuser_defined_id(this);
            }
            set {
                OpenAccessEnhancedSetuser_defined_id(this, value);
            }
        }
        
        /// <summary>
        /// DATE_CREATED and the other audit properties are persisted but not written by the data
        /// contract.
        /// </summary>
        public virtual System.Nullable<System.DateTime> DATE_CREATED {
            get {
                return OpenAccessEnhancedGetdate_created(this);
            }
            set {
                OpenAccessEnhancedSetdate_created(this, value);
            }
        }
        
        public virtual string CREATED_BY {
            get {
                return OpenAccessEnhancedGetcreated_by(this);
            }
            set {
                OpenAccessEnhancedSetcreated_by(this, value);
            }
        }
        
        public virtual System.Nullable<System.DateTime> DATE_MODIFIED {
            get {
                return OpenAccessEnhancedGetdate_modified(this);
            }
            set {
                OpenAccessEnhancedSetdate_modified(this, value);
            }
        }
        
        public virtual string MODIFIED_BY {
            get {
                return OpenAccessEnhancedGetmodified_by(this);
            }
            set {
                OpenAccessEnhancedSetmodified_by(this, value);
            }
        }
        
        /// <summary>
        /// The getter hands out the stored list itself, not a copy, whether it comes from the
        /// manager or from the field.
        /// </summary>
        public virtual System.Collections.Generic.IList<USER_DEFINED_ATTRIBUTES> USER_DEFINED_ATTRIBUTES {
            get {
                return OpenAccessEnhancedGetuser_defined_attributes(this);
            }
            set {
                // ToList builds a new List from whatever list the caller passes, so later changes
                // to the caller's own list are not seen here. A null value is passed through
                // unchanged and leaves no list.
                OpenAccessEnhancedSetuser_defined_attributes(this, ((value == null) 
                                ? null
                                : System.Linq.Enumerable.ToList<USER_DEFINED_ATTRIBUTES>(value)));
            }
        }
        
        /// <summary>
        /// Object references go through GetObjectField and SetObjectField with no flags test, so an
        /// attached manager always sees these accesses.
        /// </summary>
        public virtual BINARY_BLOBS BINARY_BLOBS {
            get {
                return OpenAccessEnhancedGetbinary_blobs(this);
            }
            set {
                OpenAccessEnhancedSetbinary_blobs(this, value);
            }
        }
        
        public virtual MEASURED_DIMENSIONS MEASURED_DIMENSIONS {
            get {
                return OpenAccessEnhancedGetmeasured_dimensions(this);
            }
            set {
                OpenAccessEnhancedSetmeasured_dimensions(this, value);
            }
        }
        
        public virtual MEASURED_FEATURES MEASURED_FEATURES {
            get {
                return OpenAccessEnhancedGetmeasured_features(this);
            }
            set {
                OpenAccessEnhancedSetmeasured_features(this, value);
            }
        }
        
        /// <summary>
        /// The contract name POINT3_VALUE (singular) differs from the property name, so serialized
        /// data uses the singular form.
        /// </summary>
        [DataMember(Name="POINT3_VALUE")]
        public virtual POINT3_VALUES POINT3_VALUES {
            get {
                return OpenAccessEnhancedGetpoint3_values(this);
            }
            set {
                OpenAccessEnhancedSetpoint3_values(this, value);
            }
        }
        
        public virtual SENSOR_DATA SENSOR_DATA {
            get {
                return OpenAccessEnhancedGetsensor_data(this);
            }
            set {
                OpenAccessEnhancedSetsensor_data(this, value);
            }
        }
        
        /// <summary>
        /// Like POINT3_VALUES, this uses the singular contract name VECTOR3_VALUE rather than the
        /// property name.
        /// </summary>
        [DataMember(Name="VECTOR3_VALUE")]
        public virtual VECTOR3_VALUES VECTOR3_VALUES {
            get {
                return OpenAccessEnhancedGetvector3_values(this);
            }
            set {
                OpenAccessEnhancedSetvector3_values(this, value);
            }
        }
        
        #region OpenAccess Persistence Methods
        
        /// <summary>
        /// A transient instance (no state manager) answers false, and an attached one defers to its
        /// manager. IsTransactional, IsNew, IsDirty and IsDeleted below follow the same shape.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsPersistent() {
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return false;
            }
            return OpenAccessEnhancedStateManager.IsPersistent(this);
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsTransactional() {
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return false;
            }
            return OpenAccessEnhancedStateManager.IsTransactional(this);
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsNew() {
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return false;
            }
            return OpenAccessEnhancedStateManager.IsNew(this);
        }
        
        /// <summary>
        /// fieldName is passed straight through to the manager. With no manager, every field
        /// reports as not dirty.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsDirty(string fieldName) {
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return false;
            }
            return OpenAccessEnhancedStateManager.IsDirty(this, fieldName);
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsDeleted() {
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return false;
            }
            return OpenAccessEnhancedStateManager.IsDeleted(this);
        }
        
        /// <summary>
        /// With no state manager this returns silently, so marking a field dirty on a detached
        /// object has no effect at all.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void OpenAccessEnhancedMakeDirty(string fieldName) {
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return;
            }
            OpenAccessEnhancedStateManager.MakeDirty(this, fieldName);
        }
        
        /// <summary>
        /// Returns null when the instance is not attached, so callers must check the result before
        /// using it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Telerik.OpenAccess.SPI.IPersistenceManager OpenAccessEnhancedGetPersistenceManager() {
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return null;
            }
            return OpenAccessEnhancedStateManager.GetPersistenceManager(this);
        }
        
        /// <summary>
        /// Returns null for a transient instance. An attached one gets its id from the manager, not
        /// from OpenAccessEnhancedNewObjectIdInstance.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Telerik.OpenAccess.IObjectId OpenAccessEnhancedGetObjectId() {
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return null;
            }
            return OpenAccessEnhancedStateManager.GetObjectId(this);
        }
        
        // OpenAccess State Manager
        [EditorBrowsable(EditorBrowsableState.Never), System.NonSerialized()]
        protected Telerik.OpenAccess.SPI.dataobjects.StateManager OpenAccessEnhancedStateManager;
        
        // OpenAccess Managed Fields Flags
        [EditorBrowsable(EditorBrowsableState.Never), System.NonSerialized()]
        protected short OpenAccessEnhancedFlags;
        
        /// <summary>
        /// This offset is added to every local slot number. Nothing in this class assigns it, so it
        /// stays zero and slot n is field number n (name is field 14). The protected
        /// OpenAccessEnhancedStateManager and OpenAccessEnhancedFlags fields above are
        /// NonSerialized. A copy rebuilt by a formatter that honours that attribute therefore comes
        /// back detached with zero flags, and its accessors use the raw fields.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private static readonly int OpenAccessEnhancedInheritedFieldCount;
        
        /// <summary>
        /// Set to 26 in the static constructor, which matches the registry array length and the
        /// switch cases 0 to 25.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private static readonly int OpenAccessEnhancedSlotCount;
        
        /// <summary>
        /// Reference getter pattern, slot 0. When a manager is attached and reports the slot as not
        /// loaded, GetObjectField receives the current field value and its result is cast and
        /// returned. Otherwise the raw field is returned. The cast throws InvalidCastException if
        /// the manager returns some other type.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static BINARY_BLOBS OpenAccessEnhancedGetbinary_blobs(CHARACTERISTICS owner) {
            Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
            if ((stateManager != null)) {
                int fieldIndex = (OpenAccessEnhancedInheritedFieldCount + 0);
                // Once the manager reports the slot as loaded, the local field is trusted and
                // returned without another manager call.
                if ((stateManager.IsLoaded(owner, fieldIndex) == false)) {
                    return ((BINARY_BLOBS)(stateManager.GetObjectField(owner, fieldIndex, owner.binary_blobs)));
                }
            }
            return owner.binary_blobs;
        }
        
        /// <summary>
        /// Reference setter pattern, slot 0. With a manager, SetObjectField gets the old and new
        /// values and the method returns without writing the field. binary_blobs is assigned here
        /// only when no manager is attached.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetbinary_blobs(CHARACTERISTICS owner, BINARY_BLOBS value) {
            Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
            if ((stateManager != null)) {
                stateManager.SetObjectField(owner, (OpenAccessEnhancedInheritedFieldCount + 0), owner.binary_blobs, value);
                return;
            }
            owner.binary_blobs = value;
        }
        
        /// <summary>
        /// Scalar getter pattern, used by every nullable and string slot, here slot 1. The manager
        /// is consulted only when the flags are positive, a manager is attached and the slot is not
        /// loaded. In every other case the raw field is returned, so a new detached instance
        /// returns null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static System.Nullable<long> OpenAccessEnhancedGetbinary_blobs_id(CHARACTERISTICS owner) {
            // The flags must be strictly positive here, while the matching setter tests for
            // non-zero. A negative flags value therefore reads the raw field but still sends
            // writes to the manager.
            if ((owner.OpenAccessEnhancedFlags > 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null)) {
                    int fieldIndex = (OpenAccessEnhancedInheritedFieldCount + 1);
                    if ((stateManager.IsLoaded(owner, fieldIndex) == false)) {
                        return stateManager.GetNullableField<long>(owner, fieldIndex, owner.binary_blobs_id);
                    }
                }
            }
            return owner.binary_blobs_id;
        }
        
        /// <summary>
        /// Scalar setter pattern, slot 1. Non-zero flags plus an attached manager send the old and
        /// new values to SetNullableField and skip the local assignment. Zero flags or no manager
        /// assign the field directly.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetbinary_blobs_id(CHARACTERISTICS owner, System.Nullable<long> value) {
            if ((owner.OpenAccessEnhancedFlags != 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null)) {
                    stateManager.SetNullableField(owner, (OpenAccessEnhancedInheritedFieldCount + 1), owner.binary_blobs_id, value);
                    return;
                }
            }
            owner.binary_blobs_id = value;
        }
        
        /// <summary>
        /// Slot 2, the char behind BOOLEAN_VALUE, with the same gating as the other nullable
        /// getters.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static System.Nullable<char> OpenAccessEnhancedGetboolean_value(CHARACTERISTICS owner) {
            if ((owner.OpenAccessEnhancedFlags > 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null)) {
                    int fieldIndex = (OpenAccessEnhancedInheritedFieldCount + 2);
                    if ((stateManager.IsLoaded(owner, fieldIndex) == false)) {
                        return stateManager.GetNullableField<char>(owner, fieldIndex, owner.boolean_value);
                    }
                }
            }
            return owner.boolean_value;
        }
        
        /// <summary>
        /// Slot 2 setter. A null value is forwarded or stored as it is.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetboolean_value(CHARACTERISTICS owner, System.Nullable<char> value) {
            if ((owner.OpenAccessEnhancedFlags != 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null)) {
                    stateManager.SetNullableField(owner, (OpenAccessEnhancedInheritedFieldCount + 2), owner.boolean_value, value);
                    return;
                }
            }
            owner.boolean_value = value;
        }
        
        /// <summary>
        /// Slot 3. Strings use GetStringField rather than the nullable variant, but the flags and
        /// loaded checks are the same.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static string OpenAccessEnhancedGetcreated_by(CHARACTERISTICS owner) {
            if ((owner.OpenAccessEnhancedFlags > 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null)) {
                    int fieldIndex = (OpenAccessEnhancedInheritedFieldCount + 3);
                    if ((stateManager.IsLoaded(owner, fieldIndex) == false)) {
                        return stateManager.GetStringField(owner, fieldIndex, owner.created_by);
                    }
                }
            }
            return owner.created_by;
        }
        
        /// <summary>
        /// Slot 3 setter. An attached manager receives the old and new strings through
        /// SetStringField.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetcreated_by(CHARACTERISTICS owner, string value) {
            if ((owner.OpenAccessEnhancedFlags != 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null)) {
                    stateManager.SetStringField(owner, (OpenAccessEnhancedInheritedFieldCount + 3), owner.created_by, value);
                    return;
                }
            }
            owner.created_by = value;
        }
        
        /// <summary>
        /// Slot 4. A detached instance returns whatever was last assigned, which is null for a new
        /// object.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static System.Nullable<System.DateTime> OpenAccessEnhancedGetdate_created(CHARACTERISTICS owner) {
            if ((owner.OpenAccessEnhancedFlags > 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null)) {
                    int fieldIndex = (OpenAccessEnhancedInheritedFieldCount + 4);
                    if ((stateManager.IsLoaded(owner, fieldIndex) == false)) {
                        return stateManager.GetNullableField<System.DateTime>(owner, fieldIndex, owner.date_created);
                    }
                }
            }
            return owner.date_created;
        }
        
        /// <summary>
        /// Slot 4 setter. Nothing here stamps the current time, so the value is whatever the caller
        /// passes.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetdate_created(CHARACTERISTICS owner, System.Nullable<System.DateTime> value) {
            if ((owner.OpenAccessEnhancedFlags != 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null)) {
                    stateManager.SetNullableField(owner, (OpenAccessEnhancedInheritedFieldCount + 4), owner.date_created, value);
                    return;
                }
            }
            owner.date_created = value;
        }
        
        /// <summary>
        /// Slot 5 getter, gated like the other nullable getters.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static System.Nullable<System.DateTime> OpenAccessEnhancedGetdate_modified(CHARACTERISTICS owner) {
            if ((owner.OpenAccessEnhancedFlags > 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null)) {
                    int fieldIndex = (OpenAccessEnhancedInheritedFieldCount + 5);
                    if ((stateManager.IsLoaded(owner, fieldIndex) == false)) {
                        return stateManager.GetNullableField<System.DateTime>(owner, fieldIndex, owner.date_modified);
                    }
                }
            }
            return owner.date_modified;
        }
        
        /// <summary>
        /// Slot 5 setter. Callers are responsible for updating it alongside MODIFIED_BY.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetdate_modified(CHARACTERISTICS owner, System.Nullable<System.DateTime> value) {
            if ((owner.OpenAccessEnhancedFlags != 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null)) {
                    stateManager.SetNullableField(owner, (OpenAccessEnhancedInheritedFieldCount + 5), owner.date_modified, value);
                    return;
                }
            }
            owner.date_modified = value;
        }
        
        /// <summary>
        /// Slot 6. When the manager supplies the value, GetNullableField&lt;double&gt; receives the
        /// current raw value along with the slot.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static System.Nullable<double> OpenAccessEnhancedGetdouble_value(CHARACTERISTICS owner) {
            if ((owner.OpenAccessEnhancedFlags > 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null)) {
                    int fieldIndex = (OpenAccessEnhancedInheritedFieldCount + 6);
                    if ((stateManager.IsLoaded(owner, fieldIndex) == false)) {
                        return stateManager.GetNullableField<double>(owner, fieldIndex, owner.double_value);
                    }
                }
            }
            return owner.double_value;
        }
        
        /// <summary>
        /// Slot 6 setter, routed through SetNullableField when the flags are non-zero and a manager
        /// is attached.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetdouble_value(CHARACTERISTICS owner, System.Nullable<double> value) {
            if ((owner.OpenAccessEnhancedFlags != 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null)) {
                    stateManager.SetNullableField(owner, (OpenAccessEnhancedInheritedFieldCount + 6), owner.double_value, value);
                    return;
                }
            }
            owner.double_value = value;
        }
        
        /// <summary>
        /// Key reads never consult the manager or the flags. ID always reflects the local field,
        /// which NewInstance fills from the object id before returning it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static long OpenAccessEnhancedGetid(CHARACTERISTICS owner) {
            return owner.id;
        }
        
        /// <summary>
        /// The key setter skips the flags test used by scalar setters. Any attached manager
        /// receives SetField for slot 7, and only a detached instance writes id directly. That
        /// local value is what OpenAccessEnhancedNewObjectIdInstance() builds its identity from.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetid(CHARACTERISTICS owner, long value) {
            Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
            if ((stateManager != null)) {
                stateManager.SetField(owner, (OpenAccessEnhancedInheritedFieldCount + 7), owner.id, value);
                return;
            }
            owner.id = value;
        }
        
        /// <summary>
        /// Slot 8. The state manager path uses GetNullableField&lt;long&gt;.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static System.Nullable<long> OpenAccessEnhancedGetinteger_value(CHARACTERISTICS owner) {
            if ((owner.OpenAccessEnhancedFlags > 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null)) {
                    int fieldIndex = (OpenAccessEnhancedInheritedFieldCount + 8);
                    if ((stateManager.IsLoaded(owner, fieldIndex) == false)) {
                        return stateManager.GetNullableField<long>(owner, fieldIndex, owner.integer_value);
                    }
                }
            }
            return owner.integer_value;
        }
        
        /// <summary>
        /// Slot 8 setter, following the scalar setter pattern.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetinteger_value(CHARACTERISTICS owner, System.Nullable<long> value) {
            if ((owner.OpenAccessEnhancedFlags != 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null)) {
                    stateManager.SetNullableField(owner, (OpenAccessEnhancedInheritedFieldCount + 8), owner.integer_value, value);
                    return;
                }
            }
            owner.integer_value = value;
        }
        
        /// <summary>
        /// Slot 9 reference getter. There are no flags checks, only the attached and not-loaded
        /// tests.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static MEASURED_DIMENSIONS OpenAccessEnhancedGetmeasured_dimensions(CHARACTERISTICS owner) {
            Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
            if ((stateManager != null)) {
                int fieldIndex = (OpenAccessEnhancedInheritedFieldCount + 9);
                if ((stateManager.IsLoaded(owner, fieldIndex) == false)) {
                    return ((MEASURED_DIMENSIONS)(stateManager.GetObjectField(owner, fieldIndex, owner.measured_dimensions)));
                }
            }
            return owner.measured_dimensions;
        }
        
        /// <summary>
        /// Slot 9 reference setter. measured_dimensions_id at slot 10 is not touched.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetmeasured_dimensions(CHARACTERISTICS owner, MEASURED_DIMENSIONS value) {
            Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
            if ((stateManager != null)) {
                stateManager.SetObjectField(owner, (OpenAccessEnhancedInheritedFieldCount + 9), owner.measured_dimensions, value);
                return;
            }
            owner.measured_dimensions = value;
        }
        
        /// <summary>
        /// Slot 10 getter for the dimension key column.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static System.Nullable<long> OpenAccessEnhancedGetmeasured_dimensions_id(CHARACTERISTICS owner) {
            if ((owner.OpenAccessEnhancedFlags > 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null)) {
                    int fieldIndex = (OpenAccessEnhancedInheritedFieldCount + 10);
                    if ((stateManager.IsLoaded(owner, fieldIndex) == false)) {
                        return stateManager.GetNullableField<long>(owner, fieldIndex, owner.measured_dimensions_id);
                    }
                }
            }
            return owner.measured_dimensions_id;
        }
        
        /// <summary>
        /// Slot 10 setter. Setting it does not change the MEASURED_DIMENSIONS reference held in
        /// slot 9.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetmeasured_dimensions_id(CHARACTERISTICS owner, System.Nullable<long> value) {
            if ((owner.OpenAccessEnhancedFlags != 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null)) {
                    stateManager.SetNullableField(owner, (OpenAccessEnhancedInheritedFieldCount + 10), owner.measured_dimensions_id, value);
                    return;
                }
            }
            owner.measured_dimensions_id = value;
        }
        
        /// <summary>
        /// Slot 11 reference getter, cast to MEASURED_FEATURES.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static MEASURED_FEATURES OpenAccessEnhancedGetmeasured_features(CHARACTERISTICS owner) {
            Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
            if ((stateManager != null)) {
                int fieldIndex = (OpenAccessEnhancedInheritedFieldCount + 11);
                if ((stateManager.IsLoaded(owner, fieldIndex) == false)) {
                    return ((MEASURED_FEATURES)(stateManager.GetObjectField(owner, fieldIndex, owner.measured_features)));
                }
            }
            return owner.measured_features;
        }
        
        /// <summary>
        /// Slot 11 reference setter. The key column at slot 12 stays as it was.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetmeasured_features(CHARACTERISTICS owner, MEASURED_FEATURES value) {
            Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
            if ((stateManager != null)) {
                stateManager.SetObjectField(owner, (OpenAccessEnhancedInheritedFieldCount + 11), owner.measured_features, value);
                return;
            }
            owner.measured_features = value;
        }
        
        /// <summary>
        /// Slot 12 getter for the feature key column.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static System.Nullable<long> OpenAccessEnhancedGetmeasured_features_id(CHARACTERISTICS owner) {
            if ((owner.OpenAccessEnhancedFlags > 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null)) {
                    int fieldIndex = (OpenAccessEnhancedInheritedFieldCount + 12);
                    if ((stateManager.IsLoaded(owner, fieldIndex) == false)) {
                        return stateManager.GetNullableField<long>(owner, fieldIndex, owner.measured_features_id);
                    }
                }
            }
            return owner.measured_features_id;
        }
        
        /// <summary>
        /// Slot 12 setter, following the scalar setter pattern.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetmeasured_features_id(CHARACTERISTICS owner, System.Nullable<long> value) {
            if ((owner.OpenAccessEnhancedFlags != 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null)) {
                    stateManager.SetNullableField(owner, (OpenAccessEnhancedInheritedFieldCount + 12), owner.measured_features_id, value);
                    return;
                }
            }
            owner.measured_features_id = value;
        }
        
        /// <summary>
        /// Slot 13, a string audit column read through GetStringField when the manager supplies it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static string OpenAccessEnhancedGetmodified_by(CHARACTERISTICS owner) {
            if ((owner.OpenAccessEnhancedFlags > 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null)) {
                    int fieldIndex = (OpenAccessEnhancedInheritedFieldCount + 13);
                    if ((stateManager.IsLoaded(owner, fieldIndex) == false)) {
                        return stateManager.GetStringField(owner, fieldIndex, owner.modified_by);
                    }
                }
            }
            return owner.modified_by;
        }
        
        /// <summary>
        /// Slot 13 setter.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetmodified_by(CHARACTERISTICS owner, string value) {
            if ((owner.OpenAccessEnhancedFlags != 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null)) {
                    stateManager.SetStringField(owner, (OpenAccessEnhancedInheritedFieldCount + 13), owner.modified_by, value);
                    return;
                }
            }
            owner.modified_by = value;
        }
        
        /// <summary>
        /// Slot 14. For example, with positive flags and the slot not loaded, GetStringField(owner,
        /// 14, owner.name) decides the result.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static string OpenAccessEnhancedGetname(CHARACTERISTICS owner) {
            if ((owner.OpenAccessEnhancedFlags > 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null)) {
                    int fieldIndex = (OpenAccessEnhancedInheritedFieldCount + 14);
                    if ((stateManager.IsLoaded(owner, fieldIndex) == false)) {
                        return stateManager.GetStringField(owner, fieldIndex, owner.name);
                    }
                }
            }
            return owner.name;
        }
        
        /// <summary>
        /// Slot 14 setter. Through the manager the local name is not written here, and only
        /// OpenAccessEnhancedReplaceField updates it in that path.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetname(CHARACTERISTICS owner, string value) {
            if ((owner.OpenAccessEnhancedFlags != 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null)) {
                    stateManager.SetStringField(owner, (OpenAccessEnhancedInheritedFieldCount + 14), owner.name, value);
                    return;
                }
            }
            owner.name = value;
        }
        
        /// <summary>
        /// Slot 15 reference getter. Its result is also the POINT3_VALUE data member.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static POINT3_VALUES OpenAccessEnhancedGetpoint3_values(CHARACTERISTICS owner) {
            Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
            if ((stateManager != null)) {
                int fieldIndex = (OpenAccessEnhancedInheritedFieldCount + 15);
                if ((stateManager.IsLoaded(owner, fieldIndex) == false)) {
                    return ((POINT3_VALUES)(stateManager.GetObjectField(owner, fieldIndex, owner.point3_values)));
                }
            }
            return owner.point3_values;
        }
        
        /// <summary>
        /// Slot 15 reference setter.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetpoint3_values(CHARACTERISTICS owner, POINT3_VALUES value) {
            Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
            if ((stateManager != null)) {
                stateManager.SetObjectField(owner, (OpenAccessEnhancedInheritedFieldCount + 15), owner.point3_values, value);
                return;
            }
            owner.point3_values = value;
        }
        
        /// <summary>
        /// Slot 16 getter for the point key column.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static System.Nullable<long> OpenAccessEnhancedGetpoint3_values_id(CHARACTERISTICS owner) {
            if ((owner.OpenAccessEnhancedFlags > 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null)) {
                    int fieldIndex = (OpenAccessEnhancedInheritedFieldCount + 16);
                    if ((stateManager.IsLoaded(owner, fieldIndex) == false)) {
                        return stateManager.GetNullableField<long>(owner, fieldIndex, owner.point3_values_id);
                    }
                }
            }
            return owner.point3_values_id;
        }
        
        /// <summary>
        /// Slot 16 setter.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetpoint3_values_id(CHARACTERISTICS owner, System.Nullable<long> value) {
            if ((owner.OpenAccessEnhancedFlags != 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null)) {
                    stateManager.SetNullableField(owner, (OpenAccessEnhancedInheritedFieldCount + 16), owner.point3_values_id, value);
                    return;
                }
            }
            owner.point3_values_id = value;
        }
        
        /// <summary>
        /// Slot 17 reference getter, cast to SENSOR_DATA.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static SENSOR_DATA OpenAccessEnhancedGetsensor_data(CHARACTERISTICS owner) {
            Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
            if ((stateManager != null)) {
                int fieldIndex = (OpenAccessEnhancedInheritedFieldCount + 17);
                if ((stateManager.IsLoaded(owner, fieldIndex) == false)) {
                    return ((SENSOR_DATA)(stateManager.GetObjectField(owner, fieldIndex, owner.sensor_data)));
                }
            }
            return owner.sensor_data;
        }
        
        /// <summary>
        /// Slot 17 reference setter.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetsensor_data(CHARACTERISTICS owner, SENSOR_DATA value) {
            Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
            if ((stateManager != null)) {
                stateManager.SetObjectField(owner, (OpenAccessEnhancedInheritedFieldCount + 17), owner.sensor_data, value);
                return;
            }
            owner.sensor_data = value;
        }
        
        /// <summary>
        /// Slot 18 getter for the sensor key column.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static System.Nullable<long> OpenAccessEnhancedGetsensor_data_id(CHARACTERISTICS owner) {
            if ((owner.OpenAccessEnhancedFlags > 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null)) {
                    int fieldIndex = (OpenAccessEnhancedInheritedFieldCount + 18);
                    if ((stateManager.IsLoaded(owner, fieldIndex) == false)) {
                        return stateManager.GetNullableField<long>(owner, fieldIndex, owner.sensor_data_id);
                    }
                }
            }
            return owner.sensor_data_id;
        }
        
        /// <summary>
        /// Slot 18 setter.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetsensor_data_id(CHARACTERISTICS owner, System.Nullable<long> value) {
            if ((owner.OpenAccessEnhancedFlags != 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null)) {
                    stateManager.SetNullableField(owner, (OpenAccessEnhancedInheritedFieldCount + 18), owner.sensor_data_id, value);
                    return;
                }
            }
            owner.sensor_data_id = value;
        }
        
        /// <summary>
        /// Slot 19, the string value column, read through GetStringField when the manager supplies
        /// it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static string OpenAccessEnhancedGetstring_value(CHARACTERISTICS owner) {
            if ((owner.OpenAccessEnhancedFlags > 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null)) {
                    int fieldIndex = (OpenAccessEnhancedInheritedFieldCount + 19);
                    if ((stateManager.IsLoaded(owner, fieldIndex) == false)) {
                        return stateManager.GetStringField(owner, fieldIndex, owner.string_value);
                    }
                }
            }
            return owner.string_value;
        }
        
        /// <summary>
        /// Slot 19 setter.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetstring_value(CHARACTERISTICS owner, string value) {
            if ((owner.OpenAccessEnhancedFlags != 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null)) {
                    stateManager.SetStringField(owner, (OpenAccessEnhancedInheritedFieldCount + 19), owner.string_value, value);
                    return;
                }
            }
            owner.string_value = value;
        }
        
        /// <summary>
        /// Slot 20 getter.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static System.Nullable<long> OpenAccessEnhancedGettheoretical_dimensions_id(CHARACTERISTICS owner) {
            if ((owner.OpenAccessEnhancedFlags > 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null)) {
                    int fieldIndex = (OpenAccessEnhancedInheritedFieldCount + 20);
                    if ((stateManager.IsLoaded(owner, fieldIndex) == false)) {
                        return stateManager.GetNullableField<long>(owner, fieldIndex, owner.theoretical_dimensions_id);
                    }
                }
            }
            return owner.theoretical_dimensions_id;
        }
        
        /// <summary>
        /// Slot 20 setter.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSettheoretical_dimensions_id(CHARACTERISTICS owner, System.Nullable<long> value) {
            if ((owner.OpenAccessEnhancedFlags != 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null)) {
                    stateManager.SetNullableField(owner, (OpenAccessEnhancedInheritedFieldCount + 20), owner.theoretical_dimensions_id, value);
                    return;
                }
            }
            owner.theoretical_dimensions_id = value;
        }
        
        /// <summary>
        /// Slot 21 getter.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static System.Nullable<long> OpenAccessEnhancedGettheoretical_features_id(CHARACTERISTICS owner) {
            if ((owner.OpenAccessEnhancedFlags > 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null)) {
                    int fieldIndex = (OpenAccessEnhancedInheritedFieldCount + 21);
                    if ((stateManager.IsLoaded(owner, fieldIndex) == false)) {
                        return stateManager.GetNullableField<long>(owner, fieldIndex, owner.theoretical_features_id);
                    }
                }
            }
            return owner.theoretical_features_id;
        }
        
        /// <summary>
        /// Slot 21 setter.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSettheoretical_features_id(CHARACTERISTICS owner, System.Nullable<long> value) {
            if ((owner.OpenAccessEnhancedFlags != 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null)) {
                    stateManager.SetNullableField(owner, (OpenAccessEnhancedInheritedFieldCount + 21), owner.theoretical_features_id, value);
                    return;
                }
            }
            owner.theoretical_features_id = value;
        }
        
        /// <summary>
        /// Slot 22. Returns the list object as the manager or the field holds it, cast to IList,
        /// with no copy made.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static System.Collections.Generic.IList<USER_DEFINED_ATTRIBUTES> OpenAccessEnhancedGetuser_defined_attributes(CHARACTERISTICS owner) {
            Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
            if ((stateManager != null)) {
                int fieldIndex = (OpenAccessEnhancedInheritedFieldCount + 22);
                if ((stateManager.IsLoaded(owner, fieldIndex) == false)) {
                    return ((System.Collections.Generic.IList<USER_DEFINED_ATTRIBUTES>)(stateManager.GetObjectField(owner, fieldIndex, owner.user_defined_attributes)));
                }
            }
            return owner.user_defined_attributes;
        }
        
        /// <summary>
        /// Stores the given list reference as it is. The ToList copy happens only in the
        /// USER_DEFINED_ATTRIBUTES property, so calling this method directly shares the caller's
        /// list.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetuser_defined_attributes(CHARACTERISTICS owner, System.Collections.Generic.IList<USER_DEFINED_ATTRIBUTES> value) {
            Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
            if ((stateManager != null)) {
                stateManager.SetObjectField(owner, (OpenAccessEnhancedInheritedFieldCount + 22), owner.user_defined_attributes, value);
                return;
            }
            owner.user_defined_attributes = value;
        }
        
        /// <summary>
        /// Slot 23 getter.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static System.Nullable<long> OpenAccessEnhancedGetuser_defined_id(CHARACTERISTICS owner) {
            if ((owner.OpenAccessEnhancedFlags > 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null)) {
                    int fieldIndex = (OpenAccessEnhancedInheritedFieldCount + 23);
                    if ((stateManager.IsLoaded(owner, fieldIndex) == false)) {
                        return stateManager.GetNullableField<long>(owner, fieldIndex, owner.user_defined_id);
                    }
                }
            }
            return owner.user_defined_id;
        }
        
        /// <summary>
        /// Slot 23 setter.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetuser_defined_id(CHARACTERISTICS owner, System.Nullable<long> value) {
            if ((owner.OpenAccessEnhancedFlags != 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null)) {
                    stateManager.SetNullableField(owner, (OpenAccessEnhancedInheritedFieldCount + 23), owner.user_defined_id, value);
                    return;
                }
            }
            owner.user_defined_id = value;
        }
        
        /// <summary>
        /// Slot 24 reference getter. Its result is also the VECTOR3_VALUE data member.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static VECTOR3_VALUES OpenAccessEnhancedGetvector3_values(CHARACTERISTICS owner) {
            Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
            if ((stateManager != null)) {
                int fieldIndex = (OpenAccessEnhancedInheritedFieldCount + 24);
                if ((stateManager.IsLoaded(owner, fieldIndex) == false)) {
                    return ((VECTOR3_VALUES)(stateManager.GetObjectField(owner, fieldIndex, owner.vector3_values)));
                }
            }
            return owner.vector3_values;
        }
        
        /// <summary>
        /// Slot 24 reference setter.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetvector3_values(CHARACTERISTICS owner, VECTOR3_VALUES value) {
            Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
            if ((stateManager != null)) {
                stateManager.SetObjectField(owner, (OpenAccessEnhancedInheritedFieldCount + 24), owner.vector3_values, value);
                return;
            }
            owner.vector3_values = value;
        }
        
        /// <summary>
        /// Slot 25, the last slot and the highest index in the registry array.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static System.Nullable<long> OpenAccessEnhancedGetvector3_values_id(CHARACTERISTICS owner) {
            if ((owner.OpenAccessEnhancedFlags > 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null)) {
                    int fieldIndex = (OpenAccessEnhancedInheritedFieldCount + 25);
                    if ((stateManager.IsLoaded(owner, fieldIndex) == false)) {
                        return stateManager.GetNullableField<long>(owner, fieldIndex, owner.vector3_values_id);
                    }
                }
            }
            return owner.vector3_values_id;
        }
        
        /// <summary>
        /// Slot 25 setter.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetvector3_values_id(CHARACTERISTICS owner, System.Nullable<long> value) {
            if ((owner.OpenAccessEnhancedFlags != 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null)) {
                    stateManager.SetNullableField(owner, (OpenAccessEnhancedInheritedFieldCount + 25), owner.vector3_values_id, value);
                    return;
                }
            }
            owner.vector3_values_id = value;
        }
        
        // ReplaceStateManager - Replaces the current state manager instance with a new state manager instance.
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceStateManager(Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager) {
            // An attached instance asks its current manager through ReplacingStateManager and
            // stores whatever that call returns, which need not be the argument. Only an
            // unattached instance takes the argument directly, so passing null to a detached
            // instance leaves it detached.
            if ((this.OpenAccessEnhancedStateManager != null)) {
                this.OpenAccessEnhancedStateManager = OpenAccessEnhancedStateManager.ReplacingStateManager(this, stateManager);
            }
            else {
                this.OpenAccessEnhancedStateManager = stateManager;
            }
        }
        
        // ReplaceField - Notifies the state manager to replace a field.
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceField(int fieldNumber) {
            // The slot is fieldNumber minus the inherited count, which is zero here, so field 14
            // sets name from ReplacingStringField. The cases must mirror the registry array order.
            // This path writes the private fields directly, bypassing the accessors. It needs an
            // attached manager, and with none every case throws NullReferenceException.
            switch ((fieldNumber - OpenAccessEnhancedInheritedFieldCount)) {
                case 0:
                    this.binary_blobs = ((BINARY_BLOBS)(this.OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber)));
                    break;
                case 1:
                    this.binary_blobs_id = this.OpenAccessEnhancedStateManager.ReplacingNullableField<long>(this, fieldNumber);
                    break;
                case 2:
                    this.boolean_value = this.OpenAccessEnhancedStateManager.ReplacingNullableField<char>(this, fieldNumber);
                    break;
                case 3:
                    this.created_by = this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
                    break;
                case 4:
                    this.date_created = this.OpenAccessEnhancedStateManager.ReplacingNullableField<System.DateTime>(this, fieldNumber);
                    break;
                case 5:
                    this.date_modified = this.OpenAccessEnhancedStateManager.ReplacingNullableField<System.DateTime>(this, fieldNumber);
                    break;
                case 6:
                    this.double_value = this.OpenAccessEnhancedStateManager.ReplacingNullableField<double>(this, fieldNumber);
                    break;
                case 7:
                    // id is the only non-nullable value, hence ReplacingField<long> rather than
                    // the nullable variant.
                    this.id = this.OpenAccessEnhancedStateManager.ReplacingField<long>(this, fieldNumber);
                    break;
                case 8:
                    this.integer_value = this.OpenAccessEnhancedStateManager.ReplacingNullableField<long>(this, fieldNumber);
                    break;
                case 9:
                    this.measured_dimensions = ((MEASURED_DIMENSIONS)(this.OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber)));
                    break;
                case 10:
                    this.measured_dimensions_id = this.OpenAccessEnhancedStateManager.ReplacingNullableField<long>(this, fieldNumber);
                    break;
                case 11:
                    this.measured_features = ((MEASURED_FEATURES)(this.OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber)));
                    break;
                case 12:
                    this.measured_features_id = this.OpenAccessEnhancedStateManager.ReplacingNullableField<long>(this, fieldNumber);
                    break;
                case 13:
                    this.modified_by = this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
                    break;
                case 14:
                    this.name = this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
                    break;
                case 15:
                    this.point3_values = ((POINT3_VALUES)(this.OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber)));
                    break;
                case 16:
                    this.point3_values_id = this.OpenAccessEnhancedStateManager.ReplacingNullableField<long>(this, fieldNumber);
                    break;
                case 17:
                    this.sensor_data = ((SENSOR_DATA)(this.OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber)));
                    break;
                case 18:
                    this.sensor_data_id = this.OpenAccessEnhancedStateManager.ReplacingNullableField<long>(this, fieldNumber);
                    break;
                case 19:
                    this.string_value = this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
                    break;
                case 20:
                    this.theoretical_dimensions_id = this.OpenAccessEnhancedStateManager.ReplacingNullableField<long>(this, fieldNumber);
                    break;
                case 21:
                    this.theoretical_features_id = this.OpenAccessEnhancedStateManager.ReplacingNullableField<long>(this, fieldNumber);
                    break;
                case 22:
                    this.user_defined_attributes = ((System.Collections.Generic.IList<USER_DEFINED_ATTRIBUTES>)(this.OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber)));
                    break;
                case 23:
                    this.user_defined_id = this.OpenAccessEnhancedStateManager.ReplacingNullableField<long>(this, fieldNumber);
                    break;
                case 24:
                    this.vector3_values = ((VECTOR3_VALUES)(this.OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber)));
                    break;
                case 25:
                    this.vector3_values_id = this.OpenAccessEnhancedStateManager.ReplacingNullableField<long>(this, fieldNumber);
                    break;
                default:
                    // Any number outside 0 to 25 after the offset ends here. The message text is
                    // the same for every invalid number.
                    throw new System.MemberAccessException("Internal error: struct slot access (replaceField_invalidSlotNumber, slot=-1)");
            }
        }
        
        // ProvideField - Notifies the state manager to provide a field.
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedProvideField(int fieldNumber) {
            // This is the reverse of ReplaceField: it hands the raw field value for the slot to
            // the manager's matching Provided call. It reads fields directly, so it reports
            // whatever is in memory even for a slot that was never loaded. Like ReplaceField, it
            // assumes a manager is attached.
            switch ((fieldNumber - OpenAccessEnhancedInheritedFieldCount)) {
                case 0:
                    this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, this.binary_blobs);
                    break;
                case 1:
                    this.OpenAccessEnhancedStateManager.ProvidedNullableField<long>(this, fieldNumber, this.binary_blobs_id);
                    break;
                case 2:
                    this.OpenAccessEnhancedStateManager.ProvidedNullableField<char>(this, fieldNumber, this.boolean_value);
                    break;
                case 3:
                    this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this.created_by);
                    break;
                case 4:
                    this.OpenAccessEnhancedStateManager.ProvidedNullableField<System.DateTime>(this, fieldNumber, this.date_created);
                    break;
                case 5:
                    this.OpenAccessEnhancedStateManager.ProvidedNullableField<System.DateTime>(this, fieldNumber, this.date_modified);
                    break;
                case 6:
                    this.OpenAccessEnhancedStateManager.ProvidedNullableField<double>(this, fieldNumber, this.double_value);
                    break;
                case 7:
                    this.OpenAccessEnhancedStateManager.ProvidedField<long>(this, fieldNumber, this.id);
                    break;
                case 8:
                    this.OpenAccessEnhancedStateManager.ProvidedNullableField<long>(this, fieldNumber, this.integer_value);
                    break;
                case 9:
                    this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, this.measured_dimensions);
                    break;
                case 10:
                    this.OpenAccessEnhancedStateManager.ProvidedNullableField<long>(this, fieldNumber, this.measured_dimensions_id);
                    break;
                case 11:
                    this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, this.measured_features);
                    break;
                case 12:
                    this.OpenAccessEnhancedStateManager.ProvidedNullableField<long>(this, fieldNumber, this.measured_features_id);
                    break;
                case 13:
                    this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this.modified_by);
                    break;
                case 14:
                    this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this.name);
                    break;
                case 15:
                    this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, this.point3_values);
                    break;
                case 16:
                    this.OpenAccessEnhancedStateManager.ProvidedNullableField<long>(this, fieldNumber, this.point3_values_id);
                    break;
                case 17:
                    this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, this.sensor_data);
                    break;
                case 18:
                    this.OpenAccessEnhancedStateManager.ProvidedNullableField<long>(this, fieldNumber, this.sensor_data_id);
                    break;
                case 19:
                    this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this.string_value);
                    break;
                case 20:
                    this.OpenAccessEnhancedStateManager.ProvidedNullableField<long>(this, fieldNumber, this.theoretical_dimensions_id);
                    break;
                case 21:
                    this.OpenAccessEnhancedStateManager.ProvidedNullableField<long>(this, fieldNumber, this.theoretical_features_id);
                    break;
                case 22:
                    this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, this.user_defined_attributes);
                    break;
                case 23:
                    this.OpenAccessEnhancedStateManager.ProvidedNullableField<long>(this, fieldNumber, this.user_defined_id);
                    break;
                case 24:
                    this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, this.vector3_values);
                    break;
                case 25:
                    this.OpenAccessEnhancedStateManager.ProvidedNullableField<long>(this, fieldNumber, this.vector3_values_id);
                    break;
                default:
                    // Out-of-range numbers fail here the same way as in
                    // OpenAccessEnhancedReplaceField.
                    throw new System.MemberAccessException("Internal error: struct slot access (provideField_invalidSlotNumber, slot=-1)");
            }
        }
        
        // PreSerialize - Notifies the state manager to Pre-serialize this instance.
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedPreSerialize() {
            // Returns at once when detached. Otherwise the attached manager gets PreSerialize for
            // this instance before serialization goes on.
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return;
            }
            OpenAccessEnhancedStateManager.PreSerialize(this);
        }
        
        // ReplaceFlags - Notifies the state manager to replace the field flags.
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceFlags() {
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return;
            }
            // Only the manager supplies the flags. NewInstance calls this right after attaching,
            // so a detached instance keeps zero flags and every scalar accessor falls back to the
            // raw fields.
            this.OpenAccessEnhancedFlags = OpenAccessEnhancedStateManager.ReplacingFlags(this);
        }
        
        // ReplaceFields - Notifies the state manager to replace a range of fields.
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceFields(int[] fieldNumbers) {
            // Numbers are handled in array order. An empty array does nothing, and a null array
            // throws NullReferenceException. An invalid number throws after the earlier entries
            // have already been replaced.
            for (int i = 0; (i < fieldNumbers.Length); i = (i + 1)) {
                this.OpenAccessEnhancedReplaceField(fieldNumbers[i]);
            }
        }
        
        // ProvideFields - Notifies the state manager to provide a range of fields.
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedProvideFields(int[] fieldNumbers) {
            // Same order and failure rules as OpenAccessEnhancedReplaceFields, but values flow
            // from the fields to the manager.
            for (int i = 0; (i < fieldNumbers.Length); i = (i + 1)) {
                this.OpenAccessEnhancedProvideField(fieldNumbers[i]);
            }
        }
        
        /// <summary>
        /// Factory handed to the registry as a CreateInstance delegate. It returns a bare instance
        /// with no state manager, zero flags and id 0.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private static Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedCreateInstance() {
            return new CHARACTERISTICS();
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        static CHARACTERISTICS() {
            // 26 persistent slots, matching the array below, the switch cases 0 to 25 and
            // OpenAccessEnhancedGetManagedFieldCount.
            OpenAccessEnhancedSlotCount = 26;
            // An entry's index in this array is the slot number used everywhere else, and the
            // entries are in alphabetical order of field name. GetField looks up each private
            // instance field by its exact name, and returns null if the name no longer exists.
            Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo[] registryFieldInfo = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo[26];
            // Reference fields such as this one pass false, false, false. Scalar and string
            // columns pass false, true, false, and the final string matches the public property
            // name.
            registryFieldInfo[0] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(CHARACTERISTICS).GetField("binary_blobs", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, false, false, "BINARY_BLOBS");
            registryFieldInfo[1] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(CHARACTERISTICS).GetField("binary_blobs_id", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "BINARY_BLOBS_ID");
            registryFieldInfo[2] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(CHARACTERISTICS).GetField("boolean_value", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "BOOLEAN_VALUE");
            registryFieldInfo[3] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(CHARACTERISTICS).GetField("created_by", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "CREATED_BY");
            registryFieldInfo[4] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(CHARACTERISTICS).GetField("date_created", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "DATE_CREATED");
            registryFieldInfo[5] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(CHARACTERISTICS).GetField("date_modified", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "DATE_MODIFIED");
            registryFieldInfo[6] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(CHARACTERISTICS).GetField("double_value", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "DOUBLE_VALUE");
            // id's entry is the only one with the first flag set. That matches its role as the
            // sole key field used by the LongIdentity methods below.
            registryFieldInfo[7] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(CHARACTERISTICS).GetField("id", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), true, false, false, "ID");
            registryFieldInfo[8] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(CHARACTERISTICS).GetField("integer_value", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "INTEGER_VALUE");
            registryFieldInfo[9] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(CHARACTERISTICS).GetField("measured_dimensions", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, false, false, "MEASURED_DIMENSIONS");
            registryFieldInfo[10] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(CHARACTERISTICS).GetField("measured_dimensions_id", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "MEASURED_DIMENSIONS_ID");
            registryFieldInfo[11] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(CHARACTERISTICS).GetField("measured_features", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, false, false, "MEASURED_FEATURES");
            registryFieldInfo[12] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(CHARACTERISTICS).GetField("measured_features_id", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "MEASURED_FEATURES_ID");
            registryFieldInfo[13] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(CHARACTERISTICS).GetField("modified_by", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "MODIFIED_BY");
            registryFieldInfo[14] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(CHARACTERISTICS).GetField("name", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "NAME");
            registryFieldInfo[15] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(CHARACTERISTICS).GetField("point3_values", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, false, false, "POINT3_VALUES");
            registryFieldInfo[16] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(CHARACTERISTICS).GetField("point3_values_id", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "POINT3_VALUES_ID");
            registryFieldInfo[17] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(CHARACTERISTICS).GetField("sensor_data", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, false, false, "SENSOR_DATA");
            registryFieldInfo[18] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(CHARACTERISTICS).GetField("sensor_data_id", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "SENSOR_DATA_ID");
            registryFieldInfo[19] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(CHARACTERISTICS).GetField("string_value", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "STRING_VALUE");
            registryFieldInfo[20] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(CHARACTERISTICS).GetField("theoretical_dimensions_id", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "THEORETICAL_DIMENSIONS_ID");
            registryFieldInfo[21] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(CHARACTERISTICS).GetField("theoretical_features_id", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "THEORETICAL_FEATURES_ID");
            registryFieldInfo[22] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(CHARACTERISTICS).GetField("user_defined_attributes", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, false, false, "USER_DEFINED_ATTRIBUTES");
            registryFieldInfo[23] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(CHARACTERISTICS).GetField("user_defined_id", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "USER_DEFINED_ID");
            registryFieldInfo[24] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(CHARACTERISTICS).GetField("vector3_values", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, false, false, "VECTOR3_VALUES");
            registryFieldInfo[25] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(CHARACTERISTICS).GetField("vector3_values_id", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "VECTOR3_VALUES_ID");
            // No base class is registered, which matches the inherited field count staying zero.
            System.Type baseClassType = null;
            // LongIdentity ties the key to the single long id field.
            // OpenAccessEnhancedCopyKeyFieldsFromObjectId and both NewObjectIdInstance overloads
            // rely on that type.
            System.Type identityType = typeof(Telerik.OpenAccess.RT.OID.LongIdentity);
            // Registration runs once, when the type is first initialized, and supplies the field
            // table, identity type and factory together. Any exception thrown here surfaces as a
            // TypeInitializationException the first time CHARACTERISTICS is used.
            Telerik.OpenAccess.RT.PersistentClassesRegistry.RegisterType(typeof(CHARACTERISTICS), identityType, registryFieldInfo, baseClassType, new Telerik.OpenAccess.RT.PersistentClassesRegistry.CreateInstance(OpenAccessEnhancedCreateInstance));
        }
        
        // GetManagedFieldCount - Gets the number of managed fields in the instance.
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static int OpenAccessEnhancedGetManagedFieldCount() {
            // With the inherited count at zero this returns 26.
            return (26 + OpenAccessEnhancedInheritedFieldCount);
        }
        
        // CopyKeyFieldsToObjectId - Copy key fields values to an states manager managed object ids.
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedCopyKeyFieldsToObjectId(Telerik.OpenAccess.IObjectId id) {
            // Always throws MemberAccessException. Key values flow only from an object id into
            // this instance, through OpenAccessEnhancedCopyKeyFieldsFromObjectId, never the other
            // way.
            throw new System.MemberAccessException("Called CopyKeyFieldsToOjectId with Single Field Id.");
        }
        
        // CopyKeyFieldsFromObjectId - Copy key fields values from an state managers managed object ids.
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedCopyKeyFieldsFromObjectId(Telerik.OpenAccess.IObjectId id) {
            // The cast requires a LongIdentity, so any other IObjectId throws
            // InvalidCastException. A null id gets through the cast but throws
            // NullReferenceException on getKey. The key goes straight into the field without the
            // state manager, so key 42 leaves ID reading 42.
            Telerik.OpenAccess.RT.OID.LongIdentity oid = ((Telerik.OpenAccess.RT.OID.LongIdentity)(id));
            this.id = oid.getKey();
        }
        
        // NewOidInstance - Create a new ObjectId instance.
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual Telerik.OpenAccess.IObjectId OpenAccessEnhancedNewObjectIdInstance() {
            // Builds the identity from the current local id, so a detached instance whose ID was
            // never set yields key 0.
            return new Telerik.OpenAccess.RT.OID.LongIdentity(typeof(CHARACTERISTICS), this.id);
        }
        
        // NewOidInstance - Create a new ObjectId instance.
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual Telerik.OpenAccess.IObjectId OpenAccessEnhancedNewObjectIdInstance(string idString) {
            // Parsing idString is left to LongIdentity. This class adds only its own type.
            return new Telerik.OpenAccess.RT.OID.LongIdentity(typeof(CHARACTERISTICS), idString);
        }
        
        // NewInstance - Create a new persistent instance bound to the given state manager.
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedNewInstance(Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager, Telerik.OpenAccess.IObjectId id) {
            // The order matters here. The manager must be attached first, because ReplaceFlags
            // returns without doing anything when no manager is present. The key is copied last,
            // straight into the field.
            CHARACTERISTICS instance = new CHARACTERISTICS();
            instance.OpenAccessEnhancedReplaceStateManager(stateManager);
            instance.OpenAccessEnhancedReplaceFlags();
            // id must be a LongIdentity, because of the cast in
            // OpenAccessEnhancedCopyKeyFieldsFromObjectId.
            instance.OpenAccessEnhancedCopyKeyFieldsFromObjectId(id);
            return instance;
        }
        
        // NewInstance - Create a new persistent instance bound to the given state manager.
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedNewInstance(Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager) {
            // Same steps as the overload above but without a key, so as far as this method goes
            // the new instance keeps id 0.
            CHARACTERISTICS instance = new CHARACTERISTICS();
            instance.OpenAccessEnhancedReplaceStateManager(stateManager);
            instance.OpenAccessEnhancedReplaceFlags();
            return instance;
        }
        #endregion
    }
}
