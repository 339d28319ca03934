using Telerik.OpenAccess;
using Telerik.OpenAccess.Metadata;
using Telerik.OpenAccess.Metadata.Fluent;
using Telerik.OpenAccess.Metadata.Fluent.Advanced;
namespace MeasuredPartsDomain
{
	/// <summary>
	/// Represents the Metadata source for the MeasuredPartsContext domain model.
	/// </summary>
	public partial class MeasuredPartsContextMetadataSource: FluentMetadataSource
    {
		/// <summary>
		/// This method is called by the FluentMetadataSource when configuring the 
		/// CHARACTERISTICS type. Add, remove or modify property configurations.
		/// </summary>
		/// <param name="configuration">The configuration of the CHARACTERISTICS type of class.</param>
		public void PrepareCHARACTERISTICSAssociationConfigurations(MappingConfiguration<CHARACTERISTICS> configuration)
		{
			// Here the foreign key CHARACTERISTICS_ID sits on the USER_DEFINED_ATTRIBUTES side, so
			// the lambda's first parameter is the attribute row and the second the characteristic,
			// unlike the associations below.
			configuration.HasAssociation(x=>x.USER_DEFINED_ATTRIBUTES)
				.HasFieldName("user_defined_attributes")
				.WithOpposite(x=>x.CHARACTERISTICS)
				.ToColumn("CHARACTERISTICS_ID")
				.HasConstraint((y,x) =>  x.CHARACTERISTICS_ID ==y.ID)
				.IsManaged()
				.WithDataAccessKind(DataAccessKind.ReadWrite);

			// Each value table (blobs, dimensions, features, points, sensor data, vectors) is
			// joined through a foreign-key column on CHARACTERISTICS named after that table, so a
			// characteristic holds at most one row of each kind. The lambda puts CHARACTERISTICS
			// first here, the reverse of the user-defined attributes mapping above.
			configuration.HasAssociation(x=>x.BINARY_BLOBS)
				.HasFieldName("binary_blobs")
				.WithOpposite(x=>x.CHARACTERISTICS)
				.ToColumn("BINARY_BLOBS_ID")
				.HasConstraint((x,y) =>  x.BINARY_BLOBS_ID ==y.ID)
				.IsManaged()
				.WithDataAccessKind(DataAccessKind.ReadWrite);

			configuration.HasAssociation(x=>x.MEASURED_DIMENSIONS)
				.HasFieldName("measured_dimensions")
				.WithOpposite(x=>x.CHARACTERISTICS)
				.ToColumn("MEASURED_DIMENSIONS_ID")
				.HasConstraint((x,y) =>  x.MEASURED_DIMENSIONS_ID ==y.ID)
				.IsManaged()
				.WithDataAccessKind(DataAccessKind.ReadWrite);

			configuration.HasAssociation(x=>x.MEASURED_FEATURES)
				.HasFieldName("measured_features")
				.WithOpposite(x=>x.CHARACTERISTICS)
				.ToColumn("MEASURED_FEATURES_ID")
				.HasConstraint((x,y) =>  x.MEASURED_FEATURES_ID ==y.ID)
				.IsManaged()
				.WithDataAccessKind(DataAccessKind.ReadWrite);

			configuration.HasAssociation(x=>x.POINT3_VALUES)
				.HasFieldName("point3_values")
				.WithOpposite(x=>x.CHARACTERISTICS)
				.ToColumn("POINT3_VALUES_ID")
				.HasConstraint((x,y) =>  x.POINT3_VALUES_ID ==y.ID)
				.IsManaged()
				.WithDataAccessKind(DataAccessKind.ReadWrite);

			configuration.HasAssociation(x=>x.SENSOR_DATA)
				.HasFieldName("sensor_data")
				.WithOpposite(x=>x.CHARACTERISTICS)
				.ToColumn("SENSOR_DATA_ID")
				.HasConstraint((x,y) =>  x.SENSOR_DATA_ID ==y.ID)
				.IsManaged()
				.WithDataAccessKind(DataAccessKind.ReadWrite);

			configuration.HasAssociation(x=>x.VECTOR3_VALUES)
				.HasFieldName("vector3_values")
				.WithOpposite(x=>x.CHARACTERISTICS)
				.ToColumn("VECTOR3_VALUES_ID")
				.HasConstraint((x,y) =>  x.VECTOR3_VALUES_ID ==y.ID)
				.IsManaged()
				.WithDataAccessKind(DataAccessKind.ReadWrite);

		}

		/// <summary>
		/// This method is called by the FluentMetadataSource when configuring the 
		/// BINARY_BLOBS type. Add, remove or modify property configurations.
		/// </summary>
		public MappingConfiguration<BINARY_BLOBS> GetBINARY_BLOBSMappingConfiguration()
		{
			// The order matters: the class configuration creates the table mapping that both
			// prepare steps then extend with columns and associations.
			MappingConfiguration<BINARY_BLOBS> mappingConfiguration = this.GetBINARY_BLOBSClassConfiguration();
			this.PrepareBINARY_BLOBSPropertyConfigurations( mappingConfiguration );
			this.PrepareBINARY_BLOBSAssociationConfigurations( mappingConfiguration );
			return mappingConfiguration;
		}

