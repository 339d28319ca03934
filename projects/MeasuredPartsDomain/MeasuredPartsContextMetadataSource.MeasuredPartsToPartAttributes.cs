/*
 * Configures Telerik OpenAccess fluent mappings for two entity types: the associations that link a
 * MEASURED_PARTS row to its related entities, and the table, concurrency and column mapping for
 * MEASURED_PART_ATTRIBUTES. GetMEASURED_PART_ATTRIBUTESMappingConfiguration creates the
 * class-level configuration first, then passes that same object to the property and association
 * preparers. Those later calls only add to it, so the class step has to run first.
 */
namespace MeasuredPartsDomain {
    using Telerik.OpenAccess;
    using Telerik.OpenAccess.Metadata;
    using Telerik.OpenAccess.Metadata.Fluent;
    using Telerik.OpenAccess.Metadata.Fluent.Advanced;
    using System.Linq.Expressions;

    public partial class MeasuredPartsContextMetadataSource : FluentMetadataSource {
        
        /// <summary>
        /// Each association names the backing field, the opposite navigation property, the
        /// foreign-key column and the join constraint, and IsManaged keeps both ends consistent in
        /// memory. For the collections, the related row's MEASURED_PARTS_ID is matched against this
        /// part's ID, so the key side is the constraint's second parameter. For ALIGNMENTS and
        /// SOURCES the key columns are ALIGNMENTS_ID and SOURCE_ID, and the key side is the first
        /// parameter.
        /// </summary>
        public void PrepareMEASURED_PARTSAssociationConfigurations(MappingConfiguration<MEASURED_PARTS> configuration) {
            configuration.HasAssociation(x => x.TRANSFORMATIONS).HasFieldName("transformations").WithOpposite(x => x.MEASURED_PARTS).ToColumn("MEASURED_PARTS_ID").HasConstraint((y, x) => (x.MEASURED_PARTS_ID == y.ID)).WithDataAccessKind(DataAccessKind.ReadWrite).IsManaged();
            configuration.HasAssociation(x => x.STATIC_STATISTICS).HasFieldName("static_statistics").WithOpposite(x => x.MEASURED_PARTS).ToColumn("MEASURED_PARTS_ID").HasConstraint((y, x) => (x.MEASURED_PARTS_ID == y.ID)).WithDataAccessKind(DataAccessKind.ReadWrite).IsManaged();
            // Here the parameter order is (x, y), so the lambda compares ALIGNMENTS_ID on the side
            // that holds that column against the other side's ID.
            configuration.HasAssociation(x => x.ALIGNMENTS).HasFieldName("alignments").WithOpposite(x => x.MEASURED_PARTS).ToColumn("ALIGNMENTS_ID").HasConstraint((x, y) => (x.ALIGNMENTS_ID == y.ID)).WithDataAccessKind(DataAccessKind.ReadWrite).IsManaged();
            configuration.HasAssociation(x => x.SOURCES).HasFieldName("sources").WithOpposite(x => x.MEASURED_PARTS).ToColumn("SOURCE_ID").HasConstraint((x, y) => (x.SOURCE_ID == y.ID)).WithDataAccessKind(DataAccessKind.ReadWrite).IsManaged();
            configuration.HasAssociation(x => x.MEASURED_PART_ATTRIBUTES).HasFieldName("measured_part_attributes").WithOpposite(x => x.MEASURED_PARTS).ToColumn("MEASURED_PARTS_ID").HasConstraint((y, x) => (x.MEASURED_PARTS_ID == y.ID)).WithDataAccessKind(DataAccessKind.ReadWrite).IsManaged();
            configuration.HasAssociation(x => x.MEASURED_FEATURES).HasFieldName("measured_features").WithOpposite(x => x.MEASURED_PARTS).ToColumn("MEASURED_PARTS_ID").HasConstraint((y, x) => (x.MEASURED_PARTS_ID == y.ID)).WithDataAccessKind(DataAccessKind.ReadWrite).IsManaged();
            configuration.HasAssociation(x => x.MEASURED_FEATURE_DIMENSIONS).HasFieldName("measured_feature_dimensions").WithOpposite(x => x.MEASURED_PARTS).ToColumn("MEASURED_PARTS_ID").HasConstraint((y, x) => (x.MEASURED_PARTS_ID == y.ID)).WithDataAccessKind(DataAccessKind.ReadWrite).IsManaged();
            configuration.HasAssociation(x => x.MEASURED_DIMENSIONS).HasFieldName("measured_dimensions").WithOpposite(x => x.MEASURED_PARTS).ToColumn("MEASURED_PARTS_ID").HasConstraint((y, x) => (x.MEASURED_PARTS_ID == y.ID)).WithDataAccessKind(DataAccessKind.ReadWrite).IsManaged();
            configuration.HasAssociation(x => x.MEASURED_BINARIES).HasFieldName("measured_binaries").WithOpposite(x => x.MEASURED_PARTS).ToColumn("MEASURED_PARTS_ID").HasConstraint((y, x) => (x.MEASURED_PARTS_ID == y.ID)).WithDataAccessKind(DataAccessKind.ReadWrite).IsManaged();
            configuration.HasAssociation(x => x.COMMENTS).HasFieldName("comments").WithOpposite(x => x.MEASURED_PARTS).ToColumn("MEASURED_PARTS_ID").HasConstraint((y, x) => (x.MEASURED_PARTS_ID == y.ID)).WithDataAccessKind(DataAccessKind.ReadWrite).IsManaged();
        }
        
