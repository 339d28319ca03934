/*
 * Builds the OpenAccess fluent mapping for the theoretical parts model. PrepareMapping collects
 * one MappingConfiguration per entity class. Each Get...MappingConfiguration method builds its
 * configuration in three fixed steps: a class configuration naming the table and concurrency
 * check, then the property columns, then the associations. CHARACTERISTICS sits in the middle of
 * the value tables: it holds nullable foreign keys to a feature, a dimension, a binary blob, a
 * point and a vector, while user-defined attributes point back at it. Both ends of a link name the
 * same foreign key column, and that shared column ties them together.
 */
using System.Collections.Generic;
using Telerik.OpenAccess;
using Telerik.OpenAccess.Metadata;
using Telerik.OpenAccess.Metadata.Fluent;

namespace TheoreticalPartsDomain
{
	/// <summary>
	/// The pieces of the metadata source that the other files call but do not hold: the class
	/// list, the binaries columns, and the characteristic value classes (tables shared with
	/// MeasuredPartsDomain, linked here to theoretical features and dimensions).
	/// </summary>
	public partial class TheoreticalPartsContextMetadataSource : FluentMetadataSource
	{
		/// <summary>
		/// The fluent metadata source calls this override, and the returned list decides which
		/// classes are persisted. A class whose configuration is not added here gets no table
		/// mapping, so a new entity needs its own Get...MappingConfiguration call in this list.
		/// </summary>
		protected override IList<MappingConfiguration> PrepareMapping()
		{
			List<MappingConfiguration> mappingConfigurations = new List<MappingConfiguration>();
			mappingConfigurations.Add(this.GetTHEORETICAL_PARTSMappingConfiguration());
			mappingConfigurations.Add(this.GetTHEORETICAL_PART_ATTRIBUTESMappingConfiguration());
			mappingConfigurations.Add(this.GetTHEORETICAL_FEATURESMappingConfiguration());
			mappingConfigurations.Add(this.GetTHEORETICAL_DIMENSIONSMappingConfiguration());
			mappingConfigurations.Add(this.GetTHEORETICAL_FEATURE_DIMENSIONSMappingConfiguration());
			mappingConfigurations.Add(this.GetTHEORETICAL_LIMITSMappingConfiguration());
			mappingConfigurations.Add(this.GetTHEORETICAL_BINARIESMappingConfiguration());
			mappingConfigurations.Add(this.GetCHARACTERISTICSMappingConfiguration());
			mappingConfigurations.Add(this.GetUSER_DEFINED_ATTRIBUTESMappingConfiguration());
			mappingConfigurations.Add(this.GetBINARY_BLOBSMappingConfiguration());
			mappingConfigurations.Add(this.GetPOINT3_VALUESMappingConfiguration());
			mappingConfigurations.Add(this.GetVECTOR3_VALUESMappingConfiguration());
			return mappingConfigurations;
		}

		/// <summary>
		/// HasFieldName binds each column to the private field by its string name. Renaming a field
		/// in the entity class therefore breaks the mapping without any compile error. ID is
		/// Autoinc, so the database assigns it on insert rather than the caller.
		/// </summary>
		public void PrepareTHEORETICAL_BINARIESPropertyConfigurations(MappingConfiguration<THEORETICAL_BINARIES> configuration)
		{
			// A numeric column of precision 10 and scale 0 holds the long key, so keys up to
			// 9,999,999,999 fit.
			configuration.HasProperty(x => x.ID).IsIdentity(KeyGenerator.Autoinc).HasFieldName("id").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("ID").IsNotNullable().HasPrecision(10).HasScale(0);
			// NAME, BINARY_TYPE and BINARY_IMAGE are declared not nullable, so each must be set
			// before the row is stored. BINARY_IMAGE has no length set.
			configuration.HasProperty(x => x.NAME).HasFieldName("name").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("NAME").IsNotNullable().HasLength(260);
			configuration.HasProperty(x => x.BINARY_TYPE).HasFieldName("binary_type").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("BINARY_TYPE").IsNotNullable().HasLength(50);
			configuration.HasProperty(x => x.BINARY_IMAGE).HasFieldName("binary_image").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("BINARY_IMAGE").IsNotNullable();
			configuration.HasProperty(x => x.THEORETICAL_PARTS_ID).HasFieldName("theoretical_parts_id").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("THEORETICAL_PARTS_ID").IsNotNullable().HasPrecision(10).HasScale(0);
			// The audit columns are nullable, and the two name columns are capped at 50
			// characters. The mapping only stores what the object carries in them.
			configuration.HasProperty(x => x.DATE_CREATED).HasFieldName("date_created").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("DATE_CREATED").IsNullable();
			configuration.HasProperty(x => x.CREATED_BY).HasFieldName("created_by").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("CREATED_BY").IsNullable().HasLength(50);
			configuration.HasProperty(x => x.DATE_MODIFIED).HasFieldName("date_modified").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("DATE_MODIFIED").IsNullable();
			configuration.HasProperty(x => x.MODIFIED_BY).HasFieldName("modified_by").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("MODIFIED_BY").IsNullable().HasLength(50);
		}

