/*
 * Describes to Telerik OpenAccess, through its fluent API, how the MEASURED_RAW_DATA and
 * MEASURED_PROFILE_POINTS classes map to database tables of the same names. Each class gets a
 * table and concurrency setup first, and its property and association mappings are then added to
 * that same configuration object. For MEASURED_PROFILE_POINTS, one method runs these steps in that
 * order and returns the finished mapping.
 */
using Telerik.OpenAccess.Metadata.Fluent;
using Telerik.OpenAccess.Metadata.Fluent.Advanced;
using Telerik.OpenAccess.Data.Common;
using Telerik.OpenAccess.Metadata;
using Telerik.OpenAccess;


namespace MeasuredPartsDomain
{
    public partial class MeasuredPartsContextMetadataSource : FluentMetadataSource
    {
        #region MEASURED_RAW_DATA

        /// <summary>
        /// Sets only the table and concurrency mapping; columns and relations are added later by
        /// the two Prepare methods, which take this returned object.
        /// </summary>
        public MappingConfiguration<MEASURED_RAW_DATA> GetMEASURED_RAW_DATAClassConfiguration()
        {
            var result = new MappingConfiguration<MEASURED_RAW_DATA>();
            // Optimistic concurrency with the Changed strategy checks the values of changed fields
            // on update instead of relying on a version column.
            result.MapType(x => new MEASURED_RAW_DATA())
				.WithConcurencyControl(OptimisticConcurrencyControlStrategy.Changed)
				.ToTable("MEASURED_RAW_DATA");

            return result;
        }

        public void PrepareMEASURED_RAW_DATAPropertyConfigurations(MappingConfiguration<MEASURED_RAW_DATA> configuration)  
        {
			// The key is generated by the database as an auto-increment value; precision 10 with
			// scale 0 allows whole numbers of up to ten digits.
			configuration.HasProperty(x => x.ID).IsIdentity(KeyGenerator.Autoinc)
				.HasFieldName("id")
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.ToColumn("ID").IsNotNullable().HasPrecision(10).HasScale(0);
			// X, Y, Z, I, J and K share one shape: nullable decimals with precision 38 and scale
			// 15, so 23 digits before the point and 15 after; 1.5 is stored as 1.500000000000000.
			configuration.HasProperty(x => x.X).IsNullable()
				.HasFieldName("x")
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.ToColumn("X").HasPrecision(38).HasScale(15);
			configuration.HasProperty(x => x.Y).IsNullable()
				.HasFieldName("y")
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.ToColumn("Y").HasPrecision(38).HasScale(15);
			configuration.HasProperty(x => x.Z).IsNullable()
				.HasFieldName("z")
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.ToColumn("Z").HasPrecision(38).HasScale(15);
			configuration.HasProperty(x => x.I).IsNullable()
				.HasFieldName("i")
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.ToColumn("I").HasPrecision(38).HasScale(15);
			configuration.HasProperty(x => x.J).IsNullable()
				.HasFieldName("j")
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.ToColumn("J").HasPrecision(38).HasScale(15);
			configuration.HasProperty(x => x.K).IsNullable()
				.HasFieldName("k")
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.ToColumn("K").HasPrecision(38).HasScale(15);
			// These raw key values use the same columns that the associations below bind, so the
			// number and the related object describe one link.
			configuration.HasProperty(x => x.MEASURED_FEATURES_ID).IsNullable()
				.HasFieldName("measured_features_id")
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.ToColumn("MEASURED_FEATURES_ID").HasPrecision(10).HasScale(0);
			configuration.HasProperty(x => x.SENSOR_DATA_ID).IsNullable()
				.HasFieldName("sensor_data_id")
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.ToColumn("SENSOR_DATA_ID").HasPrecision(10).HasScale(0);
			configuration.HasProperty(x => x.DATE_CREATED).IsNullable()
				.HasFieldName("date_created")
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.ToColumn("DATE_CREATED");
			// CREATED_BY and MODIFIED_BY are capped at 50 characters; the date columns get no size
			// settings.
			configuration.HasProperty(x => x.CREATED_BY).IsNullable()
				.HasFieldName("created_by")
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.ToColumn("CREATED_BY")
				.HasLength(50);
			configuration.HasProperty(x => x.DATE_MODIFIED).IsNullable()
				.HasFieldName("date_modified")
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.ToColumn("DATE_MODIFIED");
			configuration.HasProperty(x => x.MODIFIED_BY).IsNullable()
				.HasFieldName("modified_by")
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.ToColumn("MODIFIED_BY")
				.HasLength(50);
        }

        public void PrepareMEASURED_RAW_DATAAssociationConfigurations(MappingConfiguration<MEASURED_RAW_DATA> configuration)
        {
			// Managed associations let OpenAccess keep the opposite MEASURED_RAW_DATA member in
			// step when one end changes; the constraint joins on the related ID.
			configuration.HasAssociation(x => x.MEASURED_FEATURES)
				.HasFieldName("measured_features")
				.WithOpposite(x => x.MEASURED_RAW_DATA)
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.IsManaged()
				.ToColumn("MEASURED_FEATURES_ID")
				.HasConstraint((x,y) => x.MEASURED_FEATURES_ID==y.ID);
			// Same pattern as above, joining SENSOR_DATA_ID to the sensor record's ID.
			configuration.HasAssociation(x => x.SENSOR_DATA)
				.HasFieldName("sensor_data")
				.WithOpposite(x => x.MEASURED_RAW_DATA)
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.IsManaged()
				.ToColumn("SENSOR_DATA_ID")
				.HasConstraint((x,y) => x.SENSOR_DATA_ID==y.ID);
        }

		#endregion

		
		#region MEASURED_PROFILE_POINTS

        public MappingConfiguration<MEASURED_PROFILE_POINTS> GetMEASURED_PROFILE_POINTSMappingConfiguration() 
        {
            // The class configuration must come first, because both Prepare calls add onto the
            // object it returns.
            var result = this.GetMEASURED_PROFILE_POINTSClassConfiguration();
            this.PrepareMEASURED_PROFILE_POINTSPropertyConfigurations(result);
            this.PrepareMEASURED_PROFILE_POINTSAssociationConfigurations(result);
            return result;
        }
		
        public MappingConfiguration<MEASURED_PROFILE_POINTS> GetMEASURED_PROFILE_POINTSClassConfiguration()
        {
            // Mirrors the raw-data class setup, with the same concurrency strategy and a table of
            // the class's name.
            var result = new MappingConfiguration<MEASURED_PROFILE_POINTS>();
            result.MapType(x => new MEASURED_PROFILE_POINTS())
				.WithConcurencyControl(OptimisticConcurrencyControlStrategy.Changed)
				.ToTable("MEASURED_PROFILE_POINTS");

            return result;
        }

		
		#endregion

	}

}
