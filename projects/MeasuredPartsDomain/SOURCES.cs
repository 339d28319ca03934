/*
 * Holds one SOURCE entity (an id, a measurement source, a version, audit stamps and a list of
 * MEASURED_PARTS) whose storage a Telerik OpenAccess state manager can take over. Each public
 * property forwards to a static get/set pair. That pair uses the private field directly while no
 * state manager is attached, or, for the string and date fields, while the flags allow it;
 * otherwise it routes the access through the state manager by slot number. The static constructor
 * registers the eight fields in slot order, and the Replace/Provide methods let the state manager
 * write values into those slots and read them out. The NewInstance methods attach the state
 * manager first, then the flags, then the key.
 */
namespace MeasuredPartsDomain {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System.Linq;
    using Telerik.OpenAccess;

    /// <summary>
    /// Only members marked DataMemberAttribute take part in data-contract serialization, so ID,
    /// MEASUREMENT_SOURCE and VERSION are sent under the contract name SOURCE, while the audit
    /// fields and the MEASURED_PARTS list are left out.
    /// </summary>
    [DataContract(Name="SOURCE")]
    public class SOURCES: global::Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable {

        /// <summary>
        /// Key field, slot 3. Its registry entry is built with different flags from the other
        /// fields, and it is the value wrapped in the LongIdentity object id.
        /// </summary>
        private long id;

        /// <summary>
        /// The getter returns the field directly, with no flag or loaded check. The setter still
        /// routes through the state manager when one is attached, so the manager sees every key
        /// change.
        /// </summary>
        [DataMemberAttribute()]
        public virtual long ID {
            get {
                return SOURCES.OpenAccessEnhancedGetid(this);
            }
            set {
                SOURCES.OpenAccessEnhancedSetid(this, value);
            }
        }

        private string measurement_source;

        /// <summary>
        /// Serialized member. Reads and writes go through slot 5 when a state manager is active.
        /// </summary>
        [DataMemberAttribute()]
        public virtual string MEASUREMENT_SOURCE {
            get {
                return SOURCES.OpenAccessEnhancedGetmeasurement_source(this);
            }
            set {
                SOURCES.OpenAccessEnhancedSetmeasurement_source(this, value);
            }
        }

        private string version;

        [DataMemberAttribute()]
        public virtual string VERSION {
            get {
                return SOURCES.OpenAccessEnhancedGetversion(this);
            }
            set {
                SOURCES.OpenAccessEnhancedSetversion(this, value);
            }
        }

        /// <summary>
        /// Slot 1. This is not a DataMember, so it is absent from serialized copies and comes back
        /// as null after data-contract deserialization.
        /// </summary>
        private System.Nullable<System.DateTime> date_created;

        public virtual System.Nullable<System.DateTime> DATE_CREATED {
            get {
                return SOURCES.OpenAccessEnhancedGetdate_created(this);
            }
            set {
                SOURCES.OpenAccessEnhancedSetdate_created(this, value);
            }
        }

        /// <summary>
        /// Slot 0. This is the first slot because the slot numbers follow the alphabetical order of
        /// the private field names, not the order in which the properties are declared.
        /// </summary>
        private string created_by;

        public virtual string CREATED_BY {
            get {
                return SOURCES.OpenAccessEnhancedGetcreated_by(this);
            }
            set {
                SOURCES.OpenAccessEnhancedSetcreated_by(this, value);
            }
        }

        private System.Nullable<System.DateTime> date_modified;

        public virtual System.Nullable<System.DateTime> DATE_MODIFIED {
            get {
                return SOURCES.OpenAccessEnhancedGetdate_modified(this);
            }
            set {
                SOURCES.OpenAccessEnhancedSetdate_modified(this, value);
            }
        }

        private string modified_by;

        public virtual string MODIFIED_BY {
            get {
                return SOURCES.OpenAccessEnhancedGetmodified_by(this);
            }
            set {
                SOURCES.OpenAccessEnhancedSetmodified_by(this, value);
            }
        }

        /// <summary>
        /// Slot 4. This is the only reference-typed collection slot, so it is read and written as
        /// an object field rather than through the string, nullable or long paths.
        /// </summary>
        private IList<MEASURED_PARTS> measured_parts;

        public virtual IList<MEASURED_PARTS> MEASURED_PARTS {
            get {
                return SOURCES.OpenAccessEnhancedGetmeasured_parts(this);
            }
            set {
                // ToList stores a new List built from the caller's sequence, so later changes to
                // the list passed in do not reach this entity. A null value passes through
                // unchanged and clears the slot.
                SOURCES.OpenAccessEnhancedSetmeasured_parts(this, (value == null ? value : value.ToList()));
            }
        }