		/// <summary>
		/// Ties each binary to its part through THEORETICAL_PARTS_ID, the same column the property
		/// configuration maps. THEORETICAL_PARTS.THEORETICAL_BINARIES is named as the other end.
		/// </summary>
		public void PrepareTHEORETICAL_BINARIESAssociationConfigurations(MappingConfiguration<THEORETICAL_BINARIES> configuration)
		{
			// In the constraint x is the binary and y the part, so the link holds when the
			// binary's THEORETICAL_PARTS_ID equals the part's ID. IsRequired means a binary must
			// have a part. IsManaged asks the runtime to keep the part's collection in step when
			// the reference changes.
			configuration.HasAssociation(x => x.THEORETICAL_PARTS).HasFieldName("theoretical_parts").WithOpposite(x => x.THEORETICAL_BINARIES).ToColumn("THEORETICAL_PARTS_ID").HasConstraint((x, y) => x.THEORETICAL_PARTS_ID == y.ID).WithDataAccessKind(DataAccessKind.ReadWrite).IsRequired().IsManaged();
		}

		/// <summary>
		/// The class configuration must come first, because both prepare calls add to the object it
		/// returns.
		/// </summary>
		public MappingConfiguration<CHARACTERISTICS> GetCHARACTERISTICSMappingConfiguration()
		{
			var configuration = this.GetCHARACTERISTICSClassConfiguration();
			this.PrepareCHARACTERISTICSPropertyConfigurations(configuration);
			this.PrepareCHARACTERISTICSAssociationConfigurations(configuration);
			return configuration;
		}

		public MappingConfiguration<CHARACTERISTICS> GetCHARACTERISTICSClassConfiguration()
		{
			var configuration = new MappingConfiguration<CHARACTERISTICS>();
			// MapType with an empty anonymous type maps no property by default, so only the
			// columns declared in the property step are persisted. The Changed strategy makes an
			// update compare the original values of the columns it changes. Two sessions editing
			// different columns of one row therefore do not clash, but editing the same column
			// does.
			configuration.MapType(x => new { }).WithConcurencyControl(OptimisticConcurrencyControlStrategy.Changed).ToTable("CHARACTERISTICS");
			return configuration;
		}

