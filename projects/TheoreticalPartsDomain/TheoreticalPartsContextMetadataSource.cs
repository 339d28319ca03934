/*
 * Builds Telerik OpenAccess fluent mappings that tie entity classes to database tables, columns
 * and foreign-key links. For each entity, a Get...MappingConfiguration method creates the
 * table-level configuration, then adds the property mappings and the association mappings to that
 * same object, in that order, and returns it. No state is shared between methods beyond the
 * configuration object passed from one step to the next.
 */
namespace TheoreticalPartsDomain
{
	using Telerik.OpenAccess;
	using Telerik.OpenAccess.Metadata;
	using Telerik.OpenAccess.Metadata.Fluent;
	using TheoreticalPartsDomain;
	
	public partial class TheoreticalPartsContextMetadataSource : FluentMetadataSource
	{
		/// <summary>
		/// Maps each USER_DEFINED_ATTRIBUTES row to its CHARACTERISTICS row through the
		/// CHARACTERISTICS_ID column. IsRequired makes that reference mandatory. IsManaged lets the
		/// runtime keep the opposite USER_DEFINED_ATTRIBUTES side in step when this side changes.
		/// </summary>
		public void PrepareUSER_DEFINED_ATTRIBUTESAssociationConfigurations(MappingConfiguration<USER_DEFINED_ATTRIBUTES> configuration)
		{
			configuration.HasAssociation(x => x.CHARACTERISTICS)
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.IsRequired()
				.HasFieldName("characteristics")
				.WithOpposite(x => x.USER_DEFINED_ATTRIBUTES)
				.ToColumn("CHARACTERISTICS_ID")
				.HasConstraint((x, y) => x.CHARACTERISTICS_ID == y.ID)
				.IsManaged();
		}
		
		/// <summary>
		/// The class configuration must be built first, because the two Prepare calls add their
		/// mappings to the object it returns.
		/// </summary>
		public MappingConfiguration<THEORETICAL_PARTS> GetTHEORETICAL_PARTSMappingConfiguration()
		{
			MappingConfiguration<THEORETICAL_PARTS> mappingConfiguration = this.GetTHEORETICAL_PARTSClassConfiguration();
			this.PrepareTHEORETICAL_PARTSPropertyConfigurations(mappingConfiguration);
			this.PrepareTHEORETICAL_PARTSAssociationConfigurations(mappingConfiguration);
			return mappingConfiguration;
		}
		
		public MappingConfiguration<THEORETICAL_PARTS> GetTHEORETICAL_PARTSClassConfiguration()
		{
			MappingConfiguration<THEORETICAL_PARTS> mappingConfiguration = new MappingConfiguration<THEORETICAL_PARTS>();
			// The empty anonymous type maps no members automatically, so only the HasProperty
			// calls below define columns. The Changed strategy checks only the modified columns
			// for conflicting updates when a row is saved.
			mappingConfiguration.MapType(x => new {})
				.WithConcurencyControl(OptimisticConcurrencyControlStrategy.Changed)
				.ToTable("THEORETICAL_PARTS");
			return mappingConfiguration;
		}
		
		public void PrepareTHEORETICAL_PARTSPropertyConfigurations(MappingConfiguration<THEORETICAL_PARTS> configuration)
		{
			// The database generates the key on insert. Precision 10 with scale 0 allows whole
			// numbers of up to ten digits.
			configuration.HasProperty(x => x.ID)
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.HasFieldName("id")
				.IsIdentity(KeyGenerator.Autoinc)
				.IsNotNullable()
				.ToColumn("ID")
				.HasPrecision(10)
				.HasScale(0);
			// NAME is mandatory and holds at most 260 characters.
			configuration.HasProperty(x => x.NAME)
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.HasFieldName("name")
				.IsNotNullable()
				.ToColumn("NAME")
				.HasLength(260);
			configuration.HasProperty(x => x.REVISION)
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.HasFieldName("revision")
				.IsNullable()
				.ToColumn("REVISION")
				.HasLength(100);
			// PARENT_PART_ID may be null, which gives a part with no parent. Both
			// self-associations below read this same column.
			configuration.HasProperty(x => x.PARENT_PART_ID)
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.HasFieldName("parent_part_id")
				.IsNullable()
				.ToColumn("PARENT_PART_ID")
				.HasPrecision(10)
				.HasScale(0);
			// Precision 1 allows a single digit, and the column may not be null.
			configuration.HasProperty(x => x.MASTER)
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.HasFieldName("master")
				.IsNotNullable()
				.ToColumn("MASTER")
				.HasPrecision(1);
			configuration.HasProperty(x => x.GUID)
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.HasFieldName("guid")
				.IsNotNullable()
				.ToColumn("GUID")
				.HasLength(50);
			// Neither date column sets a length or precision, so the provider's defaults apply.
			configuration.HasProperty(x => x.DATE_CREATED)
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.HasFieldName("date_created")
				.IsNullable()
				.ToColumn("DATE_CREATED");
			configuration.HasProperty(x => x.CREATED_BY)
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.HasFieldName("created_by")
				.IsNullable()
				.ToColumn("CREATED_BY")
				.HasLength(50);
			configuration.HasProperty(x => x.DATE_MODIFIED)
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.HasFieldName("date_modified")
				.IsNullable()
				.ToColumn("DATE_MODIFIED");
			configuration.HasProperty(x => x.MODIFIED_BY)
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.HasFieldName("modified_by")
				.IsNullable()
				.ToColumn("MODIFIED_BY")
				.HasLength(50);
		}
		
