/*
 * Maps two persistent classes to database tables through the fluent mapping API, as part of a
 * larger metadata source split across files. For THEORETICAL_PART_ATTRIBUTES it configures column
 * mappings and the required link to its parent THEORETICAL_PARTS row. For THEORETICAL_LIMITS,
 * GetTHEORETICAL_LIMITSMappingConfiguration creates one MappingConfiguration, then passes that
 * same object to the property step and then the association step, and returns it. Each step
 * mutates the shared configuration rather than building its own.
 */
using System.Linq.Expressions;
using Telerik.OpenAccess;
using Telerik.OpenAccess.Metadata;
using Telerik.OpenAccess.Metadata.Fluent;

namespace TheoreticalPartsDomain
{
	public partial class TheoreticalPartsContextMetadataSource : FluentMetadataSource
	{
		public void PrepareTHEORETICAL_PART_ATTRIBUTESPropertyConfigurations(MappingConfiguration<THEORETICAL_PART_ATTRIBUTES> configuration)
		{
			// The key is generated by the database on insert. Precision 10 with scale 0 describes
			// a whole number of up to ten digits.
			configuration.HasProperty(x => x.ID).IsIdentity(KeyGenerator.Autoinc).HasFieldName("id").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("ID").IsNotNullable().HasPrecision(10).HasScale(0);
			configuration.HasProperty(x => x.PART_ATTRIBUTE_NAME).HasFieldName("part_attribute_name").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("PART_ATTRIBUTE_NAME").IsNotNullable().HasLength(260);
			configuration.HasProperty(x => x.ATTRIBUTE_TYPE).HasFieldName("attribute_type").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("ATTRIBUTE_TYPE").IsNullable().HasLength(50);
			configuration.HasProperty(x => x.VALUE).HasFieldName("value").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("VALUE").IsNullable().HasLength(2000);
			// This column is also the one named by the association below, so the scalar value and
			// the navigation reference describe the same foreign key.
			configuration.HasProperty(x => x.THEORETICAL_PARTS_ID).HasFieldName("theoretical_parts_id").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("THEORETICAL_PARTS_ID").IsNotNullable().HasPrecision(10).HasScale(0);
			configuration.HasProperty(x => x.DATE_CREATED).HasFieldName("date_created").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("DATE_CREATED").IsNullable();
			configuration.HasProperty(x => x.CREATED_BY).HasFieldName("created_by").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("CREATED_BY").IsNullable().HasLength(50);
			configuration.HasProperty(x => x.DATE_MODIFIED).HasFieldName("date_modified").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("DATE_MODIFIED").IsNullable();
			configuration.HasProperty(x => x.MODIFIED_BY).HasFieldName("modified_by").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("MODIFIED_BY").IsNullable().HasLength(50);
		}

		public void PrepareTHEORETICAL_PART_ATTRIBUTESAssociationConfigurations(MappingConfiguration<THEORETICAL_PART_ATTRIBUTES> configuration)
		{
			// Pairs the parent reference with the THEORETICAL_PART_ATTRIBUTES collection on the
			// other side. IsRequired matches the non-nullable THEORETICAL_PARTS_ID column.
			// IsManaged has the runtime keep both ends of the link consistent when either one is
			// changed.
			configuration.HasAssociation(x => x.THEORETICAL_PARTS).HasFieldName("theoretical_parts")
				.WithOpposite(x => x.THEORETICAL_PART_ATTRIBUTES)
				.ToColumn("THEORETICAL_PARTS_ID")
				.HasConstraint((x, y) => x.THEORETICAL_PARTS_ID == y.ID)
				.IsRequired().WithDataAccessKind(DataAccessKind.ReadWrite).IsManaged();
		}

		public MappingConfiguration<THEORETICAL_LIMITS> GetTHEORETICAL_LIMITSMappingConfiguration()
		{
			// The class configuration must exist first because both prepare calls below add to the
			// object it returns.
			var configuration = GetTHEORETICAL_LIMITSClassConfiguration();
			PrepareTHEORETICAL_LIMITSPropertyConfigurations(configuration);
			PrepareTHEORETICAL_LIMITSAssociationConfigurations(configuration);
			return configuration;
		}

		public MappingConfiguration<THEORETICAL_LIMITS> GetTHEORETICAL_LIMITSClassConfiguration()
		{
			var configuration = new MappingConfiguration<THEORETICAL_LIMITS>();
			// The empty projection maps no members by itself, so only the explicit HasProperty
			// calls decide which columns are mapped. The Changed strategy checks only modified
			// columns for conflicting concurrent updates.
			configuration.MapType(x => new { }).WithConcurencyControl(OptimisticConcurrencyControlStrategy.Changed).ToTable("THEORETICAL_LIMITS");
			return configuration;
		}

		public void PrepareTHEORETICAL_LIMITSPropertyConfigurations(MappingConfiguration<THEORETICAL_LIMITS> configuration)
		{
			configuration.HasProperty(x => x.ID).IsIdentity(KeyGenerator.Autoinc).HasFieldName("id").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("ID").IsNotNullable().HasPrecision(10).HasScale(0);
			configuration.HasProperty(x => x.LIMIT_TYPE).HasFieldName("limit_type").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("LIMIT_TYPE").IsNotNullable().HasLength(50);
			// Precision 38 with scale 15 allows 15 digits after the decimal point and 23 before it
			// (38 - 15 = 23). PERCENTAGE below uses the same range.
			configuration.HasProperty(x => x.LOWER_DELTA).HasFieldName("lower_delta").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("LOWER_DELTA").IsNullable().HasPrecision(38).HasScale(15);
			configuration.HasProperty(x => x.UPPER_DELTA).HasFieldName("upper_delta").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("UPPER_DELTA").IsNullable().HasPrecision(38).HasScale(15);
			configuration.HasProperty(x => x.PERCENTAGE).HasFieldName("percentage").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("PERCENTAGE").IsNullable().HasPrecision(38).HasScale(15);
			// Both this column and CHANGE_SET_ID must hold a value on every row.
			configuration.HasProperty(x => x.THEORETICAL_DIMENSIONS_ID).HasFieldName("theoretical_dimensions_id").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("THEORETICAL_DIMENSIONS_ID").IsNotNullable().HasPrecision(10).HasScale(0);
			configuration.HasProperty(x => x.CHANGE_SET_ID).HasFieldName("change_set_id").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("CHANGE_SET_ID").IsNotNullable().HasPrecision(10).HasScale(0);
			configuration.HasProperty(x => x.DATE_CREATED).HasFieldName("date_created").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("DATE_CREATED").IsNullable();
			configuration.HasProperty(x => x.CREATED_BY).HasFieldName("created_by").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("CREATED_BY").IsNullable().HasLength(50);
			configuration.HasProperty(x => x.DATE_MODIFIED).HasFieldName("date_modified").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("DATE_MODIFIED").IsNullable();
			configuration.HasProperty(x => x.MODIFIED_BY).HasFieldName("modified_by").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("MODIFIED_BY").IsNullable().HasLength(50);
		}
	}
}