		/// <summary>
		/// Every foreign key column here is nullable, so a row may leave any of them empty. Which
		/// keys are filled is up to the code that writes the row.
		/// </summary>
		public void PrepareCHARACTERISTICSPropertyConfigurations(MappingConfiguration<CHARACTERISTICS> configuration)
		{
			configuration.HasProperty(x => x.ID).IsIdentity(KeyGenerator.Autoinc).HasFieldName("id").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("ID").IsNotNullable().HasPrecision(10).HasScale(0);
			configuration.HasProperty(x => x.NAME).HasFieldName("name").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("NAME").IsNotNullable().HasLength(260);
			// MEASURED_FEATURES_ID, MEASURED_DIMENSIONS_ID, SENSOR_DATA_ID and USER_DEFINED_ID get
			// no association below. In this model they are plain numbers that can be read and
			// written but not followed to an object.
			configuration.HasProperty(x => x.MEASURED_FEATURES_ID).HasFieldName("measured_features_id").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("MEASURED_FEATURES_ID").IsNullable().HasPrecision(10).HasScale(0);
			configuration.HasProperty(x => x.MEASURED_DIMENSIONS_ID).HasFieldName("measured_dimensions_id").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("MEASURED_DIMENSIONS_ID").IsNullable().HasPrecision(10).HasScale(0);
			configuration.HasProperty(x => x.THEORETICAL_FEATURES_ID).HasFieldName("theoretical_features_id").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("THEORETICAL_FEATURES_ID").IsNullable().HasPrecision(10).HasScale(0);
			configuration.HasProperty(x => x.THEORETICAL_DIMENSIONS_ID).HasFieldName("theoretical_dimensions_id").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("THEORETICAL_DIMENSIONS_ID").IsNullable().HasPrecision(10).HasScale(0);
			configuration.HasProperty(x => x.SENSOR_DATA_ID).HasFieldName("sensor_data_id").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("SENSOR_DATA_ID").IsNullable().HasPrecision(10).HasScale(0);
			configuration.HasProperty(x => x.POINT3_VALUES_ID).HasFieldName("point3_values_id").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("POINT3_VALUES_ID").IsNullable().HasPrecision(10).HasScale(0);
			configuration.HasProperty(x => x.VECTOR3_VALUES_ID).HasFieldName("vector3_values_id").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("VECTOR3_VALUES_ID").IsNullable().HasPrecision(10).HasScale(0);
			// There is one nullable column per value kind. A row holding only DOUBLE_VALUE = 2.5
			// leaves INTEGER_VALUE, STRING_VALUE and BOOLEAN_VALUE null in the table.
			configuration.HasProperty(x => x.DOUBLE_VALUE).HasFieldName("double_value").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("DOUBLE_VALUE").IsNullable();
			configuration.HasProperty(x => x.INTEGER_VALUE).HasFieldName("integer_value").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("INTEGER_VALUE").IsNullable().HasPrecision(10).HasScale(0);
			// STRING_VALUE is capped at 2000 characters, the same cap as
			// USER_DEFINED_ATTRIBUTES.VALUE.
			configuration.HasProperty(x => x.STRING_VALUE).HasFieldName("string_value").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("STRING_VALUE").IsNullable().HasLength(2000);
			// BOOLEAN_VALUE is stored as a one-digit number.
			configuration.HasProperty(x => x.BOOLEAN_VALUE).HasFieldName("boolean_value").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("BOOLEAN_VALUE").IsNullable().HasPrecision(1);
			configuration.HasProperty(x => x.BINARY_BLOBS_ID).HasFieldName("binary_blobs_id").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("BINARY_BLOBS_ID").IsNullable().HasPrecision(10).HasScale(0);
			configuration.HasProperty(x => x.USER_DEFINED_ID).HasFieldName("user_defined_id").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("USER_DEFINED_ID").IsNullable().HasPrecision(10).HasScale(0);
			configuration.HasProperty(x => x.DATE_CREATED).HasFieldName("date_created").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("DATE_CREATED").IsNullable();
			configuration.HasProperty(x => x.CREATED_BY).HasFieldName("created_by").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("CREATED_BY").IsNullable().HasLength(50);
			configuration.HasProperty(x => x.DATE_MODIFIED).HasFieldName("date_modified").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("DATE_MODIFIED").IsNullable();
			configuration.HasProperty(x => x.MODIFIED_BY).HasFieldName("modified_by").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("MODIFIED_BY").IsNullable().HasLength(50);
		}

