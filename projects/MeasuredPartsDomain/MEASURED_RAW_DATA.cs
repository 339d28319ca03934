namespace MeasuredPartsDomain
{
    using System;
    using System.Runtime.Serialization;
    using Telerik.OpenAccess;
    
    
    /// <summary>
    /// DataContract serialization includes only the members marked DataMember: ID, X, Y, Z, I, J, K
    /// and the two foreign-key IDs. The audit fields and the MEASURED_FEATURES and SENSOR_DATA
    /// references are left out, so a deserialized copy has them null.
    /// </summary>
    [DataContract(Name="MEASURED_RAW_DATA")]
    public class MEASURED_RAW_DATA : Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable
    {
        
        /// <summary>
        /// Every persistent field has a fixed slot number. The slots follow the alphabetical order
        /// of the field names: created_by is 0, date_created 1, date_modified 2, i 3, id 4, j 5, k
        /// 6, measured_features 7, measured_features_id 8, modified_by 9, sensor_data 10,
        /// sensor_data_id 11, x 12, y 13, z 14. That same number must appear in the accessor pair,
        /// in ReplaceField, in ProvideField and in the static constructor's array. Adding or
        /// renaming a field changes the order for all of them.
        /// </summary>
        private long id;
        
        private System.Nullable<decimal> x;
        
        private System.Nullable<decimal> y;
        
        private System.Nullable<decimal> z;

        private System.Nullable<decimal> i;

        private System.Nullable<decimal> j;
        
        private System.Nullable<decimal> k;

        /// <summary>
        /// This holds the raw key value beside the measured_features reference. Setting one does
        /// not update the other anywhere in this class.
        /// </summary>
        private System.Nullable<long> measured_features_id;

        /// <summary>
        /// This holds the raw key value beside the sensor_data reference. The two are stored and
        /// tracked as separate slots, 11 and 10.
        /// </summary>
        private System.Nullable<long> sensor_data_id;
        
        private System.Nullable<System.DateTime> date_created;
        
        private string created_by;
        
        private System.Nullable<System.DateTime> date_modified;
        
        private string modified_by;
        
        private MEASURED_FEATURES measured_features;
        
        private SENSOR_DATA sensor_data;
        
        [DataMember()]
        public virtual long ID
        {
            get
            {
                // Reads of ID never ask the state manager to load anything, because the key is
                // always present on the instance.
                return OpenAccessEnhancedGetid(this);
            }
            set
            {
                // Writes of ID go through the state manager whenever one is attached, whatever the
                // flags say.
                OpenAccessEnhancedSetid(this, value);
            }
        }
        
        [DataMember()]
        public virtual System.Nullable<decimal> X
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
        
        [DataMember()]
        public virtual System.Nullable<decimal> Y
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
        
        [DataMember()]
        public virtual System.Nullable<decimal> Z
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
        
        [DataMember()]
        public virtual System.Nullable<decimal> I
        {
            get
            {
                return OpenAccessEnhancedGeti(this);
            }
            set
            {
                OpenAccessEnhancedSeti(this, value);
            }
        }
        
        [DataMember()]
        public virtual System.Nullable<decimal> J
        {
            get
            {
                return OpenAccessEnhancedGetj(this);
            }
            set
            {
                OpenAccessEnhancedSetj(this, value);
            }
        }
        
        [DataMember()]
        public virtual System.Nullable<decimal> K
        {
            get
            {
                return OpenAccessEnhancedGetk(this);
            }
            set
            {
                OpenAccessEnhancedSetk(this, value);
            }
        }

        [DataMember()]
        public virtual System.Nullable<long> MEASURED_FEATURES_ID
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

        [DataMember()]
        public virtual System.Nullable<long> SENSOR_DATA_ID
        {
            get
            {
                return OpenAccessEnhancedGetsensor_data_id(this);
            }
            set
            {
                OpenAccessEnhancedSetsensor_data_id(this, value);
            }
        }
        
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

        public virtual MEASURED_FEATURES MEASURED_FEATURES
        {
            get
            {
                // A reference that is not loaded is fetched through the state manager on first
                // read. The reference getter skips the flags check that the scalar getters make.
                return OpenAccessEnhancedGetmeasured_features(this);
            }
            set
            {
                OpenAccessEnhancedSetmeasured_features(this, value);
            }
        }

        public virtual SENSOR_DATA SENSOR_DATA
        {
            get
            {
                return OpenAccessEnhancedGetsensor_data(this);
            }
            set
            {
                OpenAccessEnhancedSetsensor_data(this, value);
            }
        }
        
        #region Enhanced methods
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private static readonly int OpenAccessEnhancedInheritedFieldCount;
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [NonSerialized()]
        protected Telerik.OpenAccess.SPI.dataobjects.StateManager OpenAccessEnhancedStateManager;
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [NonSerialized()]
        protected short OpenAccessEnhancedFlags;
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsPersistent()
        {
            if ((this.OpenAccessEnhancedStateManager == null))
            {
                return false;
            }
            return this.OpenAccessEnhancedStateManager.IsPersistent(this);
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsTransactional()
        {
            if ((this.OpenAccessEnhancedStateManager == null))
            {
                return false;
            }
            return this.OpenAccessEnhancedStateManager.IsTransactional(this);
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsNew()
        {
            if ((this.OpenAccessEnhancedStateManager == null))
            {
                return false;
            }
            return this.OpenAccessEnhancedStateManager.IsNew(this);
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsDirty(string fieldName)
        {
            if ((this.OpenAccessEnhancedStateManager == null))
            {
                return false;
            }
            return this.OpenAccessEnhancedStateManager.IsDirty(this, fieldName);
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsDeleted()
        {
            if ((this.OpenAccessEnhancedStateManager == null))
            {
                return false;
            }
            return this.OpenAccessEnhancedStateManager.IsDeleted(this);
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public void OpenAccessEnhancedMakeDirty(string fieldName)
        {
            if ((this.OpenAccessEnhancedStateManager == null))
            {
                return;
            }
            this.OpenAccessEnhancedStateManager.MakeDirty(this, fieldName);
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public Telerik.OpenAccess.SPI.IPersistenceManager OpenAccessEnhancedGetPersistenceManager()
        {
            if ((this.OpenAccessEnhancedStateManager == null))
            {
                return null;
            }
            return this.OpenAccessEnhancedStateManager.GetPersistenceManager(this);
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public Telerik.OpenAccess.IObjectId OpenAccessEnhancedGetObjectId()
        {
            if ((this.OpenAccessEnhancedStateManager == null))
            {
                return null;
            }
            return this.OpenAccessEnhancedStateManager.GetObjectId(this);
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static string OpenAccessEnhancedGetcreated_by(MEASURED_RAW_DATA owner)
        {
            // Scalar getters consult the state manager only when the flags are positive, a manager
            // is attached and the slot is not yet loaded. In every other case the backing field is
            // returned directly. For a detached object, the value last assigned is returned.
            if ((owner.OpenAccessEnhancedFlags > 0))
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null))
                {
                    // OpenAccessEnhancedInheritedFieldCount is never assigned in this class and
                    // the registered base type is null, so it stays 0. The slot number is
                    // therefore the local index, for example X gives 12 + 0 = 12.
                    int fnm = (0 + OpenAccessEnhancedInheritedFieldCount);
                    if ((stateManager.IsLoaded(owner, fnm) == false))
                    {
                        return stateManager.GetStringField(owner, fnm, owner.created_by);
                    }
                }
            }
            return owner.created_by;
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetcreated_by(MEASURED_RAW_DATA owner, string value)
        {
            // Setters test for nonzero flags, while getters test for positive flags. With negative
            // flags, writes still go through the state manager but reads use the field directly.
            if ((owner.OpenAccessEnhancedFlags != 0))
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null))
                {
                    // When managed, the state manager receives both the old and the new value and
                    // performs the store itself. The field is not assigned here, which is why the
                    // method returns early.
                    stateManager.SetStringField(owner, (0 + OpenAccessEnhancedInheritedFieldCount), owner.created_by, value);
                    return;
                }
            }
            owner.created_by = value;
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static System.Nullable<System.DateTime> OpenAccessEnhancedGetdate_created(MEASURED_RAW_DATA owner)
        {
            if ((owner.OpenAccessEnhancedFlags > 0))
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null))
                {
                    int fnm = (1 + OpenAccessEnhancedInheritedFieldCount);
                    if ((stateManager.IsLoaded(owner, fnm) == false))
                    {
                        return stateManager.GetNullableField<System.DateTime>(owner, fnm, owner.date_created);
                    }
                }
            }
            return owner.date_created;
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetdate_created(MEASURED_RAW_DATA owner, System.Nullable<System.DateTime> value)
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
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static System.Nullable<System.DateTime> OpenAccessEnhancedGetdate_modified(MEASURED_RAW_DATA owner)
        {
            if ((owner.OpenAccessEnhancedFlags > 0))
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null))
                {
                    int fnm = (2 + OpenAccessEnhancedInheritedFieldCount);
                    if ((stateManager.IsLoaded(owner, fnm) == false))
                    {
                        return stateManager.GetNullableField<System.DateTime>(owner, fnm, owner.date_modified);
                    }
                }
            }
            return owner.date_modified;
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetdate_modified(MEASURED_RAW_DATA owner, System.Nullable<System.DateTime> value)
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
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static System.Nullable<decimal> OpenAccessEnhancedGeti(MEASURED_RAW_DATA owner)
        {
            if ((owner.OpenAccessEnhancedFlags > 0))
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null))
                {
                    int fnm = (3 + OpenAccessEnhancedInheritedFieldCount);
                    if ((stateManager.IsLoaded(owner, fnm) == false))
                    {
                        return stateManager.GetNullableField<decimal>(owner, fnm, owner.i);
                    }
                }
            }
            return owner.i;
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSeti(MEASURED_RAW_DATA owner, System.Nullable<decimal> value)
        {
            if ((owner.OpenAccessEnhancedFlags != 0))
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null))
                {
                    stateManager.SetNullableField<decimal>(owner, (3 + OpenAccessEnhancedInheritedFieldCount), owner.i, value);
                    return;
                }
            }
            owner.i = value;
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static long OpenAccessEnhancedGetid(MEASURED_RAW_DATA owner)
        {
            return owner.id;
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetid(MEASURED_RAW_DATA owner, long value)
        {
            // The ID setter has no flags test, so any attached state manager sees a key change.
            // The value goes to the field only when the object is detached.
            Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
            if ((stateManager != null))
            {
                stateManager.SetField<long>(owner, (4 + OpenAccessEnhancedInheritedFieldCount), owner.id, value);
                return;
            }
            owner.id = value;
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static System.Nullable<decimal> OpenAccessEnhancedGetj(MEASURED_RAW_DATA owner)
        {
            if ((owner.OpenAccessEnhancedFlags > 0))
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null))
                {
                    int fnm = (5 + OpenAccessEnhancedInheritedFieldCount);
                    if ((stateManager.IsLoaded(owner, fnm) == false))
                    {
                        return stateManager.GetNullableField<decimal>(owner, fnm, owner.j);
                    }
                }
            }
            return owner.j;
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetj(MEASURED_RAW_DATA owner, System.Nullable<decimal> value)
        {
            if ((owner.OpenAccessEnhancedFlags != 0))
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null))
                {
                    stateManager.SetNullableField<decimal>(owner, (5 + OpenAccessEnhancedInheritedFieldCount), owner.j, value);
                    return;
                }
            }
            owner.j = value;
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static System.Nullable<decimal> OpenAccessEnhancedGetk(MEASURED_RAW_DATA owner)
        {
            if ((owner.OpenAccessEnhancedFlags > 0))
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null))
                {
                    int fnm = (6 + OpenAccessEnhancedInheritedFieldCount);
                    if ((stateManager.IsLoaded(owner, fnm) == false))
                    {
                        return stateManager.GetNullableField<decimal>(owner, fnm, owner.k);
                    }
                }
            }
            return owner.k;
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetk(MEASURED_RAW_DATA owner, System.Nullable<decimal> value)
        {
            if ((owner.OpenAccessEnhancedFlags != 0))
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null))
                {
                    stateManager.SetNullableField<decimal>(owner, (6 + OpenAccessEnhancedInheritedFieldCount), owner.k, value);
                    return;
                }
            }
            owner.k = value;
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static MEASURED_FEATURES OpenAccessEnhancedGetmeasured_features(MEASURED_RAW_DATA owner)
        {
            // Unlike the scalar getters, this reads through the state manager regardless of the
            // flags, so unloaded references are resolved whenever a manager is attached.
            Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
            if ((stateManager != null))
            {
                int fnm = (7 + OpenAccessEnhancedInheritedFieldCount);
                if ((stateManager.IsLoaded(owner, fnm) == false))
                {
                    return ((MEASURED_FEATURES)(stateManager.GetObjectField(owner, fnm, owner.measured_features)));
                }
            }
            return owner.measured_features;
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetmeasured_features(MEASURED_RAW_DATA owner, MEASURED_FEATURES value)
        {
            // Reference writes are routed to the state manager whenever one is attached, with no
            // flags check.
            Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
            if ((stateManager != null))
            {
                stateManager.SetObjectField(owner, (7 + OpenAccessEnhancedInheritedFieldCount), owner.measured_features, value);
                return;
            }
            owner.measured_features = value;
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static System.Nullable<long> OpenAccessEnhancedGetmeasured_features_id(MEASURED_RAW_DATA owner)
        {
            if ((owner.OpenAccessEnhancedFlags > 0))
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null))
                {
                    int fnm = (8 + OpenAccessEnhancedInheritedFieldCount);
                    if ((stateManager.IsLoaded(owner, fnm) == false))
                    {
                        return stateManager.GetNullableField<long>(owner, fnm, owner.measured_features_id);
                    }
                }
            }
            return owner.measured_features_id;
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetmeasured_features_id(MEASURED_RAW_DATA owner, System.Nullable<long> value)
        {
            if ((owner.OpenAccessEnhancedFlags != 0))
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null))
                {
                    stateManager.SetNullableField<long>(owner, (8 + OpenAccessEnhancedInheritedFieldCount), owner.measured_features_id, value);
                    return;
                }
            }
            owner.measured_features_id = value;
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static string OpenAccessEnhancedGetmodified_by(MEASURED_RAW_DATA owner)
        {
            if ((owner.OpenAccessEnhancedFlags > 0))
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null))
                {
                    int fnm = (9 + OpenAccessEnhancedInheritedFieldCount);
                    if ((stateManager.IsLoaded(owner, fnm) == false))
                    {
                        return stateManager.GetStringField(owner, fnm, owner.modified_by);
                    }
                }
            }
            return owner.modified_by;
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetmodified_by(MEASURED_RAW_DATA owner, string value)
        {
            if ((owner.OpenAccessEnhancedFlags != 0))
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null))
                {
                    stateManager.SetStringField(owner, (9 + OpenAccessEnhancedInheritedFieldCount), owner.modified_by, value);
                    return;
                }
            }
            owner.modified_by = value;
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static SENSOR_DATA OpenAccessEnhancedGetsensor_data(MEASURED_RAW_DATA owner)
        {
            Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
            if ((stateManager != null))
            {
                int fnm = (10 + OpenAccessEnhancedInheritedFieldCount);
                if ((stateManager.IsLoaded(owner, fnm) == false))
                {
                    return ((SENSOR_DATA)(stateManager.GetObjectField(owner, fnm, owner.sensor_data)));
                }
            }
            return owner.sensor_data;
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetsensor_data(MEASURED_RAW_DATA owner, SENSOR_DATA value)
        {
            Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
            if ((stateManager != null))
            {
                stateManager.SetObjectField(owner, (10 + OpenAccessEnhancedInheritedFieldCount), owner.sensor_data, value);
                return;
            }
            owner.sensor_data = value;
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static System.Nullable<long> OpenAccessEnhancedGetsensor_data_id(MEASURED_RAW_DATA owner)
        {
            if ((owner.OpenAccessEnhancedFlags > 0))
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null))
                {
                    int fnm = (11 + OpenAccessEnhancedInheritedFieldCount);
                    if ((stateManager.IsLoaded(owner, fnm) == false))
                    {
                        return stateManager.GetNullableField<long>(owner, fnm, owner.sensor_data_id);
                    }
                }
            }
            return owner.sensor_data_id;
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetsensor_data_id(MEASURED_RAW_DATA owner, System.Nullable<long> value)
        {
            if ((owner.OpenAccessEnhancedFlags != 0))
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null))
                {
                    stateManager.SetNullableField<long>(owner, (11 + OpenAccessEnhancedInheritedFieldCount), owner.sensor_data_id, value);
                    return;
                }
            }
            owner.sensor_data_id = value;
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static System.Nullable<decimal> OpenAccessEnhancedGetx(MEASURED_RAW_DATA owner)
        {
            if ((owner.OpenAccessEnhancedFlags > 0))
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null))
                {
                    int fnm = (12 + OpenAccessEnhancedInheritedFieldCount);
                    if ((stateManager.IsLoaded(owner, fnm) == false))
                    {
                        return stateManager.GetNullableField<decimal>(owner, fnm, owner.x);
                    }
                }
            }
            return owner.x;
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetx(MEASURED_RAW_DATA owner, System.Nullable<decimal> value)
        {
            if ((owner.OpenAccessEnhancedFlags != 0))
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null))
                {
                    stateManager.SetNullableField<decimal>(owner, (12 + OpenAccessEnhancedInheritedFieldCount), owner.x, value);
                    return;
                }
            }
            owner.x = value;
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static System.Nullable<decimal> OpenAccessEnhancedGety(MEASURED_RAW_DATA owner)
        {
            if ((owner.OpenAccessEnhancedFlags > 0))
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null))
                {
                    int fnm = (13 + OpenAccessEnhancedInheritedFieldCount);
                    if ((stateManager.IsLoaded(owner, fnm) == false))
                    {
                        return stateManager.GetNullableField<decimal>(owner, fnm, owner.y);
                    }
                }
            }
            return owner.y;
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSety(MEASURED_RAW_DATA owner, System.Nullable<decimal> value)
        {
            if ((owner.OpenAccessEnhancedFlags != 0))
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null))
                {
                    stateManager.SetNullableField<decimal>(owner, (13 + OpenAccessEnhancedInheritedFieldCount), owner.y, value);
                    return;
                }
            }
            owner.y = value;
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static System.Nullable<decimal> OpenAccessEnhancedGetz(MEASURED_RAW_DATA owner)
        {
            if ((owner.OpenAccessEnhancedFlags > 0))
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null))
                {
                    int fnm = (14 + OpenAccessEnhancedInheritedFieldCount);
                    if ((stateManager.IsLoaded(owner, fnm) == false))
                    {
                        return stateManager.GetNullableField<decimal>(owner, fnm, owner.z);
                    }
                }
            }
            return owner.z;
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetz(MEASURED_RAW_DATA owner, System.Nullable<decimal> value)
        {
            if ((owner.OpenAccessEnhancedFlags != 0))
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = owner.OpenAccessEnhancedStateManager;
                if ((stateManager != null))
                {
                    stateManager.SetNullableField<decimal>(owner, (14 + OpenAccessEnhancedInheritedFieldCount), owner.z, value);
                    return;
                }
            }
            owner.z = value;
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceStateManager(Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager)
        {
            // An existing manager decides the replacement through ReplacingStateManager and
            // returns the manager to keep. Only a detached object takes the given manager
            // directly.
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
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceField(int fieldNumber)
        {
            // This dispatches on the slot number minus the inherited count. The case order must
            // match the slot table in the static constructor. No null check is made on the state
            // manager, so it must be attached before this is called.
            switch ((fieldNumber - OpenAccessEnhancedInheritedFieldCount))
            {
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
                    this.i = this.OpenAccessEnhancedStateManager.ReplacingNullableField<decimal>(this, fieldNumber);
                    break;
                case 4:
                    this.id = this.OpenAccessEnhancedStateManager.ReplacingField<long>(this, fieldNumber);
                    break;
                case 5:
                    this.j = this.OpenAccessEnhancedStateManager.ReplacingNullableField<decimal>(this, fieldNumber);
                    break;
                case 6:
                    this.k = this.OpenAccessEnhancedStateManager.ReplacingNullableField<decimal>(this, fieldNumber);
                    break;
                case 7:
                    this.measured_features = ((MEASURED_FEATURES)(this.OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber)));
                    break;
                case 8:
                    this.measured_features_id = this.OpenAccessEnhancedStateManager.ReplacingNullableField<long>(this, fieldNumber);
                    break;
                case 9:
                    this.modified_by = this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
                    break;
                case 10:
                    this.sensor_data = ((SENSOR_DATA)(this.OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber)));
                    break;
                case 11:
                    this.sensor_data_id = this.OpenAccessEnhancedStateManager.ReplacingNullableField<long>(this, fieldNumber);
                    break;
                case 12:
                    this.x = this.OpenAccessEnhancedStateManager.ReplacingNullableField<decimal>(this, fieldNumber);
                    break;
                case 13:
                    this.y = this.OpenAccessEnhancedStateManager.ReplacingNullableField<decimal>(this, fieldNumber);
                    break;
                case 14:
                    this.z = this.OpenAccessEnhancedStateManager.ReplacingNullableField<decimal>(this, fieldNumber);
                    break;
                default:
                    // Any slot outside 0 to 14 ends here with MemberAccessException.
                    throw new System.MemberAccessException("Internal error: struct slot access (replaceField_invalidSlotNumber, slot=-1)");
            }
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedProvideField(int fieldNumber)
        {
            // This mirrors ReplaceField: each case hands the current field value to the state
            // manager under the same slot numbers. It also assumes an attached manager.
            switch ((fieldNumber - OpenAccessEnhancedInheritedFieldCount))
            {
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
                    this.OpenAccessEnhancedStateManager.ProvidedNullableField<decimal>(this, fieldNumber, this.i);
                    break;
                case 4:
                    this.OpenAccessEnhancedStateManager.ProvidedField<long>(this, fieldNumber, this.id);
                    break;
                case 5:
                    this.OpenAccessEnhancedStateManager.ProvidedNullableField<decimal>(this, fieldNumber, this.j);
                    break;
                case 6:
                    this.OpenAccessEnhancedStateManager.ProvidedNullableField<decimal>(this, fieldNumber, this.k);
                    break;
                case 7:
                    this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, this.measured_features);
                    break;
                case 8:
                    this.OpenAccessEnhancedStateManager.ProvidedNullableField<long>(this, fieldNumber, this.measured_features_id);
                    break;
                case 9:
                    this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this.modified_by);
                    break;
                case 10:
                    this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, this.sensor_data);
                    break;
                case 11:
                    this.OpenAccessEnhancedStateManager.ProvidedNullableField<long>(this, fieldNumber, this.sensor_data_id);
                    break;
                case 12:
                    this.OpenAccessEnhancedStateManager.ProvidedNullableField<decimal>(this, fieldNumber, this.x);
                    break;
                case 13:
                    this.OpenAccessEnhancedStateManager.ProvidedNullableField<decimal>(this, fieldNumber, this.y);
                    break;
                case 14:
                    this.OpenAccessEnhancedStateManager.ProvidedNullableField<decimal>(this, fieldNumber, this.z);
                    break;
                default:
                    // Any slot outside 0 to 14 ends here with MemberAccessException.
                    throw new System.MemberAccessException("Internal error: struct slot access (provideField_invalidSlotNumber, slot=-1)");
            }
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedPreSerialize()
        {
            if ((this.OpenAccessEnhancedStateManager == null))
            {
                return;
            }
            this.OpenAccessEnhancedStateManager.PreSerialize(this);
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceFlags()
        {
            if ((this.OpenAccessEnhancedStateManager == null))
            {
                return;
            }
            // The flags take whatever the manager returns. The sign of the flags controls whether
            // getters and setters route through the manager. Without a manager, the flags keep
            // their value of 0.
            this.OpenAccessEnhancedFlags = this.OpenAccessEnhancedStateManager.ReplacingFlags(this);
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceFields(int[] fieldNumbers)
        {
            // The slots are replaced in array order. An empty array does nothing, and a null array
            // throws NullReferenceException.
            for (int i = 0; (i < fieldNumbers.Length); i = (i + 1))
            {
                this.OpenAccessEnhancedReplaceField(fieldNumbers[i]);
            }
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedProvideFields(int[] fieldNumbers)
        {
            // The slots are provided in array order. An empty array does nothing, and a null array
            // throws NullReferenceException.
            for (int i = 0; (i < fieldNumbers.Length); i = (i + 1))
            {
                this.OpenAccessEnhancedProvideField(fieldNumbers[i]);
            }
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private static Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedCreateInstance()
        {
            // This is the factory registered with PersistentClassesRegistry below. It uses the
            // parameterless constructor, so the class must keep one.
            return new MEASURED_RAW_DATA();
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static int OpenAccessEnhancedGetManagedFieldCount()
        {
            // 15 must equal the number of slots handled by ReplaceField and ProvideField and the
            // size of the array in the static constructor.
            return (15 + OpenAccessEnhancedInheritedFieldCount);
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private static readonly int OpenAccessEnhancedSlotCount;
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        static MEASURED_RAW_DATA()
        {
            // The slot count, the array size and the managed field count all have to stay at 15
            // together.
            OpenAccessEnhancedSlotCount = 15;
            Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo[] persistentFields = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo[15];
            // The array index is the slot number, and each field is looked up by its exact private
            // name through reflection. Renaming a backing field without changing the string here
            // makes GetField return null. The last argument is the column name.
            persistentFields[0] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(MEASURED_RAW_DATA).GetField("created_by", (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)), false, true, false, "CREATED_BY");
            persistentFields[1] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(MEASURED_RAW_DATA).GetField("date_created", (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)), false, true, false, "DATE_CREATED");
            persistentFields[2] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(MEASURED_RAW_DATA).GetField("date_modified", (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)), false, true, false, "DATE_MODIFIED");
            persistentFields[3] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(MEASURED_RAW_DATA).GetField("i", (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)), false, true, false, "I");
            // The id entry is the only one with the second argument true and the third false. It
            // is the slot wrapped by LongIdentity as the object key.
            persistentFields[4] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(MEASURED_RAW_DATA).GetField("id", (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)), true, false, false, "ID");
            persistentFields[5] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(MEASURED_RAW_DATA).GetField("j", (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)), false, true, false, "J");
            persistentFields[6] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(MEASURED_RAW_DATA).GetField("k", (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)), false, true, false, "K");
            // Both reference slots, 7 and 10, pass false for the second and third arguments,
            // unlike the scalar columns.
            persistentFields[7] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(MEASURED_RAW_DATA).GetField("measured_features", (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)), false, false, false, "MEASURED_FEATURES");
            persistentFields[8] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(MEASURED_RAW_DATA).GetField("measured_features_id", (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)), false, true, false, "MEASURED_FEATURES_ID");
            persistentFields[9] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(MEASURED_RAW_DATA).GetField("modified_by", (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)), false, true, false, "MODIFIED_BY");
            persistentFields[10] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(MEASURED_RAW_DATA).GetField("sensor_data", (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)), false, false, false, "SENSOR_DATA");
            persistentFields[11] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(MEASURED_RAW_DATA).GetField("sensor_data_id", (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)), false, true, false, "SENSOR_DATA_ID");
            persistentFields[12] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(MEASURED_RAW_DATA).GetField("x", (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)), false, true, false, "X");
            persistentFields[13] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(MEASURED_RAW_DATA).GetField("y", (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)), false, true, false, "Y");
            persistentFields[14] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(MEASURED_RAW_DATA).GetField("z", (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)), false, true, false, "Z");
            // A null base type means no inherited persistent fields, which is consistent with the
            // inherited field count remaining 0.
            System.Type baseType = null;
            // The identity is a single long key, which matches the long id field and the casts to
            // LongIdentity further down.
            System.Type idType = typeof(Telerik.OpenAccess.RT.OID.LongIdentity);
            Telerik.OpenAccess.RT.PersistentClassesRegistry.RegisterType(typeof(MEASURED_RAW_DATA), idType, persistentFields, baseType, new Telerik.OpenAccess.RT.PersistentClassesRegistry.CreateInstance(MEASURED_RAW_DATA.OpenAccessEnhancedCreateInstance));
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedCopyKeyFieldsToObjectId(Telerik.OpenAccess.IObjectId id)
        {
            // This always throws, because a single-field long identity is built from id through
            // NewObjectIdInstance and is never filled from the object.
            throw new System.MemberAccessException("Called CopyKeyFieldsToOjectId with Single Field Id.");
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedCopyKeyFieldsFromObjectId(Telerik.OpenAccess.IObjectId id)
        {
            // The cast throws InvalidCastException for any identity that is not a LongIdentity.
            Telerik.OpenAccess.RT.OID.LongIdentity localId = ((Telerik.OpenAccess.RT.OID.LongIdentity)(id));
            // The key is written to the field directly, bypassing the ID setter, so the state
            // manager does not see a change.
            this.id = localId.getKey();
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual Telerik.OpenAccess.IObjectId OpenAccessEnhancedNewObjectIdInstance()
        {
            // This captures the current id value. An unsaved object still at 0 yields an identity
            // with key 0.
            return new Telerik.OpenAccess.RT.OID.LongIdentity(typeof(MEASURED_RAW_DATA), this.id);
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual Telerik.OpenAccess.IObjectId OpenAccessEnhancedNewObjectIdInstance(string idString)
        {
            // Parsing of idString is left to LongIdentity.
            return new Telerik.OpenAccess.RT.OID.LongIdentity(typeof(MEASURED_RAW_DATA), idString);
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedNewInstance(Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager, Telerik.OpenAccess.IObjectId id)
        {
            MEASURED_RAW_DATA result = new MEASURED_RAW_DATA();
            // The state manager must be attached before ReplaceFlags runs, because ReplaceFlags
            // returns early without a manager and would leave the flags at 0.
            result.OpenAccessEnhancedReplaceStateManager(stateManager);
            result.OpenAccessEnhancedReplaceFlags();
            // The key is copied last, straight into the id field, so setting it does not count as
            // a tracked change.
            result.OpenAccessEnhancedCopyKeyFieldsFromObjectId(id);
            return result;
        }
        
        /// <summary>
        /// This member supports the .NET OpenAccess infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedNewInstance(Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager)
        {
            MEASURED_RAW_DATA result = new MEASURED_RAW_DATA();
            result.OpenAccessEnhancedReplaceStateManager(stateManager);
            // No key is copied here, so id remains 0 until it is set.
            result.OpenAccessEnhancedReplaceFlags();
            return result;
        }
        #endregion
    }
}
