using Telerik.OpenAccess;
using Telerik.OpenAccess.Metadata;
using Telerik.OpenAccess.Metadata.Fluent;
using Telerik.OpenAccess.Metadata.Fluent.Advanced;

using System;
using System.Collections.Generic;

namespace MeasuredPartsDomain
{
    partial class BINARY_BLOBS : Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable
    {
        #region Fields
        /// <summary>
        /// The backing fields are listed alphabetically in the registry below; slot numbers 0 to 6
        /// follow that order, not the order declared here.
        /// </summary>
        private long id;
        private byte[] value;
        private System.Nullable<System.DateTime> date_created;
        private string created_by;
        private System.Nullable<System.DateTime> date_modified;
        private string modified_by;
        private IList<CHARACTERISTICS> characteristics;
        #endregion
        /// <summary>
        /// Never assigned here, so it stays zero and the local slot numbers equal the absolute
        /// field numbers; every slot index is still written as an offset from it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private static readonly int OpenAccessEnhancedInheritedFieldCount;
        #region IPersistenceCapable Members
        [NonSerialized]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        protected Telerik.OpenAccess.SPI.dataobjects.StateManager OpenAccessEnhancedStateManager;
        /// <summary>
        /// Zero means plain field access; the string and date getters below consult the state
        /// manager only when this is positive.
        /// </summary>
        [NonSerialized]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        protected short OpenAccessEnhancedFlags;
        /// <summary>
        /// This method is used by the enhancer to determing if the instance is of a persistent type or not.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsPersistent()
        {
            // An instance without a state manager is transient and reports false from every state
            // query.
            return this.OpenAccessEnhancedStateManager != null && this.OpenAccessEnhancedStateManager.IsPersistent(this);
        }

        /// <summary>
        /// This method is used by the enhancer to determing if the instance is of a persistent type s and if it is already being
        /// persisted by a PersistenceManager.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsTransactional()
        {
            return this.OpenAccessEnhancedStateManager != null && this.OpenAccessEnhancedStateManager.IsTransactional(this);
        }

        /// <summary>
        /// This method is used by the enhancer to determing if the instance is of a persistent type and if it is in a state that isn't flushed to the database yet.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsNew()
        {
            return this.OpenAccessEnhancedStateManager != null && this.OpenAccessEnhancedStateManager.IsNew(this);
        }

        /// <summary>
        /// This method is used by the enhancer to determing if the instance is of a persistent type and if the fieldName field is dirty.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsDirty(string fieldName)
        {
            return this.OpenAccessEnhancedStateManager != null && this.OpenAccessEnhancedStateManager.IsDirty(this, fieldName);
        }

        /// <summary>
        /// This method is used by the enhancer to determing if the instance is of a persistent type and if the delete state is set for the instance.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsDeleted()
        {
            return this.OpenAccessEnhancedStateManager != null && this.OpenAccessEnhancedStateManager.IsDeleted(this);
        }

        /// <summary>
        /// This method is used by the enhancer to mark a field dirty and flag it as modified. This will only happen if the instance is persistent.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public void OpenAccessEnhancedMakeDirty(string fieldName)
        {
            // On a transient instance this does nothing, so no change is recorded.
            this.OpenAccessEnhancedStateManager?.MakeDirty(this, fieldName);
        }
        
        /// <summary>
        /// This method is used by the enhancer to determing if the instance is of a persistent type s and if it is already being
        /// persisted by a PersistenceManager.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public Telerik.OpenAccess.SPI.IPersistenceManager OpenAccessEnhancedGetPersistenceManager()
        {
            return this.OpenAccessEnhancedStateManager?.GetPersistenceManager(this);
        }

        /// <summary>
        /// This method is used by the enhancer to determing if the instance is of a persistent type and to return its ObjectId
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public Telerik.OpenAccess.IObjectId OpenAccessEnhancedGetObjectId()
        {
            return this.OpenAccessEnhancedStateManager?.GetObjectId(this);
        }

