/*
 * Builds the Telerik Data Access fluent mapping for the MeasuredPartsContext, describing how each
 * entity class maps onto its table, columns, keys and associations. PrepareMapping is the entry
 * point Data Access calls; it asks one Get…MappingConfiguration method per entity for a
 * configuration and returns them all together. Each of those methods follows the same three steps:
 * create the class-level configuration, add property mappings, then add association mappings, all
 * on the same configuration object. SetContainerSettings separately fixes the container name,
 * namespace and naming rules used alongside these mappings.
 */
namespace MeasuredPartsDomain
{
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using Telerik.OpenAccess;
    using Telerik.OpenAccess.Metadata;
    using Telerik.OpenAccess.Metadata.Fluent;
    using Telerik.OpenAccess.Metadata.Fluent.Advanced;
    
    
    /// <summary>
    /// A class representing the Telerik Data Access metadata source for the MeasuredPartsContext.
    /// This class has fluent API support, allowing you to easily configure your Telerik Data Access business classes.
    /// </summary>
	public partial class MeasuredPartsContextMetadataSource: FluentMetadataSource
    {


        /// <summary>
        /// Data Access calls this override to collect every entity mapping; an entity class with no
        /// configuration added to this list is not mapped by this source.
        /// </summary>
        protected override IList<MappingConfiguration> PrepareMapping()
        {
            // Each entity contributes exactly one configuration, so adding a second one for the
            // same type here would describe that class twice.
            List<MappingConfiguration> mappingConfigurations = new List<MappingConfiguration>();
            MappingConfiguration<VECTOR3_VALUES> VECTOR3_VALUESMappingConfiguration = this.GetVECTOR3_VALUESMappingConfiguration();
	        mappingConfigurations.Add(VECTOR3_VALUESMappingConfiguration);
            MappingConfiguration<USER_DEFINED_ATTRIBUTES> USER_DEFINED_ATTRIBUTESMappingConfiguration = this.GetUSER_DEFINED_ATTRIBUTESMappingConfiguration();
	        mappingConfigurations.Add(USER_DEFINED_ATTRIBUTESMappingConfiguration);
            MappingConfiguration<TRANSFORMATIONS> TRANSFORMATIONSMappingConfiguration = this.GetTRANSFORMATIONSMappingConfiguration();
	        mappingConfigurations.Add(TRANSFORMATIONSMappingConfiguration);
            MappingConfiguration<STATIC_STATISTICS> STATIC_STATISTICSMappingConfiguration = this.GetSTATIC_STATISTICSMappingConfiguration();
	        mappingConfigurations.Add(STATIC_STATISTICSMappingConfiguration);
            MappingConfiguration<SOURCES> SOURCESMappingConfiguration = this.GetSOURCESMappingConfiguration();
	        mappingConfigurations.Add(SOURCESMappingConfiguration);
            MappingConfiguration<SENSOR_DATA> SENSOR_DATAMappingConfiguration = this.GetSENSOR_DATAMappingConfiguration();
	        mappingConfigurations.Add(SENSOR_DATAMappingConfiguration);
            MappingConfiguration<POINT3_VALUES> POINT3_VALUESMappingConfiguration = this.GetPOINT3_VALUESMappingConfiguration();
	        mappingConfigurations.Add(POINT3_VALUESMappingConfiguration);
            MappingConfiguration<MEASURED_RAW_DATA> MEASURED_RAW_DATAMappingConfiguration = this.GetMEASURED_RAW_DATAMappingConfiguration();
	        mappingConfigurations.Add(MEASURED_RAW_DATAMappingConfiguration);
            MappingConfiguration<MEASURED_PROFILE_POINTS> MEASURED_PROFILE_POINTSMappingConfiguration = this.GetMEASURED_PROFILE_POINTSMappingConfiguration();
	        mappingConfigurations.Add(MEASURED_PROFILE_POINTSMappingConfiguration);
            MappingConfiguration<MEASURED_PARTS> MEASURED_PARTSMappingConfiguration = this.GetMEASURED_PARTSMappingConfiguration();
	        mappingConfigurations.Add(MEASURED_PARTSMappingConfiguration);
            MappingConfiguration<MEASURED_PART_ATTRIBUTES> MEASURED_PART_ATTRIBUTESMappingConfiguration = this.GetMEASURED_PART_ATTRIBUTESMappingConfiguration();
	        mappingConfigurations.Add(MEASURED_PART_ATTRIBUTESMappingConfiguration);
            MappingConfiguration<MEASURED_FEATURES> MEASURED_FEATURESMappingConfiguration = this.GetMEASURED_FEATURESMappingConfiguration();
	        mappingConfigurations.Add(MEASURED_FEATURESMappingConfiguration);
            MappingConfiguration<MEASURED_FEATURE_DIMENSIONS> MEASURED_FEATURE_DIMENSIONSMappingConfiguration = this.GetMEASURED_FEATURE_DIMENSIONSMappingConfiguration();
	        mappingConfigurations.Add(MEASURED_FEATURE_DIMENSIONSMappingConfiguration);
            MappingConfiguration<MEASURED_DIMENSIONS> MEASURED_DIMENSIONSMappingConfiguration = this.GetMEASURED_DIMENSIONSMappingConfiguration();
	        mappingConfigurations.Add(MEASURED_DIMENSIONSMappingConfiguration);
            MappingConfiguration<MEASURED_BINARIES> MEASURED_BINARIESMappingConfiguration = this.GetMEASURED_BINARIESMappingConfiguration();
	        mappingConfigurations.Add(MEASURED_BINARIESMappingConfiguration);
            MappingConfiguration<DATA_SHIFTS> DATA_SHIFTSMappingConfiguration = this.GetDATA_SHIFTSMappingConfiguration();
	        mappingConfigurations.Add(DATA_SHIFTSMappingConfiguration);
            MappingConfiguration<COMMENTS> COMMENTSMappingConfiguration = this.GetCOMMENTSMappingConfiguration();
	        mappingConfigurations.Add(COMMENTSMappingConfiguration);
            MappingConfiguration<CHARACTERISTICS> CHARACTERISTICSMappingConfiguration = this.GetCHARACTERISTICSMappingConfiguration();
	        mappingConfigurations.Add(CHARACTERISTICSMappingConfiguration);
            MappingConfiguration<BINARY_BLOBS> BINARY_BLOBSMappingConfiguration = this.GetBINARY_BLOBSMappingConfiguration();
	        mappingConfigurations.Add(BINARY_BLOBSMappingConfiguration);
            // When adding a new entity, follow this same pattern of building its configuration
            // through its Get method and appending it before the list is returned.
            MappingConfiguration<ALIGNMENTS> ALIGNMENTSMappingConfiguration = this.GetALIGNMENTSMappingConfiguration();
	        mappingConfigurations.Add(ALIGNMENTSMappingConfiguration);
            return mappingConfigurations;
        }
        
