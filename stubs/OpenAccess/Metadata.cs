// Stands in for Telerik OpenAccess ORM: the mapping API (Telerik.OpenAccess.Metadata, .Metadata.Fluent,
// .Metadata.Fluent.Advanced). The fluent calls record table, column, key and association facts that
// OpenAccessContext uses to read and write rows; settings that only tune the real ORM are accepted and kept.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Telerik.OpenAccess
{
    public enum DataAccessKind { ReadWrite, ReadOnly, InsertOnly }
    public enum OptimisticConcurrencyControlStrategy { Default, None, Changed, All, Version, Timestamp, Backend }
}

namespace Telerik.OpenAccess.Metadata
{
    public enum KeyGenerator { Default, Autoinc, HighLow, Guid, Verify }
    public enum NamingSourceStrategy { Default, Property, Field }

    public abstract partial class MetadataSource
    {
        private IList<Fluent.MappingConfiguration> mappings;

        /// <summary>The class mappings this source declares, prepared once.</summary>
        public IList<Fluent.MappingConfiguration> GetMappings()
        {
            lock (this)
            {
                if (mappings == null)
                {
                    var list = BuildMappings();
                    mappings = list;
                }
                return mappings;
            }
        }

        protected abstract IList<Fluent.MappingConfiguration> BuildMappings();
    }

    public partial class MetadataContainer
    {
        public string Name { get; set; }
        public string DefaultNamespace { get; set; }
        public NameGenerator NameGenerator { get; } = new NameGenerator();
    }

    public partial class NameGenerator
    {
        public NamingSourceStrategy SourceStrategy { get; set; }
        public bool RemoveCamelCase { get; set; }
    }
}

namespace Telerik.OpenAccess.Metadata.Fluent
{
    public abstract partial class FluentMetadataSource : MetadataSource
    {
        protected abstract IList<MappingConfiguration> PrepareMapping();
        protected virtual void SetContainerSettings(MetadataContainer container) { }

        protected override IList<MappingConfiguration> BuildMappings()
        {
            // The container passed to SetContainerSettings is a new one that is then dropped, so
            // naming settings made there change nothing here, whereas the real fluent source
            // builds its model with them.
            SetContainerSettings(new MetadataContainer());
            return PrepareMapping();
        }
    }

    /// <summary>The mapping of one class: its table, columns and associations.</summary>
    public abstract partial class MappingConfiguration
    {
        public string TableName;
        public readonly List<PropertyConfiguration> Properties = new List<PropertyConfiguration>();
        public readonly List<NavigationConfiguration> Associations = new List<NavigationConfiguration>();
        public abstract Type EntityType { get; }

        internal static PropertyInfo Member(LambdaExpression e)
        {
            Expression body = e.Body;
            while (body is UnaryExpression u) body = u.Operand;
            return (PropertyInfo)((MemberExpression)body).Member;
        }
    }

    public partial class MappingConfiguration<T> : MappingConfiguration
    {
        public override Type EntityType { get { return typeof(T); } }

        public ClassConfiguration<T> MapType() { return new ClassConfiguration<T>(this); }
        /// <summary>
        /// The members expression is ignored, so only columns added through HasProperty are mapped,
        /// whereas the real MapType maps each listed member as a default column.
        /// </summary>
        public ClassConfiguration<T> MapType(Expression<Func<T, object>> members) { return new ClassConfiguration<T>(this); }

        private TConf Add<TConf>(TConf c, LambdaExpression e) where TConf : PropertyConfiguration
        {
            c.Property = Member(e);
            Properties.Add(c);
            return c;
        }

        public StringPropertyConfiguration HasProperty(Expression<Func<T, string>> property) { return Add(new StringPropertyConfiguration(), property); }
        public DateTimePropertyConfiguration HasProperty(Expression<Func<T, DateTime>> property) { return Add(new DateTimePropertyConfiguration(), property); }
        public DateTimePropertyConfiguration HasProperty(Expression<Func<T, DateTime?>> property) { return Add(new DateTimePropertyConfiguration(), property); }
        public PrimitivePropertyConfiguration HasProperty<TProperty>(Expression<Func<T, TProperty>> property) { return Add(new PrimitivePropertyConfiguration(), property); }

        public NavigationPropertyConfiguration<T, TTarget> HasAssociation<TTarget>(Expression<Func<T, TTarget>> property)
        {
            var c = new NavigationPropertyConfiguration<T, TTarget> { Property = Member(property), TargetType = typeof(TTarget) };
            Associations.Add(c);
            return c;
        }

        public NavigationPropertyConfiguration<T, TTarget> HasAssociation<TTarget>(Expression<Func<T, IList<TTarget>>> property)
        {
            var c = new NavigationPropertyConfiguration<T, TTarget> { Property = Member(property), TargetType = typeof(TTarget), IsCollection = true };
            Associations.Add(c);
            return c;
        }
    }

