/*
 * Builds Telerik OpenAccess fluent mappings for two entities. For USER_DEFINED_ATTRIBUTES, one
 * method binds each property to a column, its backing field, nullability and size, and another
 * binds the link to CHARACTERISTICS. For TRANSFORMATIONS, a builder creates the table-level
 * configuration and then passes that same configuration object through the property and
 * association preparation steps before returning it.
 */
namespace MeasuredPartsDomain
{
    using Telerik.OpenAccess;
    using Telerik.OpenAccess.Metadata;
    using Telerik.OpenAccess.Metadata.Fluent;
    using Telerik.OpenAccess.Metadata.Fluent.Advanced;

    ///<summary>
    ///Represents a fluent metadata source for the MeasuredPartsDomain.MeasuredPartsContext class.
    ///</summary>
    ///<remarks>
    ///Represents a fluent metadata source for the MeasuredPartsDomain.MeasuredPartsContext class.
    ///</remarks>
    public partial class MeasuredPartsContextMetadataSource : FluentMetadataSource
    {
        /// <summary>
        /// Each property gets two configuration handles: the one from HasProperty sets the backing
        /// field name, and the one from ToColumn sets column facets such as nullability, precision
        /// and length.
        /// </summary>
        public void PrepareUSER_DEFINED_ATTRIBUTESPropertyConfigurations(MappingConfiguration<global::MeasuredPartsDomain.USER_DEFINED_ATTRIBUTES> configuration)
        {
            // Autoinc makes the database generate ID on insert, so new objects need no key
            // assigned beforehand.
            PrimitivePropertyConfiguration p1 = configuration.HasProperty(x => x.ID).IsIdentity(KeyGenerator.Autoinc);
            PrimitivePropertyConfiguration p1_ToColumn = p1.WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("ID");
            p1.HasFieldName("id");
            p1_ToColumn.IsNotNullable();
            // Precision 10 with scale 0 makes the column a whole number of up to ten digits.
            p1_ToColumn.HasPrecision(10).HasScale(0);
            StringPropertyConfiguration p2 = configuration.HasProperty(x => x.NAME);
            StringPropertyConfiguration p2_ToColumn = p2.WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("NAME");
            p2.HasFieldName("name");
            p2_ToColumn.IsNotNullable();
            // NAME accepts up to 260 characters, while VALUE and the audit name columns below
            // accept 50.
            p2_ToColumn.HasLength(260);
            StringPropertyConfiguration p3 = configuration.HasProperty(x => x.VALUE);
            StringPropertyConfiguration p3_ToColumn = p3.WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("VALUE");
            p3.HasFieldName("value");
            p3_ToColumn.IsNotNullable();
            p3_ToColumn.HasLength(50);
            // This scalar property and the CHARACTERISTICS association below both use the column
            // CHARACTERISTICS_ID, so the two mappings must keep the same column name.
            PrimitivePropertyConfiguration p4 = configuration.HasProperty(x => x.CHARACTERISTICS_ID);
            PrimitivePropertyConfiguration p4_ToColumn = p4.WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("CHARACTERISTICS_ID");
            p4.HasFieldName("characteristics_id");
            p4_ToColumn.IsNotNullable();
            p4_ToColumn.HasPrecision(10).HasScale(0);
            DateTimePropertyConfiguration p5 = configuration.HasProperty(x => x.DATE_CREATED);
            DateTimePropertyConfiguration p5_ToColumn = p5.WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("DATE_CREATED");
            p5.HasFieldName("date_created");
            // The four audit columns are nullable, so rows can be stored without creation or
            // modification details.
            p5_ToColumn.IsNullable();
            StringPropertyConfiguration p6 = configuration.HasProperty(x => x.CREATED_BY);
            StringPropertyConfiguration p6_ToColumn = p6.WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("CREATED_BY");
            p6.HasFieldName("created_by");
            p6_ToColumn.IsNullable();
            p6_ToColumn.HasLength(50);
            DateTimePropertyConfiguration p7 = configuration.HasProperty(x => x.DATE_MODIFIED);
            DateTimePropertyConfiguration p7_ToColumn = p7.WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("DATE_MODIFIED");
            p7.HasFieldName("date_modified");
            p7_ToColumn.IsNullable();
            StringPropertyConfiguration p8 = configuration.HasProperty(x => x.MODIFIED_BY);
            StringPropertyConfiguration p8_ToColumn = p8.WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("MODIFIED_BY");
            p8.HasFieldName("modified_by");
            p8_ToColumn.IsNullable();
            p8_ToColumn.HasLength(50);
        }
        
        /// <summary>
        /// The CHARACTERISTICS navigation property is paired with the USER_DEFINED_ATTRIBUTES
        /// property on CHARACTERISTICS, so both sides describe one relationship.
        /// </summary>
        public void PrepareUSER_DEFINED_ATTRIBUTESAssociationConfigurations(MappingConfiguration<global::MeasuredPartsDomain.USER_DEFINED_ATTRIBUTES> configuration)
        {
            NavigationPropertyConfiguration<global::MeasuredPartsDomain.USER_DEFINED_ATTRIBUTES, global::MeasuredPartsDomain.CHARACTERISTICS> r1 = configuration.HasAssociation(x => x.CHARACTERISTICS).WithOpposite(x => x.USER_DEFINED_ATTRIBUTES);
            NavigationPropertyConfiguration<global::MeasuredPartsDomain.USER_DEFINED_ATTRIBUTES, global::MeasuredPartsDomain.CHARACTERISTICS> r1_ToColumn = r1.WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("CHARACTERISTICS_ID");
            r1.HasFieldName("characteristics");
            // The join matches this row's CHARACTERISTICS_ID to the ID of the CHARACTERISTICS row.
            r1_ToColumn.HasConstraint((x, y) => (x.CHARACTERISTICS_ID == y.ID));
            // Because the association is required, each attribute row must reference a
            // characteristic, which matches the non-nullable column above.
            r1_ToColumn.IsRequired();
            r1_ToColumn.IsManaged();
        }
        
        /// <summary>
        /// The calls run in a fixed order: the class configuration must exist before the property
        /// and association steps can add to it.
        /// </summary>
        public MappingConfiguration<global::MeasuredPartsDomain.TRANSFORMATIONS> GetTRANSFORMATIONSMappingConfiguration()
        {
            MappingConfiguration<global::MeasuredPartsDomain.TRANSFORMATIONS> configuration = this.GetTRANSFORMATIONSClassConfiguration();
            this.PrepareTRANSFORMATIONSPropertyConfigurations(configuration);
            this.PrepareTRANSFORMATIONSAssociationConfigurations(configuration);
            return configuration;
        }
        
        public MappingConfiguration<global::MeasuredPartsDomain.TRANSFORMATIONS> GetTRANSFORMATIONSClassConfiguration()
        {
            MappingConfiguration<global::MeasuredPartsDomain.TRANSFORMATIONS> configuration = new MappingConfiguration<global::MeasuredPartsDomain.TRANSFORMATIONS>();
            // The empty anonymous type declares no columns here. Column mappings come from the
            // preparation steps, and this call sets the concurrency strategy and the table name.
            configuration.MapType(x => new { 
                     }
            ).WithConcurencyControl(OptimisticConcurrencyControlStrategy.Changed).ToTable("TRANSFORMATIONS");
            return configuration;
        }
    }
}
