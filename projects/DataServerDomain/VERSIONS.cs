/*
 * A persistent VERSIONS record holds a data-server version string, a database version string,
 * creation and modification stamps and a long key, all wired into the Telerik OpenAccess runtime.
 * Each public property forwards to a static accessor pair. That pair touches the private field
 * directly, or, once a state manager and nonzero flags are present, lets the manager load the
 * value lazily or record the write. The runtime drives the object through slot numbers 0 to 6,
 * assigned alphabetically by field name; the static constructor registers them and the
 * replace/provide switches decode them. Only the two version strings are exposed to data-contract
 * serialization.
 */
namespace DataServerDomain
{
  /// <summary>
  /// DataServerContext Object Model for application TwineDataServer_Conversion.
  /// </summary>
  /// 
  using System;
  using System.ComponentModel;
  using System.Data;
  
  using Telerik.OpenAccess;
  using Telerik.OpenAccess.Metadata;
  using Telerik.OpenAccess.Data.Common;
  using Telerik.OpenAccess.Metadata.Fluent;
  

  using System.Runtime.Serialization;
  
  
  /// <summary>
  ///The Telerik® OpenAccess™ ORM Class VERSIONS
  ///</summary>
  
  [DataContract(Name="VERSION")]
  public class VERSIONS:Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable
  {
     
    /// <summary>
    /// Backing store for the key, slot 5. Reads through ID never consult the state manager, so this
    /// value is always what ID returns.
    /// </summary>
    private long id;

    
    /// <summary>
    /// The key property. Its getter has no lazy-load branch, while its setter hands the change to
    /// the state manager whenever one is attached, whatever the flags value.
    /// </summary>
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
	
    private string dataserver_version;

    
	/// <summary>
	/// With the DataContract named "VERSION", only members marked DataMember take part in
	/// data-contract serialization. So only DATASERVER_VERSION and DATABASE_VERSION cross that
	/// boundary; ID, the dates and the user names are left out.
	/// </summary>
	[DataMember]	
    public virtual string DATASERVER_VERSION
    {
      get
      {
        return OpenAccessEnhancedGetdataserver_version(this);
      }
      set
      {
        OpenAccessEnhancedSetdataserver_version(this, value);
      }
    }
	
    private string database_version;

    
	[DataMember]	
    public virtual string DATABASE_VERSION
    {
      get
      {
        return OpenAccessEnhancedGetdatabase_version(this);
      }
      set
      {
        OpenAccessEnhancedSetdatabase_version(this, value);
      }
    }
	
    /// <summary>
    /// Nullable, so a record can exist without a creation time. It is read and written through the
    /// nullable-DateTime manager calls rather than the string ones, at slot 3.
    /// </summary>
    private Nullable<DateTime> date_created;

    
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

    #region OpenAccess.PersistenceCapable Members
    /// <summary>
    /// Set only through OpenAccessEnhancedReplaceStateManager. While it is null, every accessor
    /// falls back to plain field access and every status query returns false or null. Marked
    /// NonSerialized so binary serialization does not carry the runtime link.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [NonSerialized]
    protected Telerik.OpenAccess.SPI.dataobjects.StateManager OpenAccessEnhancedStateManager;
    /// <summary>
    /// Starts at 0, which keeps accessors on the direct-field path until
    /// OpenAccessEnhancedReplaceFlags copies a value from the state manager. Getters test for a
    /// value above zero and setters for any nonzero value, so a negative value reads fields
    /// directly yet still routes writes to the manager.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [NonSerialized]
    protected short OpenAccessEnhancedFlags = 0;

    /// <summary>
    /// Never assigned in this class, so it keeps its default of 0 and every slot number equals the
    /// local index used in the switches below. The static constructor registers no superclass,
    /// which matches that.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private static readonly int OpenAccessEnhancedInheritedFieldCount;

