/*
 * Builds Telerik OpenAccess fluent mapping metadata for persistent classes: the associations of
 * MEASURED_DIMENSIONS, and the table, column and association mapping of MEASURED_BINARIES and
 * DATA_SHIFTS. Each Get...MappingConfiguration method first creates a class configuration bound to
 * its table. It then passes that same object to the property and association Prepare methods,
 * which add to it in place, and returns it. Associations use IsManaged, so the runtime keeps both
 * ends of each pair in step when one side changes.
 */
namespace MeasuredPartsDomain
{
    using System.Linq.Expressions;
    using Telerik.OpenAccess;
    using Telerik.OpenAccess.Metadata;
    using Telerik.OpenAccess.Metadata.Fluent;
    using Telerik.OpenAccess.Metadata.Fluent.Advanced;


    public partial class MeasuredPartsContextMetadataSource : FluentMetadataSource
    {
        /// <summary>
        /// The parameter order of each HasConstraint lambda decides where the foreign key lives. In
        /// (y, x) =&gt; x.MEASURED_DIMENSIONS_ID == y.ID, the first parameter is this dimension, so
        /// the related row (transformation, profile point, comment and so on) holds
        /// MEASURED_DIMENSIONS_ID. In (x, y) =&gt; x.ALIGNMENTS_ID == y.ID, this dimension row
        /// holds the key.
        /// </summary>
        public void PrepareMEASURED_DIMENSIONSAssociationConfigurations(MappingConfiguration<MEASURED_DIMENSIONS> configuration)
        {
            configuration.HasAssociation(x => x.TRANSFORMATIONS).WithOpposite(x => x.MEASURED_DIMENSIONS).HasFieldName("transformations").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("MEASURED_DIMENSIONS_ID").HasConstraint((y, x) =>  x.MEASURED_DIMENSIONS_ID == y.ID).IsManaged();
            configuration.HasAssociation(x => x.MEASURED_PROFILE_POINTS).WithOpposite(x => x.MEASURED_DIMENSIONS).HasFieldName("measured_profile_points").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("MEASURED_DIMENSIONS_ID").HasConstraint((y, x) =>  x.MEASURED_DIMENSIONS_ID == y.ID).IsManaged();
            configuration.HasAssociation(x => x.MEASURED_FEATURE_DIMENSIONS).WithOpposite(x => x.MEASURED_DIMENSIONS).HasFieldName("measured_feature_dimensions").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("MEASURED_DIMENSIONS_ID").HasConstraint((y, x) =>  x.MEASURED_DIMENSIONS_ID == y.ID).IsManaged();
            // Unlike MEASURED_PARTS below, this association has no IsRequired, so a dimension may
            // have no alignment at the mapping level.
            configuration.HasAssociation(x => x.ALIGNMENTS).WithOpposite(x => x.MEASURED_DIMENSIONS).HasFieldName("alignments").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("ALIGNMENTS_ID").HasConstraint((x, y) =>  x.ALIGNMENTS_ID == y.ID).IsManaged();
            // IsRequired makes a dimension without a part invalid. The key column
            // MEASURED_PARTS_ID sits on the dimension row.
            configuration.HasAssociation(x => x.MEASURED_PARTS).IsRequired().HasFieldName("measured_parts").WithOpposite(x => x.MEASURED_DIMENSIONS).WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("MEASURED_PARTS_ID").HasConstraint((x, y) =>  x.MEASURED_PARTS_ID == y.ID).IsManaged();
            configuration.HasAssociation(x => x.DATA_SHIFTS).WithOpposite(x => x.MEASURED_DIMENSIONS).HasFieldName("data_shifts").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("MEASURED_DIMENSIONS_ID").HasConstraint((y, x) =>  x.MEASURED_DIMENSIONS_ID == y.ID).IsManaged();
            configuration.HasAssociation(x => x.COMMENTS).WithOpposite(x => x.MEASURED_DIMENSIONS).HasFieldName("comments").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("MEASURED_DIMENSIONS_ID").HasConstraint((y, x) =>  x.MEASURED_DIMENSIONS_ID == y.ID).IsManaged();
            configuration.HasAssociation(x => x.CHARACTERISTICS).WithOpposite(x => x.MEASURED_DIMENSIONS).HasFieldName("characteristics").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("MEASURED_DIMENSIONS_ID").HasConstraint((y, x) =>  x.MEASURED_DIMENSIONS_ID == y.ID).IsManaged();
        }

