/*
 * Builds Telerik OpenAccess fluent mapping configurations that bind domain classes to database
 * tables, columns and foreign-key associations. Each Get...MappingConfiguration method creates a
 * class configuration naming the table and concurrency strategy, then passes that same object
 * through the property and association preparation steps before returning it, so every setting
 * accumulates on one instance. Association methods pair a foreign-key property on one class with
 * the ID of another and name the opposite navigation member, so both ends of a relationship are
 * described together.
 */
using Telerik.OpenAccess;
using Telerik.OpenAccess.Metadata;
using Telerik.OpenAccess.Metadata.Fluent;
using Telerik.OpenAccess.Metadata.Fluent.Advanced;

namespace TheoreticalPartsDomain
{
    public partial class TheoreticalPartsContextMetadataSource : FluentMetadataSource
    {
        public void PrepareTHEORETICAL_LIMITSAssociationConfigurations(MappingConfiguration<TheoreticalPartsDomain.THEORETICAL_LIMITS> configuration)
        {
          // Each limit points to one dimension row where THEORETICAL_DIMENSIONS_ID equals the
          // dimension's ID; IsRequired makes that reference mandatory, and IsManaged has
          // OpenAccess keep the opposite THEORETICAL_LIMITS collection in step when either side is
          // changed.
          configuration.HasAssociation(x => x.THEORETICAL_DIMENSIONS).WithOpposite(x => x.THEORETICAL_LIMITS).ToColumn("THEORETICAL_DIMENSIONS_ID").HasConstraint((x, y) => x.THEORETICAL_DIMENSIONS_ID == y.ID).HasFieldName("theoretical_dimensions").WithDataAccessKind(DataAccessKind.ReadWrite).IsRequired().IsManaged();
        }

        public MappingConfiguration<TheoreticalPartsDomain.THEORETICAL_FEATURES> GetTHEORETICAL_FEATURESMappingConfiguration()
        {
            // The class configuration must exist first, because the two Prepare calls only add
            // settings to the object it returns.
            var configuration = GetTHEORETICAL_FEATURESClassConfiguration();
            PrepareTHEORETICAL_FEATURESPropertyConfigurations(configuration);
            PrepareTHEORETICAL_FEATURESAssociationConfigurations(configuration);
            return configuration;
        }
    
        public MappingConfiguration<TheoreticalPartsDomain.THEORETICAL_FEATURES> GetTHEORETICAL_FEATURESClassConfiguration()
        {
            var classConfig = new MappingConfiguration<TheoreticalPartsDomain.THEORETICAL_FEATURES>();
            // The Changed strategy makes updates check only the columns that were modified, so
            // concurrent edits to different columns of one feature do not conflict.
            classConfig.MapType(x => new TheoreticalPartsDomain.THEORETICAL_FEATURES()).ToTable("THEORETICAL_FEATURES").WithConcurencyControl(OptimisticConcurrencyControlStrategy.Changed);
            return classConfig;
        }
    
        public void PrepareTHEORETICAL_FEATURESPropertyConfigurations(MappingConfiguration<TheoreticalPartsDomain.THEORETICAL_FEATURES> configuration)
        {
          // Precision 10 with scale 0 maps ID to a whole number of up to ten digits, generated by
          // the database on insert.
          configuration.HasProperty(x => x.ID).IsIdentity(KeyGenerator.Autoinc).HasFieldName("id").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("ID").IsNotNullable().HasPrecision(10).HasScale(0);
          configuration.HasProperty(x => x.NAME).IsNotNullable().HasLength(260).HasFieldName("name").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("NAME");
          configuration.HasProperty(x => x.FEATURE_TYPE).IsNotNullable().HasLength(50).HasFieldName("feature_type").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("FEATURE_TYPE");
          configuration.HasProperty(x => x.SUBTYPE).IsNullable().HasLength(50).HasFieldName("subtype").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("SUBTYPE");
          // Precision 1 allows CRITICAL to hold a single digit.
          configuration.HasProperty(x => x.CRITICAL).IsNotNullable().HasPrecision(1).HasFieldName("critical").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("CRITICAL");
          // This column is the foreign key used by the parts association below, and it stays not
          // nullable to match that association's IsRequired.
          configuration.HasProperty(x => x.THEORETICAL_PARTS_ID).HasFieldName("theoretical_parts_id").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("THEORETICAL_PARTS_ID").IsNotNullable().HasPrecision(10).HasScale(0);
          configuration.HasProperty(x => x.GUID).IsNotNullable().HasLength(50).HasFieldName("guid").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("GUID");
          // The audit columns are nullable, so a row can be saved before any created or modified
          // values are set.
          configuration.HasProperty(x => x.DATE_CREATED).IsNullable().HasFieldName("date_created").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("DATE_CREATED");
          configuration.HasProperty(x => x.CREATED_BY).IsNullable().HasLength(50).HasFieldName("created_by").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("CREATED_BY");
          configuration.HasProperty(x => x.DATE_MODIFIED).IsNullable().HasFieldName("date_modified").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("DATE_MODIFIED");
          configuration.HasProperty(x => x.MODIFIED_BY).IsNullable().HasLength(50).HasFieldName("modified_by").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("MODIFIED_BY");
        }
    
