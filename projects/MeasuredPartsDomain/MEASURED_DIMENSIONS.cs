/*
 * Holds one measured dimension record as an entity that the Telerik OpenAccess runtime can track.
 * The record has a name, a type, a measured value and deviation, a status, a critical marker, keys
 * for the owning part and change set, audit stamps, and several child collections. Each public
 * property forwards to a static OpenAccessEnhancedGet/Set pair that works on one private field and
 * one slot number from 0 to 22. When a state manager is attached, reads of unloaded slots and
 * writes are routed through it instead of the field, subject to the flag test in each accessor.
 * The runtime works in the other direction through OpenAccessEnhancedReplaceField and
 * OpenAccessEnhancedProvideField, which map the same slot numbers back to the fields, and the
 * static constructor registers the fields in that same order with a long-valued identity. The slot
 * numbers in the accessors, the two switches and the registry array must stay in step, or values
 * land in the wrong field.
 */
namespace MeasuredPartsDomain {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using Telerik.OpenAccess;
    using Telerik.OpenAccess.Metadata;
    using Telerik.OpenAccess.Data.Common;
    using Telerik.OpenAccess.Query;


    /// <summary>
    /// Serialized under the contract name MEASURED_DIMENSION. IsReference = true makes the data
    /// contract serializer write each instance once and refer back to it afterwards, so an object
    /// reached twice, for example through a cycle, is not written again. Only members marked
    /// DataMember take part, so the audit stamps, THEORETICAL_DIMENSIONS_ID, ALIGNMENTS_ID,
    /// MEASURED_PARTS and MEASURED_FEATURE_DIMENSIONS are absent from the payload.
    /// </summary>
    [DataContract(Name = "MEASURED_DIMENSION", IsReference = true)]
    public class MEASURED_DIMENSIONS : Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable {
        /// <summary>
        /// Key value in slot 12. It is the only field that the registry marks with the first flag.
        /// OpenAccessEnhancedCopyKeyFieldsFromObjectId and OpenAccessEnhancedNewObjectIdInstance
        /// read and write it directly to move the key to and from a LongIdentity.
        /// </summary>
        private long id;

        private string name;

        private string dimension_type;

        /// <summary>
        /// Nullable decimals in slots 17 and 10. They travel through the Nullable variants of the
        /// state manager calls, so null stays distinct from 0 when a value is read, written,
        /// replaced or provided.
        /// </summary>
        private Nullable<decimal> measured_value;

        private Nullable<decimal> deviation;

        private string status;

        /// <summary>
        /// Single character in slot 6. A new instance holds '\0' until it is set, and unlike the
        /// nullable fields it has no empty state apart from that default.
        /// </summary>
        private char critical;

        /// <summary>
        /// Slot 15 holds the owning part's key, separate from the measured_parts reference in slot
        /// 14. Nothing in this class copies one into the other, so setting either one leaves the
        /// other as it was.
        /// </summary>
        private long measured_parts_id;

        private Nullable<long> theoretical_dimensions_id;

        /// <summary>
        /// Non-nullable key in slot 2, so a fresh instance carries 0 here until it is assigned or
        /// replaced by the state manager.
        /// </summary>
        private long change_set_id;

        /// <summary>
        /// Slot 1 holds the alignment's key, kept apart from the alignments reference in slot 0. As
        /// with the part link, the two are stored and tracked independently.
        /// </summary>
        private Nullable<long> alignments_id;

        /// <summary>
        /// Audit stamps in slots 8, 5, 9 and 18. Their properties carry no DataMember, so a
        /// serialized copy comes back with these null.
        /// </summary>
        private Nullable<DateTime> date_created;

        private string created_by;

        private Nullable<DateTime> date_modified;

        private string modified_by;

        /// <summary>
        /// Reference and collection fields use slots 22, 16, 13, 0, 14, 7, 4 and 3 and start null
        /// on a new instance. Their accessors consult the state manager whenever one is attached,
        /// without the flag test that the value fields use.
        /// </summary>
        private IList<TRANSFORMATIONS> transformations;

        private IList<MEASURED_PROFILE_POINTS> measured_profile_points;

        private IList<MEASURED_FEATURE_DIMENSIONS> measured_feature_dimensions;

        private ALIGNMENTS alignments;

        private MEASURED_PARTS measured_parts;

        private IList<DATA_SHIFTS> data_shifts;

        private IList<COMMENTS> comments;

        private IList<CHARACTERISTICS> characteristics;

        /// <summary>
        /// The getter reads the key field through OpenAccessEnhancedGetid with no loaded check at
        /// all. The setter routes through the state manager whenever one is attached, whatever the
        /// flags hold.
        /// </summary>
        [DataMember()]
        public virtual long ID {
            get {
                return MEASURED_DIMENSIONS.OpenAccessEnhancedGetid(this);
            }
            set {
                MEASURED_DIMENSIONS.OpenAccessEnhancedSetid(this, value);
            }
        }

        /// <summary>
        /// String value in slot 19. The getter may have the state manager supply it while the slot
        /// is unloaded, and the setter follows the flag-gated write path.
        /// </summary>
        [DataMember()]
        public virtual string NAME {
            get {
                return MEASURED_DIMENSIONS.OpenAccessEnhancedGetname(this);
            }
            set {
                MEASURED_DIMENSIONS.OpenAccessEnhancedSetname(this, value);
            }
        }

        /// <summary>
        /// String value in slot 11, handled by the same flag-gated string accessors as NAME and
        /// STATUS.
        /// </summary>
        [DataMember()]
        public virtual string DIMENSION_TYPE {
            get {
                return MEASURED_DIMENSIONS.OpenAccessEnhancedGetdimension_type(this);
            }
            set {
                MEASURED_DIMENSIONS.OpenAccessEnhancedSetdimension_type(this, value);
            }
        }

        /// <summary>
        /// Nullable decimal in slot 17. A null read here means no value was set or supplied, not a
        /// measurement of 0.
        /// </summary>
        [DataMember()]
        public virtual Nullable<decimal> MEASURED_VALUE {
            get {
                return MEASURED_DIMENSIONS.OpenAccessEnhancedGetmeasured_value(this);
            }
            set {
                MEASURED_DIMENSIONS.OpenAccessEnhancedSetmeasured_value(this, value);
            }
        }

        /// <summary>
        /// Nullable decimal in slot 10. This class does not derive it from MEASURED_VALUE; it is
        /// stored and read on its own.
        /// </summary>
        [DataMember()]
        public virtual Nullable<decimal> DEVIATION {
            get {
                return MEASURED_DIMENSIONS.OpenAccessEnhancedGetdeviation(this);
            }
            set {
                MEASURED_DIMENSIONS.OpenAccessEnhancedSetdeviation(this, value);
            }
        }

        /// <summary>
        /// String value in slot 20. No check limits which strings may be stored.
        /// </summary>
        [DataMember()]
        public virtual string STATUS {
            get {
                return MEASURED_DIMENSIONS.OpenAccessEnhancedGetstatus(this);
            }
            set {
                MEASURED_DIMENSIONS.OpenAccessEnhancedSetstatus(this, value);
            }
        }

        /// <summary>
        /// Character in slot 6, read and written through the generic GetField and SetField calls
        /// for char.
        /// </summary>
        [DataMember()]
        public virtual char CRITICAL {
            get {
                return MEASURED_DIMENSIONS.OpenAccessEnhancedGetcritical(this);
            }
            set {
                MEASURED_DIMENSIONS.OpenAccessEnhancedSetcritical(this, value);
            }
        }

        /// <summary>
        /// Serialized key of the owning part, slot 15. A serialized copy keeps this number even
        /// though the MEASURED_PARTS reference itself is not a DataMember.
        /// </summary>
        [DataMember()]
        public virtual long MEASURED_PARTS_ID {
            get {
                return MEASURED_DIMENSIONS.OpenAccessEnhancedGetmeasured_parts_id(this);
            }
            set {
                MEASURED_DIMENSIONS.OpenAccessEnhancedSetmeasured_parts_id(this, value);
            }
        }

