/*
 * Describes to the Telerik OpenAccess fluent mapper how the THEORETICAL_FEATURE_DIMENSIONS and
 * THEORETICAL_DIMENSIONS classes map onto database tables. Building a type's mapping goes in three
 * steps on one shared MappingConfiguration object: create the class configuration, add property
 * mappings, then add association mappings. For THEORETICAL_FEATURE_DIMENSIONS, the scalar id
 * columns and the object references are tied to the same foreign key columns.
 */
namespace TheoreticalPartsDomain
{
    using Telerik.OpenAccess;
    using Telerik.OpenAccess.Metadata;
    using Telerik.OpenAccess.Metadata.Fluent;
    
    public partial class TheoreticalPartsContextMetadataSource : FluentMetadataSource
    {
        
        /// <summary>
        /// Each property is bound to a backing field and a column. Precision 10 with scale 0
        /// declares whole-number columns.
        /// </summary>
        public void PrepareTHEORETICAL_FEATURE_DIMENSIONSPropertyConfigurations(MappingConfiguration<THEORETICAL_FEATURE_DIMENSIONS> configuration)
        {
            // ID is the key, and the database fills it by auto-increment on insert.
            configuration.HasProperty(x => x.ID)
                .IsIdentity(KeyGenerator.Autoinc)
                .HasFieldName("id")
                .WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("ID")
                .IsNotNullable()
                .HasPrecision(10)
                .HasScale(0);
            // These foreign key columns are not nullable, which matches the IsRequired
            // associations that reuse them below.
            configuration.HasProperty(x => x.THEORETICAL_FEATURES_ID)
                .HasFieldName("theoretical_features_id")
                .WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("THEORETICAL_FEATURES_ID")
                .IsNotNullable()
                .HasPrecision(10)
                .HasScale(0);
            configuration.HasProperty(x => x.THEORETICAL_DIMENSIONS_ID)
                .HasFieldName("theoretical_dimensions_id")
                .WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("THEORETICAL_DIMENSIONS_ID")
                .IsNotNullable()
                .HasPrecision(10)
                .HasScale(0);
            configuration.HasProperty(x => x.THEORETICAL_PARTS_ID)
                .HasFieldName("theoretical_parts_id")
                .WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("THEORETICAL_PARTS_ID")
                .IsNotNullable()
                .HasPrecision(10)
                .HasScale(0);
            // The audit columns are nullable, so a row can be saved without them, and the text
            // columns are capped at 50 characters.
            configuration.HasProperty(x => x.DATE_CREATED)
                .HasFieldName("date_created")
                .WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("DATE_CREATED")
                .IsNullable();
            configuration.HasProperty(x => x.CREATED_BY)
                .HasFieldName("created_by")
                .WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("CREATED_BY")
                .IsNullable()
                .HasLength(50);
            configuration.HasProperty(x => x.DATE_MODIFIED)
                .HasFieldName("date_modified")
                .WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("DATE_MODIFIED")
                .IsNullable();
            configuration.HasProperty(x => x.MODIFIED_BY)
                .HasFieldName("modified_by")
                .WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("MODIFIED_BY")
                .IsNullable()
                .HasLength(50);
        }
        /// <summary>
        /// Each association reuses a foreign key column that is already mapped as a scalar
        /// property, so the id and the reference read the same column.
        /// </summary>
        public void PrepareTHEORETICAL_FEATURE_DIMENSIONSAssociationConfigurations(MappingConfiguration<THEORETICAL_FEATURE_DIMENSIONS> configuration)
        {
            // HasConstraint pairs the foreign key with the target's ID. IsManaged keeps both ends
            // in step, so setting this reference also updates the opposite
            // THEORETICAL_FEATURE_DIMENSIONS collection on the dimension.
            configuration.HasAssociation(x => x.THEORETICAL_DIMENSIONS)
                .HasFieldName("theoretical_dimensions")
                .WithDataAccessKind(DataAccessKind.ReadWrite)
                .IsRequired()
                .WithOpposite(x => x.THEORETICAL_FEATURE_DIMENSIONS)
                .ToColumn("THEORETICAL_DIMENSIONS_ID")
                .HasConstraint((x,y) => x.THEORETICAL_DIMENSIONS_ID == y.ID)
                .IsManaged();
            // Same pattern, linking to the part through THEORETICAL_PARTS_ID.
            configuration.HasAssociation(x => x.THEORETICAL_PARTS)
                .HasFieldName("theoretical_parts")
                .WithDataAccessKind(DataAccessKind.ReadWrite)
                .IsRequired()
                .WithOpposite(x => x.THEORETICAL_FEATURE_DIMENSIONS)
                .ToColumn("THEORETICAL_PARTS_ID")
                .HasConstraint((x,y) => x.THEORETICAL_PARTS_ID == y.ID)
                .IsManaged();
            // Same pattern, linking to the feature through THEORETICAL_FEATURES_ID.
            configuration.HasAssociation(x => x.THEORETICAL_FEATURES)
                .HasFieldName("theoretical_features")
                .WithDataAccessKind(DataAccessKind.ReadWrite)
                .IsRequired()
                .WithOpposite(x => x.THEORETICAL_FEATURE_DIMENSIONS)
                .ToColumn("THEORETICAL_FEATURES_ID")
                .HasConstraint((x,y) => x.THEORETICAL_FEATURES_ID == y.ID)
                .IsManaged();
        }
        /// <summary>
        /// The class configuration has to be created first, because both Prepare calls add to that
        /// same object before it is returned.
        /// </summary>
        public MappingConfiguration<THEORETICAL_DIMENSIONS> GetTHEORETICAL_DIMENSIONSMappingConfiguration()
        {
            var configuration = GetTHEORETICAL_DIMENSIONSClassConfiguration();
            PrepareTHEORETICAL_DIMENSIONSPropertyConfigurations(configuration);
            PrepareTHEORETICAL_DIMENSIONSAssociationConfigurations(configuration);
            return configuration;
        }

        /// <summary>
        /// Each call builds a fresh configuration, so separate calls do not share state.
        /// </summary>
        public MappingConfiguration<THEORETICAL_DIMENSIONS> GetTHEORETICAL_DIMENSIONSClassConfiguration()
        {
            MappingConfiguration<THEORETICAL_DIMENSIONS> mappingConfiguration = new MappingConfiguration<THEORETICAL_DIMENSIONS>();
            // The lambda tells the mapper how to construct instances. The Changed strategy bases
            // concurrency checks on the fields that changed, not on a version column.
            mappingConfiguration.MapType(x => new THEORETICAL_DIMENSIONS())
                .ToTable("THEORETICAL_DIMENSIONS")
                .WithConcurencyControl(OptimisticConcurrencyControlStrategy.Changed);
            return mappingConfiguration;
        }
    }
}