        /// <summary>
        /// Builds the complete mapping in three steps on one object: table and concurrency
        /// settings, then columns, then associations.
        /// </summary>
        public MappingConfiguration<MEASURED_PART_ATTRIBUTES> GetMEASURED_PART_ATTRIBUTESMappingConfiguration() {
            MappingConfiguration<MEASURED_PART_ATTRIBUTES> mappingConfiguration = this.GetMEASURED_PART_ATTRIBUTESClassConfiguration();
            this.PrepareMEASURED_PART_ATTRIBUTESPropertyConfigurations(mappingConfiguration);
            this.PrepareMEASURED_PART_ATTRIBUTESAssociationConfigurations(mappingConfiguration);
            return mappingConfiguration;
        }
        
        public MappingConfiguration<MEASURED_PART_ATTRIBUTES> GetMEASURED_PART_ATTRIBUTESClassConfiguration() {
            MappingConfiguration<MEASURED_PART_ATTRIBUTES> mappingConfiguration = new MappingConfiguration<MEASURED_PART_ATTRIBUTES>();
            // The empty anonymous projection maps no members automatically, so only the
            // HasProperty calls below define columns. The Changed strategy checks for conflicts
            // using just the fields altered in the transaction.
            mappingConfiguration.MapType(x => new { }).WithConcurencyControl(OptimisticConcurrencyControlStrategy.Changed).ToTable("MEASURED_PART_ATTRIBUTES");
            return mappingConfiguration;
        }
        
        public void PrepareMEASURED_PART_ATTRIBUTESPropertyConfigurations(MappingConfiguration<MEASURED_PART_ATTRIBUTES> configuration) {
            // The database generates the primary key by auto-increment. Precision 10 with scale 0
            // describes a whole-number column of up to ten digits.
            configuration.HasProperty(x => x.ID).IsIdentity(KeyGenerator.Autoinc).WithDataAccessKind(DataAccessKind.ReadWrite).HasFieldName("id").ToColumn("ID").HasPrecision(10).HasScale(0).IsNotNullable();
            // The attribute name is required and limited to 260 characters, so inserts must supply
            // a non-null name.
            configuration.HasProperty(x => x.PART_ATTRIBUTE_NAME).ToColumn("PART_ATTRIBUTE_NAME").HasLength(260).IsNotNullable().WithDataAccessKind(DataAccessKind.ReadWrite).HasFieldName("part_attribute_name");
            configuration.HasProperty(x => x.ATTRIBUTE_TYPE).ToColumn("ATTRIBUTE_TYPE").HasLength(50).IsNullable().WithDataAccessKind(DataAccessKind.ReadWrite).HasFieldName("attribute_type");
            // Values are held as text of up to 2000 characters and may be null. ATTRIBUTE_TYPE
            // beside them records what the text represents.
            configuration.HasProperty(x => x.VALUE).ToColumn("VALUE").HasLength(2000).IsNullable().WithDataAccessKind(DataAccessKind.ReadWrite).HasFieldName("value");
            // Because this column is non-nullable, every attribute row must reference a part; it
            // is the column matched against the part's ID by the measured_part_attributes
            // constraint.
            configuration.HasProperty(x => x.MEASURED_PARTS_ID).ToColumn("MEASURED_PARTS_ID").HasPrecision(10).HasScale(0).IsNotNullable().WithDataAccessKind(DataAccessKind.ReadWrite).HasFieldName("measured_parts_id");
            // The audit columns are all nullable, so rows can be saved without creation or
            // modification stamps; the date columns set no length.
            configuration.HasProperty(x => x.DATE_CREATED).ToColumn("DATE_CREATED").IsNullable().WithDataAccessKind(DataAccessKind.ReadWrite).HasFieldName("date_created");
            configuration.HasProperty(x => x.CREATED_BY).ToColumn("CREATED_BY").HasLength(50).IsNullable().WithDataAccessKind(DataAccessKind.ReadWrite).HasFieldName("created_by");
            configuration.HasProperty(x => x.DATE_MODIFIED).ToColumn("DATE_MODIFIED").IsNullable().WithDataAccessKind(DataAccessKind.ReadWrite).HasFieldName("date_modified");
            configuration.HasProperty(x => x.MODIFIED_BY).ToColumn("MODIFIED_BY").HasLength(50).IsNullable().WithDataAccessKind(DataAccessKind.ReadWrite).HasFieldName("modified_by");
        }
    }
}