        /// <summary>
        /// Nullable key in slot 21. It has no DataMember, so it is dropped on serialization and a
        /// deserialized copy holds null.
        /// </summary>
        public virtual Nullable<long> THEORETICAL_DIMENSIONS_ID {
            get {
                return MEASURED_DIMENSIONS.OpenAccessEnhancedGettheoretical_dimensions_id(this);
            }
            set {
                MEASURED_DIMENSIONS.OpenAccessEnhancedSettheoretical_dimensions_id(this, value);
            }
        }

        /// <summary>
        /// Non-nullable key in slot 2. Reading it from an unsaved, detached instance yields 0.
        /// </summary>
        [DataMember()]
        public virtual long CHANGE_SET_ID {
            get {
                return MEASURED_DIMENSIONS.OpenAccessEnhancedGetchange_set_id(this);
            }
            set {
                MEASURED_DIMENSIONS.OpenAccessEnhancedSetchange_set_id(this, value);
            }
        }

        /// <summary>
        /// Nullable key in slot 1 with no DataMember. ALIGNMENTS_ID is not serialized, while the
        /// ALIGNMENTS reference is serialized under the member name ALIGNMENT.
        /// </summary>
        public virtual Nullable<long> ALIGNMENTS_ID {
            get {
                return MEASURED_DIMENSIONS.OpenAccessEnhancedGetalignments_id(this);
            }
            set {
                MEASURED_DIMENSIONS.OpenAccessEnhancedSetalignments_id(this, value);
            }
        }

        /// <summary>
        /// Nullable timestamp in slot 8. It is not serialized and is never set by this class.
        /// </summary>
        public virtual Nullable<DateTime> DATE_CREATED {
            get {
                return MEASURED_DIMENSIONS.OpenAccessEnhancedGetdate_created(this);
            }
            set {
                MEASURED_DIMENSIONS.OpenAccessEnhancedSetdate_created(this, value);
            }
        }

        /// <summary>
        /// String in slot 5. It is not serialized, and it uses the same flag-gated path as the
        /// other value fields.
        /// </summary>
        public virtual string CREATED_BY {
            get {
                return MEASURED_DIMENSIONS.OpenAccessEnhancedGetcreated_by(this);
            }
            set {
                MEASURED_DIMENSIONS.OpenAccessEnhancedSetcreated_by(this, value);
            }
        }

        /// <summary>
        /// Nullable timestamp in slot 9. It is not serialized.
        /// </summary>
        public virtual Nullable<DateTime> DATE_MODIFIED {
            get {
                return MEASURED_DIMENSIONS.OpenAccessEnhancedGetdate_modified(this);
            }
            set {
                MEASURED_DIMENSIONS.OpenAccessEnhancedSetdate_modified(this, value);
            }
        }

        /// <summary>
        /// String in slot 18. It is not serialized.
        /// </summary>
        public virtual string MODIFIED_BY {
            get {
                return MEASURED_DIMENSIONS.OpenAccessEnhancedGetmodified_by(this);
            }
            set {
                MEASURED_DIMENSIONS.OpenAccessEnhancedSetmodified_by(this, value);
            }
        }

        /// <summary>
        /// A non-null value is copied into a new List with ToList before it is stored. Later adds
        /// or removes on the caller's list therefore do not reach this entity, and the stored list
        /// can grow even if the caller passed a fixed-size array. Null is stored as null.
        /// </summary>
        [DataMember()]
        public virtual IList<TRANSFORMATIONS> TRANSFORMATIONS {
            get {
                return MEASURED_DIMENSIONS.OpenAccessEnhancedGettransformations(this);
            }
            set {
                MEASURED_DIMENSIONS.OpenAccessEnhancedSettransformations(this, value == null ? value : value.ToList());
            }
        }

        /// <summary>
        /// Same copy-on-set rule as TRANSFORMATIONS, for slot 16: the caller's list is copied with
        /// ToList, and null passes through unchanged.
        /// </summary>
        [DataMember()]
        public virtual IList<MEASURED_PROFILE_POINTS> MEASURED_PROFILE_POINTS {
            get {
                return MEASURED_DIMENSIONS.OpenAccessEnhancedGetmeasured_profile_points(this);
            }
            set {
                MEASURED_DIMENSIONS.OpenAccessEnhancedSetmeasured_profile_points(this, value == null ? value : value.ToList());
            }
        }

        /// <summary>
        /// Unlike the other collection setters, this one stores the caller's list itself without
        /// copying. Changes the caller makes to that list afterwards show through this property. It
        /// is also not a DataMember.
        /// </summary>
        public virtual IList<MEASURED_FEATURE_DIMENSIONS> MEASURED_FEATURE_DIMENSIONS {
            get {
                return MEASURED_DIMENSIONS.OpenAccessEnhancedGetmeasured_feature_dimensions(this);
            }
            set {
                MEASURED_DIMENSIONS.OpenAccessEnhancedSetmeasured_feature_dimensions(this, value);
            }
        }

        /// <summary>
        /// Reference in slot 0, serialized under the member name ALIGNMENT instead of the property
        /// name.
        /// </summary>
        [DataMember(Name = "ALIGNMENT")]
        public virtual ALIGNMENTS ALIGNMENTS {
            get {
                return MEASURED_DIMENSIONS.OpenAccessEnhancedGetalignments(this);
            }
            set {
                MEASURED_DIMENSIONS.OpenAccessEnhancedSetalignments(this, value);
            }
        }

        /// <summary>
        /// Reference to the owning part in slot 14. It has no DataMember, so a serialized copy
        /// carries only MEASURED_PARTS_ID.
        /// </summary>
        public virtual MEASURED_PARTS MEASURED_PARTS {
            get {
                return MEASURED_DIMENSIONS.OpenAccessEnhancedGetmeasured_parts(this);
            }
            set {
                MEASURED_DIMENSIONS.OpenAccessEnhancedSetmeasured_parts(this, value);
            }
        }

        /// <summary>
        /// Copies a non-null list with ToList before storing it in slot 7.
        /// </summary>
        [DataMember()]
        public virtual IList<DATA_SHIFTS> DATA_SHIFTS {
            get {
                return MEASURED_DIMENSIONS.OpenAccessEnhancedGetdata_shifts(this);
            }
            set {
                MEASURED_DIMENSIONS.OpenAccessEnhancedSetdata_shifts(this, value == null ? value : value.ToList());
            }
        }

        /// <summary>
        /// Copies a non-null list with ToList before storing it in slot 4.
        /// </summary>
        [DataMember()]
        public virtual IList<COMMENTS> COMMENTS {
            get {
                return MEASURED_DIMENSIONS.OpenAccessEnhancedGetcomments(this);
            }
            set {
                MEASURED_DIMENSIONS.OpenAccessEnhancedSetcomments(this, value == null ? value : value.ToList());
            }
        }

        /// <summary>
        /// Copies a non-null list with ToList before storing it in slot 3.
        /// </summary>
        [DataMember()]
        public virtual IList<CHARACTERISTICS> CHARACTERISTICS {
            get {
                return MEASURED_DIMENSIONS.OpenAccessEnhancedGetcharacteristics(this);
            }
            set {
                MEASURED_DIMENSIONS.OpenAccessEnhancedSetcharacteristics(this, value == null ? value : value.ToList());
            }
        }

        /// <summary>
        /// This field has no initializer and the static constructor does not assign it, so it stays
        /// 0. Every relative index therefore equals its slot number; for example, measured_parts
        /// uses 14 + 0 = 14. This matches the null base type passed to the registry.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private static readonly int OpenAccessEnhancedInheritedFieldCount;

        /// <summary>
        /// Null while the instance is transient, and set only through
        /// OpenAccessEnhancedReplaceStateManager. Each accessor and status method tests it for null
        /// first. A deserialized copy, which carries neither this field nor the flags, therefore
        /// reads and writes its fields directly.
        /// </summary>
        [NonSerialized()]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected Telerik.OpenAccess.SPI.dataobjects.StateManager OpenAccessEnhancedStateManager;

        /// <summary>
        /// Copied from the state manager by OpenAccessEnhancedReplaceFlags. Value accessors read
        /// through the state manager only when this is above 0, and write the field directly only
        /// when it is exactly 0. A value of -1 therefore reads the raw field but still sends writes
        /// to the state manager.
        /// </summary>
        [NonSerialized()]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected short OpenAccessEnhancedFlags;

        /// <summary>
        /// Set to 23 in the static constructor. This matches the registry array length and the
        /// count returned by OpenAccessEnhancedGetManagedFieldCount.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private static readonly int OpenAccessEnhancedSlotCount;

