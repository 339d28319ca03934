using Telerik.OpenAccess;
using Telerik.OpenAccess.Metadata;
using Telerik.OpenAccess.Data.Common;
using Telerik.OpenAccess.Metadata.Fluent;
using Telerik.OpenAccess.Metadata.Fluent.Advanced;
#pragma warning disable 1591

namespace MeasuredPartsDomain
{
	#region Metadata Source
	
	public partial class MeasuredPartsContextMetadataSource : FluentMetadataSource
	{
		public void PrepareMEASURED_FEATURESAssociationConfigurations(MappingConfiguration<MEASURED_FEATURES> configuration)
		{
			configuration.HasAssociation(x => x.SENSOR_DATA)
				.HasFieldName("sensor_data")
				.WithDataAccessKind(global::Telerik.OpenAccess.DataAccessKind.ReadWrite)
				.WithOpposite(x => x.MEASURED_FEATURES)
				.ToColumn("MEASURED_FEATURES_ID")
				.HasConstraint((y, x) => x.MEASURED_FEATURES_ID == y.ID)
				.IsManaged();

			configuration.HasAssociation(x => x.MEASURED_RAW_DATA)
				.HasFieldName("measured_raw_data")
				.WithDataAccessKind(global::Telerik.OpenAccess.DataAccessKind.ReadWrite)
				.WithOpposite(x => x.MEASURED_FEATURES)
				.ToColumn("MEASURED_FEATURES_ID")
				.HasConstraint((y, x) => x.MEASURED_FEATURES_ID == y.ID)
				.IsManaged();

			configuration.HasAssociation(x => x.ALIGNMENTS)
				.HasFieldName("alignments")
				.WithDataAccessKind(global::Telerik.OpenAccess.DataAccessKind.ReadWrite)
				.WithOpposite(x => x.MEASURED_FEATURES)
				.ToColumn("ALIGNMENTS_ID")
				.HasConstraint((x, y) => x.ALIGNMENTS_ID == y.ID)
				.IsManaged();

			configuration.HasAssociation(x => x.MEASURED_PARTS)
				.HasFieldName("measured_parts")
				.WithDataAccessKind(global::Telerik.OpenAccess.DataAccessKind.ReadWrite)
				.IsRequired()
				.WithOpposite(x => x.MEASURED_FEATURES)
				.ToColumn("MEASURED_PARTS_ID")
				.HasConstraint((x, y) => x.MEASURED_PARTS_ID == y.ID)
				.IsManaged();

			configuration.HasAssociation(x => x.MEASURED_FEATURE_DIMENSIONS)
				.HasFieldName("measured_feature_dimensions")
				.WithDataAccessKind(global::Telerik.OpenAccess.DataAccessKind.ReadWrite)
				.WithOpposite(x => x.MEASURED_FEATURES)
				.ToColumn("MEASURED_FEATURES_ID")
				.HasConstraint((y, x) => x.MEASURED_FEATURES_ID == y.ID)
				.IsManaged();

			configuration.HasAssociation(x => x.COMMENTS)
				.HasFieldName("comments")
				.WithDataAccessKind(global::Telerik.OpenAccess.DataAccessKind.ReadWrite)
				.WithOpposite(x => x.MEASURED_FEATURES)
				.ToColumn("MEASURED_FEATURES_ID")
				.HasConstraint((y, x) => x.MEASURED_FEATURES_ID == y.ID)
				.IsManaged();

			configuration.HasAssociation(x => x.CHARACTERISTICS)
				.HasFieldName("characteristics")
				.WithDataAccessKind(global::Telerik.OpenAccess.DataAccessKind.ReadWrite)
				.WithOpposite(x => x.MEASURED_FEATURES)
				.ToColumn("MEASURED_FEATURES_ID")
				.HasConstraint((y, x) => x.MEASURED_FEATURES_ID == y.ID)
				.IsManaged();
		}


		



		#region MEASURED_FEATURE_DIMENSIONS

		public MappingConfiguration<MEASURED_FEATURE_DIMENSIONS> GetMEASURED_FEATURE_DIMENSIONSMappingConfiguration()
		{
			var configuration = this.GetMEASURED_FEATURE_DIMENSIONSClassConfiguration();
			this.PrepareMEASURED_FEATURE_DIMENSIONSPropertyConfigurations(configuration);
			this.PrepareMEASURED_FEATURE_DIMENSIONSAssociationConfigurations(configuration);
			return configuration;
		}