        #region MEASURED_BINARIES
        /// <summary>
        /// The call order fixes the sequence: the table mapping first, then scalar columns, then
        /// the link to MEASURED_PARTS, all on one configuration object.
        /// </summary>
        public MappingConfiguration<MEASURED_BINARIES> GetMEASURED_BINARIESMappingConfiguration()
        {
            var mapping = this.GetMEASURED_BINARIESClassConfiguration();
            this.PrepareMEASURED_BINARIESPropertyConfigurations(mapping);
            this.PrepareMEASURED_BINARIESAssociationConfigurations(mapping);
            return mapping;
        }

        public MappingConfiguration<MEASURED_BINARIES> GetMEASURED_BINARIESClassConfiguration()
        {
            var classConfiguration = new MappingConfiguration<MEASURED_BINARIES>();
            // The empty anonymous projection maps no members automatically; every column comes
            // from the Prepare methods. The Changed strategy checks only modified columns for
            // optimistic concurrency on update.
            classConfiguration.MapType(x => new { }).WithConcurencyControl(OptimisticConcurrencyControlStrategy.Changed).ToTable("MEASURED_BINARIES");
            return classConfiguration;
        }

        public void PrepareMEASURED_BINARIESPropertyConfigurations(MappingConfiguration<MEASURED_BINARIES> configuration)
        {
            // Database auto-increment generates the key, stored as a 10-digit integer with no
            // decimals.
            configuration.HasProperty(x => x.ID).IsIdentity(KeyGenerator.Autoinc).HasFieldName("id").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("ID").IsNotNullable().HasPrecision(10).HasScale(0);
            configuration.HasProperty(x => x.NAME).IsNotNullable().HasFieldName("name").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("NAME").HasLength(260);
            configuration.HasProperty(x => x.BINARY_TYPE).IsNotNullable().HasFieldName("binary_type").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("BINARY_TYPE").HasLength(50);
            // No length is given, unlike NAME (260) and BINARY_TYPE (50), so the column size is
            // left to the backend default.
            configuration.HasProperty(x => x.BINARY_IMAGE).IsNotNullable().HasFieldName("binary_image").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("BINARY_IMAGE");
            // This scalar maps the same MEASURED_PARTS_ID column that the association below uses
            // as its foreign key. The raw ID and the navigation property therefore describe one
            // value.
            configuration.HasProperty(x => x.MEASURED_PARTS_ID).IsNotNullable().HasFieldName("measured_parts_id").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("MEASURED_PARTS_ID").HasPrecision(10).HasScale(0);
            // The four audit columns are nullable, so a row can be saved without creation or
            // modification data.
            configuration.HasProperty(x => x.DATE_CREATED).IsNullable().HasFieldName("date_created").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("DATE_CREATED");
            configuration.HasProperty(x => x.CREATED_BY).IsNullable().HasFieldName("created_by").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("CREATED_BY").HasLength(50);
            configuration.HasProperty(x => x.DATE_MODIFIED).IsNullable().HasFieldName("date_modified").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("DATE_MODIFIED");
            configuration.HasProperty(x => x.MODIFIED_BY).IsNullable().HasFieldName("modified_by").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("MODIFIED_BY").HasLength(50);
        }

        public void PrepareMEASURED_BINARIESAssociationConfigurations(MappingConfiguration<MEASURED_BINARIES> configuration)
        {
            // The binary row holds MEASURED_PARTS_ID pointing at the part's ID. The opposite end
            // is the part's MEASURED_BINARIES collection.
            configuration.HasAssociation(x => x.MEASURED_PARTS).IsRequired().HasFieldName("measured_parts").WithOpposite(x => x.MEASURED_BINARIES).WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("MEASURED_PARTS_ID").HasConstraint((x, y) =>  x.MEASURED_PARTS_ID == y.ID).IsManaged();
        }
        #endregion

        #region DATA_SHIFTS
        /// <summary>
        /// Follows the same three-step build as MEASURED_BINARIES, with the configuration created
        /// before the property and association steps use it.
        /// </summary>
        public MappingConfiguration<DATA_SHIFTS> GetDATA_SHIFTSMappingConfiguration()
        {
            var mapping = this.GetDATA_SHIFTSClassConfiguration();
            this.PrepareDATA_SHIFTSPropertyConfigurations(mapping);
            this.PrepareDATA_SHIFTSAssociationConfigurations(mapping);
            return mapping;
        }

        public MappingConfiguration<DATA_SHIFTS> GetDATA_SHIFTSClassConfiguration()
        {
            var classConfiguration = new MappingConfiguration<DATA_SHIFTS>();
            // Like MEASURED_BINARIES, nothing is mapped here beyond the table name and the Changed
            // concurrency check.
            classConfiguration.MapType(x => new { }).WithConcurencyControl(OptimisticConcurrencyControlStrategy.Changed).ToTable("DATA_SHIFTS");
            return classConfiguration;
        }
        #endregion
	}
}