		/// <summary>
		/// Six links. The first is a collection of attributes that point at this characteristic;
		/// the other five are single references held by this row's own foreign keys. Each ToColumn
		/// repeats the column from the property step, so the association and the plain ID property
		/// share one column.
		/// </summary>
		public void PrepareCHARACTERISTICSAssociationConfigurations(MappingConfiguration<CHARACTERISTICS> configuration)
		{
			// Here the parameters are swapped to (y, x): y is this characteristic and x an
			// attribute. The rule reads attribute.CHARACTERISTICS_ID == characteristic.ID, so the
			// key lives in the attribute table, not in this row.
			configuration.HasAssociation(x => x.USER_DEFINED_ATTRIBUTES).HasFieldName("user_defined_attributes").WithOpposite(x => x.CHARACTERISTICS).ToColumn("CHARACTERISTICS_ID").HasConstraint((y, x) => x.CHARACTERISTICS_ID == y.ID).WithDataAccessKind(DataAccessKind.ReadWrite).IsManaged();
			// For references, x is this characteristic and y the target. A characteristic with
			// BINARY_BLOBS_ID = 7 links to the blob whose ID is 7, and a null key means no blob.
			// None of these five links is IsRequired, matching their nullable columns.
			configuration.HasAssociation(x => x.BINARY_BLOBS).HasFieldName("binary_blobs").WithOpposite(x => x.CHARACTERISTICS).ToColumn("BINARY_BLOBS_ID").HasConstraint((x, y) => x.BINARY_BLOBS_ID == y.ID).WithDataAccessKind(DataAccessKind.ReadWrite).IsManaged();
			configuration.HasAssociation(x => x.POINT3_VALUES).HasFieldName("point3_values").WithOpposite(x => x.CHARACTERISTICS).ToColumn("POINT3_VALUES_ID").HasConstraint((x, y) => x.POINT3_VALUES_ID == y.ID).WithDataAccessKind(DataAccessKind.ReadWrite).IsManaged();
			configuration.HasAssociation(x => x.VECTOR3_VALUES).HasFieldName("vector3_values").WithOpposite(x => x.CHARACTERISTICS).ToColumn("VECTOR3_VALUES_ID").HasConstraint((x, y) => x.VECTOR3_VALUES_ID == y.ID).WithDataAccessKind(DataAccessKind.ReadWrite).IsManaged();
			// These two links reach the theoretical side; their opposite ends are the
			// CHARACTERISTICS members of the feature and dimension classes.
			configuration.HasAssociation(x => x.THEORETICAL_FEATURES).HasFieldName("theoretical_features").WithOpposite(x => x.CHARACTERISTICS).ToColumn("THEORETICAL_FEATURES_ID").HasConstraint((x, y) => x.THEORETICAL_FEATURES_ID == y.ID).WithDataAccessKind(DataAccessKind.ReadWrite).IsManaged();
			configuration.HasAssociation(x => x.THEORETICAL_DIMENSIONS).HasFieldName("theoretical_dimensions").WithOpposite(x => x.CHARACTERISTICS).ToColumn("THEORETICAL_DIMENSIONS_ID").HasConstraint((x, y) => x.THEORETICAL_DIMENSIONS_ID == y.ID).WithDataAccessKind(DataAccessKind.ReadWrite).IsManaged();
		}

		public MappingConfiguration<USER_DEFINED_ATTRIBUTES> GetUSER_DEFINED_ATTRIBUTESMappingConfiguration()
		{
			var configuration = this.GetUSER_DEFINED_ATTRIBUTESClassConfiguration();
			this.PrepareUSER_DEFINED_ATTRIBUTESPropertyConfigurations(configuration);
			this.PrepareUSER_DEFINED_ATTRIBUTESAssociationConfigurations(configuration);
			return configuration;
		}

		public MappingConfiguration<USER_DEFINED_ATTRIBUTES> GetUSER_DEFINED_ATTRIBUTESClassConfiguration()
		{
			var configuration = new MappingConfiguration<USER_DEFINED_ATTRIBUTES>();
			configuration.MapType(x => new { }).WithConcurencyControl(OptimisticConcurrencyControlStrategy.Changed).ToTable("USER_DEFINED_ATTRIBUTES");
			return configuration;
		}

		public void PrepareUSER_DEFINED_ATTRIBUTESPropertyConfigurations(MappingConfiguration<USER_DEFINED_ATTRIBUTES> configuration)
		{
			configuration.HasProperty(x => x.ID).IsIdentity(KeyGenerator.Autoinc).HasFieldName("id").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("ID").IsNotNullable().HasPrecision(10).HasScale(0);
			configuration.HasProperty(x => x.NAME).HasFieldName("name").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("NAME").IsNotNullable().HasLength(260);
			configuration.HasProperty(x => x.VALUE).HasFieldName("value").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("VALUE").IsNotNullable().HasLength(2000);
			// CHARACTERISTICS_ID is not nullable, so every attribute must belong to a
			// characteristic. NAME (260 characters) and VALUE (2000 characters) are required too.
			configuration.HasProperty(x => x.CHARACTERISTICS_ID).HasFieldName("characteristics_id").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("CHARACTERISTICS_ID").IsNotNullable().HasPrecision(10).HasScale(0);
			configuration.HasProperty(x => x.DATE_CREATED).HasFieldName("date_created").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("DATE_CREATED").IsNullable();
			configuration.HasProperty(x => x.CREATED_BY).HasFieldName("created_by").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("CREATED_BY").IsNullable().HasLength(50);
			configuration.HasProperty(x => x.DATE_MODIFIED).HasFieldName("date_modified").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("DATE_MODIFIED").IsNullable();
			configuration.HasProperty(x => x.MODIFIED_BY).HasFieldName("modified_by").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("MODIFIED_BY").IsNullable().HasLength(50);
		}

