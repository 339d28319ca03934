// Stands in for Telerik OpenAccess ORM: the enhancer's runtime contract (Telerik.OpenAccess.SPI,
// .SPI.dataobjects, .RT, .RT.OID). This stand-in never attaches a StateManager, so the enhanced
// getters and setters of the entities read and write their plain fields.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Telerik.OpenAccess
{
    public partial interface IObjectId { }

    [AttributeUsage(AttributeTargets.Class)]
    public partial class PersistenceCapableAttribute : Attribute
    {
        public string Identity { get; set; }
        public bool IdentityField { get; set; }
    }
}

namespace Telerik.OpenAccess.SPI
{
    public partial interface IPersistenceManager { }
}

namespace Telerik.OpenAccess.SPI.dataobjects
{
    public partial interface PersistenceCapable { }

    public partial interface StateManager
    {
        bool IsLoaded(PersistenceCapable pc, int field);
        bool IsPersistent(PersistenceCapable pc);
        bool IsTransactional(PersistenceCapable pc);
        bool IsNew(PersistenceCapable pc);
        bool IsDeleted(PersistenceCapable pc);
        bool IsDirty(PersistenceCapable pc, string fieldName);
        void MakeDirty(PersistenceCapable pc, string fieldName);
        Telerik.OpenAccess.SPI.IPersistenceManager GetPersistenceManager(PersistenceCapable pc);
        Telerik.OpenAccess.IObjectId GetObjectId(PersistenceCapable pc);
        void PreSerialize(PersistenceCapable pc);
        short ReplacingFlags(PersistenceCapable pc);
        StateManager ReplacingStateManager(PersistenceCapable pc, StateManager sm);
        T GetField<T>(PersistenceCapable pc, int field, T current);
        void SetField<T>(PersistenceCapable pc, int field, T current, T value);
        void ProvidedField<T>(PersistenceCapable pc, int field, T current);
        T ReplacingField<T>(PersistenceCapable pc, int field);
        T? GetNullableField<T>(PersistenceCapable pc, int field, T? current) where T : struct;
        void SetNullableField<T>(PersistenceCapable pc, int field, T? current, T? value) where T : struct;
        void ProvidedNullableField<T>(PersistenceCapable pc, int field, T? current) where T : struct;
        T? ReplacingNullableField<T>(PersistenceCapable pc, int field) where T : struct;
        string GetStringField(PersistenceCapable pc, int field, string current);
        void SetStringField(PersistenceCapable pc, int field, string current, string value);
        void ProvidedStringField(PersistenceCapable pc, int field, string current);
        string ReplacingStringField(PersistenceCapable pc, int field);
        object GetObjectField(PersistenceCapable pc, int field, object current);
        void SetObjectField(PersistenceCapable pc, int field, object current, object value);
        void ProvidedObjectField(PersistenceCapable pc, int field, object current);
        object ReplacingObjectField(PersistenceCapable pc, int field);
    }
}

namespace Telerik.OpenAccess.RT
{
    using Telerik.OpenAccess.SPI.dataobjects;

    /// <summary>Records the classes the enhancer registered; the stand-in maps by the fluent metadata instead.</summary>
    public static partial class PersistentClassesRegistry
    {
        public delegate PersistenceCapable CreateInstance();

        public partial class RegistryFieldInfo
        {
            public FieldInfo Field;
            public string Name;
            public RegistryFieldInfo(FieldInfo field, bool isKey, bool isDefaultFetch, bool isEmbedded, string name)
            {
                Field = field;
                Name = name;
            }
        }

        private static readonly Dictionary<Type, CreateInstance> registered = new Dictionary<Type, CreateInstance>();

        public static void RegisterType(Type type, Type identityType, RegistryFieldInfo[] fields, Type baseType, CreateInstance factory)
        {
            lock (registered) registered[type] = factory;
        }
    }
}

namespace Telerik.OpenAccess.RT.OID
{
    public partial class LongIdentity : Telerik.OpenAccess.IObjectId
    {
        private readonly Type type;
        private readonly long key;
        public LongIdentity(Type type, long key) { this.type = type; this.key = key; }
        public LongIdentity(Type type, string key) : this(type, long.Parse(key, System.Globalization.CultureInfo.InvariantCulture)) { }
        public long getKey() { return key; }
        public override string ToString() { return key.ToString(System.Globalization.CultureInfo.InvariantCulture); }
    }
}