        /// <summary>
        /// Never assigned, so it stays 0 and every slot number equals its local index. For example,
        /// VERSION uses slot 7 + 0 = 7. Every slot computation and both switch statements add or
        /// subtract this value, so they stay consistent if it ever becomes nonzero.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private static readonly int OpenAccessEnhancedInheritedFieldCount;

        /// <summary>
        /// SOURCES - default.
        /// </summary>
        public SOURCES() {
        }
        
        /// <summary>Lets you find out if the current instance of the class is Persistent in a datastore.</summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsPersistent() {
            // Without a state manager the instance is treated as detached, so a freshly
            // constructed SOURCES reports false here and in the other Is checks below.
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return false;
            }
            return this.OpenAccessEnhancedStateManager.IsPersistent(this);
        }

        /// <summary>Lets you find out if the current instance of the class has been made transactional.</summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsTransactional() {
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return false;
            }
            return this.OpenAccessEnhancedStateManager.IsTransactional(this);
        }

        /// <summary>Lets you find out if the current instance of the class is new.</summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsNew() {
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return false;
            }
            return this.OpenAccessEnhancedStateManager.IsNew(this);
        }

        /// <summary>Lets you find out if a field has been implicitly or explicitly marked dirty for an instance.</summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsDirty(string fieldName) {
            // The fieldName is passed through unchecked. With no state manager the result is false
            // for any name, including null or an unknown one.
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return false;
            }
            return this.OpenAccessEnhancedStateManager.IsDirty(this, fieldName);
        }

        /// <summary>Lets you find out if the current instance of the class has been marked for deletion from the datastore.</summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsDeleted() {
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return false;
            }
            return this.OpenAccessEnhancedStateManager.IsDeleted(this);
        }

        /// <summary>Lets you mark fields dirty using O/R mapping field names.</summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public void OpenAccessEnhancedMakeDirty(string fieldName) {
            // Marking dirty is silently ignored on a detached instance, so calling this before the
            // object is attached has no lasting effect.
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return;
            }
            this.OpenAccessEnhancedStateManager.MakeDirty(this, fieldName);
        }

        /// <summary>Gets the PersistenceManager responsible for this instance.</summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public global::Telerik.OpenAccess.SPI.IPersistenceManager OpenAccessEnhancedGetPersistenceManager() {
            // Returns null for a detached instance. Callers must check for null before using the
            // result.
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return null;
            }
            return this.OpenAccessEnhancedStateManager.GetPersistenceManager(this);
        }

        /// <summary>Gets the object id of this instance.</summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public global::Telerik.OpenAccess.IObjectId OpenAccessEnhancedGetObjectId() {
            // Returns null while detached. For an attached instance the state manager supplies the
            // id, and it is not built from the current id field here.
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return null;
            }
            return this.OpenAccessEnhancedStateManager.GetObjectId(this);
        }

        /// <summary>
        /// Reads slot 0. If the flags are zero or negative, or no state manager is attached, the
        /// getter returns the field as is. Otherwise it asks the state manager only when the slot
        /// is not yet loaded, passing the current field value as the fallback; once the slot is
        /// loaded, the field is returned directly.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static string OpenAccessEnhancedGetcreated_by(SOURCES owner) {
            if ((owner.OpenAccessEnhancedFlags <= 0)) {
                return owner.created_by;
            }
            global::Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
            if ((sm == null)) {
                return owner.created_by;
            }
            int slotNumber = (0 + OpenAccessEnhancedInheritedFieldCount);
            if (!sm.IsLoaded(owner, slotNumber)) {
                return sm.GetStringField(owner, slotNumber, owner.created_by);
            }
            return owner.created_by;
        }

        /// <summary>
        /// The setter bypasses the state manager only when the flags are exactly 0, while the
        /// getter bypasses it for any value up to 0. A negative flag value therefore still sends
        /// writes to SetStringField when a manager is attached. Both the old and the new value are
        /// handed over.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetcreated_by(SOURCES owner, string value) {
            if ((owner.OpenAccessEnhancedFlags == 0)) {
                owner.created_by = value;
                return;
            }
            global::Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
            if ((sm == null)) {
                owner.created_by = value;
                return;
            }
            sm.SetStringField(owner, (0 + OpenAccessEnhancedInheritedFieldCount), owner.created_by, value);
        }

        /// <summary>
        /// Same load-on-demand pattern as the other getters, for slot 1. GetNullableField keeps
        /// null as a valid value, distinct from "not loaded".
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static System.Nullable<System.DateTime> OpenAccessEnhancedGetdate_created(SOURCES owner) {
            if ((owner.OpenAccessEnhancedFlags <= 0)) {
                return owner.date_created;
            }
            global::Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
            if ((sm == null)) {
                return owner.date_created;
            }
            int slotNumber = (1 + OpenAccessEnhancedInheritedFieldCount);
            if (!sm.IsLoaded(owner, slotNumber)) {
                return sm.GetNullableField<System.DateTime>(owner, slotNumber, owner.date_created);
            }
            return owner.date_created;
        }

        /// <summary>
        /// Writes slot 1 directly when the flags are 0 or no manager is attached. Otherwise both
        /// the old and the new value go to SetNullableField.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetdate_created(SOURCES owner, System.Nullable<System.DateTime> value) {
            if ((owner.OpenAccessEnhancedFlags == 0)) {
                owner.date_created = value;
                return;
            }
            global::Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
            if ((sm == null)) {
                owner.date_created = value;
                return;
            }
            sm.SetNullableField<System.DateTime>(owner, (1 + OpenAccessEnhancedInheritedFieldCount), owner.date_created, value);
        }

        /// <summary>
        /// Slot 2 getter. This is identical in structure to the DATE_CREATED getter except for the
        /// slot number and the backing field.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static System.Nullable<System.DateTime> OpenAccessEnhancedGetdate_modified(SOURCES owner) {
            if ((owner.OpenAccessEnhancedFlags <= 0)) {
                return owner.date_modified;
            }
            global::Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
            if ((sm == null)) {
                return owner.date_modified;
            }
            int slotNumber = (2 + OpenAccessEnhancedInheritedFieldCount);
            if (!sm.IsLoaded(owner, slotNumber)) {
                return sm.GetNullableField<System.DateTime>(owner, slotNumber, owner.date_modified);
            }
            return owner.date_modified;
        }

        /// <summary>
        /// Slot 2 setter. It uses the same flag-then-manager fallback as the slot 1 setter.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetdate_modified(SOURCES owner, System.Nullable<System.DateTime> value) {
            if ((owner.OpenAccessEnhancedFlags == 0)) {
                owner.date_modified = value;
                return;
            }
            global::Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
            if ((sm == null)) {
                owner.date_modified = value;
                return;
            }
            sm.SetNullableField<System.DateTime>(owner, (2 + OpenAccessEnhancedInheritedFieldCount), owner.date_modified, value);
        }

        /// <summary>
        /// Unlike the other getters, this one never consults the state manager, so the key is
        /// readable even for an instance whose other slots are not yet loaded.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static long OpenAccessEnhancedGetid(SOURCES owner) {
            return owner.id;
        }

        /// <summary>
        /// There is no flags check here: with a manager attached, every key write goes through
        /// SetField on slot 3, regardless of the flag value.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetid(SOURCES owner, long value) {
            global::Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
            if ((sm == null)) {
                owner.id = value;
                return;
            }
            sm.SetField<long>(owner, (3 + OpenAccessEnhancedInheritedFieldCount), owner.id, value);
        }

        /// <summary>
        /// The flags are ignored for this collection. With a manager attached and slot 4 not
        /// loaded, the manager supplies the list, and the object result is cast back to IList of
        /// MEASURED_PARTS.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static IList<MEASURED_PARTS> OpenAccessEnhancedGetmeasured_parts(SOURCES owner) {
            global::Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
            if ((sm == null)) {
                return owner.measured_parts;
            }
            int slotNumber = (4 + OpenAccessEnhancedInheritedFieldCount);
            if (!sm.IsLoaded(owner, slotNumber)) {
                return ((IList<MEASURED_PARTS>)(sm.GetObjectField(owner, slotNumber, ((object)owner.measured_parts))));
            }
            return owner.measured_parts;
        }

        /// <summary>
        /// Receives the copied list from the property setter. With no manager it simply replaces
        /// the reference; otherwise the old and new lists are both handed to SetObjectField for
        /// slot 4.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetmeasured_parts(SOURCES owner, IList<MEASURED_PARTS> value) {
            global::Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
            if ((sm == null)) {
                owner.measured_parts = value;
                return;
            }
            sm.SetObjectField(owner, (4 + OpenAccessEnhancedInheritedFieldCount), ((object)owner.measured_parts), ((object)value));
        }

        /// <summary>
        /// Slot 5 getter. It uses the same flags, manager and loaded checks as the other string
        /// getters.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static string OpenAccessEnhancedGetmeasurement_source(SOURCES owner) {
            if ((owner.OpenAccessEnhancedFlags <= 0)) {
                return owner.measurement_source;
            }
            global::Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
            if ((sm == null)) {
                return owner.measurement_source;
            }
            int slotNumber = (5 + OpenAccessEnhancedInheritedFieldCount);
            if (!sm.IsLoaded(owner, slotNumber)) {
                return sm.GetStringField(owner, slotNumber, owner.measurement_source);
            }
            return owner.measurement_source;
        }

        /// <summary>
        /// Slot 5 setter. It writes the field directly only when the flags are 0 or no manager is
        /// attached.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetmeasurement_source(SOURCES owner, string value) {
            if ((owner.OpenAccessEnhancedFlags == 0)) {
                owner.measurement_source = value;
                return;
            }
            global::Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
            if ((sm == null)) {
                owner.measurement_source = value;
                return;
            }
            sm.SetStringField(owner, (5 + OpenAccessEnhancedInheritedFieldCount), owner.measurement_source, value);
        }

        /// <summary>
        /// Slot 6 getter for MODIFIED_BY. It follows the shared load-on-demand path.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static string OpenAccessEnhancedGetmodified_by(SOURCES owner) {
            if ((owner.OpenAccessEnhancedFlags <= 0)) {
                return owner.modified_by;
            }
            global::Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
            if ((sm == null)) {
                return owner.modified_by;
            }
            int slotNumber = (6 + OpenAccessEnhancedInheritedFieldCount);
            if (!sm.IsLoaded(owner, slotNumber)) {
                return sm.GetStringField(owner, slotNumber, owner.modified_by);
            }
            return owner.modified_by;
        }

        /// <summary>
        /// Slot 6 setter. It uses the same direct-or-manager choice as the other string setters.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetmodified_by(SOURCES owner, string value) {
            if ((owner.OpenAccessEnhancedFlags == 0)) {
                owner.modified_by = value;
                return;
            }
            global::Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
            if ((sm == null)) {
                owner.modified_by = value;
                return;
            }
            sm.SetStringField(owner, (6 + OpenAccessEnhancedInheritedFieldCount), owner.modified_by, value);
        }

        /// <summary>
        /// Slot 7 getter. This is the last slot, matching the slot count of 8 set in the static
        /// constructor.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static string OpenAccessEnhancedGetversion(SOURCES owner) {
            if ((owner.OpenAccessEnhancedFlags <= 0)) {
                return owner.version;
            }
            global::Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
            if ((sm == null)) {
                return owner.version;
            }
            int slotNumber = (7 + OpenAccessEnhancedInheritedFieldCount);
            if (!sm.IsLoaded(owner, slotNumber)) {
                return sm.GetStringField(owner, slotNumber, owner.version);
            }
            return owner.version;
        }

        /// <summary>
        /// Slot 7 setter. The old and new version strings are passed to SetStringField when a
        /// manager is attached and the flags are nonzero.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetversion(SOURCES owner, string value) {
            if ((owner.OpenAccessEnhancedFlags == 0)) {
                owner.version = value;
                return;
            }
            global::Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
            if ((sm == null)) {
                owner.version = value;
                return;
            }
            sm.SetStringField(owner, (7 + OpenAccessEnhancedInheritedFieldCount), owner.version, value);
        }

        /// <summary>Internal method to replace the current StateManager for this instance. </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceStateManager(global::Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager) {
            // When a manager is already attached, that manager decides what the new one is through
            // ReplacingStateManager. The incoming manager is assigned as given only on first
            // attachment.
            if ((this.OpenAccessEnhancedStateManager != null)) {
                this.OpenAccessEnhancedStateManager = OpenAccessEnhancedStateManager.ReplacingStateManager(this, stateManager);
            }
            else {
                this.OpenAccessEnhancedStateManager = stateManager;
            }
        }

        /// <summary>Internal method to replace a single field in an instance. </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceField(int fieldNumber) {
            // Maps an absolute field number to a local slot and pulls that slot's value from the
            // state manager into the private field. Each case must match the slot used in the
            // getters and setters and the registry order. A number outside 0 to 7 after
            // subtracting the inherited count throws MemberAccessException. This path expects a
            // state manager and does not check it for null.
            switch ((fieldNumber - OpenAccessEnhancedInheritedFieldCount)) {
                case 0:
                    this.created_by = this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
                    return;
                case 1:
                    this.date_created = this.OpenAccessEnhancedStateManager.ReplacingNullableField<System.DateTime>(this, fieldNumber);
                    return;
                case 2:
                    this.date_modified = this.OpenAccessEnhancedStateManager.ReplacingNullableField<System.DateTime>(this, fieldNumber);
                    return;
                case 3:
                    this.id = this.OpenAccessEnhancedStateManager.ReplacingField<long>(this, fieldNumber);
                    return;
                case 4:
                    this.measured_parts = ((IList<MEASURED_PARTS>)(this.OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber)));
                    return;
                case 5:
                    this.measurement_source = this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
                    return;
                case 6:
                    this.modified_by = this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
                    return;
                case 7:
                    this.version = this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
                    return;
                default:
                    throw new global::System.MemberAccessException("Internal error: struct slot access (replaceField_invalidSlotNumber, slot=-1)");
            }
        }

        /// <summary>Internal method to provide a single field in an instance.</summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedProvideField(int fieldNumber) {
            // The reverse of ReplaceField: pushes the current private field value of one slot out
            // to the state manager. It uses the same slot mapping and the same exception for
            // unknown numbers.
            switch ((fieldNumber - OpenAccessEnhancedInheritedFieldCount)) {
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
                    this.OpenAccessEnhancedStateManager.ProvidedField<long>(this, fieldNumber, this.id);
                    break;
                case 4:
                    this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, ((object)(this.measured_parts)));
                    break;
                case 5:
                    this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this.measurement_source);
                    break;
                case 6:
                    this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this.modified_by);
                    break;
                case 7:
                    this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this.version);
                    break;
                default:
                    throw new global::System.MemberAccessException("Internal error: struct slot access (provideField_invalidSlotNumber, slot=-1)");
            }
        }

        /// <summary>
        /// Lets an attached manager prepare the instance before serialization. On a detached
        /// instance this does nothing.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedPreSerialize() {
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return;
            }
            this.OpenAccessEnhancedStateManager.PreSerialize(this);
        }

        /// <summary>
        /// Refreshes the flags from the state manager. These flags decide whether the string and
        /// date accessors bypass it. With no manager the flags keep their current value, which is 0
        /// on a new instance.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceFlags() {
            global::Telerik.OpenAccess.SPI.dataobjects.StateManager sm = this.OpenAccessEnhancedStateManager;
            if ((sm == null)) {
                return;
            }
            this.OpenAccessEnhancedFlags = sm.ReplacingFlags(this);
        }

        /// <summary>
        /// Replaces the listed fields in array order. An empty array does nothing, and an invalid
        /// entry throws after the earlier entries have already been applied.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceFields(int[] fieldNumbers) {
            for (int i = 0; (i < fieldNumbers.Length); i = (i + 1)) {
                this.OpenAccessEnhancedReplaceField(fieldNumbers[i]);
            }
        }

        /// <summary>
        /// Provides the listed fields one by one. It stops at the first invalid number, with the
        /// earlier slots already provided.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedProvideFields(int[] fieldNumbers) {
            for (int i = 0; (i < fieldNumbers.Length); i = (i + 1)) {
                this.OpenAccessEnhancedProvideField(fieldNumbers[i]);
            }
        }

        /// <summary>
        /// Not serialized, so a deserialized copy starts detached, and every accessor then uses the
        /// plain private fields.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [NonSerializedAttribute()]
        protected global::Telerik.OpenAccess.SPI.dataobjects.StateManager OpenAccessEnhancedStateManager;

        /// <summary>
        /// Not serialized, so it returns to 0 in a deserialized copy. That value makes the string
        /// and date accessors use their fields directly.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [NonSerializedAttribute()]
        protected short OpenAccessEnhancedFlags;

        /// <summary>
        /// Set to 8 in the static constructor and used to size the field registry array.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private static readonly int OpenAccessEnhancedSlotCount;

        /// <summary>
        /// Factory handed to the registry so that it can create blank instances without a manager.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private static global::Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedCreateInstance() {
            return new SOURCES();
        }

        /// <summary>The Metadata static constructor is used internally by the Telerik OpenAccess Runtime engine.</summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        static SOURCES() {
            // Each registry entry binds a private instance field, found by reflection, to its
            // mapped name. The array index of each entry must equal that field's slot number in
            // the accessors and switches.
            Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo[] fieldInfoArray;
            // Initialize SlotCount
            OpenAccessEnhancedSlotCount = 8;
            fieldInfoArray = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo[OpenAccessEnhancedSlotCount];
            fieldInfoArray[0] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(SOURCES).GetField("created_by", (global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance)), false, true, false, "CREATED_BY");
            fieldInfoArray[1] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(SOURCES).GetField("date_created", (global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance)), false, true, false, "DATE_CREATED");
            fieldInfoArray[2] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(SOURCES).GetField("date_modified", (global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance)), false, true, false, "DATE_MODIFIED");
            fieldInfoArray[3] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(SOURCES).GetField("id", (global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance)), true, false, false, "ID");
            fieldInfoArray[4] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(SOURCES).GetField("measured_parts", (global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance)), false, false, false, "MEASURED_PARTS");
            fieldInfoArray[5] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(SOURCES).GetField("measurement_source", (global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance)), false, true, false, "MEASUREMENT_SOURCE");
            fieldInfoArray[6] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(SOURCES).GetField("modified_by", (global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance)), false, true, false, "MODIFIED_BY");
            fieldInfoArray[7] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(SOURCES).GetField("version", (global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance)), false, true, false, "VERSION");
            global::System.Type baseType = null;
            // OID Type: Single Field OID
            global::System.Type oidType = typeof(Telerik.OpenAccess.RT.OID.LongIdentity);
            // Registers the type with a single long key identity, no base type, the eight field
            // entries and the blank-instance factory.
            Telerik.OpenAccess.RT.PersistentClassesRegistry.RegisterType(typeof(SOURCES), oidType, fieldInfoArray, baseType, new Telerik.OpenAccess.RT.PersistentClassesRegistry.CreateInstance(OpenAccessEnhancedCreateInstance));
        }

        /// <summary>Internal method to find out how many fields are managed in an instance.</summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public static int OpenAccessEnhancedGetManagedFieldCount() {
            // Returns 8 + 0 = 8, the number of slots 0 to 7 handled by the switches.
            return (8 + OpenAccessEnhancedInheritedFieldCount);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedCopyKeyFieldsToObjectId(global::Telerik.OpenAccess.IObjectId id) {
            // The key is a single long carried by LongIdentity, so copying fields into an object
            // id is unsupported and this always throws.
            throw new global::System.MemberAccessException("Called CopyKeyFieldsToOjectId with Single Field Id.");
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedCopyKeyFieldsFromObjectId(global::Telerik.OpenAccess.IObjectId id) {
            // The cast requires a LongIdentity. Another id type throws InvalidCastException, and a
            // null id throws NullReferenceException when getKey is called. The key is written to
            // the field directly, without notifying the state manager.
            Telerik.OpenAccess.RT.OID.LongIdentity key0 = ((Telerik.OpenAccess.RT.OID.LongIdentity)(id));
            this.id = key0.getKey();
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public virtual global::Telerik.OpenAccess.IObjectId OpenAccessEnhancedNewObjectIdInstance() {
            // Builds an object id from the current id field. On an instance whose key has not been
            // set, this yields the key 0.
            return new Telerik.OpenAccess.RT.OID.LongIdentity(typeof(SOURCES), ((System.Int64)(id)));
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public virtual global::Telerik.OpenAccess.IObjectId OpenAccessEnhancedNewObjectIdInstance(string idString) {
            // The string is given unparsed to the LongIdentity constructor, which does the
            // conversion.
            return new Telerik.OpenAccess.RT.OID.LongIdentity(typeof(SOURCES), idString);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public virtual global::Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedNewInstance(global::Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager, global::Telerik.OpenAccess.IObjectId id) {
            // The order matters. ReplaceFlags reads from the state manager and does nothing
            // without one, so the manager is attached first, then the flags, then the key from the
            // object id.
            SOURCES result = new SOURCES();
            result.OpenAccessEnhancedReplaceStateManager(stateManager);
            result.OpenAccessEnhancedReplaceFlags();
            result.OpenAccessEnhancedCopyKeyFieldsFromObjectId(id);
            return result;
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public virtual global::Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedNewInstance(global::Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager) {
            // Same order as the overload above, without setting a key, so id keeps its default of
            // 0.
            SOURCES result = new SOURCES();
            result.OpenAccessEnhancedReplaceStateManager(stateManager);
            result.OpenAccessEnhancedReplaceFlags();
            return result;
        }
    }
}