		public MappingConfiguration<BINARY_BLOBS> GetBINARY_BLOBSMappingConfiguration()
		{
			var configuration = this.GetBINARY_BLOBSClassConfiguration();
			this.PrepareBINARY_BLOBSPropertyConfigurations(configuration);
			this.PrepareBINARY_BLOBSAssociationConfigurations(configuration);
			return configuration;
		}

		public MappingConfiguration<BINARY_BLOBS> GetBINARY_BLOBSClassConfiguration()
		{
			var configuration = new MappingConfiguration<BINARY_BLOBS>();
			configuration.MapType(x => new { }).WithConcurencyControl(OptimisticConcurrencyControlStrategy.Changed).ToTable("BINARY_BLOBS");
			return configuration;
		}

		public void PrepareBINARY_BLOBSPropertyConfigurations(MappingConfiguration<BINARY_BLOBS> configuration)
		{
			configuration.HasProperty(x => x.ID).IsIdentity(KeyGenerator.Autoinc).HasFieldName("id").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("ID").IsNotNullable().HasPrecision(10).HasScale(0);
			// VALUE is required and has no length set in the mapping.
			configuration.HasProperty(x => x.VALUE).HasFieldName("value").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("VALUE").IsNotNullable();
			configuration.HasProperty(x => x.DATE_CREATED).HasFieldName("date_created").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("DATE_CREATED").IsNullable();
			configuration.HasProperty(x => x.CREATED_BY).HasFieldName("created_by").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("CREATED_BY").IsNullable().HasLength(50);
			configuration.HasProperty(x => x.DATE_MODIFIED).HasFieldName("date_modified").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("DATE_MODIFIED").IsNullable();
			configuration.HasProperty(x => x.MODIFIED_BY).HasFieldName("modified_by").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("MODIFIED_BY").IsNullable().HasLength(50);
		}

		public void PrepareBINARY_BLOBSAssociationConfigurations(MappingConfiguration<BINARY_BLOBS> configuration)
		{
			// Opposite end of the characteristic's BINARY_BLOBS reference. y is the blob and x a
			// characteristic, so the blob's CHARACTERISTICS lists the rows whose BINARY_BLOBS_ID
			// equals its ID. The key sits on the characteristic, so one blob can be linked from
			// several characteristics.
			configuration.HasAssociation(x => x.CHARACTERISTICS).HasFieldName("characteristics").WithOpposite(x => x.BINARY_BLOBS).ToColumn("BINARY_BLOBS_ID").HasConstraint((y, x) => x.BINARY_BLOBS_ID == y.ID).WithDataAccessKind(DataAccessKind.ReadWrite).IsManaged();
		}

		public MappingConfiguration<POINT3_VALUES> GetPOINT3_VALUESMappingConfiguration()
		{
			var configuration = this.GetPOINT3_VALUESClassConfiguration();
			this.PreparePOINT3_VALUESPropertyConfigurations(configuration);
			this.PreparePOINT3_VALUESAssociationConfigurations(configuration);
			return configuration;
		}

		public MappingConfiguration<POINT3_VALUES> GetPOINT3_VALUESClassConfiguration()
		{
			var configuration = new MappingConfiguration<POINT3_VALUES>();
			configuration.MapType(x => new { }).WithConcurencyControl(OptimisticConcurrencyControlStrategy.Changed).ToTable("POINT3_VALUES");
			return configuration;
		}

		public void PreparePOINT3_VALUESPropertyConfigurations(MappingConfiguration<POINT3_VALUES> configuration)
		{
			configuration.HasProperty(x => x.ID).IsIdentity(KeyGenerator.Autoinc).HasFieldName("id").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("ID").IsNotNullable().HasPrecision(10).HasScale(0);
			// Coordinates use precision 38 with scale 15, leaving 23 digits before the point. The
			// smallest step stored is 0.000000000000001.
			configuration.HasProperty(x => x.X).HasFieldName("x").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("X").IsNullable().HasPrecision(38).HasScale(15);
			configuration.HasProperty(x => x.Y).HasFieldName("y").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("Y").IsNullable().HasPrecision(38).HasScale(15);
			configuration.HasProperty(x => x.Z).HasFieldName("z").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("Z").IsNullable().HasPrecision(38).HasScale(15);
			configuration.HasProperty(x => x.DATE_CREATED).HasFieldName("date_created").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("DATE_CREATED").IsNullable();
			configuration.HasProperty(x => x.CREATED_BY).HasFieldName("created_by").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("CREATED_BY").IsNullable().HasLength(50);
			configuration.HasProperty(x => x.DATE_MODIFIED).HasFieldName("date_modified").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("DATE_MODIFIED").IsNullable();
			configuration.HasProperty(x => x.MODIFIED_BY).HasFieldName("modified_by").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("MODIFIED_BY").IsNullable().HasLength(50);
		}