        /// <summary>
        /// This method is used by the jdoGetcharacteristics-component to access the characteristics member.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static IList<CHARACTERISTICS> OpenAccessEnhancedGetcharacteristics(BINARY_BLOBS owner)
        {
            // Slot 0 must match the position of "characteristics" in the registry array of the
            // static constructor.
            if (owner.OpenAccessEnhancedStateManager != null)
            {
                int slotIndex = 0 + OpenAccessEnhancedInheritedFieldCount;
                if (!owner.OpenAccessEnhancedStateManager.IsLoaded(owner, slotIndex))
                {
                    // GetObjectField gets the current field value as a fallback; whatever it
                    // returns is handed back to the caller.
                    return (IList<CHARACTERISTICS>)owner.OpenAccessEnhancedStateManager.GetObjectField(owner, slotIndex, owner.characteristics);
                }
            }
            return owner.characteristics;
        }
        /// <summary>
        /// This method is used by the jdoSetcharacteristics-component to access the characteristics member.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetcharacteristics(BINARY_BLOBS owner, IList<CHARACTERISTICS> value)
        {
            // With a state manager the old and new values both go to it, so the change can be
            // tracked; the field is not written directly here.
            if (owner.OpenAccessEnhancedStateManager != null)
            {
                owner.OpenAccessEnhancedStateManager.SetObjectField(owner, 0 + OpenAccessEnhancedInheritedFieldCount, owner.characteristics, value);
            }
            else
            {
                owner.characteristics = value;
            }
        }
        /// <summary>
        /// This method is used by the jdoGetcreated_by-component to access the created_by member.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static string OpenAccessEnhancedGetcreated_by(BINARY_BLOBS owner)
        {
            // Unlike the collection and VALUE getters, this one also requires positive flags
            // before a lazy load; with zero or negative flags the cached field is returned as is.
            if ((owner.OpenAccessEnhancedFlags > 0))
            {
                if (owner.OpenAccessEnhancedStateManager != null)
                {
                    int slotIndex = 1 + OpenAccessEnhancedInheritedFieldCount;
                    if (!owner.OpenAccessEnhancedStateManager.IsLoaded(owner, slotIndex))
                    {
                        return owner.OpenAccessEnhancedStateManager.GetStringField(owner, slotIndex, owner.created_by);
                    }
                }
            }
            return owner.created_by;
        }
        /// <summary>
        /// This method is used by the jdoSetcreated_by-component to access the created_by member.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetcreated_by(BINARY_BLOBS owner, string value)
        {
            // The setter tests for nonzero flags, while the getter tests for positive ones, so
            // negative flags still route writes through the state manager.
            if ((owner.OpenAccessEnhancedFlags != 0))
            {
                if (owner.OpenAccessEnhancedStateManager != null)
                {
                    owner.OpenAccessEnhancedStateManager.SetStringField(owner, 1 + OpenAccessEnhancedInheritedFieldCount, owner.created_by, value);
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
        /// This method is used by the jdoGetdate_created-component to access the date_created member.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static System.Nullable<System.DateTime> OpenAccessEnhancedGetdate_created(BINARY_BLOBS owner)
        {
            if ((owner.OpenAccessEnhancedFlags > 0))
            {
                if (owner.OpenAccessEnhancedStateManager != null)
                {
                    // Slot 2 is date_created, the third entry of the registry array.
                    int slotIndex = 2 + OpenAccessEnhancedInheritedFieldCount;
                    if (!owner.OpenAccessEnhancedStateManager.IsLoaded(owner, slotIndex))
                    {
                        return owner.OpenAccessEnhancedStateManager.GetNullableField<System.DateTime>(owner, slotIndex, owner.date_created);
                    }
                }
            }
            return owner.date_created;
        }
        /// <summary>
        /// This method is used by the jdoSetdate_created-component to access the date_created member.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetdate_created(BINARY_BLOBS owner, System.Nullable<System.DateTime> value)
        {
            if ((owner.OpenAccessEnhancedFlags != 0))
            {
                if (owner.OpenAccessEnhancedStateManager != null)
                {
                    owner.OpenAccessEnhancedStateManager.SetNullableField<System.DateTime>(owner, 2 + OpenAccessEnhancedInheritedFieldCount, owner.date_created, value);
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
        /// This method is used by the jdoGetdate_modified-component to access the date_modified member.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static System.Nullable<System.DateTime> OpenAccessEnhancedGetdate_modified(BINARY_BLOBS owner)
        {
            if ((owner.OpenAccessEnhancedFlags > 0))
            {
                if (owner.OpenAccessEnhancedStateManager != null)
                {
                    // Slot 3 is date_modified; the same flag and load checks apply as for
                    // date_created.
                    int slotIndex = 3 + OpenAccessEnhancedInheritedFieldCount;
                    if (!owner.OpenAccessEnhancedStateManager.IsLoaded(owner, slotIndex))
                    {
                        return owner.OpenAccessEnhancedStateManager.GetNullableField<System.DateTime>(owner, slotIndex, owner.date_modified);
                    }
                }
            }
            return owner.date_modified;
        }
        /// <summary>
        /// This method is used by the jdoSetdate_modified-component to access the date_modified member.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetdate_modified(BINARY_BLOBS owner, System.Nullable<System.DateTime> value)
        {
            if ((owner.OpenAccessEnhancedFlags != 0))
            {
                if (owner.OpenAccessEnhancedStateManager != null)
                {
                    owner.OpenAccessEnhancedStateManager.SetNullableField<System.DateTime>(owner, 3 + OpenAccessEnhancedInheritedFieldCount, owner.date_modified, value);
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
        /// This method is used by the jdoGetid-component to access the id member.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static long OpenAccessEnhancedGetid(BINARY_BLOBS owner)
        {
            // The key is always read straight from the field, with no load check, since it is
            // filled from the object id on creation.
            return owner.id;
        }
        /// <summary>
        /// This method is used by the jdoSetid-component to access the id member.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetid(BINARY_BLOBS owner, long value)
        {
            if (owner.OpenAccessEnhancedStateManager != null)
            {
                // Slot 4 is the key field, marked as primary key in the registry entry for "id".
                owner.OpenAccessEnhancedStateManager.SetField<long>(owner, 4 + OpenAccessEnhancedInheritedFieldCount, owner.id, value);
            }
            else
            {
                owner.id = value;
            }
        }
        /// <summary>
        /// This method is used by the jdoGetmodified_by-component to access the modified_by member.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static string OpenAccessEnhancedGetmodified_by(BINARY_BLOBS owner)
        {
            if ((owner.OpenAccessEnhancedFlags > 0))
            {
                if (owner.OpenAccessEnhancedStateManager != null)
                {
                    // Slot 5 is modified_by, the sixth registry entry.
                    int slotIndex = 5 + OpenAccessEnhancedInheritedFieldCount;
                    if (!owner.OpenAccessEnhancedStateManager.IsLoaded(owner, slotIndex))
                    {
                        return owner.OpenAccessEnhancedStateManager.GetStringField(owner, slotIndex, owner.modified_by);
                    }
                }
            }
            return owner.modified_by;
        }
        /// <summary>
        /// This method is used by the jdoSetmodified_by-component to access the modified_by member.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetmodified_by(BINARY_BLOBS owner, string value)
        {
            if ((owner.OpenAccessEnhancedFlags != 0))
            {
                if (owner.OpenAccessEnhancedStateManager != null)
                {
                    owner.OpenAccessEnhancedStateManager.SetStringField(owner, 5 + OpenAccessEnhancedInheritedFieldCount, owner.modified_by, value);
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
        /// This method is used by the jdoGetvalue-component to access the value member.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static byte[] OpenAccessEnhancedGetvalue(BINARY_BLOBS owner)
        {
            // VALUE is gated only on the state manager, not on the flags, so the binary data is
            // loaded lazily whenever the slot is not yet loaded.
            if (owner.OpenAccessEnhancedStateManager != null)
            {
                int slotIndex = 6 + OpenAccessEnhancedInheritedFieldCount;
                if (!owner.OpenAccessEnhancedStateManager.IsLoaded(owner, slotIndex))
                {
                    return (byte[])owner.OpenAccessEnhancedStateManager.GetObjectField(owner, slotIndex, owner.value);
                }
            }
            return owner.value;
        }
        /// <summary>
        /// This method is used by the jdoSetvalue-component to access the value member.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSetvalue(BINARY_BLOBS owner, byte[] value)
        {
            if (owner.OpenAccessEnhancedStateManager != null)
            {
                // The old array and the new one are both passed on, so the state manager sees the
                // change.
                owner.OpenAccessEnhancedStateManager.SetObjectField(owner, 6 + OpenAccessEnhancedInheritedFieldCount, owner.value, value);
            }
            else
            {
                owner.value = value;
            }
        }

        /// <summary>
        /// This method is used by the enhancer to replace the statemanager of a persistence capable object.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceStateManager(Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager)
        {
            if (this.OpenAccessEnhancedStateManager != null)
            {
                // An existing state manager decides the replacement itself; the new one is
                // assigned directly only on a transient instance.
                this.OpenAccessEnhancedStateManager = OpenAccessEnhancedStateManager.ReplacingStateManager(this, stateManager);
            }
            else
            {
                this.OpenAccessEnhancedStateManager = stateManager;
            }
        }

        /// <summary>
        /// This method is used by the enhancer to replace one field in the persistence capable instance.
        /// </summary>
        /// <param name="fieldNumber"></param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceField(int fieldNumber)
        {
            // The case numbers must stay in step with the registry array order and with the slot
            // constants in the accessors; a mismatch loads data into the wrong field.
            switch (fieldNumber - OpenAccessEnhancedInheritedFieldCount)
            {
                case 0:
                    this.characteristics = (IList<CHARACTERISTICS>)this.OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber);
                    break;
                case 1:
                    this.created_by = this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
                    break;
                case 2:
                    this.date_created = this.OpenAccessEnhancedStateManager.ReplacingNullableField<System.DateTime>(this, fieldNumber);
                    break;
                case 3:
                    this.date_modified = this.OpenAccessEnhancedStateManager.ReplacingNullableField<System.DateTime>(this, fieldNumber);
                    break;
                case 4:
                    this.id = this.OpenAccessEnhancedStateManager.ReplacingField<long>(this, fieldNumber);
                    break;
                case 5:
                    this.modified_by = this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
                    break;
                case 6:
                    this.value = (byte[])this.OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber);
                    break;
                default:
                    // Any field number outside 0 to 6 is rejected rather than ignored.
                    throw new MemberAccessException("Internal error: struct slot access (replaceField_invalidSlotNumber, slot=-1)");
            }
        }

        /// <summary>
        /// This method is used by the enhancer to provide one field in the persistence capable instance.
        /// </summary>
        /// <param name="fieldNumber"></param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedProvideField(int fieldNumber)
        {
            // The mapping here must mirror OpenAccessEnhancedReplaceField exactly, so fields
            // provided and replaced are the same ones.
            switch (fieldNumber - OpenAccessEnhancedInheritedFieldCount)
            {
                case 0:
                    this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, this.characteristics);
                    break;
                case 1:
                    this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this.created_by);
                    break;
                case 2:
                    this.OpenAccessEnhancedStateManager.ProvidedNullableField(this, fieldNumber, this.date_created);
                    break;
                case 3:
                    this.OpenAccessEnhancedStateManager.ProvidedNullableField(this, fieldNumber, this.date_modified);
                    break;
                case 4:
                    this.OpenAccessEnhancedStateManager.ProvidedField(this, fieldNumber, this.id);
                    break;
                case 5:
                    this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this.modified_by);
                    break;
                case 6:
                    this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, this.value);
                    break;
                default:
                    // An unknown field number throws, as in OpenAccessEnhancedReplaceField.
                    throw new MemberAccessException("Internal error: struct slot access (provideField_invalidSlotNumber, slot=-1)");
            }
        }

        /// <summary>
        /// This method is used by the enhancer to pre serialize the persistence capable instance.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedPreSerialize()
        {
            this.OpenAccessEnhancedStateManager?.PreSerialize(this);
        }

        /// <summary>
        /// This method is used by the enhancer to remove the required fetch group check when importing state manager.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceFlags()
        {
            // Without a state manager the flags keep their current value.
            if (this.OpenAccessEnhancedStateManager == null) return;
            this.OpenAccessEnhancedFlags = this.OpenAccessEnhancedStateManager.ReplacingFlags(this);
        }

        /// <summary>
        /// This method is used by the enhancer to replace several fields in the persistence capable instance.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceFields(int[] fieldNumbers)
        {
            // Fields are replaced in the order given; a bad number throws part way, leaving
            // earlier fields already replaced.
            for (int i = 0; i < fieldNumbers.Length; i++)
            {
                this.OpenAccessEnhancedReplaceField(fieldNumbers[i]);
            }
        }

        /// <summary>
        /// This method is used by the enhancer to provide several fields in the persistence capable instance.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedProvideFields(int[] fieldNumbers)
        {
            for (int i = 0; i < fieldNumbers.Length; i++)
            {
                this.OpenAccessEnhancedProvideField(fieldNumbers[i]);
            }
        }

        /// <summary>
        /// This method is used by the persistent classes registry. It will return an instance with the factory method
        /// for this type.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private static Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedCreateInstance()
        {
            return new BINARY_BLOBS();
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private static readonly int OpenAccessEnhancedSlotCount;
        /// <summary>
        /// Required constructor that is used by OpenAccess framework.
        /// </summary>
        public BINARY_BLOBS()
        {
        }

        /// <summary>
        /// This static constructor is used by the enhancer to initialize the metadata for the persistence capable superclass.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        static BINARY_BLOBS()
        {
            // Seven managed slots, matching the seven registry entries and the value returned by
            // OpenAccessEnhancedGetManagedFieldCount.
            OpenAccessEnhancedSlotCount = 7;
            // The array order defines the slot numbers used throughout this class: 0
            // characteristics, 1 created_by, 2 date_created, 3 date_modified, 4 id, 5 modified_by,
            // 6 value. Only the id entry has true as its first flag.
            Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo[] fields = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo[]
            {
                new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(BINARY_BLOBS).GetField("characteristics", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, false, false, "CHARACTERISTICS"),
                new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(BINARY_BLOBS).GetField("created_by", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "CREATED_BY"),
                new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(BINARY_BLOBS).GetField("date_created", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "DATE_CREATED"),
                new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(BINARY_BLOBS).GetField("date_modified", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "DATE_MODIFIED"),
                new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(BINARY_BLOBS).GetField("id", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), true, false, false, "ID"),
                new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(BINARY_BLOBS).GetField("modified_by", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, true, false, "MODIFIED_BY"),
                new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(BINARY_BLOBS).GetField("value", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), false, false, false, "VALUE")
            };

            // A null base type registers this class as the root of its hierarchy.
            System.Type baseType = null;
            // A single long key, so ids are LongIdentity throughout this class.
            System.Type idType = typeof(Telerik.OpenAccess.RT.OID.LongIdentity);

            Telerik.OpenAccess.RT.PersistentClassesRegistry.RegisterType(typeof(BINARY_BLOBS), idType, fields, baseType, OpenAccessEnhancedCreateInstance);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static int OpenAccessEnhancedGetManagedFieldCount()
        {
            // With no inherited fields this returns 7.
            return 7 + OpenAccessEnhancedInheritedFieldCount;
        }
        #endregion
        #region IDirectFieldHandler Members
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedCopyKeyFieldsToObjectId(Telerik.OpenAccess.IObjectId id)
        {
            // The identity is a single field, so copying key fields into an object id is not
            // supported and always throws.
            throw new MemberAccessException("Called CopyKeyFieldsToOjectId with Single Field Id.");
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedCopyKeyFieldsFromObjectId(Telerik.OpenAccess.IObjectId id)
        {
            // The cast throws if the id is not a LongIdentity.
            Telerik.OpenAccess.RT.OID.LongIdentity o = (Telerik.OpenAccess.RT.OID.LongIdentity)id;
            this.id = o.getKey();
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual Telerik.OpenAccess.IObjectId OpenAccessEnhancedNewObjectIdInstance()
        {
            return new Telerik.OpenAccess.RT.OID.LongIdentity(typeof(BINARY_BLOBS), this.id);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual Telerik.OpenAccess.IObjectId OpenAccessEnhancedNewObjectIdInstance(string idString)
        {
            return new Telerik.OpenAccess.RT.OID.LongIdentity(typeof(BINARY_BLOBS), idString);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedNewInstance(Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager, Telerik.OpenAccess.IObjectId id)
        {
            // Order matters: the state manager is attached first, then the flags are read from it,
            // then the key is copied, so the new instance is linked before its id is set.
            BINARY_BLOBS instance = new BINARY_BLOBS();
            instance.OpenAccessEnhancedReplaceStateManager(stateManager);
            instance.OpenAccessEnhancedReplaceFlags();
            instance.OpenAccessEnhancedCopyKeyFieldsFromObjectId(id);
            return instance;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedNewInstance(Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager)
        {
            // Same as the overload above, but the key is left at its default of zero.
            BINARY_BLOBS instance = new BINARY_BLOBS();
            instance.OpenAccessEnhancedReplaceStateManager(stateManager);
            instance.OpenAccessEnhancedReplaceFlags();
            return instance;
        }
        #endregion
    }
}
