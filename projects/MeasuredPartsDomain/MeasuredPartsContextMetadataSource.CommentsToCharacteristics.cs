/*
 * Maps the COMMENTS entity to database columns through the Telerik OpenAccess fluent API, and
 * starts the mapping for CHARACTERISTICS. Each Prepare method adds rules to the
 * MappingConfiguration it is given and returns nothing, so the caller's object is changed in
 * place. For CHARACTERISTICS, GetCHARACTERISTICSMappingConfiguration creates the table-level
 * mapping first, then passes that same object to the property and association steps, which extend
 * it.
 */
namespace MeasuredPartsDomain {
    using Telerik.OpenAccess;
    using Telerik.OpenAccess.Metadata;
    using Telerik.OpenAccess.Metadata.Fluent;

    public partial class MeasuredPartsContextMetadataSource : FluentMetadataSource {
        /// <summary>
        /// Each entry pairs a COMMENTS property with its backing field name, column name,
        /// nullability and size, and these must match the database schema for reads and writes to
        /// line up.
        /// </summary>
        public void PrepareCOMMENTSPropertyConfigurations(MappingConfiguration<COMMENTS> configuration) {
            // The database generates the key by auto-increment, so a new COMMENTS row is inserted
            // without its ID being set. Precision 10 with scale 0 means a whole number of at most
            // ten digits.
            configuration
                .HasProperty(x => x.ID)
                .IsIdentity(KeyGenerator.Autoinc)
                .HasFieldName("id")
                .WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("ID")
                .IsNotNullable()
                .HasPrecision(10)
                .HasScale(0);

            configuration
                .HasProperty(x => x.COMMENT_TYPE)
                .HasFieldName("comment_type")
                .WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("COMMENT_TYPE")
                .IsNotNullable()
                .HasLength(50);

            // The text is required and limited to 2000 characters, so a longer or null value does
            // not fit this mapping.
            configuration
                .HasProperty(x => x.COMMENT_TEXT)
                .HasFieldName("comment_text")
                .WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("COMMENT_TEXT")
                .IsNotNullable()
                .HasLength(2000);

            configuration
                .HasProperty(x => x.COMMENT_TIME)
                .HasFieldName("comment_time")
                .WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("COMMENT_TIME")
                .IsNullable();

            // The three parent ids are nullable, so a comment may belong to a part, a feature, a
            // dimension, or none of them.
            configuration
                .HasProperty(x => x.MEASURED_PARTS_ID)
                .HasFieldName("measured_parts_id")
                .WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("MEASURED_PARTS_ID")
                .IsNullable()
                .HasPrecision(10)
                .HasScale(0);

            configuration
                .HasProperty(x => x.MEASURED_FEATURES_ID)
                .HasFieldName("measured_features_id")
                .WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("MEASURED_FEATURES_ID")
                .IsNullable()
                .HasPrecision(10)
                .HasScale(0);

            configuration
                .HasProperty(x => x.MEASURED_DIMENSIONS_ID)
                .HasFieldName("measured_dimensions_id")
                .WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("MEASURED_DIMENSIONS_ID")
                .IsNullable()
                .HasPrecision(10)
                .HasScale(0);

            configuration
                .HasProperty(x => x.DATE_CREATED)
                .HasFieldName("date_created")
                .WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("DATE_CREATED")
                .IsNullable();

            configuration
                .HasProperty(x => x.CREATED_BY)
                .HasFieldName("created_by")
                .WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("CREATED_BY")
                .IsNullable()
                .HasLength(50);

            configuration
                .HasProperty(x => x.DATE_MODIFIED)
                .HasFieldName("date_modified")
                .WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("DATE_MODIFIED")
                .IsNullable();

            configuration
                .HasProperty(x => x.MODIFIED_BY)
                .HasFieldName("modified_by")
                .WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("MODIFIED_BY")
                .IsNullable()
                .HasLength(50);

        }

        /// <summary>
        /// Each reference writes to the same column as one of the id properties mapped above. For
        /// example, MEASURED_DIMENSIONS and MEASURED_DIMENSIONS_ID both use MEASURED_DIMENSIONS_ID,
        /// and the constraint ties that id to the parent's ID.
        /// </summary>
        public void PrepareCOMMENTSAssociationConfigurations(MappingConfiguration<COMMENTS> configuration) {
            // WithOpposite names the parent's COMMENTS collection, and IsManaged has OpenAccess
            // keep that collection in step when this reference is set or cleared.
            configuration
                .HasAssociation(x => x.MEASURED_DIMENSIONS)
                .HasFieldName("measured_dimensions")
                .WithOpposite(x => x.COMMENTS)
                .ToColumn("MEASURED_DIMENSIONS_ID")
                .HasConstraint((x, y) => x.MEASURED_DIMENSIONS_ID == y.ID)
                .WithDataAccessKind(DataAccessKind.ReadWrite)
                .IsManaged();

            configuration
                .HasAssociation(x => x.MEASURED_FEATURES)
                .HasFieldName("measured_features")
                .WithOpposite(x => x.COMMENTS)
                .ToColumn("MEASURED_FEATURES_ID")
                .HasConstraint((x, y) => x.MEASURED_FEATURES_ID == y.ID)
                .WithDataAccessKind(DataAccessKind.ReadWrite)
                .IsManaged();

            configuration
                .HasAssociation(x => x.MEASURED_PARTS)
                .HasFieldName("measured_parts")
                .WithOpposite(x => x.COMMENTS)
                .ToColumn("MEASURED_PARTS_ID")
                .HasConstraint((x, y) => x.MEASURED_PARTS_ID == y.ID)
                .WithDataAccessKind(DataAccessKind.ReadWrite)
                .IsManaged();
        }

        /// <summary>
        /// The class configuration has to exist before property and association rules can be added
        /// to it. That single object passes through both steps and is then returned.
        /// </summary>
        public MappingConfiguration<CHARACTERISTICS> GetCHARACTERISTICSMappingConfiguration() {
            var mapping = this.GetCHARACTERISTICSClassConfiguration();
            this.PrepareCHARACTERISTICSPropertyConfigurations(mapping);
            this.PrepareCHARACTERISTICSAssociationConfigurations(mapping);

            return mapping;
        }

        public MappingConfiguration<CHARACTERISTICS> GetCHARACTERISTICSClassConfiguration() {
            MappingConfiguration<CHARACTERISTICS> mapping = new MappingConfiguration<CHARACTERISTICS>();
            // The Changed strategy checks only the columns being updated when a change is written,
            // so concurrent edits to different columns of the same row do not conflict.
            mapping.MapType(x => new CHARACTERISTICS())
                .WithConcurencyControl(OptimisticConcurrencyControlStrategy.Changed)
                .ToTable("CHARACTERISTICS");
            return mapping;
        }
    }
}
