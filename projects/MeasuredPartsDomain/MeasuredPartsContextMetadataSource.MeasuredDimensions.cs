/*
 * Maps the MEASURED_DIMENSIONS entity to the MEASURED_DIMENSIONS table for Telerik OpenAccess
 * fluent metadata. The mapping is built in two steps. The class configuration sets the table and
 * the concurrency check but maps no properties, because MapType is given an empty anonymous type.
 * The property method then adds each column to a MappingConfiguration of the same entity type, so
 * it should receive the object the first method returns.
 */
using Telerik.OpenAccess;
using Telerik.OpenAccess.Metadata;
using Telerik.OpenAccess.Metadata.Fluent;
using Telerik.OpenAccess.Metadata.Fluent.Advanced;

namespace MeasuredPartsDomain
{
    public partial class MeasuredPartsContextMetadataSource : FluentMetadataSource
    {
        public MappingConfiguration<MEASURED_DIMENSIONS> GetMEASURED_DIMENSIONSClassConfiguration() 
        {
            var result = new MappingConfiguration<MEASURED_DIMENSIONS>();
            // The Changed strategy detects conflicting updates by comparing only the columns a
            // change touched with their originally read values.
            result.MapType(x => new { })
                  .WithConcurencyControl(OptimisticConcurrencyControlStrategy.Changed).ToTable("MEASURED_DIMENSIONS");

            return result;
      
        }
    
        /// <summary>
        /// Each call ties one property to its backing field and column, and sets nullability and
        /// size there, because the class configuration maps none of them.
        /// </summary>
        public void PrepareMEASURED_DIMENSIONSPropertyConfigurations(MappingConfiguration<MEASURED_DIMENSIONS> configuration)
        {
            // The database generates ID through autoincrement, so new entities get their key on
            // insert; precision 10 with scale 0 holds whole numbers up to ten digits.
            configuration.HasProperty(x => x.ID).IsIdentity(KeyGenerator.Autoinc).HasFieldName("id").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("ID").IsNotNullable().HasPrecision(10).HasScale(0);
            configuration.HasProperty(x => x.NAME).HasFieldName("name").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("NAME").IsNotNullable().HasLength(260);
            configuration.HasProperty(x => x.DIMENSION_TYPE).HasFieldName("dimension_type").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("DIMENSION_TYPE").IsNotNullable().HasLength(50);
            // Precision 38 with scale 15 leaves 23 digits before the decimal point and 15 after
            // it.
            configuration.HasProperty(x => x.MEASURED_VALUE).HasFieldName("measured_value").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("MEASURED_VALUE").IsNullable().HasPrecision(38).HasScale(15);
            configuration.HasProperty(x => x.DEVIATION).HasFieldName("deviation").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("DEVIATION").IsNullable().HasPrecision(38).HasScale(15);
            configuration.HasProperty(x => x.STATUS).HasFieldName("status").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("STATUS").IsNullable().HasLength(50);
            // CRITICAL is required and holds a single digit.
            configuration.HasProperty(x => x.CRITICAL).HasFieldName("critical").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("CRITICAL").IsNotNullable().HasPrecision(1);
            // Every dimension must reference a part and a change set, while the theoretical
            // dimension and alignment links may be null.
            configuration.HasProperty(x => x.MEASURED_PARTS_ID).HasFieldName("measured_parts_id").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("MEASURED_PARTS_ID").IsNotNullable().HasPrecision(10).HasScale(0);
            configuration.HasProperty(x => x.THEORETICAL_DIMENSIONS_ID).HasFieldName("theoretical_dimensions_id").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("THEORETICAL_DIMENSIONS_ID").IsNullable().HasPrecision(10).HasScale(0);
            configuration.HasProperty(x => x.CHANGE_SET_ID).HasFieldName("change_set_id").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("CHANGE_SET_ID").IsNotNullable().HasPrecision(10).HasScale(0);
            configuration.HasProperty(x => x.ALIGNMENTS_ID).HasFieldName("alignments_id").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("ALIGNMENTS_ID").IsNullable().HasPrecision(10).HasScale(0);
            // The audit date columns are given no length or precision here, and all four audit
            // columns may be null.
            configuration.HasProperty(x => x.DATE_CREATED).HasFieldName("date_created").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("DATE_CREATED").IsNullable();
            configuration.HasProperty(x => x.CREATED_BY).HasFieldName("created_by").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("CREATED_BY").IsNullable().HasLength(50);
            configuration.HasProperty(x => x.DATE_MODIFIED).HasFieldName("date_modified").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("DATE_MODIFIED").IsNullable();
            configuration.HasProperty(x => x.MODIFIED_BY).HasFieldName("modified_by").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("MODIFIED_BY").IsNullable().HasLength(50);
        }
    }
}