        public void PrepareTHEORETICAL_FEATURESAssociationConfigurations(MappingConfiguration<TheoreticalPartsDomain.THEORETICAL_FEATURES> configuration)
        {
          // Many features belong to one part, linked by THEORETICAL_PARTS_ID; the part's
          // THEORETICAL_FEATURES collection is the opposite end.
          configuration.HasAssociation(x => x.THEORETICAL_PARTS).WithOpposite(x => x.THEORETICAL_FEATURES).ToColumn("THEORETICAL_PARTS_ID").HasConstraint((x, y) => x.THEORETICAL_PARTS_ID == y.ID).HasFieldName("theoretical_parts").WithDataAccessKind(DataAccessKind.ReadWrite).IsRequired().IsManaged();
          // The lambda parameters are swapped here, so y is this feature and x is a child
          // dimension row, whose THEORETICAL_FEATURES_ID points back to the feature. Without
          // IsRequired, a feature may have no dimension rows.
          configuration.HasAssociation(x => x.THEORETICAL_FEATURE_DIMENSIONS).ToColumn("THEORETICAL_FEATURES_ID").HasConstraint((y, x) => x.THEORETICAL_FEATURES_ID == y.ID).HasFieldName("theoretical_feature_dimensions").WithDataAccessKind(DataAccessKind.ReadWrite).WithOpposite(x => x.THEORETICAL_FEATURES).IsManaged();
          // Characteristics follow the same one-to-many pattern through their own
          // THEORETICAL_FEATURES_ID column.
          configuration.HasAssociation(x => x.CHARACTERISTICS).ToColumn("THEORETICAL_FEATURES_ID").HasConstraint((y, x) => x.THEORETICAL_FEATURES_ID == y.ID).HasFieldName("characteristics").WithDataAccessKind(DataAccessKind.ReadWrite).WithOpposite(x => x.THEORETICAL_FEATURES).IsManaged();
        }
    
        public MappingConfiguration<TheoreticalPartsDomain.THEORETICAL_FEATURE_DIMENSIONS> GetTHEORETICAL_FEATURE_DIMENSIONSMappingConfiguration()
        {
            // Follows the same create-then-prepare order as the feature mapping, so the property
            // and association steps add to the returned class configuration.
            var configuration = GetTHEORETICAL_FEATURE_DIMENSIONSClassConfiguration();
            PrepareTHEORETICAL_FEATURE_DIMENSIONSPropertyConfigurations(configuration);
            PrepareTHEORETICAL_FEATURE_DIMENSIONSAssociationConfigurations(configuration);
            return configuration;
        }
    
        public MappingConfiguration<TheoreticalPartsDomain.THEORETICAL_FEATURE_DIMENSIONS> GetTHEORETICAL_FEATURE_DIMENSIONSClassConfiguration()
        {
            var classConfig = new MappingConfiguration<TheoreticalPartsDomain.THEORETICAL_FEATURE_DIMENSIONS>();
            classConfig.MapType(x => new TheoreticalPartsDomain.THEORETICAL_FEATURE_DIMENSIONS()).ToTable("THEORETICAL_FEATURE_DIMENSIONS").WithConcurencyControl(OptimisticConcurrencyControlStrategy.Changed);
            return classConfig;
        }
    }
}
