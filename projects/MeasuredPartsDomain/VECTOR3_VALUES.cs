/*
 * Holds one persistent record made of a key, three decimal vector components (I, J, K), audit
 * stamps and a list of CHARACTERISTICS, mapped through Telerik OpenAccess. Each public property
 * forwards to a static get/set pair. That pair either touches the private field directly or, when
 * a StateManager is attached and the flags allow, lets the manager load the value on read and
 * record the change on write. Fields are addressed by slot numbers 0 to 8 that follow the
 * alphabetical order of the field names, and those numbers must agree across the accessor indexes,
 * the ReplaceField/ProvideField switches and the registry array built in the static constructor.
 * The NewInstance methods attach a manager, then load its flags, then copy the key, in that order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using Telerik.OpenAccess.SPI;
using Telerik.OpenAccess.SPI.dataobjects;
namespace MeasuredPartsDomain
    
{
     /// <summary>
     /// Only members marked DataMember (ID, I, J, K) take part in data-contract serialization, so
     /// the audit properties and CHARACTERISTICS are dropped from such copies; the contract name is
     /// the singular VECTOR3_VALUE.
     /// </summary>
     [DataContract(Name = "VECTOR3_VALUE")]
    public class VECTOR3_VALUES : Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable
    {
        /// <summary>
        /// Key field in slot 5; its getter reads it directly with no state-manager check.
        /// </summary>
        long id;
        /// <summary>
        /// Vector components i, j and k occupy slots 4, 6 and 7; as decimals they hold base-ten
        /// values exactly.
        /// </summary>
        decimal i;
        decimal j;
        decimal k;
        /// <summary>
        /// The audit fields sit in slots 2 (date_created), 1 (created_by), 3 (date_modified) and 8
        /// (modified_by): slot numbers follow alphabetical field-name order, not declaration order.
        /// </summary>
        System.Nullable<System.DateTime> date_created;
        string created_by;
        System.Nullable<System.DateTime> date_modified;
        string modified_by; 
        
        /// <summary>
        /// Slot 0, the only collection field; unlike the scalar fields, its accessors consult the
        /// state manager without first testing the flags.
        /// </summary>
        IList<CHARACTERISTICS> characteristics;

        /// <summary>
        /// Reads of ID never reach the state manager, so the value is whatever was last set, copied
        /// in from an object id, or pushed in through ReplaceField.
        /// </summary>
        [DataMember]
        public virtual long ID
        {
            get {
                return OpenAccessEnhancedGetid(this);
            }
            set {
                OpenAccessEnhancedSetid(this, value);
            }
        }
        /// <summary>
        /// Reads may be satisfied lazily by the state manager; writes on a managed object are
        /// handed to the manager rather than stored here directly.
        /// </summary>
        [DataMember]
        public virtual decimal I
        {
            get {
                return OpenAccessEnhancedGeti(this);
            }
            set {
                OpenAccessEnhancedSeti(this, value);
            }
        }
        [DataMember]
        public virtual decimal J
        {
            get {
                return OpenAccessEnhancedGetj(this);
            }
            set {
                OpenAccessEnhancedSetj(this, value);
            }
        }
        [DataMember]
        public virtual decimal K
        {
            get {
                return OpenAccessEnhancedGetk(this);
            }
            set {
                OpenAccessEnhancedSetk(this, value);
            }
        }
    
        /// <summary>
        /// Not a DataMember, so it is absent from data-contract copies even though it is persisted
        /// through the state manager like the other fields.
        /// </summary>
        public virtual System.Nullable<System.DateTime> DATE_CREATED
        {
            get {
                return OpenAccessEnhancedGetdate_created(this);
            }
            set {
                OpenAccessEnhancedSetdate_created(this, value);
            }
        }
    
        public virtual string CREATED_BY
        {
            get {
                return OpenAccessEnhancedGetcreated_by(this);
            }
            set {
                OpenAccessEnhancedSetcreated_by(this, value);
            }
        }
    
        public virtual System.Nullable<System.DateTime> DATE_MODIFIED
        {
            get {
                return OpenAccessEnhancedGetdate_modified(this);
            }
            set {
                OpenAccessEnhancedSetdate_modified(this, value);
            }
        }
    
        public virtual string MODIFIED_BY
        {
            get {
                return OpenAccessEnhancedGetmodified_by(this);
            }
            set {
                OpenAccessEnhancedSetmodified_by(this, value);
            }
        }
    
        /// <summary>
        /// Reads may return a list supplied by the state manager when slot 0 is not yet loaded.
        /// </summary>
        public virtual IList<CHARACTERISTICS> CHARACTERISTICS
        {
            get {
                return OpenAccessEnhancedGetcharacteristics(this);
            }
            set {
                // ToList copies the incoming sequence into a new List, so later edits to the
                // caller's list are not seen through this entity; a null value is passed through
                // unchanged instead of becoming an empty list.
                OpenAccessEnhancedSetcharacteristics(this, value == null ? value : value.ToList<CHARACTERISTICS>());
            }
        }
    
        /// <summary>
        /// Getter for slot 0: with no manager it returns the field as is; with one, an unloaded
        /// slot is answered by the manager, which is handed the current field value alongside the
        /// index.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static System.Collections.Generic.IList<CHARACTERISTICS> OpenAccessEnhancedGetcharacteristics(VECTOR3_VALUES owner)
        {
            Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
            if (sm != null) {
                // The inherited count is not assigned in this class, so it keeps its default 0 and
                // the index here is 0 + 0 = 0.
                int index = 0 + OpenAccessEnhancedInheritedFieldCount;
                if (!sm.IsLoaded(owner, index)) {
                    return ((global::System.Collections.Generic.IList<CHARACTERISTICS>)(sm.GetObjectField(owner, index, owner.characteristics)));
                }
            }
            // Reached when the object is unmanaged or the slot is already loaded.
            return ((global::System.Collections.Generic.IList<CHARACTERISTICS>)(owner.characteristics));
        }
        
        /// <summary>
        /// With a manager attached, the old and new lists both go to the manager and this method
        /// does not assign the field itself on that path; only an unmanaged object gets a direct
        /// assignment.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetcharacteristics(VECTOR3_VALUES owner, System.Collections.Generic.IList<CHARACTERISTICS> value)
        {
            Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
            if (sm != null) {
                sm.SetObjectField(owner, 0 + OpenAccessEnhancedInheritedFieldCount, owner.characteristics, value);
            }
            else {
                owner.characteristics = ((global::System.Collections.Generic.IList<CHARACTERISTICS>)(value));
            }
        }
    
        
        /// <summary>
        /// Scalar getter pattern shared by every field but id: the manager is asked only when the
        /// flags are positive, a manager is attached and the slot is not loaded; failing any of
        /// these, the raw field is returned. Example: with flags 0, created_by is read directly
        /// even if a manager is present.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static string OpenAccessEnhancedGetcreated_by(VECTOR3_VALUES owner)
        {
            // The getter tests flags > 0 while the setter tests flags != 0, so a negative flag
            // value reads the field directly yet still routes writes through the manager.
            if (owner.OpenAccessEnhancedFlags > 0) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if (sm != null) {
                    int index = 1 + OpenAccessEnhancedInheritedFieldCount;
                    if (!sm.IsLoaded(owner, index)) {
                        return ((string)(sm.GetStringField(owner, index, owner.created_by)));
                    }
                }
            }
            return ((string)(owner.created_by));
        }
        
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetcreated_by(VECTOR3_VALUES owner, string value)
        {
            // Scalar setter pattern: both else branches assign the field directly, so zero flags
            // and a missing manager lead to the same plain write; only non-zero flags plus a
            // manager hand the old and new values to the manager for slot 1.
            if (owner.OpenAccessEnhancedFlags != 0) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if (sm != null) {
                    sm.SetStringField(owner, 1 + OpenAccessEnhancedInheritedFieldCount, owner.created_by, value);
                }
                else {
                    owner.created_by = ((string)(value));
                }
            }
            else {
                owner.created_by = ((string)(value));
            }
        }
    
        
        /// <summary>
        /// Same gated lazy read as the string getter, using the manager's nullable overload to
        /// match the Nullable&lt;DateTime&gt; field of slot 2.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static System.Nullable<System.DateTime> OpenAccessEnhancedGetdate_created(VECTOR3_VALUES owner)
        {
            if (owner.OpenAccessEnhancedFlags > 0) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if (sm != null) {
                    int index = 2 + OpenAccessEnhancedInheritedFieldCount;
                    if (!sm.IsLoaded(owner, index)) {
                        return ((global::System.Nullable<global::System.DateTime>)(sm.GetNullableField<global::System.DateTime>(owner, index, owner.date_created)));
                    }
                }
            }
            return ((global::System.Nullable<global::System.DateTime>)(owner.date_created));
        }
        
        /// <summary>
        /// Writes slot 2 through the manager's nullable overload when managed, otherwise straight
        /// into the field.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetdate_created(VECTOR3_VALUES owner, System.Nullable<System.DateTime> value)
        {
            if (owner.OpenAccessEnhancedFlags != 0) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if (sm != null) {
                    sm.SetNullableField<global::System.DateTime>(owner, 2 + OpenAccessEnhancedInheritedFieldCount, owner.date_created, value);
                }
                else {
                    owner.date_created = ((global::System.Nullable<global::System.DateTime>)(value));
                }
            }
            else {
                owner.date_created = ((global::System.Nullable<global::System.DateTime>)(value));
            }
        }
    
        
        /// <summary>
        /// Mirrors the date_created getter, addressing slot 3.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static System.Nullable<System.DateTime> OpenAccessEnhancedGetdate_modified(VECTOR3_VALUES owner)
        {
            if (owner.OpenAccessEnhancedFlags > 0) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if (sm != null) {
                    int index = 3 + OpenAccessEnhancedInheritedFieldCount;
                    if (!sm.IsLoaded(owner, index)) {
                        return ((global::System.Nullable<global::System.DateTime>)(sm.GetNullableField<global::System.DateTime>(owner, index, owner.date_modified)));
                    }
                }
            }
            return ((global::System.Nullable<global::System.DateTime>)(owner.date_modified));
        }
        
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetdate_modified(VECTOR3_VALUES owner, System.Nullable<System.DateTime> value)
        {
            if (owner.OpenAccessEnhancedFlags != 0) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if (sm != null) {
                    sm.SetNullableField<global::System.DateTime>(owner, 3 + OpenAccessEnhancedInheritedFieldCount, owner.date_modified, value);
                }
                else {
                    owner.date_modified = ((global::System.Nullable<global::System.DateTime>)(value));
                }
            }
            else {
                owner.date_modified = ((global::System.Nullable<global::System.DateTime>)(value));
            }
        }
    
        
        /// <summary>
        /// Decimal read for slot 4 through the generic GetField&lt;decimal&gt; when the gates pass.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static decimal OpenAccessEnhancedGeti(VECTOR3_VALUES owner)
        {
            if (owner.OpenAccessEnhancedFlags > 0) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if (sm != null) {
                    int index = 4 + OpenAccessEnhancedInheritedFieldCount;
                    if (!sm.IsLoaded(owner, index)) {
                        return ((decimal)(sm.GetField<decimal>(owner, index, owner.i)));
                    }
                }
            }
            return ((decimal)(owner.i));
        }
        
        /// <summary>
        /// Decimal write for slot 4; the manager receives the previous component value together
        /// with the new one.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSeti(VECTOR3_VALUES owner, decimal value)
        {
            if (owner.OpenAccessEnhancedFlags != 0) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if (sm != null) {
                    sm.SetField<decimal>(owner, 4 + OpenAccessEnhancedInheritedFieldCount, owner.i, value);
                }
                else {
                    owner.i = ((decimal)(value));
                }
            }
            else {
                owner.i = ((decimal)(value));
            }
        }
    
        
        /// <summary>
        /// The key is never loaded lazily: this getter skips the flags, the manager and the loaded
        /// check alike.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static long OpenAccessEnhancedGetid(VECTOR3_VALUES owner)
        {
            return owner.id;
        }
        
        /// <summary>
        /// Unlike the other setters, this one skips the flags test, so on any object with a manager
        /// attached a key change goes to the manager (slot 5) regardless of flag value.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetid(VECTOR3_VALUES owner, long value)
        {
            Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
            if (sm != null) {
                sm.SetField<long>(owner, 5 + OpenAccessEnhancedInheritedFieldCount, owner.id, value);
            }
            else {
                owner.id = ((long)(value));
            }
        }
    
        
        /// <summary>
        /// Same gated lazy read as I, for slot 6.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static decimal OpenAccessEnhancedGetj(VECTOR3_VALUES owner)
        {
            if (owner.OpenAccessEnhancedFlags > 0) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if (sm != null) {
                    int index = 6 + OpenAccessEnhancedInheritedFieldCount;
                    if (!sm.IsLoaded(owner, index)) {
                        return ((decimal)(sm.GetField<decimal>(owner, index, owner.j)));
                    }
                }
            }
            return ((decimal)(owner.j));
        }
        
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetj(VECTOR3_VALUES owner, decimal value)
        {
            if (owner.OpenAccessEnhancedFlags != 0) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if (sm != null) {
                    sm.SetField<decimal>(owner, 6 + OpenAccessEnhancedInheritedFieldCount, owner.j, value);
                }
                else {
                    owner.j = ((decimal)(value));
                }
            }
            else {
                owner.j = ((decimal)(value));
            }
        }
    
        
        /// <summary>
        /// Same gated lazy read as I, for slot 7.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static decimal OpenAccessEnhancedGetk(VECTOR3_VALUES owner)
        {
            if (owner.OpenAccessEnhancedFlags > 0) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if (sm != null) {
                    int index = 7 + OpenAccessEnhancedInheritedFieldCount;
                    if (!sm.IsLoaded(owner, index)) {
                        return ((decimal)(sm.GetField<decimal>(owner, index, owner.k)));
                    }
                }
            }
            return ((decimal)(owner.k));
        }
        
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetk(VECTOR3_VALUES owner, decimal value)
        {
            if (owner.OpenAccessEnhancedFlags != 0) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if (sm != null) {
                    sm.SetField<decimal>(owner, 7 + OpenAccessEnhancedInheritedFieldCount, owner.k, value);
                }
                else {
                    owner.k = ((decimal)(value));
                }
            }
            else {
                owner.k = ((decimal)(value));
            }
        }
    
        
        /// <summary>
        /// Slot 8 is the highest slot, equal to GetManagedFieldCount() minus one.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static string OpenAccessEnhancedGetmodified_by(VECTOR3_VALUES owner)
        {
            if (owner.OpenAccessEnhancedFlags > 0) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if (sm != null) {
                    int index = 8 + OpenAccessEnhancedInheritedFieldCount;
                    if (!sm.IsLoaded(owner, index)) {
                        return ((string)(sm.GetStringField(owner, index, owner.modified_by)));
                    }
                }
            }
            return ((string)(owner.modified_by));
        }
        
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetmodified_by(VECTOR3_VALUES owner, string value)
        {
            if (owner.OpenAccessEnhancedFlags != 0) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if (sm != null) {
                    sm.SetStringField(owner, 8 + OpenAccessEnhancedInheritedFieldCount, owner.modified_by, value);
                }
                else {
                    owner.modified_by = ((string)(value));
                }
            }
            else {
                owner.modified_by = ((string)(value));
            }
        }

        
        /// <summary>
        /// Offset added to every local slot number; not assigned in this class, so it stays 0 and
        /// local slots 0-8 are also the absolute field numbers the manager uses.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private static readonly int OpenAccessEnhancedInheritedFieldCount;

        /// <summary>
        /// The attached manager is excluded from runtime serialization, so a serialized copy comes
        /// back unmanaged and every accessor then takes the direct-field path.
        /// </summary>
        [NonSerialized]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected StateManager OpenAccessEnhancedStateManager;

        /// <summary>
        /// Read by the scalar getters (&gt; 0) and setters (!= 0); assigned only by
        /// OpenAccessEnhancedReplaceFlags, so a freshly constructed object has 0 and works on plain
        /// fields.
        /// </summary>
        [NonSerialized]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected short OpenAccessEnhancedFlags;

        /// <summary>
        /// When a manager is already attached, the current one returns what to keep and that result
        /// is stored, which need not be the argument; otherwise the argument is stored as given.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceStateManager(StateManager stateManager)
        {
            if (OpenAccessEnhancedStateManager != null)
                OpenAccessEnhancedStateManager = OpenAccessEnhancedStateManager.ReplacingStateManager(this, stateManager);
            else
                OpenAccessEnhancedStateManager = stateManager;
        }

        /// <summary>
        /// The manager pushes a value into one field: subtracting the inherited offset picks the
        /// slot, and assigning the raw field bypasses the property setters, so nothing is reported
        /// back to the manager. Example: fieldNumber 5 replaces id via ReplacingField&lt;long&gt;.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceField(int fieldNumber)
        {
            switch (fieldNumber - OpenAccessEnhancedInheritedFieldCount)
            {
                case 0: this.characteristics = (global::System.Collections.Generic.IList<CHARACTERISTICS>)OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber); break;
                case 1: created_by = (System.String)this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber); break;
                case 2: date_created = (System.Nullable<System.DateTime>)this.OpenAccessEnhancedStateManager.ReplacingNullableField<global::System.DateTime>(this, fieldNumber); break;
                case 3: date_modified = (System.Nullable<System.DateTime>)this.OpenAccessEnhancedStateManager.ReplacingNullableField<global::System.DateTime>(this, fieldNumber); break;
                case 4: i = (System.Decimal)this.OpenAccessEnhancedStateManager.ReplacingField<decimal>(this, fieldNumber); break;
                case 5: id = (System.Int64)this.OpenAccessEnhancedStateManager.ReplacingField<long>(this, fieldNumber); break;
                case 6: j = (System.Decimal)this.OpenAccessEnhancedStateManager.ReplacingField<decimal>(this, fieldNumber); break;
                case 7: k = (System.Decimal)this.OpenAccessEnhancedStateManager.ReplacingField<decimal>(this, fieldNumber); break;
                case 8: modified_by = (System.String)this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber); break;
                // Any slot outside 0-8, for example fieldNumber 9 or -1, throws
                // MemberAccessException with this fixed message.
                default: throw new MemberAccessException("Internal error: struct slot access (replaceField_invalidSlotNumber, slot=-1)");
            }
        }

        /// <summary>
        /// Reverse of ReplaceField: hands the current raw value of one slot to the manager. The
        /// case numbers must stay aligned with ReplaceField and the registry array.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedProvideField(int fieldNumber)
        {
            switch (fieldNumber - OpenAccessEnhancedInheritedFieldCount)
            {
                case 0: this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, this.characteristics); break;
                case 1: this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this.created_by); break;
                case 2: this.OpenAccessEnhancedStateManager.ProvidedNullableField<global::System.DateTime>(this, fieldNumber, this.date_created); break;
                case 3: this.OpenAccessEnhancedStateManager.ProvidedNullableField<global::System.DateTime>(this, fieldNumber, this.date_modified); break;
                case 4: this.OpenAccessEnhancedStateManager.ProvidedField<decimal>(this, fieldNumber, this.i); break;
                case 5: this.OpenAccessEnhancedStateManager.ProvidedField<long>(this, fieldNumber, this.id); break;
                case 6: this.OpenAccessEnhancedStateManager.ProvidedField<decimal>(this, fieldNumber, this.j); break;
                case 7: this.OpenAccessEnhancedStateManager.ProvidedField<decimal>(this, fieldNumber, this.k); break;
                case 8: this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this.modified_by); break;
                default: throw new System.MemberAccessException("Internal error: struct slot access (provideField_invalidSlotNumber, slot=-1)");
            }
        }

        /// <summary>
        /// Each state query here returns false without a manager, so an object built with new
        /// reports itself as not persistent; with a manager the answer is delegated.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsPersistent()
        {
            if (OpenAccessEnhancedStateManager == null)
                return false;
            else
                return OpenAccessEnhancedStateManager.IsPersistent(this);
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsTransactional()
        {
            if (OpenAccessEnhancedStateManager == null)
                return false;
            else
                return OpenAccessEnhancedStateManager.IsTransactional(this);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsNew()
        {
            if (OpenAccessEnhancedStateManager == null)
                return false;
            else
                return OpenAccessEnhancedStateManager.IsNew(this);
        }

        /// <summary>
        /// With no manager, false is returned for any field name, including names that do not
        /// exist.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsDirty(string fieldName)
        {
            if (OpenAccessEnhancedStateManager == null)
                return false;
            else
                return OpenAccessEnhancedStateManager.IsDirty(this, fieldName);
        }
                
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsDeleted()
        {
            if (OpenAccessEnhancedStateManager == null)
                return false;
            else
                return OpenAccessEnhancedStateManager.IsDeleted(this);
        }

        /// <summary>
        /// With a manager attached, marks the named field as changed even though no setter ran;
        /// without one it does nothing.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void OpenAccessEnhancedMakeDirty(string fieldName)
        {
            if (OpenAccessEnhancedStateManager == null)
                return;
            else
                OpenAccessEnhancedStateManager.MakeDirty(this, fieldName);
        }

        /// <summary>
        /// Returns null for an unmanaged object, as does OpenAccessEnhancedGetObjectId below.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IPersistenceManager OpenAccessEnhancedGetPersistenceManager()
        {
            if (OpenAccessEnhancedStateManager == null)
                return null;
            else
                return OpenAccessEnhancedStateManager.GetPersistenceManager(this);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public Telerik.OpenAccess.IObjectId OpenAccessEnhancedGetObjectId()
        {
            if (OpenAccessEnhancedStateManager == null)
                return null;
            else
                return OpenAccessEnhancedStateManager.GetObjectId(this);
        }

        /// <summary>
        /// Delegated to the manager before serialization; a no-op when unmanaged.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedPreSerialize()
        {
            if (OpenAccessEnhancedStateManager == null)
                return;
            OpenAccessEnhancedStateManager.PreSerialize(this);
        }

        /// <summary>
        /// Copies the manager's flag value into the field that the accessors test; without a
        /// manager the flags keep their current value (0 for a new object).
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceFlags()
        {

            if (OpenAccessEnhancedStateManager == null)
                return;

            OpenAccessEnhancedFlags = OpenAccessEnhancedStateManager.ReplacingFlags(this);
        }

        /// <summary>
        /// Applies ReplaceField to each number in array order; an empty array does nothing, a null
        /// array throws NullReferenceException, and an invalid number throws midway, leaving the
        /// earlier slots already replaced.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceFields(int[] fieldNumbers)
        {
            for (int i = 0; i < fieldNumbers.Length; i++)
                OpenAccessEnhancedReplaceField(fieldNumbers[i]);
        }

        /// <summary>
        /// Same loop for ProvideField, with the same empty, null and invalid-number behaviour.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedProvideFields(int[] fieldNumbers)
        {
            for (int i = 0; i < fieldNumbers.Length; i++)
                OpenAccessEnhancedProvideField(fieldNumbers[i]);
        }

        /// <summary>
        /// Factory passed to the registry as a CreateInstance delegate; it yields an unmanaged
        /// instance with zero flags.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private static PersistenceCapable OpenAccessEnhancedCreateInstance()
        {
            return new VECTOR3_VALUES();
        }
        
        /// <summary>
        /// Set to 9 in the static constructor, matching the nine registry entries and the nine
        /// switch cases.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private static readonly int OpenAccessEnhancedSlotCount;

        /// <summary>
        /// Runs once before the type is first used and registers the field layout, key type and
        /// factory with the OpenAccess registry.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        static VECTOR3_VALUES()
        {
            OpenAccessEnhancedSlotCount = 9;

            // Array index equals slot number. Each entry looks up a private instance field by its
            // exact name, so renaming a field without changing its string makes GetField return
            // null; the last argument is the upper-case name that matches the public property.
            Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo[] fields = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo[9];
            fields[0] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(VECTOR3_VALUES).GetField("characteristics", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), false, false, false, "CHARACTERISTICS");
            fields[1] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(VECTOR3_VALUES).GetField("created_by", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), false, true, false, "CREATED_BY");
            fields[2] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(VECTOR3_VALUES).GetField("date_created", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), false, true, false, "DATE_CREATED");
            fields[3] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(VECTOR3_VALUES).GetField("date_modified", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), false, true, false, "DATE_MODIFIED");
            fields[4] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(VECTOR3_VALUES).GetField("i", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), false, true, false, "I");
            // The id entry is the only one whose first flag is true, and it is also the field that
            // the LongIdentity key is copied from and to.
            fields[5] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(VECTOR3_VALUES).GetField("id", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), true, false, false, "ID");
            fields[6] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(VECTOR3_VALUES).GetField("j", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), false, true, false, "J");
            fields[7] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(VECTOR3_VALUES).GetField("k", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), false, true, false, "K");
            fields[8] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(VECTOR3_VALUES).GetField("modified_by", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), false, true, false, "MODIFIED_BY");

            // LongIdentity matches the single long key; no queryable-fields enum type is supplied.
            Type keyType = typeof(Telerik.OpenAccess.RT.OID.LongIdentity);
            Type queryableFieldsenumType = null;
            // Registers the type, its key type, the slot-ordered field table and the factory
            // together.
            Telerik.OpenAccess.RT.PersistentClassesRegistry.RegisterType(typeof(VECTOR3_VALUES), keyType, fields, queryableFieldsenumType, new Telerik.OpenAccess.RT.PersistentClassesRegistry.CreateInstance(OpenAccessEnhancedCreateInstance));
        }

        /// <summary>
        /// Returns 9 + 0 = 9, the number of managed fields including inherited ones.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static int OpenAccessEnhancedGetManagedFieldCount()
        {
            return 9 + OpenAccessEnhancedInheritedFieldCount;
        }

        /// <summary>
        /// Throws unconditionally; the key moves only from an object id into the field, through
        /// OpenAccessEnhancedCopyKeyFieldsFromObjectId.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedCopyKeyFieldsToObjectId(Telerik.OpenAccess.IObjectId id)
        {
            throw new System.MemberAccessException("Called CopyKeyFieldsToOjectId with Single Field Id.");
        }

        /// <summary>
        /// Casting an id of any other IObjectId type throws InvalidCastException, and a null id
        /// throws NullReferenceException at getKey; the key is written to the raw field, bypassing
        /// the manager.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedCopyKeyFieldsFromObjectId(Telerik.OpenAccess.IObjectId id)
        {
            Telerik.OpenAccess.RT.OID.LongIdentity fieldHolder = (Telerik.OpenAccess.RT.OID.LongIdentity)id;
            this.id = fieldHolder.getKey();
        }

        /// <summary>
        /// Built from the current raw id, which is 0 on a new object until a key is set or copied
        /// in.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual Telerik.OpenAccess.IObjectId OpenAccessEnhancedNewObjectIdInstance()
        {
            return new Telerik.OpenAccess.RT.OID.LongIdentity(typeof(VECTOR3_VALUES), this.id);
        }

        /// <summary>
        /// The conversion of the string into a long key is left to the LongIdentity constructor.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual Telerik.OpenAccess.IObjectId OpenAccessEnhancedNewObjectIdInstance(string idString)
        {
            return new Telerik.OpenAccess.RT.OID.LongIdentity(typeof(VECTOR3_VALUES), idString);
        }

        /// <summary>
        /// Order matters: the manager must be attached first because ReplaceFlags returns early
        /// when none is present, which would leave the flags at 0; the key is copied last and
        /// written straight into the field.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual PersistenceCapable OpenAccessEnhancedNewInstance(StateManager stateManager, Telerik.OpenAccess.IObjectId id)
        {
            VECTOR3_VALUES result = new VECTOR3_VALUES();
            result.OpenAccessEnhancedReplaceStateManager(stateManager);
            result.OpenAccessEnhancedReplaceFlags();
            result.OpenAccessEnhancedCopyKeyFieldsFromObjectId(id);
            return result;
        }

        /// <summary>
        /// Same as the overload above but without a key, so id stays 0 until it is set.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual PersistenceCapable OpenAccessEnhancedNewInstance(StateManager stateManager)
        {
            VECTOR3_VALUES result = new VECTOR3_VALUES();
            result.OpenAccessEnhancedReplaceStateManager(stateManager);
            result.OpenAccessEnhancedReplaceFlags();
            return result;
        }
       
    }
}