    public partial class ClassConfiguration<T>
    {
        private readonly MappingConfiguration<T> owner;
        public ClassConfiguration(MappingConfiguration<T> owner) { this.owner = owner; }
        /// <summary>
        /// Records no strategy, whereas the real ORM applies the given concurrency control to the
        /// class's updates and deletes.
        /// </summary>
        public ClassConfiguration<T> WithConcurencyControl(OptimisticConcurrencyControlStrategy strategy) { return this; }
        public ClassConfiguration<T> ToTable(string tableName) { owner.TableName = tableName; return this; }
    }

    /// <summary>One mapped property: its column, and whether it is the identity key.</summary>
    public abstract partial class PropertyConfiguration
    {
        public PropertyInfo Property;
        public string Column;
        public string FieldName;
        public bool IsKey;
        public KeyGenerator KeyGenerator;
        public bool Nullable = true;
        public int? Length, Precision, Scale;
    }

    public abstract partial class PropertyConfigurationBase<TSelf> : PropertyConfiguration where TSelf : PropertyConfigurationBase<TSelf>
    {
        public TSelf IsIdentity() { IsKey = true; return (TSelf)this; }
        public TSelf IsIdentity(KeyGenerator generator) { IsKey = true; KeyGenerator = generator; return (TSelf)this; }
        public TSelf HasFieldName(string name) { FieldName = name; return (TSelf)this; }
        /// <summary>
        /// The access kind is not recorded, whereas the real ORM honours it when deciding whether
        /// to write the column.
        /// </summary>
        public TSelf WithDataAccessKind(DataAccessKind kind) { return (TSelf)this; }
        public TSelf ToColumn(string name) { Column = name; return (TSelf)this; }
        public TSelf IsNullable() { Nullable = true; return (TSelf)this; }
        public TSelf IsNotNullable() { Nullable = false; return (TSelf)this; }
        public TSelf HasLength(int length) { Length = length; return (TSelf)this; }
        public TSelf HasPrecision(int precision) { Precision = precision; return (TSelf)this; }
        public TSelf HasScale(int scale) { Scale = scale; return (TSelf)this; }
        /// <summary>
        /// The column type and the Unicode flag are not recorded, whereas the real configuration
        /// uses them for the column's SQL type.
        /// </summary>
        public TSelf HasColumnType(string type) { return (TSelf)this; }
        public TSelf IsUnicode() { return (TSelf)this; }
    }

    public partial class PrimitivePropertyConfiguration : PropertyConfigurationBase<PrimitivePropertyConfiguration> { }
    public partial class StringPropertyConfiguration : PropertyConfigurationBase<StringPropertyConfiguration> { }
    public partial class DateTimePropertyConfiguration : PropertyConfigurationBase<DateTimePropertyConfiguration> { }

    /// <summary>One end of an association: a reference or a list of the target class.</summary>
    public abstract partial class NavigationConfiguration
    {
        public PropertyInfo Property;
        public Type TargetType;
        public bool IsCollection;
        public PropertyInfo Opposite;
        public string Column;
        /// <summary>From HasConstraint: the member compared on this class and on the target.</summary>
        public PropertyInfo SourceMember, TargetMember;
    }

    public partial class NavigationPropertyConfiguration<TSource, TTarget> : NavigationConfiguration
    {
        /// <summary>
        /// HasFieldName, IsManaged, IsRequired, IsDependent and WithDataAccessKind record nothing
        /// on the association, whereas in the real API they set the backing field, two-sided
        /// management of the association, the required rule, cascade delete of dependents and the
        /// access kind.
        /// </summary>
        public NavigationPropertyConfiguration<TSource, TTarget> HasFieldName(string name) { return this; }
        public NavigationPropertyConfiguration<TSource, TTarget> IsManaged() { return this; }
        public NavigationPropertyConfiguration<TSource, TTarget> IsRequired() { return this; }
        public NavigationPropertyConfiguration<TSource, TTarget> IsDependent() { return this; }
        public NavigationPropertyConfiguration<TSource, TTarget> WithDataAccessKind(DataAccessKind kind) { return this; }
        public NavigationPropertyConfiguration<TSource, TTarget> ToColumn(string name) { Column = name; return this; }

        public NavigationPropertyConfiguration<TSource, TTarget> WithOpposite(Expression<Func<TTarget, object>> opposite)
        {
            Opposite = MappingConfiguration.Member(opposite);
            return this;
        }

        public NavigationPropertyConfiguration<TSource, TTarget> HasConstraint(Expression<Func<TSource, TTarget, bool>> constraint)
        {
            var eq = (BinaryExpression)constraint.Body;
            foreach (var side in new[] { eq.Left, eq.Right })
            {
                Expression e = side;
                while (e is UnaryExpression u) e = u.Operand;
                var m = (MemberExpression)e;
                if (m.Expression == constraint.Parameters[0]) SourceMember = (PropertyInfo)m.Member;
                else TargetMember = (PropertyInfo)m.Member;
            }
            return this;
        }
    }
}

namespace Telerik.OpenAccess.Metadata.Fluent.Advanced
{
    /// <summary>Placeholder for the advanced fluent namespace that the mapping files import.</summary>
    public static partial class AdvancedMappingExtensions { }
}