        /// <summary>
        /// Data Access calls this override to apply settings to the metadata container as a whole
        /// rather than to single entities.
        /// </summary>
        protected override void SetContainerSettings(MetadataContainer container)
        {
            #region Container properties
            container.Name = @"MeasuredPartsContext";
            container.DefaultNamespace = "MeasuredPartsDomainObjects";
            // Names the generator derives are taken from property names, and RemoveCamelCase set
            // to false keeps those names as written instead of splitting them into words.
            container.NameGenerator.SourceStrategy = NamingSourceStrategy.Property;
            container.NameGenerator.RemoveCamelCase = false;
            #endregion

        }
        
        #region VECTOR3_VALUES
        	
        /// <summary>
        /// Order matters: the class configuration must exist before the property and association
        /// steps add to it, since both mutate the same object that is returned.
        /// </summary>
        public MappingConfiguration<VECTOR3_VALUES> GetVECTOR3_VALUESMappingConfiguration()
		{
			MappingConfiguration<VECTOR3_VALUES> configuration = this.GetVECTOR3_VALUESClassConfiguration();
            this.PrepareVECTOR3_VALUESPropertyConfigurations(configuration);
            this.PrepareVECTOR3_VALUESAssociationConfigurations(configuration);
            return configuration;
		}
		
		public MappingConfiguration<VECTOR3_VALUES> GetVECTOR3_VALUESClassConfiguration()
		{
			MappingConfiguration<VECTOR3_VALUES> configuration = new MappingConfiguration<VECTOR3_VALUES>();
			// MapType with a parameterless constructor maps all the class's members by default,
			// and the Changed concurrency strategy detects conflicting updates from the changed
			// fields instead of locking rows.
			configuration.MapType(x => new VECTOR3_VALUES())
				.WithConcurencyControl(OptimisticConcurrencyControlStrategy.Changed)
				.ToTable("VECTOR3_VALUES");
			return configuration;
		}
		