		public MappingConfiguration<MEASURED_FEATURE_DIMENSIONS> GetMEASURED_FEATURE_DIMENSIONSClassConfiguration()
		{
            var configuration = new MappingConfiguration<MEASURED_FEATURE_DIMENSIONS>();
			configuration.MapType(x => new MEASURED_FEATURE_DIMENSIONS())
				.WithConcurencyControl(OptimisticConcurrencyControlStrategy.Changed)
				.ToTable("MEASURED_FEATURE_DIMENSIONS");

			return configuration;
		}
	
	
		public void PrepareMEASURED_FEATURE_DIMENSIONSPropertyConfigurations(MappingConfiguration<MEASURED_FEATURE_DIMENSIONS> configuration)
		{
            configuration.HasProperty(x => x.ID)
                .IsIdentity(KeyGenerator.Autoinc)
				.HasFieldName("id")
				.WithDataAccessKind(global::Telerik.OpenAccess.DataAccessKind.ReadWrite)
				.ToColumn("ID")
				.IsNotNullable()
				.HasPrecision(10)
				.HasScale(0);

			configuration.HasProperty(x => x.MEASURED_FEATURES_ID)
				.HasFieldName("measured_features_id")
				.WithDataAccessKind(global::Telerik.OpenAccess.DataAccessKind.ReadWrite)
				.ToColumn("MEASURED_FEATURES_ID")
				.IsNotNullable()
				.HasPrecision(10)
				.HasScale(0);

			configuration.HasProperty(x => x.MEASURED_DIMENSIONS_ID)
				.HasFieldName("measured_dimensions_id")
				.WithDataAccessKind(global::Telerik.OpenAccess.DataAccessKind.ReadWrite)
				.ToColumn("MEASURED_DIMENSIONS_ID")
				.IsNotNullable()
				.HasPrecision(10)
				.HasScale(0);

			configuration.HasProperty(x => x.MEASURED_PARTS_ID)
				.HasFieldName("measured_parts_id")
				.WithDataAccessKind(global::Telerik.OpenAccess.DataAccessKind.ReadWrite)
				.ToColumn("MEASURED_PARTS_ID")
				.IsNotNullable()
				.HasPrecision(10)
				.HasScale(0);

			configuration.HasProperty(x => x.DATE_CREATED)
				.HasFieldName("date_created")
				.WithDataAccessKind(global::Telerik.OpenAccess.DataAccessKind.ReadWrite)
				.ToColumn("DATE_CREATED")
				.IsNullable();

			configuration.HasProperty(x => x.CREATED_BY)
				.HasFieldName("created_by")
				.WithDataAccessKind(global::Telerik.OpenAccess.DataAccessKind.ReadWrite)
				.ToColumn("CREATED_BY")
				.IsNullable()
				.HasLength(50);

			configuration.HasProperty(x => x.DATE_MODIFIED)
				.HasFieldName("date_modified")
				.WithDataAccessKind(global::Telerik.OpenAccess.DataAccessKind.ReadWrite)
				.ToColumn("DATE_MODIFIED")
				.IsNullable();

			configuration.HasProperty(x => x.MODIFIED_BY)
				.HasFieldName("modified_by")
				.WithDataAccessKind(global::Telerik.OpenAccess.DataAccessKind.ReadWrite)
				.ToColumn("MODIFIED_BY")
				.IsNullable()
				.HasLength(50);

		}
	
		public void PrepareMEASURED_FEATURE_DIMENSIONSAssociationConfigurations(MappingConfiguration<MEASURED_FEATURE_DIMENSIONS> configuration)
		{
			configuration.HasAssociation(x => x.MEASURED_DIMENSIONS)
				.HasFieldName("measured_dimensions")
				.WithDataAccessKind(global::Telerik.OpenAccess.DataAccessKind.ReadWrite)
				.IsRequired()
				.WithOpposite(x => x.MEASURED_FEATURE_DIMENSIONS)
				.ToColumn("MEASURED_DIMENSIONS_ID")
				.HasConstraint((x, y) => x.MEASURED_DIMENSIONS_ID == y.ID)
				.IsManaged();

			configuration.HasAssociation(x => x.MEASURED_PARTS)
				.HasFieldName("measured_parts")
				.WithDataAccessKind(global::Telerik.OpenAccess.DataAccessKind.ReadWrite)
				.IsRequired()
				.WithOpposite(x => x.MEASURED_FEATURE_DIMENSIONS)
				.ToColumn("MEASURED_PARTS_ID")
				.HasConstraint((x, y) => x.MEASURED_PARTS_ID == y.ID)
				.IsManaged();

			configuration.HasAssociation(x => x.MEASURED_FEATURES)
				.HasFieldName("measured_features")
				.WithDataAccessKind(global::Telerik.OpenAccess.DataAccessKind.ReadWrite)
				.IsRequired()
				.WithOpposite(x => x.MEASURED_FEATURE_DIMENSIONS)
				.ToColumn("MEASURED_FEATURES_ID")
				.HasConstraint((x, y) => x.MEASURED_FEATURES_ID == y.ID)
				.IsManaged();
		}

	
		#endregion




		
		#region MEASURED_DIMENSIONS

		public MappingConfiguration<MEASURED_DIMENSIONS> GetMEASURED_DIMENSIONSMappingConfiguration()
		{
			var configuration = this.GetMEASURED_DIMENSIONSClassConfiguration();
			this.PrepareMEASURED_DIMENSIONSPropertyConfigurations(configuration);
			this.PrepareMEASURED_DIMENSIONSAssociationConfigurations(configuration);
			return configuration;
		}
	
		#endregion
	}

	#endregion
}
#pragma warning restore 1591