    /// <summary>
    /// Each status query from here on returns false, or null for the manager and object-id lookups,
    /// when no state manager is attached. So a freshly constructed VERSIONS reports itself as
    /// neither persistent, transactional, new, dirty nor deleted.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool OpenAccessEnhancedIsPersistent()
    {
      if (this.OpenAccessEnhancedStateManager == null)
        return false;
      return this.OpenAccessEnhancedStateManager.IsPersistent(this);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool OpenAccessEnhancedIsTransactional()
    {
      if (this.OpenAccessEnhancedStateManager == null)
        return false;
      return this.OpenAccessEnhancedStateManager.IsTransactional(this);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool OpenAccessEnhancedIsNew()
    {
      if (this.OpenAccessEnhancedStateManager == null)
        return false;
      return this.OpenAccessEnhancedStateManager.IsNew(this);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool OpenAccessEnhancedIsDirty(string fieldName)
    {
      if (this.OpenAccessEnhancedStateManager == null)
        return false;
      return this.OpenAccessEnhancedStateManager.IsDirty(this, fieldName);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool OpenAccessEnhancedIsDeleted()
    {
      if (this.OpenAccessEnhancedStateManager == null)
        return false;
      return this.OpenAccessEnhancedStateManager.IsDeleted(this);
    }

    /// <summary>
    /// Does nothing without a state manager, so marking a field dirty on an object with no manager
    /// has no effect. The field name is passed to the manager as given.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void OpenAccessEnhancedMakeDirty(string fieldName)
    {
      if (this.OpenAccessEnhancedStateManager == null)
        return;
      this.OpenAccessEnhancedStateManager.MakeDirty(this, fieldName);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public Telerik.OpenAccess.SPI.IPersistenceManager OpenAccessEnhancedGetPersistenceManager()
    {
      if (this.OpenAccessEnhancedStateManager == null)
        return null;
      return this.OpenAccessEnhancedStateManager.GetPersistenceManager(this);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public Telerik.OpenAccess.IObjectId OpenAccessEnhancedGetObjectId()
    {
      if (this.OpenAccessEnhancedStateManager == null)
        return null;
      return this.OpenAccessEnhancedStateManager.GetObjectId(this);
    }

    #region OpenAccessEnhancedFieldAccessors

    /// <summary>
    /// Lazy-load read pattern shared by all string and date getters. Only when flags are positive
    /// and a manager is attached does it ask IsLoaded for the slot. An unloaded slot is fetched
    /// through the manager, which is handed the current field value; otherwise the field is
    /// returned as is.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static string OpenAccessEnhancedGetcreated_by(VERSIONS owner)
    {
      if (owner.OpenAccessEnhancedFlags > 0)
      {
        Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
        if (stateManager != null)
        {
          // created_by is slot 0; with the inherited count at 0, the absolute field number is also
          // 0.
          int fieldIndex = (0 + OpenAccessEnhancedInheritedFieldCount);
          if (!stateManager.IsLoaded(owner, fieldIndex))
            return stateManager.GetStringField(owner, fieldIndex, owner.created_by);
        }
      }
      return owner.created_by;
    }

    /// <summary>
    /// Write pattern shared by the string and date setters. With nonzero flags and an attached
    /// manager, the old and new values go to the manager and the field is not assigned here.
    /// Otherwise the field is assigned directly.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void OpenAccessEnhancedSetcreated_by(VERSIONS owner, string value)
    {
      if (owner.OpenAccessEnhancedFlags != 0)
      {
        Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
        if (stateManager != null)
        {
          stateManager.SetStringField(owner, 0 + OpenAccessEnhancedInheritedFieldCount, owner.created_by, value);
          return;
        }
      }
      // Direct path. For example, on new VERSIONS() the flags are 0 and the manager is null, so
      // setting CREATED_BY to "a" lands here and the getter's final return reads "a" back.
      owner.created_by = value;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static string OpenAccessEnhancedGetdatabase_version(VERSIONS owner)
    {
      if (owner.OpenAccessEnhancedFlags > 0)
      {
        Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
        if (stateManager != null)
        {
          // Slot 1 for database_version. The getter and setter must use the same number as case 1
          // in the replace and provide switches and index 1 in the static constructor.
          int fieldIndex = (1 + OpenAccessEnhancedInheritedFieldCount);
          if (!stateManager.IsLoaded(owner, fieldIndex))
            return stateManager.GetStringField(owner, fieldIndex, owner.database_version);
        }
      }
      return owner.database_version;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void OpenAccessEnhancedSetdatabase_version(VERSIONS owner, string value)
    {
      if (owner.OpenAccessEnhancedFlags != 0)
      {
        Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
        if (stateManager != null)
        {
          stateManager.SetStringField(owner, 1 + OpenAccessEnhancedInheritedFieldCount, owner.database_version, value);
          return;
        }
      }
      owner.database_version = value;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static string OpenAccessEnhancedGetdataserver_version(VERSIONS owner)
    {
      if (owner.OpenAccessEnhancedFlags > 0)
      {
        Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
        if (stateManager != null)
        {
          int fieldIndex = (2 + OpenAccessEnhancedInheritedFieldCount);
          if (!stateManager.IsLoaded(owner, fieldIndex))
            return stateManager.GetStringField(owner, fieldIndex, owner.dataserver_version);
        }
      }
      return owner.dataserver_version;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void OpenAccessEnhancedSetdataserver_version(VERSIONS owner, string value)
    {
      if (owner.OpenAccessEnhancedFlags != 0)
      {
        Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
        if (stateManager != null)
        {
          stateManager.SetStringField(owner, 2 + OpenAccessEnhancedInheritedFieldCount, owner.dataserver_version, value);
          return;
        }
      }
      owner.dataserver_version = value;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static Nullable<DateTime> OpenAccessEnhancedGetdate_created(VERSIONS owner)
    {
      if (owner.OpenAccessEnhancedFlags > 0)
      {
        Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
        if (stateManager != null)
        {
          // Dates are slots 3 and 4 and use the nullable-DateTime variants of the manager calls;
          // on the direct path a missing date simply stays null.
          int fieldIndex = (3 + OpenAccessEnhancedInheritedFieldCount);
          if (!stateManager.IsLoaded(owner, fieldIndex))
            return stateManager.GetNullableField<DateTime>(owner, fieldIndex, owner.date_created);
        }
      }
      return owner.date_created;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void OpenAccessEnhancedSetdate_created(VERSIONS owner, Nullable<DateTime> value)
    {
      if (owner.OpenAccessEnhancedFlags != 0)
      {
        Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
        if (stateManager != null)
        {
          stateManager.SetNullableField<DateTime>(owner, 3 + OpenAccessEnhancedInheritedFieldCount, owner.date_created, value);
          return;
        }
      }
      owner.date_created = value;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static Nullable<DateTime> OpenAccessEnhancedGetdate_modified(VERSIONS owner)
    {
      if (owner.OpenAccessEnhancedFlags > 0)
      {
        Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
        if (stateManager != null)
        {
          int fieldIndex = (4 + OpenAccessEnhancedInheritedFieldCount);
          if (!stateManager.IsLoaded(owner, fieldIndex))
            return stateManager.GetNullableField<DateTime>(owner, fieldIndex, owner.date_modified);
        }
      }
      return owner.date_modified;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void OpenAccessEnhancedSetdate_modified(VERSIONS owner, Nullable<DateTime> value)
    {
      if (owner.OpenAccessEnhancedFlags != 0)
      {
        Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
        if (stateManager != null)
        {
          stateManager.SetNullableField<DateTime>(owner, 4 + OpenAccessEnhancedInheritedFieldCount, owner.date_modified, value);
          return;
        }
      }
      owner.date_modified = value;
    }

    /// <summary>
    /// Reads the key straight from the field with no flag or IsLoaded check, so the key is never
    /// loaded lazily.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static long OpenAccessEnhancedGetid(VERSIONS owner)
    {
      return owner.id;
    }

    /// <summary>
    /// Unlike the other setters, this one skips the flags test. Any attached manager receives the
    /// change through SetField&lt;long&gt; on slot 5, and the field is assigned here only when no
    /// manager exists.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void OpenAccessEnhancedSetid(VERSIONS owner, long value)
    {
      Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
      if (stateManager != null)
      {
        stateManager.SetField<long>(owner, 5 + OpenAccessEnhancedInheritedFieldCount, owner.id, value);
        return;
      }
      owner.id = value;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static string OpenAccessEnhancedGetmodified_by(VERSIONS owner)
    {
      if (owner.OpenAccessEnhancedFlags > 0)
      {
        Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
        if (stateManager != null)
        {
          int fieldIndex = (6 + OpenAccessEnhancedInheritedFieldCount);
          if (!stateManager.IsLoaded(owner, fieldIndex))
            return stateManager.GetStringField(owner, fieldIndex, owner.modified_by);
        }
      }
      return owner.modified_by;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void OpenAccessEnhancedSetmodified_by(VERSIONS owner, string value)
    {
      if (owner.OpenAccessEnhancedFlags != 0)
      {
        Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
        if (stateManager != null)
        {
          stateManager.SetStringField(owner, 6 + OpenAccessEnhancedInheritedFieldCount, owner.modified_by, value);
          return;
        }
      }
      owner.modified_by = value;
    }

    #endregion

    /// <summary>
    /// An existing manager decides the handover through ReplacingStateManager, and its return value
    /// becomes the new manager. With no manager yet, the given one is taken directly.
    /// OpenAccessEnhancedNewInstance calls this before replacing the flags.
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
    /// Pulls a value for one absolute field number from the manager into the matching private
    /// field, without going through the Set accessors. Example: field number 3 with the inherited
    /// count at 0 gives index 3, so date_created receives ReplacingNullableField&lt;DateTime&gt;.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual void OpenAccessEnhancedReplaceField(int fieldNumber)
    {
      // Subtracting the inherited count turns an absolute number into this class's local slot;
      // numbers outside 0 to 6 reach the default branch.
      int index = fieldNumber - OpenAccessEnhancedInheritedFieldCount;
      switch (index)
      {
        case 0:
          this.created_by = this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
          break;
        case 1:
          this.database_version = this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
          break;
        case 2:
          this.dataserver_version = this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
          break;
        case 3:
          this.date_created = this.OpenAccessEnhancedStateManager.ReplacingNullableField<DateTime>(this, fieldNumber);
          break;
        case 4:
          this.date_modified = this.OpenAccessEnhancedStateManager.ReplacingNullableField<DateTime>(this, fieldNumber);
          break;
        case 5:
          this.id = this.OpenAccessEnhancedStateManager.ReplacingField<long>(this, fieldNumber);
          break;
        case 6:
          this.modified_by = this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
          break;
        default:
          // Any slot outside 0 to 6 throws MemberAccessException; the message text is fixed and
          // does not contain the slot actually passed.
          throw new MemberAccessException("Internal error: struct slot access (replaceField_invalidSlotNumber, slot=-1)");
      }
    }

    /// <summary>
    /// Reverse of OpenAccessEnhancedReplaceField: hands the current raw field value for one slot to
    /// the manager without any lazy loading. Needs an attached manager, since it is dereferenced
    /// without a null check.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual void OpenAccessEnhancedProvideField(int fieldNumber)
    {
      int index = fieldNumber - OpenAccessEnhancedInheritedFieldCount;
      switch (index)
      {
        case 0:
          this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this.created_by);
          break;
        case 1:
          this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this.database_version);
          break;
        case 2:
          this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this.dataserver_version);
          break;
        case 3:
          this.OpenAccessEnhancedStateManager.ProvidedNullableField<DateTime>(this, fieldNumber, this.date_created);
          break;
        case 4:
          this.OpenAccessEnhancedStateManager.ProvidedNullableField<DateTime>(this, fieldNumber, this.date_modified);
          break;
        case 5:
          this.OpenAccessEnhancedStateManager.ProvidedField<long>(this, fieldNumber, this.id);
          break;
        case 6:
          this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this.modified_by);
          break;
        default:
          throw new MemberAccessException("Internal error: struct slot access (provideField_invalidSlotNumber, slot=-1)");
      }
    }

    /// <summary>
    /// Lets an attached manager prepare the object before serialization; without one it returns at
    /// once.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual void OpenAccessEnhancedPreSerialize()
    {
      Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = this.OpenAccessEnhancedStateManager;
      if (stateManager == null)
        return;
      stateManager.PreSerialize(this);
    }

    /// <summary>
    /// Copies the manager's flag value into OpenAccessEnhancedFlags, which switches the accessors
    /// between the direct and managed paths. Without a manager, the flags keep their current value.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual void OpenAccessEnhancedReplaceFlags()
    {
      Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = this.OpenAccessEnhancedStateManager;
      if (stateManager == null)
        return;
      this.OpenAccessEnhancedFlags = stateManager.ReplacingFlags(this);
    }

    /// <summary>
    /// Applies the single-field replace switch to each number in array order. An empty array
    /// changes nothing, and a null array throws on reading Length. An invalid number throws after
    /// the earlier entries have already been replaced.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual void OpenAccessEnhancedReplaceFields(int[] fieldNumbers)
    {
      int i = 0;
      while (i < fieldNumbers.Length)
      {
        int fieldNumber = fieldNumbers[i];
        int index = fieldNumber - OpenAccessEnhancedInheritedFieldCount;
        switch (index)
        {
          case 0:
            this.created_by = this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
            break;
          case 1:
            this.database_version = this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
            break;
          case 2:
            this.dataserver_version = this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
            break;
          case 3:
            this.date_created = this.OpenAccessEnhancedStateManager.ReplacingNullableField<DateTime>(this, fieldNumber);
            break;
          case 4:
            this.date_modified = this.OpenAccessEnhancedStateManager.ReplacingNullableField<DateTime>(this, fieldNumber);
            break;
          case 5:
            this.id = this.OpenAccessEnhancedStateManager.ReplacingField<long>(this, fieldNumber);
            break;
          case 6:
            this.modified_by = this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
            break;
          default:
            throw new MemberAccessException("Internal error: struct slot access (replaceField_invalidSlotNumber, slot=-1)");
        }
        ++i;
      }
    }

    /// <summary>
    /// Same loop for providing values; entries before an invalid number have already been handed to
    /// the manager when the exception is thrown.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual void OpenAccessEnhancedProvideFields(int[] fieldNumbers)
    {
      int i = 0;
      while (i < fieldNumbers.Length)
      {
        int fieldNumber = fieldNumbers[i];
        int index = fieldNumber - OpenAccessEnhancedInheritedFieldCount;
        switch (index)
        {
          case 0:
            this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this.created_by);
            break;
          case 1:
            this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this.database_version);
            break;
          case 2:
            this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this.dataserver_version);
            break;
          case 3:
            this.OpenAccessEnhancedStateManager.ProvidedNullableField<DateTime>(this, fieldNumber, this.date_created);
            break;
          case 4:
            this.OpenAccessEnhancedStateManager.ProvidedNullableField<DateTime>(this, fieldNumber, this.date_modified);
            break;
          case 5:
            this.OpenAccessEnhancedStateManager.ProvidedField<long>(this, fieldNumber, this.id);
            break;
          case 6:
            this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this.modified_by);
            break;
          default:
            throw new MemberAccessException("Internal error: struct slot access (provideField_invalidSlotNumber, slot=-1)");
        }
        ++i;
      }
    }

    /// <summary>
    /// Factory delegate handed to the registry in the static constructor; the object it returns has
    /// no manager and zero flags.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private static Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedCreateInstance()
    {
      DataServerDomain.VERSIONS dummyInstance = new VERSIONS();
      return dummyInstance;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    private static readonly int OpenAccessEnhancedSlotCount;

    /// <summary>
    /// Runs once before first use of the type and registers its seven persistent fields with
    /// PersistentClassesRegistry. The array index of each entry is its slot number, so the order
    /// here must agree with the accessor field indexes and the switch cases.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    static VERSIONS()
    {
      OpenAccessEnhancedSlotCount = 7;
      // Size 7 matches OpenAccessEnhancedSlotCount and the 7 in
      // OpenAccessEnhancedGetManagedFieldCount; adding a field means raising all three.
      Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo[] fields = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo[7];
      
      // GetField looks up private instance fields by name string, so renaming a private field
      // without updating the string here gives a null FieldInfo for that slot.
      fields[0] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(VERSIONS).GetField("created_by", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "CREATED_BY");
      
      fields[1] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(VERSIONS).GetField("database_version", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "DATABASE_VERSION");
      
      fields[2] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(VERSIONS).GetField("dataserver_version", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "DATASERVER_VERSION");
      
      fields[3] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(VERSIONS).GetField("date_created", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "DATE_CREATED");
      
      fields[4] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(VERSIONS).GetField("date_modified", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "DATE_MODIFIED");
      
      // The key field is the only entry registered with the boolean pattern true, false, false;
      // every other field uses false, true, false.
      fields[5] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(VERSIONS).GetField("id", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), true, false, false, "ID");
      
      fields[6] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(VERSIONS).GetField("modified_by", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "MODIFIED_BY");
      // No superclass is registered, consistent with OpenAccessEnhancedInheritedFieldCount staying
      // 0.
      System.Type superClass = null;
      // Single long key, so object ids are LongIdentity values built from id; see
      // OpenAccessEnhancedNewObjectIdInstance and OpenAccessEnhancedCopyKeyFieldsFromObjectId.
      System.Type idType = typeof(Telerik.OpenAccess.RT.OID.LongIdentity);
      Telerik.OpenAccess.RT.PersistentClassesRegistry.RegisterType(typeof(VERSIONS), idType, fields, superClass, new Telerik.OpenAccess.RT.PersistentClassesRegistry.CreateInstance(OpenAccessEnhancedCreateInstance));
    }

    /// <summary>
    /// 7 local slots plus the inherited count, which is 0 here, giving 7.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static int OpenAccessEnhancedGetManagedFieldCount()
    {
      return 7 + OpenAccessEnhancedInheritedFieldCount;
    }

    /// <summary>
    /// Always throws MemberAccessException for this single-key class; key values flow only from an
    /// id into the object, through OpenAccessEnhancedCopyKeyFieldsFromObjectId.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual void OpenAccessEnhancedCopyKeyFieldsToObjectId(Telerik.OpenAccess.IObjectId id)
    {
      throw new MemberAccessException("Called CopyKeyFieldsToOjectId with Single Field Id.");
    }

    /// <summary>
    /// Casts the id to LongIdentity, so any other id type raises InvalidCastException. The key is
    /// written to the field directly, bypassing the state manager.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual void OpenAccessEnhancedCopyKeyFieldsFromObjectId(Telerik.OpenAccess.IObjectId id)
    {
      Telerik.OpenAccess.RT.OID.LongIdentity l = (Telerik.OpenAccess.RT.OID.LongIdentity)id;
      this.id = l.getKey();
    }

    /// <summary>
    /// Builds an id from the current raw id field without asking the manager; a new object that has
    /// never had ID set yields key 0.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual Telerik.OpenAccess.IObjectId OpenAccessEnhancedNewObjectIdInstance()
    {
      return new Telerik.OpenAccess.RT.OID.LongIdentity(typeof(VERSIONS), this.id);
    }

    /// <summary>
    /// Builds an id from a string form of the key through the LongIdentity constructor.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual Telerik.OpenAccess.IObjectId OpenAccessEnhancedNewObjectIdInstance(string idString)
    {
      return new Telerik.OpenAccess.RT.OID.LongIdentity(typeof(VERSIONS), idString);
    }

    /// <summary>
    /// Creates a managed instance for a known key, and the order matters. The manager must be
    /// attached first, since OpenAccessEnhancedReplaceFlags returns early and leaves flags at 0
    /// when no manager is set. The key is copied last, straight into the field.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedNewInstance(Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager, Telerik.OpenAccess.IObjectId id)
    {
      DataServerDomain.VERSIONS newInstance = new VERSIONS();
      newInstance.OpenAccessEnhancedReplaceStateManager(stateManager);
      newInstance.OpenAccessEnhancedReplaceFlags();
      newInstance.OpenAccessEnhancedCopyKeyFieldsFromObjectId(id);
      return newInstance;
    }

    /// <summary>
    /// Same as the overload above but without a key, so id stays 0 until set.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedNewInstance(Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager)
    {
      DataServerDomain.VERSIONS newInstance = new VERSIONS();
      newInstance.OpenAccessEnhancedReplaceStateManager(stateManager);
      newInstance.OpenAccessEnhancedReplaceFlags();
      return newInstance;
    }

    #endregion
  }
}