		/// <summary>
		/// This method is called by the FluentMetadataSource when configuring the 
		/// BINARY_BLOBS type.
		/// </summary>
		public MappingConfiguration<BINARY_BLOBS> GetBINARY_BLOBSClassConfiguration()
		{
			MappingConfiguration<BINARY_BLOBS> mappingConfiguration = new MappingConfiguration<BINARY_BLOBS>();
			// The empty projection maps no columns here; they are all added by the property step.
			// Optimistic concurrency with Changed checks only the columns an update modifies, so
			// concurrent edits to different audit fields do not conflict.
			mappingConfiguration.MapType(x => new {})
				.WithConcurencyControl(OptimisticConcurrencyControlStrategy.Changed)
				.ToTable("BINARY_BLOBS");
			return mappingConfiguration;
		}

		


		/// <summary>
		/// This method is called by the FluentMetadataSource when configuring the 
		/// BINARY_BLOBS type. Add, remove or modify property configurations.
		/// </summary>
		/// <param name="configuration">The configuration of the BINARY_BLOBS type of class.</param>
		public void PrepareBINARY_BLOBSPropertyConfigurations(MappingConfiguration<BINARY_BLOBS> configuration)
		{
			// The database generates the key with an auto-increment. Precision 10 and scale 0 give
			// an integer column of up to ten digits.
			configuration.HasProperty(x => x.ID)
				.IsIdentity(KeyGenerator.Autoinc)
				.HasFieldName(@"id")
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.ToColumn("ID")
				.IsNotNullable()
				.HasPrecision(10)
				.HasScale(0);
			
			// VALUE is the only required data column. Saving a blob without it fails at the
			// database.
			configuration.HasProperty(x => x.VALUE)
				.HasFieldName(@"value")
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.ToColumn("VALUE")
				.IsNotNullable();
			
			// The audit columns are nullable, so rows with no creation or change record are still
			// valid.
			configuration.HasProperty(x => x.DATE_CREATED)
				.HasFieldName(@"date_created")
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.ToColumn("DATE_CREATED")
				.IsNullable();
			
			// The user names in the audit columns are limited to 50 characters. Longer names will
			// not fit the column.
			configuration.HasProperty(x => x.CREATED_BY)
				.HasFieldName(@"created_by")
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.ToColumn("CREATED_BY")
				.IsNullable()
				.HasLength(50);
			
			configuration.HasProperty(x => x.DATE_MODIFIED)
				.HasFieldName(@"date_modified")
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.ToColumn("DATE_MODIFIED")
				.IsNullable();
			
			configuration.HasProperty(x => x.MODIFIED_BY)
				.HasFieldName(@"modified_by")
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.ToColumn("MODIFIED_BY")
				.IsNullable()
				.HasLength(50);

		}

		/// <summary>
		/// This method is called by the FluentMetadataSource when configuring the 
		/// BINARY_BLOBS type. Add, remove or modify property configurations.
		/// </summary>
		/// <param name="configuration">The configuration of the BINARY_BLOBS type of class.</param>
		public void PrepareBINARY_BLOBSAssociationConfigurations(MappingConfiguration<BINARY_BLOBS> configuration)
		{
			// This must mirror the BINARY_BLOBS association on CHARACTERISTICS: same column, same
			// constraint with the parameters swapped. If either side changes alone, the two ends
			// of the managed pair no longer agree.
			configuration.HasAssociation(x=>x.CHARACTERISTICS)
				.HasFieldName("characteristics")
				.WithOpposite(x=>x.BINARY_BLOBS)
				.ToColumn("BINARY_BLOBS_ID")
				.HasConstraint((y,x) =>  x.BINARY_BLOBS_ID ==y.ID)
				.IsManaged()
				.WithDataAccessKind(DataAccessKind.ReadWrite);

		}
		/// <summary>
		/// This method is called by the FluentMetadataSource when configuring the 
		/// ALIGNMENTS type. Add, remove or modify property configurations.
		/// </summary>
		public MappingConfiguration<ALIGNMENTS> GetALIGNMENTSMappingConfiguration()
		{
			MappingConfiguration<ALIGNMENTS> mappingConfiguration = this.GetALIGNMENTSClassConfiguration();
			this.PrepareALIGNMENTSPropertyConfigurations( mappingConfiguration );
			this.PrepareALIGNMENTSAssociationConfigurations( mappingConfiguration );
			return mappingConfiguration;
		}

		/// <summary>
		/// This method is called by the FluentMetadataSource when configuring the 
		/// ALIGNMENTS type.
		/// </summary>
		public MappingConfiguration<ALIGNMENTS> GetALIGNMENTSClassConfiguration()
		{
			MappingConfiguration<ALIGNMENTS> mappingConfiguration = new MappingConfiguration<ALIGNMENTS>();
			// This uses the same empty projection and Changed concurrency as BINARY_BLOBS. All
			// columns are added by PrepareALIGNMENTSPropertyConfigurations.
			mappingConfiguration.MapType(x => new {})
				.WithConcurencyControl(OptimisticConcurrencyControlStrategy.Changed)
				.ToTable("ALIGNMENTS");
			return mappingConfiguration;
		}

		
	}
}
