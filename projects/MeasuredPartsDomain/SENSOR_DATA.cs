/*
 * Persistent sensor-data entity holding a long key, a foreign-key value for a MEASURED_FEATURES
 * row, audit dates and users, a parent reference and two child collections, with all field access
 * routed through the OpenAccess state-manager contract. Public properties forward to static
 * get/set helpers. These helpers read or write the private field directly when no state manager is
 * attached, and otherwise ask the manager, by slot number, to load or record the value. The
 * manager in turn calls OpenAccessEnhancedReplaceField and OpenAccessEnhancedProvideField to copy
 * values into and out of those fields. The static constructor registers the type, its slot layout
 * and a factory with the persistent-class registry, so slot numbers, switch cases and registration
 * order must stay aligned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Telerik.OpenAccess;
using Telerik.OpenAccess.Metadata;
using Telerik.OpenAccess.Data.Common;
using System.Reflection;
using System.Data.Common;

namespace MeasuredPartsDomain
{[System.Runtime.Serialization.DataContractAttribute(Name="SENSOR_DATA")]
public class SENSOR_DATA : Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable
{
  /// <summary>
  /// Key field, slot 4. It is read straight from the field with no manager check, and identity
  /// objects are built from it and copied into it.
  /// </summary>
  private long id;
  /// <summary>
  /// Foreign-key scalar, slot 6. It is a separate slot from the measured_features reference in slot
  /// 5, and nothing in this class keeps the two in step when either one is set.
  /// </summary>
  private long measured_features_id;
  /// <summary>
  /// The audit values created_by (slot 1), date_created (2), date_modified (3) and modified_by (8)
  /// are plain values whose getters consult the manager only when the flags are positive.
  /// </summary>
  private System.Nullable<DateTime> date_created;
  private string created_by;
  private System.Nullable<DateTime> date_modified;
  private string modified_by;

  /// <summary>
  /// Parent reference, slot 5. Like both collections, its accessors skip the flags test and consult
  /// the manager whenever one is attached.
  /// </summary>
  private MEASURED_FEATURES measured_features;
  /// <summary>
  /// Child collections, slots 7 and 0. The property setters store a fresh List copy, so later edits
  /// to the caller's list are not seen here.
  /// </summary>
  private System.Collections.Generic.IList<MEASURED_RAW_DATA> measured_raw_data;
  private System.Collections.Generic.IList<CHARACTERISTICS> characteristics;

#pragma warning disable 414
  /// <summary>
  /// Count of managed slots declared above this class. It is zero, so every offset expression below
  /// equals the slot number itself; for example, 5 + 0 gives 5 for measured_features.
  /// </summary>
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  private static readonly int OpenAccessEnhancedInheritedFieldCount = 0;
  /// <summary>
  /// Per-object link to the persistence runtime. Null means the object is transient, and every
  /// helper then falls back to the raw fields. NonSerialized keeps it out of binary serialization.
  /// </summary>
  [NonSerialized]
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  protected Telerik.OpenAccess.SPI.dataobjects.StateManager OpenAccessEnhancedStateManager;
  /// <summary>
  /// State flags, assigned only in OpenAccessEnhancedReplaceFlags. Scalar and string getters use
  /// the manager only when this is above zero, while setters do so for any non-zero value. A value
  /// of -1 therefore reads the raw field but routes writes to the manager.
  /// </summary>
  [NonSerialized]
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  protected Int16 OpenAccessEnhancedFlags;
  /// <summary>
  /// Nine declared slots, matching the registration array and
  /// OpenAccessEnhancedGetManagedFieldCount.
  /// </summary>
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  private static readonly int OpenAccessEnhancedSlotCount = 9;
#pragma warning restore 414

  /// <summary>
  /// Because the class is a data contract, only the three members marked DataMember (ID and the two
  /// collections) are written by a data-contract serializer. The audit fields and the parent
  /// reference are left out.
  /// </summary>
  [System.Runtime.Serialization.DataMemberAttribute()]
  public virtual System.Int64 ID
  {
    get
    {
      // Returns the raw id field, with no load check, whatever the flags or manager.
      return OpenAccessEnhancedGetid(this);
    }
    set
    {
      OpenAccessEnhancedSetid(this, value);
    }
  }
  /// <summary>
  /// Setting this value does not change the MEASURED_FEATURES reference, and setting the reference
  /// does not change this value.
  /// </summary>
  public virtual System.Int64 MEASURED_FEATURES_ID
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
  public virtual System.String CREATED_BY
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
  public virtual System.String MODIFIED_BY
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
  /// Goes through the object-field helpers, which check load state whenever a manager is attached.
  /// </summary>
  public virtual MEASURED_FEATURES MEASURED_FEATURES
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

  [System.Runtime.Serialization.DataMemberAttribute()]
  public virtual System.Collections.Generic.IList<MEASURED_RAW_DATA> MEASURED_RAW_DATA
  {
    get
    {
      return OpenAccessEnhancedGetmeasured_raw_data(this);
    }
    set
    {
      // ToList copies the incoming sequence into a new List, so the stored list is never the
      // caller's instance. A null value is passed on unchanged.
      OpenAccessEnhancedSetmeasured_raw_data(this, value == null ? value : value.ToList());
    }
  }

  [System.Runtime.Serialization.DataMemberAttribute()]
  public virtual System.Collections.Generic.IList<CHARACTERISTICS> CHARACTERISTICS
  {
    get
    {
      return OpenAccessEnhancedGetcharacteristics(this);
    }
    set
    {
      // Same copy-on-set as MEASURED_RAW_DATA: a new List for a non-null value, and null
      // otherwise.
      OpenAccessEnhancedSetcharacteristics(this, value == null ? value : value.ToList());
    }
  }

  /// <summary>
  /// Parameterless constructor, used by the registry factory and both OpenAccessEnhancedNewInstance
  /// overloads.
  /// </summary>
  public SENSOR_DATA()
  {
    ;
  }

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public bool OpenAccessEnhancedIsPersistent()
  {
    // Without a manager the object is transient, so this and the other status queries below answer
    // false.
    if (OpenAccessEnhancedStateManager == null)
      return false;

    return this.OpenAccessEnhancedStateManager.IsPersistent(this);
  }

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public bool OpenAccessEnhancedIsTransactional()
  {
    if (OpenAccessEnhancedStateManager == null)
      return false;

    return this.OpenAccessEnhancedStateManager.IsTransactional(this);
  }

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public bool OpenAccessEnhancedIsNew()
  {
    if (OpenAccessEnhancedStateManager == null)
      return false;

    return this.OpenAccessEnhancedStateManager.IsNew(this);
  }

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public bool OpenAccessEnhancedIsDirty(string fieldName)
  {
    // Dirty state is tracked per field name and is only known to an attached manager.
    if (OpenAccessEnhancedStateManager == null)
      return false;

    return this.OpenAccessEnhancedStateManager.IsDirty(this, fieldName);
  }

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public bool OpenAccessEnhancedIsDeleted()
  {
    if (OpenAccessEnhancedStateManager == null)
      return false;

    return this.OpenAccessEnhancedStateManager.IsDeleted(this);
  }

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public void OpenAccessEnhancedMakeDirty(string fieldName)
  {
     // Marking a field dirty on a transient object is silently ignored.
     if (OpenAccessEnhancedStateManager == null)
       return;

    this.OpenAccessEnhancedStateManager.MakeDirty(this, fieldName);
  }

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public Telerik.OpenAccess.SPI.IPersistenceManager OpenAccessEnhancedGetPersistenceManager()
  {
    // A transient object has no persistence manager, so null is returned rather than an exception.
    if (OpenAccessEnhancedStateManager == null)
      return null;

    return this.OpenAccessEnhancedStateManager.GetPersistenceManager(this);
  }

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public Telerik.OpenAccess.IObjectId OpenAccessEnhancedGetObjectId()
  {
    // No object id exists without a manager, so null is returned.
    if (OpenAccessEnhancedStateManager == null)
      return null;

    return this.OpenAccessEnhancedStateManager.GetObjectId(this);
  }

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public static System.Collections.Generic.IList<CHARACTERISTICS> OpenAccessEnhancedGetcharacteristics(SENSOR_DATA owner)
  {
    // Object-valued getters skip the flags test and ask about load state whenever a manager is
    // attached.
    Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
    if (sm != null)
    {
      // Slot 0, because characteristics is first in the registration array.
      int index = 0 + OpenAccessEnhancedInheritedFieldCount;
      // An unloaded slot is filled by the manager, which is handed the current field value. This
      // method does not store the result back into the field.
      if (!sm.IsLoaded(owner, index))
        return (System.Collections.Generic.IList<CHARACTERISTICS>)sm.GetObjectField(owner, index, owner.characteristics);
    }
    return owner.characteristics;
  }
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public static void OpenAccessEnhancedSetcharacteristics(SENSOR_DATA owner, System.Collections.Generic.IList<CHARACTERISTICS> value)
  {
    Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
    if (sm != null)
    {
      // With a manager attached, the field is not assigned here. The manager receives the old and
      // new values instead.
      sm.SetObjectField(owner, 0 + OpenAccessEnhancedInheritedFieldCount, owner.characteristics, value);
    }
    else
      owner.characteristics = value;
  }
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public static System.String OpenAccessEnhancedGetcreated_by(SENSOR_DATA owner)
  {
    // Scalar getters guard twice: the flags must be positive and a manager must be attached. If
    // either check fails, the raw field is returned unchecked, so flag 0 means no load check even
    // when a manager exists.
    if (owner.OpenAccessEnhancedFlags > 0)
    {
      Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
          if (sm != null)
      {
        // Slot 1, second in the registration array.
        int index = 1 + OpenAccessEnhancedInheritedFieldCount;
        if (!sm.IsLoaded(owner, index))
          return (System.String)sm.GetStringField(owner, index, owner.created_by);
      }
    }
    return owner.created_by;
  }
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public static void OpenAccessEnhancedSetcreated_by(SENSOR_DATA owner, System.String value)
  {
    // Setters test != 0 rather than > 0, so a negative flag value routes writes, but not reads,
    // through the manager.
    if (owner.OpenAccessEnhancedFlags != 0)
    {
      Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
      if (sm != null)
      {
        sm.SetStringField(owner, 1 + OpenAccessEnhancedInheritedFieldCount, owner.created_by, value);
        // Returns so that the raw field is not also assigned when the manager has taken the write.
        return;
      }
    }
    owner.created_by = value;
  }
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public static Nullable<DateTime> OpenAccessEnhancedGetdate_created(SENSOR_DATA owner)
  {
    if (owner.OpenAccessEnhancedFlags > 0)
    {
      Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
          if (sm != null)
      {
        // Slot 2. The nullable helpers carry the absent-date case through the manager.
        int index = 2 + OpenAccessEnhancedInheritedFieldCount;
        if (!sm.IsLoaded(owner, index))
          return (System.Nullable<DateTime>)sm.GetNullableField(owner, index, owner.date_created);
      }
    }
    return owner.date_created;
  }
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public static void OpenAccessEnhancedSetdate_created(SENSOR_DATA owner, Nullable<DateTime> value)
  {
    if (owner.OpenAccessEnhancedFlags != 0)
    {
      Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
      if (sm != null)
      {
        sm.SetNullableField(owner, 2 + OpenAccessEnhancedInheritedFieldCount, owner.date_created, value);
        return;
      }
    }
    owner.date_created = value;
  }
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public static Nullable<DateTime> OpenAccessEnhancedGetdate_modified(SENSOR_DATA owner)
  {
    if (owner.OpenAccessEnhancedFlags > 0)
    {
      Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
          if (sm != null)
      {
        // Slot 3, the modification date.
        int index = 3 + OpenAccessEnhancedInheritedFieldCount;
        if (!sm.IsLoaded(owner, index))
          return (System.Nullable<DateTime>)sm.GetNullableField(owner, index, owner.date_modified);
      }
    }
    return owner.date_modified;
  }
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public static void OpenAccessEnhancedSetdate_modified(SENSOR_DATA owner, Nullable<DateTime> value)
  {
    if (owner.OpenAccessEnhancedFlags != 0)
    {
      Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
      if (sm != null)
      {
        sm.SetNullableField(owner, 3 + OpenAccessEnhancedInheritedFieldCount, owner.date_modified, value);
        return;
      }
    }
    owner.date_modified = value;
  }
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public static System.Int64 OpenAccessEnhancedGetid(SENSOR_DATA owner)
  {
    // The only getter with no manager or flag check. The key always comes from the field.
    return owner.id;
  }
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public static void OpenAccessEnhancedSetid(SENSOR_DATA owner, System.Int64 value)
  {
    // The key setter ignores the flags and goes to the manager whenever one is attached. Only a
    // transient object writes the field directly.
    Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
    if (sm != null)
    {
      // Slot 4, using the generic value-type SetField.
      sm.SetField(owner, 4 + OpenAccessEnhancedInheritedFieldCount, owner.id, value);
        return;
    }
    owner.id = value;
  }
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public static MEASURED_FEATURES OpenAccessEnhancedGetmeasured_features(SENSOR_DATA owner)
  {
    Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
    if (sm != null)
    {
      // Slot 5, the parent reference.
      int index = 5 + OpenAccessEnhancedInheritedFieldCount;
      if (!sm.IsLoaded(owner, index))
        return (MEASURED_FEATURES)sm.GetObjectField(owner, index, owner.measured_features);
    }
    return owner.measured_features;
  }
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public static void OpenAccessEnhancedSetmeasured_features(SENSOR_DATA owner, MEASURED_FEATURES value)
  {
    Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
    if (sm != null)
    {
      sm.SetObjectField(owner, 5 + OpenAccessEnhancedInheritedFieldCount, owner.measured_features, value);
    }
    else
      owner.measured_features = value;
  }
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public static System.Int64 OpenAccessEnhancedGetmeasured_features_id(SENSOR_DATA owner)
  {
    if (owner.OpenAccessEnhancedFlags > 0)
    {
      Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
          if (sm != null)
      {
        // Slot 6, read through the generic GetField and unboxed to long.
        int index = 6 + OpenAccessEnhancedInheritedFieldCount;
        if (!sm.IsLoaded(owner, index))
          return (System.Int64)sm.GetField(owner, index, owner.measured_features_id);
      }
    }
    return owner.measured_features_id;
  }
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public static void OpenAccessEnhancedSetmeasured_features_id(SENSOR_DATA owner, System.Int64 value)
  {
    if (owner.OpenAccessEnhancedFlags != 0)
    {
      Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
      if (sm != null)
      {
        sm.SetField(owner, 6 + OpenAccessEnhancedInheritedFieldCount, owner.measured_features_id, value);
        return;
      }
    }
    owner.measured_features_id = value;
  }
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public static System.Collections.Generic.IList<MEASURED_RAW_DATA> OpenAccessEnhancedGetmeasured_raw_data(SENSOR_DATA owner)
  {
    Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
    if (sm != null)
    {
      // Slot 7, the raw-data collection.
      int index = 7 + OpenAccessEnhancedInheritedFieldCount;
      if (!sm.IsLoaded(owner, index))
        return (System.Collections.Generic.IList<MEASURED_RAW_DATA>)sm.GetObjectField(owner, index, owner.measured_raw_data);
    }
    return owner.measured_raw_data;
  }
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public static void OpenAccessEnhancedSetmeasured_raw_data(SENSOR_DATA owner, System.Collections.Generic.IList<MEASURED_RAW_DATA> value)
  {
    Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
    if (sm != null)
    {
      sm.SetObjectField(owner, 7 + OpenAccessEnhancedInheritedFieldCount, owner.measured_raw_data, value);
    }
    else
      owner.measured_raw_data = value;
  }
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public static System.String OpenAccessEnhancedGetmodified_by(SENSOR_DATA owner)
  {
    if (owner.OpenAccessEnhancedFlags > 0)
    {
      Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
          if (sm != null)
      {
        // Slot 8, the last slot in the registration array.
        int index = 8 + OpenAccessEnhancedInheritedFieldCount;
        if (!sm.IsLoaded(owner, index))
          return (System.String)sm.GetStringField(owner, index, owner.modified_by);
      }
    }
    return owner.modified_by;
  }
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public static void OpenAccessEnhancedSetmodified_by(SENSOR_DATA owner, System.String value)
  {
    if (owner.OpenAccessEnhancedFlags != 0)
    {
      Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
      if (sm != null)
      {
        sm.SetStringField(owner, 8 + OpenAccessEnhancedInheritedFieldCount, owner.modified_by, value);
        return;
      }
    }
    owner.modified_by = value;
  }

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public virtual void OpenAccessEnhancedReplaceStateManager(Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager)
  {
    // An attached manager is asked to produce its successor through ReplacingStateManager, so it
    // controls the hand-over. Only a transient object takes the new manager directly.
    if (this.OpenAccessEnhancedStateManager != null)
      this.OpenAccessEnhancedStateManager = this.OpenAccessEnhancedStateManager.ReplacingStateManager(this, stateManager);
    else
      this.OpenAccessEnhancedStateManager = stateManager;
  }
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public virtual void OpenAccessEnhancedReplaceField(int fieldNumber)
  {
    // Manager-driven load: pulls one slot's value from the manager into the raw field, bypassing
    // the property setters. It needs an attached manager, since the state manager is not
    // null-checked here. Slot numbers 0–8 follow the registration array; any other number throws
    // MemberAccessException.
    switch (fieldNumber - OpenAccessEnhancedInheritedFieldCount)
    {
      case 0:
        // Object fields come back untyped and are cast to the field type, so a value of the wrong
        // type throws InvalidCastException.
        this.characteristics = (System.Collections.Generic.IList<CHARACTERISTICS>)this.OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber);
        break;
      case 1:
        this.created_by = (System.String)this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
        break;
      case 2:
        this.date_created = (System.Nullable<DateTime>)this.OpenAccessEnhancedStateManager.ReplacingNullableField<DateTime>(this, fieldNumber);
        break;
      case 3:
        this.date_modified = (System.Nullable<DateTime>)this.OpenAccessEnhancedStateManager.ReplacingNullableField<DateTime>(this, fieldNumber);
        break;
      case 4:
        // The key slot is restored through the generic value-type path, just like
        // measured_features_id in slot 6.
        this.id = (System.Int64)this.OpenAccessEnhancedStateManager.ReplacingField<System.Int64>(this, fieldNumber);
        break;
      case 5:
        this.measured_features = (MEASURED_FEATURES)this.OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber);
        break;
      case 6:
        this.measured_features_id = (System.Int64)this.OpenAccessEnhancedStateManager.ReplacingField<System.Int64>(this, fieldNumber);
        break;
      case 7:
        this.measured_raw_data = (System.Collections.Generic.IList<MEASURED_RAW_DATA>)this.OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber);
        break;
      case 8:
        this.modified_by = (System.String)this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
        break;
      default:
        // Reached for any slot outside 0–8, such as a negative number or 9.
        throw new System.MemberAccessException("Internal error: struct slot access (replaceField_invalidSlotNumber, slot=-1)");
    }
  }

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public virtual void OpenAccessEnhancedProvideField(int fieldNumber)
  {
    // Reverse of OpenAccessEnhancedReplaceField: hands one slot's raw value to the manager. For
    // example, slot 4 passes id through ProvidedField<Int64>. It uses the same slot layout and
    // throws the same exception for unknown numbers.
    switch (fieldNumber - OpenAccessEnhancedInheritedFieldCount)
    {
      case 0:
        this.OpenAccessEnhancedStateManager.ProvidedObjectField((Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable)this, fieldNumber, (System.Object)this.characteristics);
        break;
      case 1:
        this.OpenAccessEnhancedStateManager.ProvidedStringField((Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable)this, fieldNumber, this.created_by);
        break;
      case 2:
        this.OpenAccessEnhancedStateManager.ProvidedNullableField<DateTime>((Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable)this, fieldNumber, this.date_created);
        break;
      case 3:
        this.OpenAccessEnhancedStateManager.ProvidedNullableField<DateTime>((Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable)this, fieldNumber, this.date_modified);
        break;
      case 4:
        this.OpenAccessEnhancedStateManager.ProvidedField<System.Int64>((Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable)this, fieldNumber, this.id);
        break;
      case 5:
        this.OpenAccessEnhancedStateManager.ProvidedObjectField((Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable)this, fieldNumber, (System.Object)this.measured_features);
        break;
      case 6:
        this.OpenAccessEnhancedStateManager.ProvidedField<System.Int64>((Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable)this, fieldNumber, this.measured_features_id);
        break;
      case 7:
        this.OpenAccessEnhancedStateManager.ProvidedObjectField((Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable)this, fieldNumber, (System.Object)this.measured_raw_data);
        break;
      case 8:
        this.OpenAccessEnhancedStateManager.ProvidedStringField((Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable)this, fieldNumber, this.modified_by);
        break;
      default:
        throw new System.MemberAccessException("Internal error: struct slot access (provideField_invalidSlotNumber, slot=-1)");
    }
  }
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public virtual void OpenAccessEnhancedPreSerialize()
  {
    // Serialization preparation is skipped for transient objects.
    if (OpenAccessEnhancedStateManager == null)
      return;
    this.OpenAccessEnhancedStateManager.PreSerialize(this);
  }
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public virtual void OpenAccessEnhancedReplaceFlags()
  {
    if (OpenAccessEnhancedStateManager == null)
        return;
    // A transient object keeps the default flags of 0, so its scalar and string accessors always
    // use the raw fields.
    this.OpenAccessEnhancedFlags = this.OpenAccessEnhancedStateManager.ReplacingFlags(this);
  }
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public virtual void OpenAccessEnhancedReplaceFields(int[] fieldNumbers)
  {
    // Slots are processed in array order. An invalid number throws partway through, leaving the
    // earlier slots already replaced. A null array throws before any slot is touched.
    for (int i = 0; i < fieldNumbers.Length; i++)
      this.OpenAccessEnhancedReplaceField(fieldNumbers[i]);
  }
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public virtual void OpenAccessEnhancedProvideFields(int[] fieldNumbers)
  {
    // Same ordering and partial-failure behaviour as OpenAccessEnhancedReplaceFields, but copying
    // values out to the manager.
    for (int i = 0; i < fieldNumbers.Length; i++)
      this.OpenAccessEnhancedProvideField(fieldNumbers[i]);
  }
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  private static Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedCreateInstance()
  {
    // Factory delegate handed to the registry, so the runtime can create instances without
    // reflection on the constructor.
    return new SENSOR_DATA();
  }

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  static SENSOR_DATA()
  {
  // Registers the class with LongIdentity as its key type, the nine field descriptors, a null type
  // argument and the factory. Array position is the slot number. The id entry is the only one
  // whose first flag is true, and the second flag is true exactly for the five scalar and string
  // fields other than id. Fields are found by private name through reflection, so renaming a field
  // makes GetField return null for that descriptor.
  Telerik.OpenAccess.RT.PersistentClassesRegistry.RegisterType(
    typeof(SENSOR_DATA),
    typeof(Telerik.OpenAccess.RT.OID.LongIdentity),
    new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo[] {
        new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(SENSOR_DATA).GetField("characteristics", BindingFlags.NonPublic | BindingFlags.Instance), false, false, false, "CHARACTERISTICS"),
        new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(SENSOR_DATA).GetField("created_by", BindingFlags.NonPublic | BindingFlags.Instance), false, true, false, "CREATED_BY"),
        new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(SENSOR_DATA).GetField("date_created", BindingFlags.NonPublic | BindingFlags.Instance), false, true, false, "DATE_CREATED"),
        new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(SENSOR_DATA).GetField("date_modified", BindingFlags.NonPublic | BindingFlags.Instance), false, true, false, "DATE_MODIFIED"),
        new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(SENSOR_DATA).GetField("id", BindingFlags.NonPublic | BindingFlags.Instance), true, false, false, "ID"),
        new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(SENSOR_DATA).GetField("measured_features", BindingFlags.NonPublic | BindingFlags.Instance), false, false, false, "MEASURED_FEATURES"),
        new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(SENSOR_DATA).GetField("measured_features_id", BindingFlags.NonPublic | BindingFlags.Instance), false, true, false, "MEASURED_FEATURES_ID"),
        new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(SENSOR_DATA).GetField("measured_raw_data", BindingFlags.NonPublic | BindingFlags.Instance), false, false, false, "MEASURED_RAW_DATA"),
        new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(SENSOR_DATA).GetField("modified_by", BindingFlags.NonPublic | BindingFlags.Instance), false, true, false, "MODIFIED_BY")
      },
    (System.Type)null,
    new Telerik.OpenAccess.RT.PersistentClassesRegistry.CreateInstance(OpenAccessEnhancedCreateInstance));
  }

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public static int OpenAccessEnhancedGetManagedFieldCount()
  {
    // Nine declared slots plus zero inherited ones gives 9.
    return 9 + OpenAccessEnhancedInheritedFieldCount;
  }
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public virtual void OpenAccessEnhancedCopyKeyFieldsToObjectId(Telerik.OpenAccess.IObjectId id)
  {
    // Always throws. This key is a single long, carried in the object id rather than copied out to
    // it.
    throw new System.MemberAccessException("Called CopyKeyFieldsToOjectId with Single Field Id.");
  }
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public virtual void OpenAccessEnhancedCopyKeyFieldsFromObjectId(Telerik.OpenAccess.IObjectId id)
  {
    // Casts to LongIdentity, so any other id type throws InvalidCastException. The key is written
    // to the raw field, bypassing the setter and the manager.
    Telerik.OpenAccess.RT.OID.LongIdentity singleFieldId = (Telerik.OpenAccess.RT.OID.LongIdentity)id;
      this.id = singleFieldId.getKey();
  }
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public virtual Telerik.OpenAccess.IObjectId OpenAccessEnhancedNewObjectIdInstance()
  {
    // Builds the identity from the raw id field, so an instance whose key was never set yields key
    // 0.
    return new Telerik.OpenAccess.RT.OID.LongIdentity(typeof(SENSOR_DATA), id);
  }
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public virtual Telerik.OpenAccess.IObjectId OpenAccessEnhancedNewObjectIdInstance(string idString)
  {
    // Builds an identity from a string form of the key. How the string is read is left to
    // LongIdentity.
    return new Telerik.OpenAccess.RT.OID.LongIdentity(typeof(SENSOR_DATA), idString);
  }
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public virtual Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedNewInstance(Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager, Telerik.OpenAccess.IObjectId id)
  {
    // Order matters here. The manager must be attached before OpenAccessEnhancedReplaceFlags,
    // which otherwise returns without reading flags. The key is then copied last, straight into
    // the field.
    SENSOR_DATA instance = new SENSOR_DATA();
    instance.OpenAccessEnhancedReplaceStateManager(stateManager);
    instance.OpenAccessEnhancedReplaceFlags(); ;
    instance.OpenAccessEnhancedCopyKeyFieldsFromObjectId(id);
    return instance;
  }
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public virtual Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedNewInstance(Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager)
  {
    // Same set-up without an object id, so the key field stays 0 until it is assigned.
    SENSOR_DATA instance = new SENSOR_DATA();
    instance.OpenAccessEnhancedReplaceStateManager(stateManager);
    instance.OpenAccessEnhancedReplaceFlags();
    return instance;
  }
}
}
