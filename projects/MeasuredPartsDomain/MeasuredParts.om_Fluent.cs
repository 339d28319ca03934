/*
 * Builds Telerik OpenAccess fluent mappings that tie the entity classes SOURCES, SENSOR_DATA,
 * POINT3_VALUES and MEASURED_RAW_DATA to their tables. Each Get...MappingConfiguration method gets
 * a new MappingConfiguration from its ClassConfiguration method, then passes that same instance to
 * the property and association Prepare methods, which add settings to it before it is returned.
 * Associations come in pairs joined by WithOpposite: a collection on the parent and a reference on
 * the child, matched by a HasConstraint lambda comparing the child's foreign key with the parent's
 * ID.
 */
namespace MeasuredPartsDomain
{
	using System;
	using System.Collections.Generic;
	using Telerik.OpenAccess;
	using Telerik.OpenAccess.Metadata;
	using Telerik.OpenAccess.Metadata.Fluent;
	using Telerik.OpenAccess.Metadata.Fluent.Advanced;

    public partial class MeasuredPartsContextMetadataSource : FluentMetadataSource
    {
		
		/// <summary>
		/// Adds the one-to-many link from SOURCES to MEASURED_PARTS to the given configuration,
		/// which it changes in place and does not return.
		/// </summary>
		public void PrepareSOURCESAssociationConfigurations(MappingConfiguration<SOURCES> configuration)
		{
			{
				//SOURCES.MEASURED_PARTS : Inverse : System.Collections.Generic.IList<MEASURED_PARTS>
				//close opposite: SOURCES.MEASURED_PARTS <--> MEASURED_PARTS.SOURCES
                //Is SOURCES.MEASURED_PARTS singleSided: False
				{
                    // In the constraint lambda, y is the SOURCES owner and x a MEASURED_PARTS
                    // element, so a part belongs to a source when its SOURCE_ID column equals that
                    // source's ID. IsManaged asks OpenAccess to keep this collection and
                    // MEASURED_PARTS.SOURCES in step when either side changes.
                    var item = configuration.HasAssociation( x=> x.MEASURED_PARTS)
                         .HasFieldName("measured_parts")
                         .IsManaged()
                         .WithDataAccessKind(DataAccessKind.ReadWrite)
                         .WithOpposite(x => x.SOURCES)
                         .ToColumn("SOURCE_ID")
                         .HasConstraint((y,x) => x.SOURCE_ID == y.ID);
				}

			}
		}

		/// <summary>
		/// The class-level configuration is created first because both Prepare steps change that
		/// instance rather than returning a new one, so the returned value carries all three layers
		/// of settings.
		/// </summary>
		public MappingConfiguration<SENSOR_DATA> GetSENSOR_DATAMappingConfiguration()
		{
			var mappingConfiguration = GetSENSOR_DATAClassConfiguration();
			PrepareSENSOR_DATAPropertyConfigurations(mappingConfiguration);
			PrepareSENSOR_DATAAssociationConfigurations(mappingConfiguration);
			return mappingConfiguration;
		}
		
		public MappingConfiguration<SENSOR_DATA> GetSENSOR_DATAClassConfiguration()
		{
			var mappingConfiguration = new MappingConfiguration<SENSOR_DATA>();
			// With the Changed concurrency strategy, an update is checked only against the
			// original values of the columns it changes.
			mappingConfiguration.MapType(x => new SENSOR_DATA()).WithConcurencyControl(OptimisticConcurrencyControlStrategy.Changed).ToTable("SENSOR_DATA");
			return mappingConfiguration;
		}
		