		/// <summary>
		/// Every property is bound to a lowercase backing field via HasFieldName, so renaming a
		/// field in the entity class requires the matching change here.
		/// </summary>
		public void PrepareVECTOR3_VALUESPropertyConfigurations(MappingConfiguration<VECTOR3_VALUES> configuration)
		{
			// The key is generated by the database on insert (Autoinc), so new objects should not
			// set ID themselves; precision 10 with scale 0 allows whole numbers of up to ten
			// digits.
			configuration.HasProperty(x => x.ID)
				.IsIdentity(KeyGenerator.Autoinc)
				.HasFieldName("id")
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.ToColumn("ID")
				.IsNotNullable()
				.HasPrecision(10)
				.HasScale(0);
			// Precision 38 with scale 15 leaves 38 − 15 = 23 digits before the decimal point and
			// 15 after it, so a component such as 0.707106781186548 fits with all its fractional
			// digits; the same rule holds for J and K.
			configuration.HasProperty(x => x.I)
				.HasFieldName("i")
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.ToColumn("I")
				.IsNotNullable()
				.HasPrecision(38)
				.HasScale(15);
			configuration.HasProperty(x => x.J)
				.HasFieldName("j")
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.ToColumn("J")
				.IsNotNullable()
				.HasPrecision(38)
				.HasScale(15);
			configuration.HasProperty(x => x.K)
				.HasFieldName("k")
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.ToColumn("K")
				.IsNotNullable()
				.HasPrecision(38)
				.HasScale(15);
			// The audit columns are nullable, so rows can exist without creation or modification
			// details.
			configuration.HasProperty(x => x.DATE_CREATED)
				.HasFieldName("date_created")
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.ToColumn("DATE_CREATED")
				.IsNullable();
			// CREATED_BY and MODIFIED_BY are limited to 50 characters by HasLength.
			configuration.HasProperty(x => x.CREATED_BY)
				.HasFieldName("created_by")
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.ToColumn("CREATED_BY")
				.IsNullable()
				.HasLength(50);
			configuration.HasProperty(x => x.DATE_MODIFIED)
				.HasFieldName("date_modified")
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.ToColumn("DATE_MODIFIED")
				.IsNullable();
			configuration.HasProperty(x => x.MODIFIED_BY)
				.HasFieldName("modified_by")
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.ToColumn("MODIFIED_BY")
				.IsNullable()
				.HasLength(50);
		}
		
		/// <summary>
		/// Describes the one relationship between VECTOR3_VALUES and CHARACTERISTICS, keyed by a
		/// foreign key column stored on the CHARACTERISTICS side.
		/// </summary>
		public void PrepareVECTOR3_VALUESAssociationConfigurations(MappingConfiguration<VECTOR3_VALUES> configuration)
		{
			// WithOpposite names the reference back from CHARACTERISTICS, and HasConstraint joins
			// a CHARACTERISTICS row x to the VECTOR3_VALUES row y whose ID equals
			// x.VECTOR3_VALUES_ID. IsManaged has Data Access keep both ends consistent in memory
			// when one side is changed, so both navigation properties must stay in step with this
			// mapping.
			configuration.HasAssociation(x => x.CHARACTERISTICS)
				.HasFieldName("characteristics")
				.WithOpposite(x => x.VECTOR3_VALUES)
				.ToColumn("VECTOR3_VALUES_ID")
				.HasConstraint((y, x) => x.VECTOR3_VALUES_ID == y.ID)
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.IsManaged();
		}
        	
        #endregion

        #region USER_DEFINED_ATTRIBUTES

        /// <summary>
        /// Same three-step pattern as for VECTOR3_VALUES: the class configuration is created first,
        /// then property and association mappings are layered onto it before it is returned to
        /// PrepareMapping.
        /// </summary>
        public MappingConfiguration<USER_DEFINED_ATTRIBUTES> GetUSER_DEFINED_ATTRIBUTESMappingConfiguration()
        {
            MappingConfiguration<USER_DEFINED_ATTRIBUTES> configuration = this.GetUSER_DEFINED_ATTRIBUTESClassConfiguration();
            this.PrepareUSER_DEFINED_ATTRIBUTESPropertyConfigurations(configuration);
            this.PrepareUSER_DEFINED_ATTRIBUTESAssociationConfigurations(configuration);
            return configuration;
        }

        public MappingConfiguration<USER_DEFINED_ATTRIBUTES> GetUSER_DEFINED_ATTRIBUTESClassConfiguration()
        {
            MappingConfiguration<USER_DEFINED_ATTRIBUTES> configuration = new MappingConfiguration<USER_DEFINED_ATTRIBUTES>();
            // Maps USER_DEFINED_ATTRIBUTES to the table of the same name with the Changed
            // optimistic concurrency strategy, matching the other entities so that update
            // conflicts are detected the same way.
            configuration.MapType(x => new USER_DEFINED_ATTRIBUTES())
                .WithConcurencyControl(OptimisticConcurrencyControlStrategy.Changed)
                .ToTable("USER_DEFINED_ATTRIBUTES");
            return configuration;
        }
        
        #endregion
	}
}
