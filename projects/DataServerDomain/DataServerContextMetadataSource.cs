/*
 * Describes how the three entity classes map to Oracle tables through the OpenAccess fluent API.
 * PrepareMapping calls one Get…MappingConfiguration per entity and collects the results in a list.
 * Each of those first creates the table-level configuration, then adds the column mappings to that
 * same object. SetContainerSettings fixes the container name and naming rules. The context passes
 * an instance of this source to its base constructor, so a table or column change here changes
 * what every context built with it reads and writes.
 */
using System.Collections.Generic;
using Telerik.OpenAccess;
using Telerik.OpenAccess.Metadata;
using Telerik.OpenAccess.Metadata.Fluent;

namespace DataServerDomain
{
	public class DataServerContextMetadataSource : FluentMetadataSource
	{
		/// <summary>
		/// The returned list holds exactly one configuration per entity, and an entity left out of
		/// it would not be mapped by this source.
		/// </summary>
		protected override IList<MappingConfiguration> PrepareMapping()
		{
			List<MappingConfiguration> mappingConfigurations = new List<MappingConfiguration>();
			MappingConfiguration<VERSIONS> versionsMapping = GetVERSIONSMappingConfiguration();
			mappingConfigurations.Add(versionsMapping);
			MappingConfiguration<CONNECTION_CHECK> connection_checkMapping = GetCONNECTION_CHECKMappingConfiguration();
			mappingConfigurations.Add(connection_checkMapping);
			MappingConfiguration<GENERAL_PARAMETERS> general_parametersMapping = GetGENERAL_PARAMETERSMappingConfiguration();
			mappingConfigurations.Add(general_parametersMapping);

			return mappingConfigurations;
		}

		protected override void SetContainerSettings(MetadataContainer container)
		{
			container.Name = "DataServerContext";
			container.DefaultNamespace = "DataServerDomainObjects";
			// Names are taken from the properties, and a RemoveCamelCase of false keeps them as
			// written rather than splitting camel case.
			container.NameGenerator.SourceStrategy = NamingSourceStrategy.Property;
			container.NameGenerator.RemoveCamelCase = false;
		}

		public MappingConfiguration<VERSIONS> GetVERSIONSMappingConfiguration()
		{
			// The class configuration must exist before properties are added to it; the same
			// object carries both and is returned.
			var classConfiguration = GetVERSIONSClassConfiguration();
			PrepareVERSIONSPropertyConfigurations(classConfiguration);

			return classConfiguration;
		}

		public MappingConfiguration<VERSIONS> GetVERSIONSClassConfiguration()
		{
			MappingConfiguration<VERSIONS> classConfiguration = new MappingConfiguration<VERSIONS>();
			// The empty projection maps no properties by itself, so every column comes from the
			// HasProperty calls in PrepareVERSIONSPropertyConfigurations. The Changed strategy
			// bases optimistic concurrency checks on the fields that were modified.
			classConfiguration.MapType(x => new { }
			).WithConcurencyControl(OptimisticConcurrencyControlStrategy.Changed)
				.ToTable("VERSIONS");
			return classConfiguration;
		}

		public void PrepareVERSIONSPropertyConfigurations(MappingConfiguration<VERSIONS> configuration)
		{
			// ID is an auto-increment key kept in the backing field id, so the key generator
			// supplies it rather than the code that creates a new VERSIONS object.
			configuration.HasProperty(x => x.ID)
				.IsIdentity(KeyGenerator.Autoinc)
				.HasFieldName("id")
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.ToColumn("ID")
				.IsNotNullable();
			configuration.HasProperty(x => x.DATASERVER_VERSION)
				.HasFieldName("dataserver_version")
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.ToColumn("DATASERVER_VERSION")
				.IsNotNullable();
			configuration.HasProperty(x => x.DATABASE_VERSION)
				.HasFieldName("database_version")
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.ToColumn("DATABASE_VERSION")
				.IsNotNullable();
			// The four audit columns are nullable, unlike the two version columns above, so rows
			// may be saved without them.
			configuration.HasProperty(x => x.DATE_CREATED)
				.HasFieldName("date_created")
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.ToColumn("DATE_CREATED")
				.IsNullable();
			configuration.HasProperty(x => x.CREATED_BY)
				.HasFieldName("created_by")
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.ToColumn("CREATED_BY")
				.IsNullable();
			configuration.HasProperty(x => x.DATE_MODIFIED)
				.HasFieldName("date_modified")
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.ToColumn("DATE_MODIFIED")
				.IsNullable();
			configuration.HasProperty(x => x.MODIFIED_BY)
				.HasFieldName("modified_by")
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.ToColumn("MODIFIED_BY")
				.IsNullable();
		}