		/// <summary>
		/// ID and MEASURED_FEATURES_ID are Int64 properties stored as numeric columns of precision
		/// 10 and scale 0, which means whole numbers of up to ten digits. ID is generated by the
		/// database on insert (Autoinc), so a new object needs no ID set. The audit columns are
		/// nullable, and CREATED_BY and MODIFIED_BY hold at most 50 characters.
		/// </summary>
		public void PrepareSENSOR_DATAPropertyConfigurations(MappingConfiguration<SENSOR_DATA> configuration)
		{
			{
				//SENSOR_DATA.ID : System.Int64
				configuration.HasProperty(x => x.ID)
					.IsIdentity(KeyGenerator.Autoinc)
					.HasFieldName("id")
					.IsNotNullable()
					.WithDataAccessKind(DataAccessKind.ReadWrite)
					.ToColumn("ID")
					.HasPrecision(10)
					.HasScale(0);
			}
			{
				//SENSOR_DATA.MEASURED_FEATURES_ID : System.Int64
				configuration.HasProperty(x => x.MEASURED_FEATURES_ID)
					.HasFieldName("measured_features_id")
					.IsNotNullable()
					.WithDataAccessKind(DataAccessKind.ReadWrite)
					.ToColumn("MEASURED_FEATURES_ID")
					.HasPrecision(10)
					.HasScale(0);
			}
			{
				//SENSOR_DATA.DATE_CREATED : System.Nullable<System.DateTime>
				configuration.HasProperty(x => x.DATE_CREATED)
					.HasFieldName("date_created")
					.IsNullable()
					.WithDataAccessKind(DataAccessKind.ReadWrite)
					.ToColumn("DATE_CREATED");
			}
			{
				//SENSOR_DATA.CREATED_BY : System.String
				configuration.HasProperty(x => x.CREATED_BY)
					.HasFieldName("created_by")
					.IsNullable()
					.WithDataAccessKind(DataAccessKind.ReadWrite)
					.ToColumn("CREATED_BY")
					.HasLength(50);
			}
			{
				//SENSOR_DATA.DATE_MODIFIED : System.Nullable<System.DateTime>
				configuration.HasProperty(x => x.DATE_MODIFIED)
					.HasFieldName("date_modified")
					.IsNullable()
					.WithDataAccessKind(DataAccessKind.ReadWrite)
					.ToColumn("DATE_MODIFIED");
			}
			{
				//SENSOR_DATA.MODIFIED_BY : System.String
				configuration.HasProperty(x => x.MODIFIED_BY)
					.HasFieldName("modified_by")
					.IsNullable()
					.WithDataAccessKind(DataAccessKind.ReadWrite)
					.ToColumn("MODIFIED_BY")
					.HasLength(50);
			}
		}
		
