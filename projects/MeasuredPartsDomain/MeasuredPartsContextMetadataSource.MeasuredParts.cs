/*
 * Maps the MEASURED_PARTS entity to its database table through the Telerik OpenAccess fluent API.
 * The first method creates a MappingConfiguration that binds the type to the MEASURED_PARTS table
 * and sets its concurrency strategy. The second method takes such a configuration and adds one
 * property mapping per column, giving the backing field, access kind, column name, nullability and
 * size. Both methods work on the same MappingConfiguration instance that the caller passes along.
 */
namespace MeasuredPartsDomain
{
    using Telerik.OpenAccess;
    using Telerik.OpenAccess.Metadata;
    using Telerik.OpenAccess.Metadata.Fluent;
    using Telerik.OpenAccess.Metadata.Fluent.Advanced;
    
    
    public partial class MeasuredPartsContextMetadataSource : FluentMetadataSource
    {
        public MappingConfiguration<MEASURED_PARTS> GetMEASURED_PARTSClassConfiguration()
        {
            MappingConfiguration<MEASURED_PARTS> configuration = new MappingConfiguration<MEASURED_PARTS>();
            // With the All strategy, OpenAccess uses every mapped field in its concurrency check,
            // so an update or delete fails if any column changed since the row was loaded.
            configuration.MapType(x => new MEASURED_PARTS()).WithConcurencyControl(OptimisticConcurrencyControlStrategy.All).ToTable("MEASURED_PARTS");
            return configuration;
        }
        
        public void PrepareMEASURED_PARTSPropertyConfigurations(MappingConfiguration<MEASURED_PARTS> configuration)
        {
            // ID is the identity, and the database generates it on insert (Autoinc). Precision 10
            // with scale 0 allows whole numbers of up to 10 digits.
            configuration.HasProperty(x => x.ID).IsIdentity(KeyGenerator.Autoinc).HasFieldName("id").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("ID").IsNotNullable().HasPrecision(10).HasScale(0);
            // NAME is required and holds at most 260 characters; longer values do not fit the
            // column.
            configuration.HasProperty(x => x.NAME).HasFieldName("name").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("NAME").IsNotNullable().HasLength(260);
            configuration.HasProperty(x => x.DATE_TIME).HasFieldName("date_time").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("DATE_TIME").IsNotNullable();
            // SERIAL_NUMBER, STATUS and LOCATION may be null, with length limits of 100, 50 and
            // 260 characters.
            configuration.HasProperty(x => x.SERIAL_NUMBER).HasFieldName("serial_number").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("SERIAL_NUMBER").IsNullable().HasLength(100);
            configuration.HasProperty(x => x.STATUS).HasFieldName("status").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("STATUS").IsNullable().HasLength(50);
            configuration.HasProperty(x => x.LOCATION).HasFieldName("location").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("LOCATION").IsNullable().HasLength(260);
            // These four ID columns are nullable 10-digit integers stored as plain values, because
            // no association is configured in this mapping.
            configuration.HasProperty(x => x.SOURCE_ID).HasFieldName("source_id").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("SOURCE_ID").IsNullable().HasPrecision(10).HasScale(0);
            configuration.HasProperty(x => x.THEORETICAL_PARTS_ID).HasFieldName("theoretical_parts_id").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("THEORETICAL_PARTS_ID").IsNullable().HasPrecision(10).HasScale(0);
            configuration.HasProperty(x => x.MASTER_THEO_PARTS_ID).HasFieldName("master_theo_parts_id").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("MASTER_THEO_PARTS_ID").IsNullable().HasPrecision(10).HasScale(0);
            configuration.HasProperty(x => x.ALIGNMENTS_ID).HasFieldName("alignments_id").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("ALIGNMENTS_ID").IsNullable().HasPrecision(10).HasScale(0);
            // CYCLE_COMPLETE is required, and its precision of 1 limits it to a single digit.
            configuration.HasProperty(x => x.CYCLE_COMPLETE).HasFieldName("cycle_complete").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("CYCLE_COMPLETE").IsNotNullable().HasPrecision(1);
            // The created and modified columns are all nullable, and nothing in this mapping sets
            // them automatically.
            configuration.HasProperty(x => x.DATE_CREATED).HasFieldName("date_created").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("DATE_CREATED").IsNullable();
            configuration.HasProperty(x => x.CREATED_BY).HasFieldName("created_by").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("CREATED_BY").IsNullable().HasLength(50);
            configuration.HasProperty(x => x.DATE_MODIFIED).HasFieldName("date_modified").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("DATE_MODIFIED").IsNullable();
            configuration.HasProperty(x => x.MODIFIED_BY).HasFieldName("modified_by").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("MODIFIED_BY").IsNullable().HasLength(50);
            configuration.HasProperty(x => x.CYCLE_COMPLETE).HasFieldName("cycle_complete").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("CYCLE_COMPLETE").IsNotNullable().HasPrecision(1);
        }
    }
}