		public void PrepareTHEORETICAL_PARTSAssociationConfigurations(MappingConfiguration<THEORETICAL_PARTS> configuration)
		{
			// The lambda (x, y) puts this part first, so THEORETICAL_PARTS1 resolves to the parent
			// whose ID equals this part's PARENT_PART_ID. For example, a part with PARENT_PART_ID
			// 2 points to part 2.
			configuration.HasAssociation(x => x.THEORETICAL_PARTS1)
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.HasFieldName("theoretical_parts1")
				.WithOpposite(x => x.THEORETICAL_PARTS11)
				.ToColumn("PARENT_PART_ID")
				.HasConstraint((x, y) => x.PARENT_PART_ID == y.ID)
				.IsManaged();
			// The parameters are swapped to (y, x), so this is the reverse side over the same
			// column: the parts whose PARENT_PART_ID equals this part's ID. In the example above,
			// part 2's THEORETICAL_PARTS11 contains the part whose PARENT_PART_ID is 2. Each side
			// names the other as its opposite, so the pair forms one relation.
			configuration.HasAssociation(x => x.THEORETICAL_PARTS11)
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.HasFieldName("theoretical_parts11")
				.WithOpposite(x => x.THEORETICAL_PARTS1)
				.ToColumn("PARENT_PART_ID")
				.HasConstraint((y, x) => x.PARENT_PART_ID == y.ID)
				.IsManaged();
			// This and the four associations after it follow one pattern. The child table's
			// THEORETICAL_PARTS_ID column holds this part's ID. The (y, x) order puts the child
			// row second, which makes each one a collection of rows on this part.
			configuration.HasAssociation(x => x.THEORETICAL_PART_ATTRIBUTES)
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.HasFieldName("theoretical_part_attributes")
				.WithOpposite(x => x.THEORETICAL_PARTS)
				.ToColumn("THEORETICAL_PARTS_ID")
				.HasConstraint((y, x) => x.THEORETICAL_PARTS_ID == y.ID)
				.IsManaged();
			configuration.HasAssociation(x => x.THEORETICAL_FEATURES)
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.HasFieldName("theoretical_features")
				.WithOpposite(x => x.THEORETICAL_PARTS)
				.ToColumn("THEORETICAL_PARTS_ID")
				.HasConstraint((y, x) => x.THEORETICAL_PARTS_ID == y.ID)
				.IsManaged();
			configuration.HasAssociation(x => x.THEORETICAL_FEATURE_DIMENSIONS)
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.HasFieldName("theoretical_feature_dimensions")
				.WithOpposite(x => x.THEORETICAL_PARTS)
				.ToColumn("THEORETICAL_PARTS_ID")
				.HasConstraint((y, x) => x.THEORETICAL_PARTS_ID == y.ID)
				.IsManaged();
			configuration.HasAssociation(x => x.THEORETICAL_DIMENSIONS)
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.HasFieldName("theoretical_dimensions")
				.WithOpposite(x => x.THEORETICAL_PARTS)
				.ToColumn("THEORETICAL_PARTS_ID")
				.HasConstraint((y, x) => x.THEORETICAL_PARTS_ID == y.ID)
				.IsManaged();
			configuration.HasAssociation(x => x.THEORETICAL_BINARIES)
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.HasFieldName("theoretical_binaries")
				.WithOpposite(x => x.THEORETICAL_PARTS)
				.ToColumn("THEORETICAL_PARTS_ID")
				.HasConstraint((y, x) => x.THEORETICAL_PARTS_ID == y.ID)
				.IsManaged();
		}
		
		/// <summary>
		/// Uses the same three-step build as the THEORETICAL_PARTS mapping, and in the same order.
		/// </summary>
		public MappingConfiguration<THEORETICAL_PART_ATTRIBUTES> GetTHEORETICAL_PART_ATTRIBUTESMappingConfiguration()
		{
			MappingConfiguration<THEORETICAL_PART_ATTRIBUTES> mappingConfiguration = this.GetTHEORETICAL_PART_ATTRIBUTESClassConfiguration();
			this.PrepareTHEORETICAL_PART_ATTRIBUTESPropertyConfigurations(mappingConfiguration);
			this.PrepareTHEORETICAL_PART_ATTRIBUTESAssociationConfigurations(mappingConfiguration);
			return mappingConfiguration;
		}
		
		public MappingConfiguration<THEORETICAL_PART_ATTRIBUTES> GetTHEORETICAL_PART_ATTRIBUTESClassConfiguration()
		{
			MappingConfiguration<THEORETICAL_PART_ATTRIBUTES> mappingConfiguration = new MappingConfiguration<THEORETICAL_PART_ATTRIBUTES>();
			// As with THEORETICAL_PARTS, no members are mapped here, and changed-column
			// concurrency applies on save.
			mappingConfiguration.MapType(x => new {})
				.WithConcurencyControl(OptimisticConcurrencyControlStrategy.Changed)
				.ToTable("THEORETICAL_PART_ATTRIBUTES");
			return mappingConfiguration;
		}
	}
}