		/// <summary>
		/// Declares three links for SENSOR_DATA: a required reference up to MEASURED_FEATURES, and
		/// two child collections whose rows point back through a SENSOR_DATA_ID column in their own
		/// tables.
		/// </summary>
		public void PrepareSENSOR_DATAAssociationConfigurations(MappingConfiguration<SENSOR_DATA> configuration)
		{
			{
				//SENSOR_DATA.MEASURED_FEATURES : MEASURED_FEATURES
				//close opposite: SENSOR_DATA.MEASURED_FEATURES <--> MEASURED_FEATURES.SENSOR_DATA
                //Is SENSOR_DATA.MEASURED_FEATURES singleSided: False
				{
                    // Here the lambda order is (x,y): x is the SENSOR_DATA row and y the
                    // MEASURED_FEATURES it refers to. IsRequired matches the non-nullable
                    // MEASURED_FEATURES_ID property above, so every sensor record must have a
                    // feature.
                    var item = configuration.HasAssociation( x=> x.MEASURED_FEATURES)
                         .HasFieldName("measured_features")
                         .IsManaged()
                         .IsRequired()
                         .WithDataAccessKind(DataAccessKind.ReadWrite)
                         .WithOpposite(x => x.SENSOR_DATA)
                         .ToColumn("MEASURED_FEATURES_ID")
                         .HasConstraint((x,y) => x.MEASURED_FEATURES_ID == y.ID);
				}
			}
			{
				//SENSOR_DATA.MEASURED_RAW_DATA : Inverse : System.Collections.Generic.IList<MEASURED_RAW_DATA>
				//close opposite: SENSOR_DATA.MEASURED_RAW_DATA <--> MEASURED_RAW_DATA.SENSOR_DATA
                //Is SENSOR_DATA.MEASURED_RAW_DATA singleSided: False
				{
                    // The parameters are swapped to (y,x) on this inverse side, so y is this
                    // SENSOR_DATA and x is each raw-data row whose SENSOR_DATA_ID equals y.ID.
                    var item = configuration.HasAssociation( x=> x.MEASURED_RAW_DATA)
                         .HasFieldName("measured_raw_data")
                         .IsManaged()
                         .WithDataAccessKind(DataAccessKind.ReadWrite)
                         .WithOpposite(x => x.SENSOR_DATA)
                         .ToColumn("SENSOR_DATA_ID")
                         .HasConstraint((y,x) => x.SENSOR_DATA_ID == y.ID);
				}
			}
			{
				//SENSOR_DATA.CHARACTERISTICS : Inverse : System.Collections.Generic.IList<CHARACTERISTICS>
				//close opposite: SENSOR_DATA.CHARACTERISTICS <--> CHARACTERISTICS.SENSOR_DATA
                //Is SENSOR_DATA.CHARACTERISTICS singleSided: False
				{
                    // Follows the same pattern over the CHARACTERISTICS table. A characteristic
                    // can appear in this list and, through POINT3_VALUES_ID, in a POINT3_VALUES
                    // list as well.
                    var item = configuration.HasAssociation( x=> x.CHARACTERISTICS)
                         .HasFieldName("characteristics")
                         .IsManaged()
                         .WithDataAccessKind(DataAccessKind.ReadWrite)
                         .WithOpposite(x => x.SENSOR_DATA)
                         .ToColumn("SENSOR_DATA_ID")
                         .HasConstraint((y,x) => x.SENSOR_DATA_ID == y.ID);
				}
			}
		}
		/// <summary>
		/// Assembles the POINT3_VALUES mapping with the same three steps on one shared instance.
		/// </summary>
		public MappingConfiguration<POINT3_VALUES> GetPOINT3_VALUESMappingConfiguration()
		{
			var mappingConfiguration = GetPOINT3_VALUESClassConfiguration();
			PreparePOINT3_VALUESPropertyConfigurations(mappingConfiguration);
			PreparePOINT3_VALUESAssociationConfigurations(mappingConfiguration);
			return mappingConfiguration;
		}
		
		public MappingConfiguration<POINT3_VALUES> GetPOINT3_VALUESClassConfiguration()
		{
			var mappingConfiguration = new MappingConfiguration<POINT3_VALUES>();
			mappingConfiguration.MapType(x => new POINT3_VALUES()).WithConcurencyControl(OptimisticConcurrencyControlStrategy.Changed).ToTable("POINT3_VALUES");
			return mappingConfiguration;
		}
		