        /// <summary>
        /// Leaves every field at its default: no state manager, flags 0, id 0 and all collections
        /// null. The registered factory and both OpenAccessEnhancedNewInstance overloads also
        /// create instances through this constructor.
        /// </summary>
        public MEASURED_DIMENSIONS() {
        }

        /// <summary>
        /// Status queries answer from the state manager. An instance with none, such as one just
        /// made with new or one deserialized, reports false here instead of throwing.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsPersistent() {
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return false;
            }
            return this.OpenAccessEnhancedStateManager.IsPersistent(this);
        }

        /// <summary>
        /// Returns false with no state manager attached; otherwise the state manager decides for
        /// this instance.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsTransactional() {
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return false;
            }
            return this.OpenAccessEnhancedStateManager.IsTransactional(this);
        }

        /// <summary>
        /// Returns false with no state manager attached, so a transient object built with new is
        /// not reported as new by this call.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsNew() {
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return false;
            }
            return this.OpenAccessEnhancedStateManager.IsNew(this);
        }

        /// <summary>
        /// The field name string is passed to the state manager unchanged and is not checked
        /// against the private field names here. With no state manager the answer is false.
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
        /// Does nothing when no state manager is attached. Otherwise it passes the field name on
        /// unchanged, just as OpenAccessEnhancedIsDirty does.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void OpenAccessEnhancedMakeDirty(string fieldName) {
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return;
            }
            this.OpenAccessEnhancedStateManager.MakeDirty(this, fieldName);
        }

        /// <summary>
        /// Returns null for a detached instance; otherwise the state manager supplies the
        /// persistence manager for this object.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public Telerik.OpenAccess.SPI.IPersistenceManager OpenAccessEnhancedGetPersistenceManager() {
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return null;
            }
            return this.OpenAccessEnhancedStateManager.GetPersistenceManager(this);
        }

        /// <summary>
        /// Returns null for a detached instance. An attached one gets its identity from the state
        /// manager, not from OpenAccessEnhancedNewObjectIdInstance.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public Telerik.OpenAccess.IObjectId OpenAccessEnhancedGetObjectId() {
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return null;
            }
            return this.OpenAccessEnhancedStateManager.GetObjectId(this);
        }

        /// <summary>
        /// Reference accessor for slot 0. With a state manager attached and the slot not loaded,
        /// the state manager supplies the value, given the current field as an argument. In every
        /// other case, including a detached instance, the raw field is returned. No flag test is
        /// made, unlike the value accessors.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static ALIGNMENTS OpenAccessEnhancedGetalignments(MEASURED_DIMENSIONS owner) {
            Telerik.OpenAccess.SPI.dataobjects.StateManager localSM = owner.OpenAccessEnhancedStateManager;
            if ((localSM != null)) {
                int relativeIndex = (0 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount);
                if ((localSM.IsLoaded(owner, relativeIndex) == false)) {
                    return ((ALIGNMENTS)(localSM.GetObjectField(owner, relativeIndex, owner.alignments)));
                }
            }
            return owner.alignments;
        }

        /// <summary>
        /// With a state manager attached, the old and new references are handed to it through
        /// SetObjectField and this method does not write the field itself. Without one, the field
        /// is assigned directly.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetalignments(MEASURED_DIMENSIONS owner, ALIGNMENTS value) {
            Telerik.OpenAccess.SPI.dataobjects.StateManager localSM = owner.OpenAccessEnhancedStateManager;
            if ((localSM != null)) {
                localSM.SetObjectField(owner, (0 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount), owner.alignments, value);
            }
            else {
                owner.alignments = value;
            }
        }

        /// <summary>
        /// Value accessor for slot 1. The state manager is consulted only when the flags are above
        /// 0, a manager is attached and the slot is not loaded. For example, with flags 0 the raw
        /// alignments_id is returned at once, even with a manager attached.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static Nullable<long> OpenAccessEnhancedGetalignments_id(MEASURED_DIMENSIONS owner) {
            if ((owner.OpenAccessEnhancedFlags > 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager localSM = owner.OpenAccessEnhancedStateManager;
                if ((localSM != null)) {
                    int relativeIndex = (1 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount);
                    if ((localSM.IsLoaded(owner, relativeIndex) == false)) {
                        return localSM.GetNullableField(owner, relativeIndex, owner.alignments_id);
                    }
                }
            }
            return owner.alignments_id;
        }

        /// <summary>
        /// With flags 0 the field is written directly. Otherwise an attached manager receives the
        /// old and new values through SetNullableField, and a detached instance writes the field
        /// directly as well.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetalignments_id(MEASURED_DIMENSIONS owner, Nullable<long> value) {
            if ((owner.OpenAccessEnhancedFlags == 0)) {
                owner.alignments_id = value;
            }
            else {
                Telerik.OpenAccess.SPI.dataobjects.StateManager localSM = owner.OpenAccessEnhancedStateManager;
                if ((localSM != null)) {
                    localSM.SetNullableField(owner, (1 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount), owner.alignments_id, value);
                }
                else {
                    owner.alignments_id = value;
                }
            }
        }

        /// <summary>
        /// Slot 2, read through GetField for long when the flags are positive, a manager is
        /// attached and the slot is unloaded; otherwise the raw field is returned.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static long OpenAccessEnhancedGetchange_set_id(MEASURED_DIMENSIONS owner) {
            if ((owner.OpenAccessEnhancedFlags > 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager localSM = owner.OpenAccessEnhancedStateManager;
                if ((localSM != null)) {
                    int relativeIndex = (2 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount);
                    if ((localSM.IsLoaded(owner, relativeIndex) == false)) {
                        return localSM.GetField(owner, relativeIndex, owner.change_set_id);
                    }
                }
            }
            return owner.change_set_id;
        }

        /// <summary>
        /// Slot 2 follows the same write rule as the other value fields: a direct write when the
        /// flags are 0, otherwise SetField for long on an attached manager.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetchange_set_id(MEASURED_DIMENSIONS owner, long value) {
            if ((owner.OpenAccessEnhancedFlags == 0)) {
                owner.change_set_id = value;
            }
            else {
                Telerik.OpenAccess.SPI.dataobjects.StateManager localSM = owner.OpenAccessEnhancedStateManager;
                if ((localSM != null)) {
                    localSM.SetField(owner, (2 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount), owner.change_set_id, value);
                }
                else {
                    owner.change_set_id = value;
                }
            }
        }

        /// <summary>
        /// Collection accessor for slot 3. The object the state manager returns is cast to IList of
        /// CHARACTERISTICS, so an object of another type throws InvalidCastException, while null
        /// passes through.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static IList<CHARACTERISTICS> OpenAccessEnhancedGetcharacteristics(MEASURED_DIMENSIONS owner) {
            Telerik.OpenAccess.SPI.dataobjects.StateManager localSM = owner.OpenAccessEnhancedStateManager;
            if ((localSM != null)) {
                int relativeIndex = (3 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount);
                if ((localSM.IsLoaded(owner, relativeIndex) == false)) {
                    return ((IList<CHARACTERISTICS>)(localSM.GetObjectField(owner, relativeIndex, owner.characteristics)));
                }
            }
            return owner.characteristics;
        }

        /// <summary>
        /// Receives the list already copied by the CHARACTERISTICS property setter. Calling this
        /// static method directly skips that copy and stores the caller's list.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetcharacteristics(MEASURED_DIMENSIONS owner, IList<CHARACTERISTICS> value) {
            Telerik.OpenAccess.SPI.dataobjects.StateManager localSM = owner.OpenAccessEnhancedStateManager;
            if ((localSM != null)) {
                localSM.SetObjectField(owner, (3 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount), owner.characteristics, value);
            }
            else {
                owner.characteristics = value;
            }
        }

        /// <summary>
        /// Collection accessor for slot 4. The state manager is consulted whenever one is attached
        /// and the slot is unloaded, with no flag test.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static IList<COMMENTS> OpenAccessEnhancedGetcomments(MEASURED_DIMENSIONS owner) {
            Telerik.OpenAccess.SPI.dataobjects.StateManager localSM = owner.OpenAccessEnhancedStateManager;
            if ((localSM != null)) {
                int relativeIndex = (4 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount);
                if ((localSM.IsLoaded(owner, relativeIndex) == false)) {
                    return ((IList<COMMENTS>)(localSM.GetObjectField(owner, relativeIndex, owner.comments)));
                }
            }
            return owner.comments;
        }

        /// <summary>
        /// An attached manager receives the old and new lists for slot 4; a detached instance
        /// stores the list directly.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetcomments(MEASURED_DIMENSIONS owner, IList<COMMENTS> value) {
            Telerik.OpenAccess.SPI.dataobjects.StateManager localSM = owner.OpenAccessEnhancedStateManager;
            if ((localSM != null)) {
                localSM.SetObjectField(owner, (4 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount), owner.comments, value);
            }
            else {
                owner.comments = value;
            }
        }

        /// <summary>
        /// String accessor for slot 5, using GetStringField when the flags are positive and the
        /// slot is unloaded.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static string OpenAccessEnhancedGetcreated_by(MEASURED_DIMENSIONS owner) {
            if ((owner.OpenAccessEnhancedFlags > 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager localSM = owner.OpenAccessEnhancedStateManager;
                if ((localSM != null)) {
                    int relativeIndex = (5 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount);
                    if ((localSM.IsLoaded(owner, relativeIndex) == false)) {
                        return localSM.GetStringField(owner, relativeIndex, owner.created_by);
                    }
                }
            }
            return owner.created_by;
        }

        /// <summary>
        /// String write for slot 5 through SetStringField, or a direct write when the flags are 0
        /// or no manager is attached.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetcreated_by(MEASURED_DIMENSIONS owner, string value) {
            if ((owner.OpenAccessEnhancedFlags == 0)) {
                owner.created_by = value;
            }
            else {
                Telerik.OpenAccess.SPI.dataobjects.StateManager localSM = owner.OpenAccessEnhancedStateManager;
                if ((localSM != null)) {
                    localSM.SetStringField(owner, (5 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount), owner.created_by, value);
                }
                else {
                    owner.created_by = value;
                }
            }
        }

        /// <summary>
        /// Character accessor for slot 6, using the generic GetField so the char is returned
        /// without boxing through the object path.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static char OpenAccessEnhancedGetcritical(MEASURED_DIMENSIONS owner) {
            if ((owner.OpenAccessEnhancedFlags > 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager localSM = owner.OpenAccessEnhancedStateManager;
                if ((localSM != null)) {
                    int relativeIndex = (6 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount);
                    if ((localSM.IsLoaded(owner, relativeIndex) == false)) {
                        return localSM.GetField(owner, relativeIndex, owner.critical);
                    }
                }
            }
            return owner.critical;
        }

        /// <summary>
        /// Character write for slot 6. The old value is passed along with the new one, so the
        /// manager can compare them.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetcritical(MEASURED_DIMENSIONS owner, char value) {
            if ((owner.OpenAccessEnhancedFlags == 0)) {
                owner.critical = value;
            }
            else {
                Telerik.OpenAccess.SPI.dataobjects.StateManager localSM = owner.OpenAccessEnhancedStateManager;
                if ((localSM != null)) {
                    localSM.SetField(owner, (6 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount), owner.critical, value);
                }
                else {
                    owner.critical = value;
                }
            }
        }

        /// <summary>
        /// Collection accessor for slot 7, cast to IList of DATA_SHIFTS.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static IList<DATA_SHIFTS> OpenAccessEnhancedGetdata_shifts(MEASURED_DIMENSIONS owner) {
            Telerik.OpenAccess.SPI.dataobjects.StateManager localSM = owner.OpenAccessEnhancedStateManager;
            if ((localSM != null)) {
                int relativeIndex = (7 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount);
                if ((localSM.IsLoaded(owner, relativeIndex) == false)) {
                    return ((IList<DATA_SHIFTS>)(localSM.GetObjectField(owner, relativeIndex, owner.data_shifts)));
                }
            }
            return owner.data_shifts;
        }

        /// <summary>
        /// Slot 7 write. The property setter has already copied a non-null list before this point.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetdata_shifts(MEASURED_DIMENSIONS owner, IList<DATA_SHIFTS> value) {
            Telerik.OpenAccess.SPI.dataobjects.StateManager localSM = owner.OpenAccessEnhancedStateManager;
            if ((localSM != null)) {
                localSM.SetObjectField(owner, (7 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount), owner.data_shifts, value);
            }
            else {
                owner.data_shifts = value;
            }
        }

        /// <summary>
        /// Nullable timestamp read for slot 8 through GetNullableField.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static Nullable<System.DateTime> OpenAccessEnhancedGetdate_created(MEASURED_DIMENSIONS owner) {
            if ((owner.OpenAccessEnhancedFlags > 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager localSM = owner.OpenAccessEnhancedStateManager;
                if ((localSM != null)) {
                    int relativeIndex = (8 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount);
                    if ((localSM.IsLoaded(owner, relativeIndex) == false)) {
                        return localSM.GetNullableField(owner, relativeIndex, owner.date_created);
                    }
                }
            }
            return owner.date_created;
        }

        /// <summary>
        /// Nullable timestamp write for slot 8. Null is a legal value and is passed on like any
        /// other.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetdate_created(MEASURED_DIMENSIONS owner, Nullable<System.DateTime> value) {
            if ((owner.OpenAccessEnhancedFlags == 0)) {
                owner.date_created = value;
            }
            else {
                Telerik.OpenAccess.SPI.dataobjects.StateManager localSM = owner.OpenAccessEnhancedStateManager;
                if ((localSM != null)) {
                    localSM.SetNullableField(owner, (8 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount), owner.date_created, value);
                }
                else {
                    owner.date_created = value;
                }
            }
        }

        /// <summary>
        /// Nullable timestamp read for slot 9.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static Nullable<System.DateTime> OpenAccessEnhancedGetdate_modified(MEASURED_DIMENSIONS owner) {
            if ((owner.OpenAccessEnhancedFlags > 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager localSM = owner.OpenAccessEnhancedStateManager;
                if ((localSM != null)) {
                    int relativeIndex = (9 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount);
                    if ((localSM.IsLoaded(owner, relativeIndex) == false)) {
                        return localSM.GetNullableField(owner, relativeIndex, owner.date_modified);
                    }
                }
            }
            return owner.date_modified;
        }

        /// <summary>
        /// Nullable timestamp write for slot 9.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetdate_modified(MEASURED_DIMENSIONS owner, Nullable<System.DateTime> value) {
            if ((owner.OpenAccessEnhancedFlags == 0)) {
                owner.date_modified = value;
            }
            else {
                Telerik.OpenAccess.SPI.dataobjects.StateManager localSM = owner.OpenAccessEnhancedStateManager;
                if ((localSM != null)) {
                    localSM.SetNullableField(owner, (9 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount), owner.date_modified, value);
                }
                else {
                    owner.date_modified = value;
                }
            }
        }

        /// <summary>
        /// Nullable decimal read for slot 10.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static Nullable<decimal> OpenAccessEnhancedGetdeviation(MEASURED_DIMENSIONS owner) {
            if ((owner.OpenAccessEnhancedFlags > 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager localSM = owner.OpenAccessEnhancedStateManager;
                if ((localSM != null)) {
                    int relativeIndex = (10 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount);
                    if ((localSM.IsLoaded(owner, relativeIndex) == false)) {
                        return localSM.GetNullableField(owner, relativeIndex, owner.deviation);
                    }
                }
            }
            return owner.deviation;
        }

        /// <summary>
        /// Nullable decimal write for slot 10. With flags 0 the field takes the value even when a
        /// manager is attached.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetdeviation(MEASURED_DIMENSIONS owner, Nullable<decimal> value) {
            if ((owner.OpenAccessEnhancedFlags == 0)) {
                owner.deviation = value;
            }
            else {
                Telerik.OpenAccess.SPI.dataobjects.StateManager localSM = owner.OpenAccessEnhancedStateManager;
                if ((localSM != null)) {
                    localSM.SetNullableField(owner, (10 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount), owner.deviation, value);
                }
                else {
                    owner.deviation = value;
                }
            }
        }

        /// <summary>
        /// String read for slot 11.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static string OpenAccessEnhancedGetdimension_type(MEASURED_DIMENSIONS owner) {
            if ((owner.OpenAccessEnhancedFlags > 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager localSM = owner.OpenAccessEnhancedStateManager;
                if ((localSM != null)) {
                    int relativeIndex = (11 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount);
                    if ((localSM.IsLoaded(owner, relativeIndex) == false)) {
                        return localSM.GetStringField(owner, relativeIndex, owner.dimension_type);
                    }
                }
            }
            return owner.dimension_type;
        }

        /// <summary>
        /// String write for slot 11.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetdimension_type(MEASURED_DIMENSIONS owner, string value) {
            if ((owner.OpenAccessEnhancedFlags == 0)) {
                owner.dimension_type = value;
            }
            else {
                Telerik.OpenAccess.SPI.dataobjects.StateManager localSM = owner.OpenAccessEnhancedStateManager;
                if ((localSM != null)) {
                    localSM.SetStringField(owner, (11 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount), owner.dimension_type, value);
                }
                else {
                    owner.dimension_type = value;
                }
            }
        }

        /// <summary>
        /// Returns the key field with no state manager or loaded check. The key is read from the
        /// field even for an instance whose other slots are still unloaded; it is filled by
        /// OpenAccessEnhancedCopyKeyFieldsFromObjectId or by OpenAccessEnhancedReplaceField for
        /// slot 12.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static long OpenAccessEnhancedGetid(MEASURED_DIMENSIONS owner) {
            return owner.id;
        }

        /// <summary>
        /// Unlike the value setters, this makes no flag test. Any attached manager receives the
        /// change for slot 12, and only a detached instance writes id directly.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetid(MEASURED_DIMENSIONS owner, long value) {
            Telerik.OpenAccess.SPI.dataobjects.StateManager localSM = owner.OpenAccessEnhancedStateManager;
            if ((localSM != null)) {
                localSM.SetField(owner, (12 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount), owner.id, value);
            }
            else {
                owner.id = value;
            }
        }

        /// <summary>
        /// Collection accessor for slot 13, cast to IList of MEASURED_FEATURE_DIMENSIONS.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static IList<MEASURED_FEATURE_DIMENSIONS> OpenAccessEnhancedGetmeasured_feature_dimensions(MEASURED_DIMENSIONS owner) {
            Telerik.OpenAccess.SPI.dataobjects.StateManager localSM = owner.OpenAccessEnhancedStateManager;
            if ((localSM != null)) {
                int relativeIndex = (13 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount);
                if ((localSM.IsLoaded(owner, relativeIndex) == false)) {
                    return ((IList<MEASURED_FEATURE_DIMENSIONS>)(localSM.GetObjectField(owner, relativeIndex, owner.measured_feature_dimensions)));
                }
            }
            return owner.measured_feature_dimensions;
        }

        /// <summary>
        /// Slot 13 write. Because the property setter does not copy the list, the stored list is
        /// the caller's own.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetmeasured_feature_dimensions(MEASURED_DIMENSIONS owner, IList<MEASURED_FEATURE_DIMENSIONS> value) {
            Telerik.OpenAccess.SPI.dataobjects.StateManager localSM = owner.OpenAccessEnhancedStateManager;
            if ((localSM != null)) {
                localSM.SetObjectField(owner, (13 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount), owner.measured_feature_dimensions, value);
            }
            else {
                owner.measured_feature_dimensions = value;
            }
        }

        /// <summary>
        /// Reference accessor for slot 14, cast to MEASURED_PARTS.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static MEASURED_PARTS OpenAccessEnhancedGetmeasured_parts(MEASURED_DIMENSIONS owner) {
            Telerik.OpenAccess.SPI.dataobjects.StateManager localSM = owner.OpenAccessEnhancedStateManager;
            if ((localSM != null)) {
                int relativeIndex = (14 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount);
                if ((localSM.IsLoaded(owner, relativeIndex) == false)) {
                    return ((MEASURED_PARTS)(localSM.GetObjectField(owner, relativeIndex, owner.measured_parts)));
                }
            }
            return owner.measured_parts;
        }

        /// <summary>
        /// Slot 14 write. It does not touch measured_parts_id in slot 15.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetmeasured_parts(MEASURED_DIMENSIONS owner, MEASURED_PARTS value) {
            Telerik.OpenAccess.SPI.dataobjects.StateManager localSM = owner.OpenAccessEnhancedStateManager;
            if ((localSM != null)) {
                localSM.SetObjectField(owner, (14 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount), owner.measured_parts, value);
            }
            else {
                owner.measured_parts = value;
            }
        }

        /// <summary>
        /// Long read for slot 15 through GetField, subject to the positive-flag test.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static long OpenAccessEnhancedGetmeasured_parts_id(MEASURED_DIMENSIONS owner) {
            if ((owner.OpenAccessEnhancedFlags > 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager localSM = owner.OpenAccessEnhancedStateManager;
                if ((localSM != null)) {
                    int relativeIndex = (15 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount);
                    if ((localSM.IsLoaded(owner, relativeIndex) == false)) {
                        return localSM.GetField(owner, relativeIndex, owner.measured_parts_id);
                    }
                }
            }
            return owner.measured_parts_id;
        }

        /// <summary>
        /// Long write for slot 15. It does not change the measured_parts reference.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetmeasured_parts_id(MEASURED_DIMENSIONS owner, long value) {
            if ((owner.OpenAccessEnhancedFlags == 0)) {
                owner.measured_parts_id = value;
            }
            else {
                Telerik.OpenAccess.SPI.dataobjects.StateManager localSM = owner.OpenAccessEnhancedStateManager;
                if ((localSM != null)) {
                    localSM.SetField(owner, (15 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount), owner.measured_parts_id, value);
                }
                else {
                    owner.measured_parts_id = value;
                }
            }
        }

        /// <summary>
        /// Collection accessor for slot 16.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static IList<MEASURED_PROFILE_POINTS> OpenAccessEnhancedGetmeasured_profile_points(MEASURED_DIMENSIONS owner) {
            Telerik.OpenAccess.SPI.dataobjects.StateManager localSM = owner.OpenAccessEnhancedStateManager;
            if ((localSM != null)) {
                int relativeIndex = (16 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount);
                if ((localSM.IsLoaded(owner, relativeIndex) == false)) {
                    return ((IList<MEASURED_PROFILE_POINTS>)(localSM.GetObjectField(owner, relativeIndex, owner.measured_profile_points)));
                }
            }
            return owner.measured_profile_points;
        }

        /// <summary>
        /// Slot 16 write, receiving the copy made by the property setter.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetmeasured_profile_points(MEASURED_DIMENSIONS owner, IList<MEASURED_PROFILE_POINTS> value) {
            Telerik.OpenAccess.SPI.dataobjects.StateManager localSM = owner.OpenAccessEnhancedStateManager;
            if ((localSM != null)) {
                localSM.SetObjectField(owner, (16 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount), owner.measured_profile_points, value);
            }
            else {
                owner.measured_profile_points = value;
            }
        }

        /// <summary>
        /// Nullable decimal read for slot 17.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static Nullable<decimal> OpenAccessEnhancedGetmeasured_value(MEASURED_DIMENSIONS owner) {
            if ((owner.OpenAccessEnhancedFlags > 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager localSM = owner.OpenAccessEnhancedStateManager;
                if ((localSM != null)) {
                    int relativeIndex = (17 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount);
                    if ((localSM.IsLoaded(owner, relativeIndex) == false)) {
                        return localSM.GetNullableField(owner, relativeIndex, owner.measured_value);
                    }
                }
            }
            return owner.measured_value;
        }

        /// <summary>
        /// Nullable decimal write for slot 17.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetmeasured_value(MEASURED_DIMENSIONS owner, Nullable<decimal> value) {
            if ((owner.OpenAccessEnhancedFlags == 0)) {
                owner.measured_value = value;
            }
            else {
                Telerik.OpenAccess.SPI.dataobjects.StateManager localSM = owner.OpenAccessEnhancedStateManager;
                if ((localSM != null)) {
                    localSM.SetNullableField(owner, (17 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount), owner.measured_value, value);
                }
                else {
                    owner.measured_value = value;
                }
            }
        }

        /// <summary>
        /// String read for slot 18.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static string OpenAccessEnhancedGetmodified_by(MEASURED_DIMENSIONS owner) {
            if ((owner.OpenAccessEnhancedFlags > 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager localSM = owner.OpenAccessEnhancedStateManager;
                if ((localSM != null)) {
                    int relativeIndex = (18 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount);
                    if ((localSM.IsLoaded(owner, relativeIndex) == false)) {
                        return localSM.GetStringField(owner, relativeIndex, owner.modified_by);
                    }
                }
            }
            return owner.modified_by;
        }

        /// <summary>
        /// String write for slot 18.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetmodified_by(MEASURED_DIMENSIONS owner, string value) {
            if ((owner.OpenAccessEnhancedFlags == 0)) {
                owner.modified_by = value;
            }
            else {
                Telerik.OpenAccess.SPI.dataobjects.StateManager localSM = owner.OpenAccessEnhancedStateManager;
                if ((localSM != null)) {
                    localSM.SetStringField(owner, (18 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount), owner.modified_by, value);
                }
                else {
                    owner.modified_by = value;
                }
            }
        }

        /// <summary>
        /// String read for slot 19.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static string OpenAccessEnhancedGetname(MEASURED_DIMENSIONS owner) {
            if ((owner.OpenAccessEnhancedFlags > 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager localSM = owner.OpenAccessEnhancedStateManager;
                if ((localSM != null)) {
                    int relativeIndex = (19 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount);
                    if ((localSM.IsLoaded(owner, relativeIndex) == false)) {
                        return localSM.GetStringField(owner, relativeIndex, owner.name);
                    }
                }
            }
            return owner.name;
        }

        /// <summary>
        /// String write for slot 19.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetname(MEASURED_DIMENSIONS owner, string value) {
            if ((owner.OpenAccessEnhancedFlags == 0)) {
                owner.name = value;
            }
            else {
                Telerik.OpenAccess.SPI.dataobjects.StateManager localSM = owner.OpenAccessEnhancedStateManager;
                if ((localSM != null)) {
                    localSM.SetStringField(owner, (19 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount), owner.name, value);
                }
                else {
                    owner.name = value;
                }
            }
        }

        /// <summary>
        /// String read for slot 20.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static string OpenAccessEnhancedGetstatus(MEASURED_DIMENSIONS owner) {
            if ((owner.OpenAccessEnhancedFlags > 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager localSM = owner.OpenAccessEnhancedStateManager;
                if ((localSM != null)) {
                    int relativeIndex = (20 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount);
                    if ((localSM.IsLoaded(owner, relativeIndex) == false)) {
                        return localSM.GetStringField(owner, relativeIndex, owner.status);
                    }
                }
            }
            return owner.status;
        }

        /// <summary>
        /// String write for slot 20.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetstatus(MEASURED_DIMENSIONS owner, string value) {
            if ((owner.OpenAccessEnhancedFlags == 0)) {
                owner.status = value;
            }
            else {
                Telerik.OpenAccess.SPI.dataobjects.StateManager localSM = owner.OpenAccessEnhancedStateManager;
                if ((localSM != null)) {
                    localSM.SetStringField(owner, (20 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount), owner.status, value);
                }
                else {
                    owner.status = value;
                }
            }
        }

        /// <summary>
        /// Nullable long read for slot 21, the last value slot.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static Nullable<long> OpenAccessEnhancedGettheoretical_dimensions_id(MEASURED_DIMENSIONS owner) {
            if ((owner.OpenAccessEnhancedFlags > 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager localSM = owner.OpenAccessEnhancedStateManager;
                if ((localSM != null)) {
                    int relativeIndex = (21 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount);
                    if ((localSM.IsLoaded(owner, relativeIndex) == false)) {
                        return localSM.GetNullableField(owner, relativeIndex, owner.theoretical_dimensions_id);
                    }
                }
            }
            return owner.theoretical_dimensions_id;
        }

        /// <summary>
        /// Nullable long write for slot 21.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSettheoretical_dimensions_id(MEASURED_DIMENSIONS owner, Nullable<long> value) {
            if ((owner.OpenAccessEnhancedFlags == 0)) {
                owner.theoretical_dimensions_id = value;
            }
            else {
                Telerik.OpenAccess.SPI.dataobjects.StateManager localSM = owner.OpenAccessEnhancedStateManager;
                if ((localSM != null)) {
                    localSM.SetNullableField(owner, (21 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount), owner.theoretical_dimensions_id, value);
                }
                else {
                    owner.theoretical_dimensions_id = value;
                }
            }
        }

        /// <summary>
        /// Collection accessor for slot 22, the highest slot, cast to IList of TRANSFORMATIONS.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static IList<TRANSFORMATIONS> OpenAccessEnhancedGettransformations(MEASURED_DIMENSIONS owner) {
            Telerik.OpenAccess.SPI.dataobjects.StateManager localSM = owner.OpenAccessEnhancedStateManager;
            if ((localSM != null)) {
                int relativeIndex = (22 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount);
                if ((localSM.IsLoaded(owner, relativeIndex) == false)) {
                    return ((IList<TRANSFORMATIONS>)(localSM.GetObjectField(owner, relativeIndex, owner.transformations)));
                }
            }
            return owner.transformations;
        }

        /// <summary>
        /// Slot 22 write, receiving the copy made by the property setter.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSettransformations(MEASURED_DIMENSIONS owner, IList<TRANSFORMATIONS> value) {
            Telerik.OpenAccess.SPI.dataobjects.StateManager localSM = owner.OpenAccessEnhancedStateManager;
            if ((localSM != null)) {
                localSM.SetObjectField(owner, (22 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount), owner.transformations, value);
            }
            else {
                owner.transformations = value;
            }
        }

        /// <summary>
        /// If a manager is already attached, it is asked to produce the replacement from the new
        /// candidate, and whatever it returns is kept. Only a transient instance adopts the
        /// argument directly. Passing null to a transient instance leaves it transient.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceStateManager(Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager) {

        if ((this.OpenAccessEnhancedStateManager != null))
        {
            this.OpenAccessEnhancedStateManager = this.OpenAccessEnhancedStateManager.ReplacingStateManager(this, stateManager);
        }
		else
		{
            this.OpenAccessEnhancedStateManager = stateManager;
        }
    }

        /// <summary>
        /// Called to push values into fields. The field number minus the inherited count picks the
        /// slot, the matching Replacing call fetches the value, and the private field is assigned
        /// without any SetField call. For example, field number 15 sets measured_parts_id from
        /// ReplacingField for long. A null state manager throws on the first dereference.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceField(int fieldNumber) {
            switch ((fieldNumber - MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount)) {
                case 0:
                    // Cast to ALIGNMENTS: an object of another type throws InvalidCastException,
                    // and null is assigned as null. The collection cases below follow the same
                    // rule.
                    this.alignments = ((ALIGNMENTS)(this.OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber)));
                    break;
                case 1:
                    this.alignments_id = this.OpenAccessEnhancedStateManager.ReplacingNullableField<long>(this, fieldNumber);
                    break;
                case 2:
                    this.change_set_id = this.OpenAccessEnhancedStateManager.ReplacingField<long>(this, fieldNumber);
                    break;
                case 3:
                    this.characteristics = ((IList<CHARACTERISTICS>)(this.OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber)));
                    break;
                case 4:
                    this.comments = ((IList<COMMENTS>)(this.OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber)));
                    break;
                case 5:
                    this.created_by = this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
                    break;
                case 6:
                    this.critical = this.OpenAccessEnhancedStateManager.ReplacingField<char>(this, fieldNumber);
                    break;
                case 7:
                    this.data_shifts = ((IList<DATA_SHIFTS>)(this.OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber)));
                    break;
                case 8:
                    this.date_created = this.OpenAccessEnhancedStateManager.ReplacingNullableField<System.DateTime>(this, fieldNumber);
                    break;
                case 9:
                    this.date_modified = this.OpenAccessEnhancedStateManager.ReplacingNullableField<System.DateTime>(this, fieldNumber);
                    break;
                case 10:
                    this.deviation = this.OpenAccessEnhancedStateManager.ReplacingNullableField<decimal>(this, fieldNumber);
                    break;
                case 11:
                    this.dimension_type = this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
                    break;
                case 12:
                    // Key slot: the value goes straight into id, bypassing
                    // OpenAccessEnhancedSetid.
                    this.id = this.OpenAccessEnhancedStateManager.ReplacingField<long>(this, fieldNumber);
                    break;
                case 13:
                    this.measured_feature_dimensions = ((IList<MEASURED_FEATURE_DIMENSIONS>)(this.OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber)));
                    break;
                case 14:
                    this.measured_parts = ((MEASURED_PARTS)(this.OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber)));
                    break;
                case 15:
                    this.measured_parts_id = this.OpenAccessEnhancedStateManager.ReplacingField<long>(this, fieldNumber);
                    break;
                case 16:
                    this.measured_profile_points = ((IList<MEASURED_PROFILE_POINTS>)(this.OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber)));
                    break;
                case 17:
                    this.measured_value = this.OpenAccessEnhancedStateManager.ReplacingNullableField<decimal>(this, fieldNumber);
                    break;
                case 18:
                    this.modified_by = this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
                    break;
                case 19:
                    this.name = this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
                    break;
                case 20:
                    this.status = this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
                    break;
                case 21:
                    this.theoretical_dimensions_id = this.OpenAccessEnhancedStateManager.ReplacingNullableField<long>(this, fieldNumber);
                    break;
                case 22:
                    this.transformations = ((IList<TRANSFORMATIONS>)(this.OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber)));
                    break;
                default:
                    // Numbers such as 23 or -1 land here. The message text is fixed and does not
                    // include the number that was passed.
                    throw new System.MemberAccessException("Internal error: struct slot access (replaceField_invalidSlotNumber, slot=-1)");
            }
        }

        /// <summary>
        /// Reverse of OpenAccessEnhancedReplaceField: each slot's raw field is handed to the state
        /// manager through the matching Provided call. Loaded state and flags are not checked, so
        /// an unloaded slot hands over whatever the field holds. The slot numbering must match the
        /// replace switch exactly.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedProvideField(int fieldNumber) {

            switch ((fieldNumber - MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount))
		{
            case 0:
                this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, this.alignments);
                break;
            case 1:
                this.OpenAccessEnhancedStateManager.ProvidedNullableField(this, fieldNumber, this.alignments_id);
                break;
            case 2:
                this.OpenAccessEnhancedStateManager.ProvidedField(this, fieldNumber, this.change_set_id);
                break;
            case 3:
                this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, this.characteristics);
                break;
            case 4:
                this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, this.comments);
                break;
            case 5:
                this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this.created_by);
                break;
            case 6:
                this.OpenAccessEnhancedStateManager.ProvidedField(this, fieldNumber, this.critical);
                break;
            case 7:
                this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, this.data_shifts);
                break;
            case 8:
                this.OpenAccessEnhancedStateManager.ProvidedNullableField(this, fieldNumber, this.date_created);
                break;
            case 9:
                this.OpenAccessEnhancedStateManager.ProvidedNullableField(this, fieldNumber, this.date_modified);
                break;
            case 10:
                this.OpenAccessEnhancedStateManager.ProvidedNullableField(this, fieldNumber, this.deviation);
                break;
            case 11:
                this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this.dimension_type);
                break;
            case 12:
                this.OpenAccessEnhancedStateManager.ProvidedField(this, fieldNumber, this.id);
                break;
            case 13:
                this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, this.measured_feature_dimensions);
                break;
            case 14:
                this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, this.measured_parts);
                break;
            case 15:
                this.OpenAccessEnhancedStateManager.ProvidedField(this, fieldNumber, this.measured_parts_id);
                break;
            case 16:
                this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, this.measured_profile_points);
                break;
            case 17:
                this.OpenAccessEnhancedStateManager.ProvidedNullableField(this, fieldNumber, this.measured_value);
                break;
            case 18:
                this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this.modified_by);
                break;
            case 19:
                this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this.name);
                break;
            case 20:
                this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this.status);
                break;
            case 21:
                this.OpenAccessEnhancedStateManager.ProvidedNullableField(this, fieldNumber, this.theoretical_dimensions_id);
                break;
            case 22:
                this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, this.transformations);
                break;
            default:
                // Reached for any number outside 0 to 22, as in the replace switch.
                throw new System.MemberAccessException("Internal error: struct slot access (provideField_invalidSlotNumber, slot=-1)");
            }
    }
    
    
        /// <summary>
        /// Lets an attached state manager act on this instance through PreSerialize; a detached
        /// instance returns without doing anything.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedPreSerialize() {
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return;
            }
            this.OpenAccessEnhancedStateManager.PreSerialize(this);
        }

        /// <summary>
        /// Must run after a state manager is attached, since with none it returns without touching
        /// the flags. The value it fetches decides which path every value accessor takes.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceFlags() {
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return;
            }
            this.OpenAccessEnhancedFlags = this.OpenAccessEnhancedStateManager.ReplacingFlags(this);
        }

        /// <summary>
        /// Applies OpenAccessEnhancedReplaceField to each number in array order. An empty array
        /// does nothing, and a null array throws NullReferenceException. An invalid number stops
        /// the loop with the earlier slots already replaced.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceFields(int[] fieldNumbers) {
            for (int i = 0; (i < fieldNumbers.Length); i = (i + 1)) {
                this.OpenAccessEnhancedReplaceField(fieldNumbers[i]);
            }
        }

        /// <summary>
        /// Applies OpenAccessEnhancedProvideField to each number in order, with the same behaviour
        /// on empty, null or invalid input as OpenAccessEnhancedReplaceFields.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedProvideFields(int[] fieldNumbers) {
            for (int i = 0; (i < fieldNumbers.Length); i = (i + 1)) {
                this.OpenAccessEnhancedProvideField(fieldNumbers[i]);
            }
        }

        /// <summary>
        /// Factory handed to the registry in the static constructor, so the runtime can create
        /// blank instances through a delegate.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private static Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedCreateInstance() {
            return new MEASURED_DIMENSIONS();
        }

        /// <summary>
        /// Runs once, before the type is first used. It builds one registry entry per slot, in slot
        /// order, by looking up each private field by its exact name with NonPublic, Instance and
        /// DeclaredOnly binding. Renaming a field without changing its string makes GetField return
        /// null for that entry. The type is then registered with LongIdentity, no base type and the
        /// CreateInstance delegate.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        static MEASURED_DIMENSIONS() {
            // Must equal the registry array length and the 23 used by
            // OpenAccessEnhancedGetManagedFieldCount.
            MEASURED_DIMENSIONS.OpenAccessEnhancedSlotCount = 23;
            System.Reflection.FieldInfo fieldInfo;
            Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo[] fields = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo[23];
            fieldInfo = typeof(MEASURED_DIMENSIONS).GetField("alignments",
                (System.Reflection.BindingFlags.NonPublic | (System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly)));
            // Reference and collection entries pass false for all three flags. Value entries such
            // as the next one pass true only for the second flag, and only the key entry at index
            // 12 passes true for the first. The string is the member name in upper case.
            fields[0] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(fieldInfo, false, false, false,
                "ALIGNMENTS");
			
            fieldInfo = typeof(MEASURED_DIMENSIONS).GetField("alignments_id",
                (System.Reflection.BindingFlags.NonPublic | (System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly)));
            fields[1] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(fieldInfo, false, true, false,
                "ALIGNMENTS_ID");
			
            fieldInfo = typeof(MEASURED_DIMENSIONS).GetField("change_set_id",
                (System.Reflection.BindingFlags.NonPublic | (System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly)));
            fields[2] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(fieldInfo, false, true, false,
                "CHANGE_SET_ID");
			
            fieldInfo = typeof(MEASURED_DIMENSIONS).GetField("characteristics",
                (System.Reflection.BindingFlags.NonPublic | (System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly)));
            fields[3] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(fieldInfo, false, false, false,
                "CHARACTERISTICS");
			
            fieldInfo = typeof(MEASURED_DIMENSIONS).GetField("comments",
                (System.Reflection.BindingFlags.NonPublic | (System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly)));
            fields[4] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(fieldInfo, false, false, false,
                "COMMENTS");
			
            fieldInfo = typeof(MEASURED_DIMENSIONS).GetField("created_by",
                (System.Reflection.BindingFlags.NonPublic | (System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly)));
            fields[5] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(fieldInfo, false, true, false,
                "CREATED_BY");
			
            fieldInfo = typeof(MEASURED_DIMENSIONS).GetField("critical",
                (System.Reflection.BindingFlags.NonPublic | (System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly)));
            fields[6] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(fieldInfo, false, true, false,
                "CRITICAL");
			
            fieldInfo = typeof(MEASURED_DIMENSIONS).GetField("data_shifts",
                (System.Reflection.BindingFlags.NonPublic | (System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly)));
            fields[7] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(fieldInfo, false, false, false,
                "DATA_SHIFTS");
			
            fieldInfo = typeof(MEASURED_DIMENSIONS).GetField("date_created",
                (System.Reflection.BindingFlags.NonPublic | (System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly)));
            fields[8] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(fieldInfo, false, true, false,
                "DATE_CREATED");
			
            fieldInfo = typeof(MEASURED_DIMENSIONS).GetField("date_modified",
                (System.Reflection.BindingFlags.NonPublic | (System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly)));
            fields[9] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(fieldInfo, false, true, false,
                "DATE_MODIFIED");
			
            fieldInfo = typeof(MEASURED_DIMENSIONS).GetField("deviation",
                (System.Reflection.BindingFlags.NonPublic | (System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly)));
            fields[10] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(fieldInfo, false, true, false,
                "DEVIATION");
			
            fieldInfo = typeof(MEASURED_DIMENSIONS).GetField("dimension_type",
                (System.Reflection.BindingFlags.NonPublic | (System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly)));
            fields[11] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(fieldInfo, false, true, false,
                "DIMENSION_TYPE");
			
            fieldInfo = typeof(MEASURED_DIMENSIONS).GetField("id",
                (System.Reflection.BindingFlags.NonPublic | (System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly)));
            // The only entry with the first flag set, matching id as the field copied to and from
            // the LongIdentity.
            fields[12] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(fieldInfo, true, false, false,
                "ID");
			
            fieldInfo = typeof(MEASURED_DIMENSIONS).GetField("measured_feature_dimensions",
                (System.Reflection.BindingFlags.NonPublic | (System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly)));
            fields[13] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(fieldInfo, false, false, false,
                "MEASURED_FEATURE_DIMENSIONS");
			
            fieldInfo = typeof(MEASURED_DIMENSIONS).GetField("measured_parts",
                (System.Reflection.BindingFlags.NonPublic | (System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly)));
            fields[14] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(fieldInfo, false, false, false,
                "MEASURED_PARTS");
			
            fieldInfo = typeof(MEASURED_DIMENSIONS).GetField("measured_parts_id",
                (System.Reflection.BindingFlags.NonPublic | (System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly)));
            fields[15] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(fieldInfo, false, true, false,
                "MEASURED_PARTS_ID");
			
            fieldInfo = typeof(MEASURED_DIMENSIONS).GetField("measured_profile_points",
                (System.Reflection.BindingFlags.NonPublic | (System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly)));
            fields[16] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(fieldInfo, false, false, false,
                "MEASURED_PROFILE_POINTS");
			
            fieldInfo = typeof(MEASURED_DIMENSIONS).GetField("measured_value",
                (System.Reflection.BindingFlags.NonPublic | (System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly)));
            fields[17] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(fieldInfo, false, true, false,
                "MEASURED_VALUE");
			
            fieldInfo = typeof(MEASURED_DIMENSIONS).GetField("modified_by",
                (System.Reflection.BindingFlags.NonPublic | (System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly)));
            fields[18] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(fieldInfo, false, true, false,
                "MODIFIED_BY");
			
            fieldInfo = typeof(MEASURED_DIMENSIONS).GetField("name",
                (System.Reflection.BindingFlags.NonPublic | (System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly)));
            fields[19] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(fieldInfo, false, true, false,
                "NAME");
			
            fieldInfo = typeof(MEASURED_DIMENSIONS).GetField("status",
                (System.Reflection.BindingFlags.NonPublic | (System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly)));
            fields[20] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(fieldInfo, false, true, false,
                "STATUS");
			
            fieldInfo = typeof(MEASURED_DIMENSIONS).GetField("theoretical_dimensions_id",
                (System.Reflection.BindingFlags.NonPublic | (System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly)));
            fields[21] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(fieldInfo, false, true, false,
                "THEORETICAL_DIMENSIONS_ID");
			
            fieldInfo = typeof(MEASURED_DIMENSIONS).GetField("transformations",
                (System.Reflection.BindingFlags.NonPublic | (System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly)));
            fields[22] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(fieldInfo, false, false, false,
                "TRANSFORMATIONS");
			
            // No base type is registered, which is consistent with an inherited field count of 0.
            System.Type baseType = null;
            // The identity type is a single long key, the same LongIdentity that the key-copy and
            // object-id methods below build and cast.
            System.Type identityType = typeof(Telerik.OpenAccess.RT.OID.LongIdentity);
            Telerik.OpenAccess.RT.PersistentClassesRegistry.RegisterType(typeof(MEASURED_DIMENSIONS), identityType, fields, baseType,
                new Telerik.OpenAccess.RT.PersistentClassesRegistry.CreateInstance(MEASURED_DIMENSIONS.OpenAccessEnhancedCreateInstance));
        }

        /// <summary>
        /// Returns 23 + 0 = 23, the number of slots handled by both switches.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static int OpenAccessEnhancedGetManagedFieldCount() {
            return (23 + MEASURED_DIMENSIONS.OpenAccessEnhancedInheritedFieldCount);
        }

        /// <summary>
        /// Throws MemberAccessException on every call. The key moves out of this class only through
        /// OpenAccessEnhancedNewObjectIdInstance.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedCopyKeyFieldsToObjectId(Telerik.OpenAccess.IObjectId id) {
            throw new System.MemberAccessException("Called CopyKeyFieldsToOjectId with Single Field Id.");
        }

        /// <summary>
        /// Casts the id to LongIdentity, so any other identity type throws InvalidCastException,
        /// and a null id throws NullReferenceException at getKey. The key goes straight into the
        /// field, bypassing OpenAccessEnhancedSetid.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedCopyKeyFieldsFromObjectId(Telerik.OpenAccess.IObjectId id) {
            Telerik.OpenAccess.RT.OID.LongIdentity typedId = ((Telerik.OpenAccess.RT.OID.LongIdentity)(id));
            this.id = typedId.getKey();
        }

        /// <summary>
        /// Builds an identity from the current id field. On an unsaved instance made with new, that
        /// key is 0.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual Telerik.OpenAccess.IObjectId OpenAccessEnhancedNewObjectIdInstance() {
            return new Telerik.OpenAccess.RT.OID.LongIdentity(typeof(MEASURED_DIMENSIONS), this.id);
        }

        /// <summary>
        /// Leaves parsing of the string to LongIdentity; no checking is done here.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual Telerik.OpenAccess.IObjectId OpenAccessEnhancedNewObjectIdInstance(string idString) {
            return new Telerik.OpenAccess.RT.OID.LongIdentity(typeof(MEASURED_DIMENSIONS), idString);
        }

        /// <summary>
        /// Creates a fresh instance and leaves this one untouched. The order matters: the state
        /// manager is attached first, so that OpenAccessEnhancedReplaceFlags has a manager to read
        /// flags from. The key is copied last, directly into id, so no SetField call is made for
        /// it.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedNewInstance(Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager, Telerik.OpenAccess.IObjectId id) {
            MEASURED_DIMENSIONS instance;
            instance = new MEASURED_DIMENSIONS();
            instance.OpenAccessEnhancedReplaceStateManager(stateManager);
            instance.OpenAccessEnhancedReplaceFlags();
            instance.OpenAccessEnhancedCopyKeyFieldsFromObjectId(id);
            return instance;
        }

        /// <summary>
        /// Same as the overload above but without a key, so the new instance's id stays 0 until it
        /// is replaced or set.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedNewInstance(Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager) {
            MEASURED_DIMENSIONS instance;
            instance = new MEASURED_DIMENSIONS();
            instance.OpenAccessEnhancedReplaceStateManager(stateManager);
            instance.OpenAccessEnhancedReplaceFlags();
            return instance;
        }
    }
}