		public void PreparePOINT3_VALUESAssociationConfigurations(MappingConfiguration<POINT3_VALUES> configuration)
		{
			// Same pattern as the blob link: the point's CHARACTERISTICS gathers characteristics
			// whose POINT3_VALUES_ID equals this point's ID, using the same column name as the
			// characteristic's own mapping.
			configuration.HasAssociation(x => x.CHARACTERISTICS).HasFieldName("characteristics").WithOpposite(x => x.POINT3_VALUES).ToColumn("POINT3_VALUES_ID").HasConstraint((y, x) => x.POINT3_VALUES_ID == y.ID).WithDataAccessKind(DataAccessKind.ReadWrite).IsManaged();
		}

		public MappingConfiguration<VECTOR3_VALUES> GetVECTOR3_VALUESMappingConfiguration()
		{
			var configuration = this.GetVECTOR3_VALUESClassConfiguration();
			this.PrepareVECTOR3_VALUESPropertyConfigurations(configuration);
			this.PrepareVECTOR3_VALUESAssociationConfigurations(configuration);
			return configuration;
		}

		public MappingConfiguration<VECTOR3_VALUES> GetVECTOR3_VALUESClassConfiguration()
		{
			var configuration = new MappingConfiguration<VECTOR3_VALUES>();
			configuration.MapType(x => new { }).WithConcurencyControl(OptimisticConcurrencyControlStrategy.Changed).ToTable("VECTOR3_VALUES");
			return configuration;
		}

		public void PrepareVECTOR3_VALUESPropertyConfigurations(MappingConfiguration<VECTOR3_VALUES> configuration)
		{
			configuration.HasProperty(x => x.ID).IsIdentity(KeyGenerator.Autoinc).HasFieldName("id").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("ID").IsNotNullable().HasPrecision(10).HasScale(0);
			// Vector components share the 38/15 layout of the point coordinates, so both tables
			// hold the same range.
			configuration.HasProperty(x => x.I).HasFieldName("i").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("I").IsNullable().HasPrecision(38).HasScale(15);
			configuration.HasProperty(x => x.J).HasFieldName("j").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("J").IsNullable().HasPrecision(38).HasScale(15);
			configuration.HasProperty(x => x.K).HasFieldName("k").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("K").IsNullable().HasPrecision(38).HasScale(15);
			configuration.HasProperty(x => x.DATE_CREATED).HasFieldName("date_created").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("DATE_CREATED").IsNullable();
			configuration.HasProperty(x => x.CREATED_BY).HasFieldName("created_by").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("CREATED_BY").IsNullable().HasLength(50);
			configuration.HasProperty(x => x.DATE_MODIFIED).HasFieldName("date_modified").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("DATE_MODIFIED").IsNullable();
			configuration.HasProperty(x => x.MODIFIED_BY).HasFieldName("modified_by").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("MODIFIED_BY").IsNullable().HasLength(50);
		}

		public void PrepareVECTOR3_VALUESAssociationConfigurations(MappingConfiguration<VECTOR3_VALUES> configuration)
		{
			// Lists characteristics whose VECTOR3_VALUES_ID equals this vector's ID. With
			// IsManaged on both ends, the runtime can update this list when a characteristic's
			// VECTOR3_VALUES is set.
			configuration.HasAssociation(x => x.CHARACTERISTICS).HasFieldName("characteristics").WithOpposite(x => x.VECTOR3_VALUES).ToColumn("VECTOR3_VALUES_ID").HasConstraint((y, x) => x.VECTOR3_VALUES_ID == y.ID).WithDataAccessKind(DataAccessKind.ReadWrite).IsManaged();
		}
	}
}