		/// <summary>
		/// X, Y and Z use precision 38 and scale 15, which allows 15 digits after the point and at
		/// most 23 before it. For example, a coordinate of 12.5 is stored as 12.500000000000000. ID
		/// and the audit columns follow the same rules as in SENSOR_DATA.
		/// </summary>
		public void PreparePOINT3_VALUESPropertyConfigurations(MappingConfiguration<POINT3_VALUES> configuration)
		{
			{
				//POINT3_VALUES.ID : System.Int64
				configuration.HasProperty(x => x.ID)
					.IsIdentity(KeyGenerator.Autoinc)
					.HasFieldName("id")
					.IsNotNullable()
					.WithDataAccessKind(DataAccessKind.ReadWrite)
					.ToColumn("ID")
					.HasPrecision(10)
					.HasScale(0);
			}
			{
				//POINT3_VALUES.X : System.Decimal
				configuration.HasProperty(x => x.X)
					.HasFieldName("x")
					.IsNotNullable()
					.WithDataAccessKind(DataAccessKind.ReadWrite)
					.ToColumn("X")
					.HasPrecision(38)
					.HasScale(15);
			}
			{
				//POINT3_VALUES.Y : System.Decimal
				configuration.HasProperty(x => x.Y)
					.HasFieldName("y")
					.IsNotNullable()
					.WithDataAccessKind(DataAccessKind.ReadWrite)
					.ToColumn("Y")
					.HasPrecision(38)
					.HasScale(15);
			}
			{
				//POINT3_VALUES.Z : System.Decimal
				configuration.HasProperty(x => x.Z)
					.HasFieldName("z")
					.IsNotNullable()
					.WithDataAccessKind(DataAccessKind.ReadWrite)
					.ToColumn("Z")
					.HasPrecision(38)
					.HasScale(15);
			}
			{
				//POINT3_VALUES.DATE_CREATED : System.Nullable<System.DateTime>
				configuration.HasProperty(x => x.DATE_CREATED)
					.HasFieldName("date_created")
					.IsNullable()
					.WithDataAccessKind(DataAccessKind.ReadWrite)
					.ToColumn("DATE_CREATED");
			}
			{
				//POINT3_VALUES.CREATED_BY : System.String
				configuration.HasProperty(x => x.CREATED_BY)
					.HasFieldName("created_by")
					.IsNullable()
					.WithDataAccessKind(DataAccessKind.ReadWrite)
					.ToColumn("CREATED_BY")
					.HasLength(50);
			}
			{
				//POINT3_VALUES.DATE_MODIFIED : System.Nullable<System.DateTime>
				configuration.HasProperty(x => x.DATE_MODIFIED)
					.HasFieldName("date_modified")
					.IsNullable()
					.WithDataAccessKind(DataAccessKind.ReadWrite)
					.ToColumn("DATE_MODIFIED");
			}
			{
				//POINT3_VALUES.MODIFIED_BY : System.String
				configuration.HasProperty(x => x.MODIFIED_BY)
					.HasFieldName("modified_by")
					.IsNullable()
					.WithDataAccessKind(DataAccessKind.ReadWrite)
					.ToColumn("MODIFIED_BY")
					.HasLength(50);
			}
		}
		
		public void PreparePOINT3_VALUESAssociationConfigurations(MappingConfiguration<POINT3_VALUES> configuration)
		{
			{
				//POINT3_VALUES.CHARACTERISTICS : Inverse : System.Collections.Generic.IList<CHARACTERISTICS>
				//close opposite: POINT3_VALUES.CHARACTERISTICS <--> CHARACTERISTICS.POINT3_VALUES
                //Is POINT3_VALUES.CHARACTERISTICS singleSided: False
				{
                    // y is the point row and x a characteristic, linked when the characteristic's
                    // POINT3_VALUES_ID equals the point's ID.
                    var item = configuration.HasAssociation( x=> x.CHARACTERISTICS)
                         .HasFieldName("characteristics")
                         .IsManaged()
                         .WithDataAccessKind(DataAccessKind.ReadWrite)
                         .WithOpposite(x => x.POINT3_VALUES)
                         .ToColumn("POINT3_VALUES_ID")
                         .HasConstraint((y,x) => x.POINT3_VALUES_ID == y.ID);
				}

			}
		}

		/// <summary>
		/// Builds the MEASURED_RAW_DATA mapping in the same order as the other Get methods: class
		/// settings, then properties, then associations.
		/// </summary>
		public MappingConfiguration<MEASURED_RAW_DATA> GetMEASURED_RAW_DATAMappingConfiguration()
		{
			var mappingConfiguration = GetMEASURED_RAW_DATAClassConfiguration();
			PrepareMEASURED_RAW_DATAPropertyConfigurations(mappingConfiguration);
			PrepareMEASURED_RAW_DATAAssociationConfigurations(mappingConfiguration);
			return mappingConfiguration;
		}
	}
}
