/*
 * Builds the Telerik OpenAccess fluent mapping for DATA_SHIFTS rows and the table-level mapping
 * for COMMENTS. DATA_SHIFTS gets two separate passes over the same MappingConfiguration: one binds
 * each property to its column, with nullability and size, and the other binds the link to
 * MEASURED_DIMENSIONS. For COMMENTS, GetCOMMENTSMappingConfiguration creates the configuration
 * first, then passes that one instance through the property and association steps before returning
 * it.
 */
namespace MeasuredPartsDomain
{
    using Telerik.OpenAccess;
    using Telerik.OpenAccess.Metadata;
    using Telerik.OpenAccess.Metadata.Fluent;
    using Telerik.OpenAccess.Metadata.Fluent.Advanced;

    public partial class MeasuredPartsContextMetadataSource : FluentMetadataSource
    {
        public void PrepareDATA_SHIFTSPropertyConfigurations(MappingConfiguration<DATA_SHIFTS> configuration)
        {
            // The database generates ID on insert. Precision 10 with scale 0 gives a whole-number
            // column that can never be null.
            configuration.HasProperty(x => x.ID)
                .IsIdentity(KeyGenerator.Autoinc)
                .HasFieldName("id")
                .WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("ID")
                .IsNotNullable()
                .HasPrecision(10)
                .HasScale(0);

            // Each column here is nullable with a maximum length of 40, so a longer value breaks
            // the column limit.
            configuration.HasProperty(x => x.OUTPUT_MODE)
                .HasFieldName("output_mode")
                .WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("OUTPUT_MODE")
                .IsNullable()
                .HasLength(40);

            configuration.HasProperty(x => x.SEG_NAME)
                .HasFieldName("seg_name")
                .WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("SEG_NAME")
                .IsNullable()
                .HasLength(40);

            // The shift and rotation values are sized by length 40, like OUTPUT_MODE, rather than
            // by precision and scale like ID.
            configuration.HasProperty(x => x.SHIFT_X)
                .HasFieldName("shift_x")
                .WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("SHIFT_X")
                .IsNullable()
                .HasLength(40);

            configuration.HasProperty(x => x.SHIFT_Y)
                .HasFieldName("shift_y")
                .WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("SHIFT_Y")
                .IsNullable()
                .HasLength(40);

            configuration.HasProperty(x => x.SHIFT_Z)
                .HasFieldName("shift_z")
                .WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("SHIFT_Z")
                .IsNullable()
                .HasLength(40);

            configuration.HasProperty(x => x.ROTATE_X)
                .HasFieldName("rotate_x")
                .WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("ROTATE_X")
                .IsNullable()
                .HasLength(40);

            configuration.HasProperty(x => x.ROTATE_Y)
                .HasFieldName("rotate_y")
                .WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("ROTATE_Y")
                .IsNullable()
                .HasLength(40);

            configuration.HasProperty(x => x.ROTATE_Z)
                .HasFieldName("rotate_z")
                .WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("ROTATE_Z")
                .IsNullable()
                .HasLength(40);

            // This scalar property and the association below map the same MEASURED_DIMENSIONS_ID
            // column. It is not nullable, which matches IsRequired on the link.
            configuration.HasProperty(x => x.MEASURED_DIMENSIONS_ID)
                .HasFieldName("measured_dimensions_id")
                .WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("MEASURED_DIMENSIONS_ID")
                .IsNotNullable()
                .HasPrecision(10)
                .HasScale(0);

            // No length or precision is set, so the date columns keep the default size for their
            // type.
            configuration.HasProperty(x => x.DATE_CREATED)
                .HasFieldName("date_created")
                .WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("DATE_CREATED")
                .IsNullable();

            // The audit name columns allow 50 characters, more than the 40 used by the data
            // columns.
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

        public void PrepareDATA_SHIFTSAssociationConfigurations(MappingConfiguration<DATA_SHIFTS> configuration)
        {
            // The link is joined where this row's MEASURED_DIMENSIONS_ID equals the target's ID.
            // WithOpposite pairs it with DATA_SHIFTS on MEASURED_DIMENSIONS, and IsManaged lets
            // the runtime keep that opposite end in step when one side changes.
            configuration.HasAssociation(x => x.MEASURED_DIMENSIONS)
                .HasFieldName("measured_dimensions")
                .WithOpposite(x => x.DATA_SHIFTS)
                .ToColumn("MEASURED_DIMENSIONS_ID")
                .HasConstraint((x, y) => x.MEASURED_DIMENSIONS_ID == y.ID)
                .IsRequired()
                .WithDataAccessKind(DataAccessKind.ReadWrite)
                .IsManaged();
        }

        public MappingConfiguration<COMMENTS> GetCOMMENTSMappingConfiguration()
        {
            // The class configuration has to come first because it creates the instance that the
            // next two calls fill in.
            var mappingConfiguration = this.GetCOMMENTSClassConfiguration();
            this.PrepareCOMMENTSPropertyConfigurations(mappingConfiguration);
            this.PrepareCOMMENTSAssociationConfigurations(mappingConfiguration);
            return mappingConfiguration;
        }

        public MappingConfiguration<COMMENTS> GetCOMMENTSClassConfiguration()
        {
            var mappingConfiguration = new MappingConfiguration<COMMENTS>();
            // The empty anonymous type maps no members here. Column mappings come from the
            // property and association steps instead.
            mappingConfiguration.MapType(x => new {  })
                .WithConcurencyControl(Telerik.OpenAccess.OptimisticConcurrencyControlStrategy.Changed)
                .ToTable("COMMENTS");
            return mappingConfiguration;
        }
    }

}
