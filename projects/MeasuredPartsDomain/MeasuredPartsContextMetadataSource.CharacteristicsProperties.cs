/*
 * Maps the properties of the CHARACTERISTICS entity to database columns through the Telerik
 * OpenAccess fluent API. A single method takes the entity's mapping configuration and, for each
 * property, sets nullability, the backing field name, read-write access, the target column and its
 * size. Only column metadata is set in this file; no relationships between entities are declared
 * here.
 */
namespace MeasuredPartsDomain
{
    using System.Linq.Expressions;
    using Telerik.OpenAccess;
    using Telerik.OpenAccess.Metadata;
    using Telerik.OpenAccess.Metadata.Fluent;
    using Telerik.OpenAccess.Metadata.Fluent.Advanced;

    /// <summary>
    /// This class defines the Fluent metadata mapping for MeasuredPartsContext.
    /// </summary>
    public partial class MeasuredPartsContextMetadataSource : FluentMetadataSource
    {
        /// <summary>
        /// Fills the given configuration in place and returns nothing, so these settings take
        /// effect only through the configuration object the caller passed in. Each HasProperty call
        /// adds the settings for one entity property.
        /// </summary>
        public void PrepareCHARACTERISTICSPropertyConfigurations(MappingConfiguration<CHARACTERISTICS> configuration)
        {
            // ID is the key. Autoinc has the database generate the value on insert, and precision
            // 10 with scale 0 allows whole numbers of up to ten digits, for example up to
            // 9999999999.
            configuration.HasProperty(x => x.ID)
                .IsIdentity(KeyGenerator.Autoinc).IsNotNullable().HasFieldName("id").WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("ID").HasPrecision(10).HasScale(0);

            // NAME is the only property besides ID that is marked not nullable, so every row needs
            // a name of at most 260 characters.
            configuration.HasProperty(x => x.NAME)
                .IsNotNullable().HasFieldName("name").WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("NAME").HasLength(260);

            // The *_ID columns from here down use the same ten-digit whole-number shape as ID, but
            // they are nullable, so a characteristic may leave any of them unset.
            configuration.HasProperty(x => x.MEASURED_FEATURES_ID)
                .IsNullable().HasFieldName("measured_features_id").WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("MEASURED_FEATURES_ID").HasPrecision(10).HasScale(0);

            configuration.HasProperty(x => x.MEASURED_DIMENSIONS_ID)
                .IsNullable().HasFieldName("measured_dimensions_id").WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("MEASURED_DIMENSIONS_ID").HasPrecision(10).HasScale(0);

            configuration.HasProperty(x => x.THEORETICAL_FEATURES_ID)
                .IsNullable().HasFieldName("theoretical_features_id").WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("THEORETICAL_FEATURES_ID").HasPrecision(10).HasScale(0);

            configuration.HasProperty(x => x.THEORETICAL_DIMENSIONS_ID)
                .IsNullable().HasFieldName("theoretical_dimensions_id").WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("THEORETICAL_DIMENSIONS_ID").HasPrecision(10).HasScale(0);

            configuration.HasProperty(x => x.SENSOR_DATA_ID)
                .IsNullable().HasFieldName("sensor_data_id").WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("SENSOR_DATA_ID").HasPrecision(10).HasScale(0);

            configuration.HasProperty(x => x.POINT3_VALUES_ID)
                .IsNullable().HasFieldName("point3_values_id").WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("POINT3_VALUES_ID").HasPrecision(10).HasScale(0);

            configuration.HasProperty(x => x.VECTOR3_VALUES_ID)
                .IsNullable().HasFieldName("vector3_values_id").WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("VECTOR3_VALUES_ID").HasPrecision(10).HasScale(0);

            // Among the value columns, DOUBLE_VALUE alone gets precision 126 with scale 0 instead
            // of the ten digits used for the integer columns.
            configuration.HasProperty(x => x.DOUBLE_VALUE)
                .IsNullable().HasFieldName("double_value").WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("DOUBLE_VALUE").HasPrecision(126).HasScale(0);

            configuration.HasProperty(x => x.INTEGER_VALUE)
                .IsNullable().HasFieldName("integer_value").WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("INTEGER_VALUE").HasPrecision(10).HasScale(0);

            // STRING_VALUE allows up to 2000 characters, far more than NAME's limit of 260.
            configuration.HasProperty(x => x.STRING_VALUE)
                .IsNullable().HasFieldName("string_value").WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("STRING_VALUE").HasLength(2000);

            // BOOLEAN_VALUE is stored in a one-digit column, which leaves room for a 0 or 1 flag.
            configuration.HasProperty(x => x.BOOLEAN_VALUE)
                .IsNullable().HasFieldName("boolean_value").WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("BOOLEAN_VALUE").HasPrecision(1);

            configuration.HasProperty(x => x.BINARY_BLOBS_ID)
                .IsNullable().HasFieldName("binary_blobs_id").WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("BINARY_BLOBS_ID").HasPrecision(10).HasScale(0);

            configuration.HasProperty(x => x.USER_DEFINED_ID)
                .IsNullable().HasFieldName("user_defined_id").WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("USER_DEFINED_ID").HasPrecision(10).HasScale(0);

            // The date columns set no length or precision, so their column shape is left to the
            // mapping defaults.
            configuration.HasProperty(x => x.DATE_CREATED)
                .IsNullable().HasFieldName("date_created").WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("DATE_CREATED");

            // CREATED_BY and MODIFIED_BY share a 50-character limit. All four audit columns are
            // nullable, and nothing in this mapping fills them.
            configuration.HasProperty(x => x.CREATED_BY)
                .IsNullable().HasFieldName("created_by").WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("CREATED_BY").HasLength(50);

            configuration.HasProperty(x => x.DATE_MODIFIED)
                .IsNullable().HasFieldName("date_modified").WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("DATE_MODIFIED");

            configuration.HasProperty(x => x.MODIFIED_BY)
                .IsNullable().HasFieldName("modified_by").WithDataAccessKind(DataAccessKind.ReadWrite)
                .ToColumn("MODIFIED_BY").HasLength(50);
        }
    }
}