		public MappingConfiguration<CONNECTION_CHECK> GetCONNECTION_CHECKMappingConfiguration()
		{
			var classConfiguration = GetCONNECTION_CHECKClassConfiguration();
			PrepareCONNECTION_CHECKPropertyConfigurations(classConfiguration);

			return classConfiguration;
		}

		public MappingConfiguration<CONNECTION_CHECK> GetCONNECTION_CHECKClassConfiguration()
		{
			// Mapped the same way as VERSIONS, with no implicit properties and optimistic
			// concurrency on changed fields.
			MappingConfiguration<CONNECTION_CHECK> classConfiguration = new MappingConfiguration<CONNECTION_CHECK>();
			classConfiguration.MapType(x => new { }
			).WithConcurencyControl(OptimisticConcurrencyControlStrategy.Changed)
				.ToTable("CONNECTION_CHECK");
			return classConfiguration;
		}

		public void PrepareCONNECTION_CHECKPropertyConfigurations(MappingConfiguration<CONNECTION_CHECK> configuration)
		{
			configuration.HasProperty(x => x.ID)
				.IsIdentity(KeyGenerator.Autoinc)
				.HasFieldName("id")
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.ToColumn("ID")
				.IsNotNullable();
			// DUMMY_FIELD is the only other mapped column and is not nullable, so an inserted
			// CONNECTION_CHECK must carry a value for it.
			configuration.HasProperty(x => x.DUMMY_FIELD)
				.HasFieldName("dummy_field")
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.ToColumn("DUMMY_FIELD")
				.IsNotNullable();
		}

		public MappingConfiguration<GENERAL_PARAMETERS> GetGENERAL_PARAMETERSMappingConfiguration()
		{
			var classConfiguration = GetGENERAL_PARAMETERSClassConfiguration();
			PrepareGENERAL_PARAMETERSPropertyConfigurations(classConfiguration);

			return classConfiguration;
		}

		public MappingConfiguration<GENERAL_PARAMETERS> GetGENERAL_PARAMETERSClassConfiguration()
		{
			MappingConfiguration<GENERAL_PARAMETERS> classConfiguration = new MappingConfiguration<GENERAL_PARAMETERS>();
			// The same pattern again; the name passed to ToTable is the only table-level
			// difference between the three entities.
			classConfiguration.MapType(x => new { }
			).WithConcurencyControl(OptimisticConcurrencyControlStrategy.Changed)
				.ToTable("GENERAL_PARAMETERS");
			return classConfiguration;
		}

		public void PrepareGENERAL_PARAMETERSPropertyConfigurations(MappingConfiguration<GENERAL_PARAMETERS> configuration)
		{
			configuration.HasProperty(x => x.ID)
				.IsIdentity(KeyGenerator.Autoinc)
				.HasFieldName("id")
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.ToColumn("ID")
				.IsNotNullable();
			// Name and value are required columns, while the audit columns after them accept
			// nulls, matching the VERSIONS mapping.
			configuration.HasProperty(x => x.GENERAL_PARAMETER_NAME)
				.HasFieldName("general_parameter_name")
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.ToColumn("GENERAL_PARAMETER_NAME")
				.IsNotNullable();
			configuration.HasProperty(x => x.VALUE)
				.HasFieldName("value")
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.ToColumn("VALUE")
				.IsNotNullable();
			configuration.HasProperty(x => x.DATE_CREATED)
				.HasFieldName("date_created")
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.ToColumn("DATE_CREATED")
				.IsNullable();
			configuration.HasProperty(x => x.CREATED_BY)
				.HasFieldName("created_by")
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.ToColumn("CREATED_BY")
				.IsNullable();
			configuration.HasProperty(x => x.DATE_MODIFIED)
				.HasFieldName("date_modified")
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.ToColumn("DATE_MODIFIED")
				.IsNullable();
			configuration.HasProperty(x => x.MODIFIED_BY)
				.HasFieldName("modified_by")
				.WithDataAccessKind(DataAccessKind.ReadWrite)
				.ToColumn("MODIFIED_BY")
				.IsNullable();
		}
	}
}
