/*
 * Tells the Telerik OpenAccess fluent mapper how the profile-point entity is stored and how it
 * links to its parent dimension record, and assembles the mapping for the parts entity. The
 * property method binds each scalar member to a column with its nullability and size. The
 * association method joins points to dimensions through a shared foreign key column. The getter at
 * the end fills one configuration object in a fixed order and hands it back.
 */
using Telerik.OpenAccess.Metadata;
using Telerik.OpenAccess.Metadata.Fluent;
using Telerik.OpenAccess.Metadata.Fluent.Advanced;
using Telerik.OpenAccess;

namespace MeasuredPartsDomain
{
    public partial class MeasuredPartsContextMetadataSource : FluentMetadataSource
    {
/// <summary>
/// Each chain sets the backing field name, read-write access, column name, nullability and numeric
/// precision and scale or string length. Only ID is non-nullable, so a point can be stored with no
/// coordinates and no parent dimension.
/// </summary>
public void PrepareMEASURED_PROFILE_POINTSPropertyConfigurations(MappingConfiguration<MEASURED_PROFILE_POINTS> configuration)
{
// ID is the key, and the database generates it on insert (Autoinc), so callers do not set it.
// Precision 10 with scale 0 allows whole numbers of up to ten digits.
configuration.HasProperty(x => x.ID).IsIdentity(KeyGenerator.Autoinc).HasFieldName("id").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("ID").IsNotNullable().HasPrecision(10).HasScale(0);
// Precision 38 with scale 15 leaves 23 digits before the decimal point and 15 after it, so a value
// such as 12.5 fits. The other measured and theoretical columns below use the same layout.
configuration.HasProperty(x => x.MEASURED_X).HasFieldName("measured_x").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("MEASURED_X").IsNullable().HasPrecision(38).HasScale(15);
configuration.HasProperty(x => x.MEASURED_Y).HasFieldName("measured_y").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("MEASURED_Y").IsNullable().HasPrecision(38).HasScale(15);
configuration.HasProperty(x => x.MEASURED_Z).HasFieldName("measured_z").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("MEASURED_Z").IsNullable().HasPrecision(38).HasScale(15);
configuration.HasProperty(x => x.MEASURED_I).HasFieldName("measured_i").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("MEASURED_I").IsNullable().HasPrecision(38).HasScale(15);
configuration.HasProperty(x => x.MEASURED_J).HasFieldName("measured_j").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("MEASURED_J").IsNullable().HasPrecision(38).HasScale(15);
configuration.HasProperty(x => x.MEASURED_K).HasFieldName("measured_k").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("MEASURED_K").IsNullable().HasPrecision(38).HasScale(15);
configuration.HasProperty(x => x.MEASURED_DEVIATION).HasFieldName("measured_deviation").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("MEASURED_DEVIATION").IsNullable().HasPrecision(38).HasScale(15);
configuration.HasProperty(x => x.THEORETICAL_X).HasFieldName("theoretical_x").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("THEORETICAL_X").IsNullable().HasPrecision(38).HasScale(15);
configuration.HasProperty(x => x.THEORETICAL_Y).HasFieldName("theoretical_y").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("THEORETICAL_Y").IsNullable().HasPrecision(38).HasScale(15);
configuration.HasProperty(x => x.THEORETICAL_Z).HasFieldName("theoretical_z").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("THEORETICAL_Z").IsNullable().HasPrecision(38).HasScale(15);
configuration.HasProperty(x => x.THEORETICAL_I).HasFieldName("theoretical_i").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("THEORETICAL_I").IsNullable().HasPrecision(38).HasScale(15);
configuration.HasProperty(x => x.THEORETICAL_J).HasFieldName("theoretical_j").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("THEORETICAL_J").IsNullable().HasPrecision(38).HasScale(15);
configuration.HasProperty(x => x.THEORETICAL_K).HasFieldName("theoretical_k").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("THEORETICAL_K").IsNullable().HasPrecision(38).HasScale(15);
configuration.HasProperty(x => x.THEORETICAL_DEVIATION).HasFieldName("theoretical_deviation").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("THEORETICAL_DEVIATION").IsNullable().HasPrecision(38).HasScale(15);
// This maps the foreign key as a plain property, and the association below uses the same column,
// so both describe one link.
configuration.HasProperty(x => x.MEASURED_DIMENSIONS_ID).HasFieldName("measured_dimensions_id").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("MEASURED_DIMENSIONS_ID").IsNullable().HasPrecision(10).HasScale(0);
configuration.HasProperty(x => x.DATE_CREATED).HasFieldName("date_created").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("DATE_CREATED").IsNullable();
// HasLength(50) allows user names of up to 50 characters. The date columns carry no size settings.
configuration.HasProperty(x => x.CREATED_BY).HasFieldName("created_by").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("CREATED_BY").IsNullable().HasLength(50);
configuration.HasProperty(x => x.DATE_MODIFIED).HasFieldName("date_modified").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("DATE_MODIFIED").IsNullable();
configuration.HasProperty(x => x.MODIFIED_BY).HasFieldName("modified_by").WithDataAccessKind(DataAccessKind.ReadWrite).ToColumn("MODIFIED_BY").IsNullable().HasLength(50);
}
/// <summary>
/// Each point links to one MEASURED_DIMENSIONS record where its MEASURED_DIMENSIONS_ID equals that
/// record's ID. WithOpposite ties this to the collection of points on the dimension side, and
/// IsManaged has the runtime keep both ends in step.
/// </summary>
public void PrepareMEASURED_PROFILE_POINTSAssociationConfigurations(MappingConfiguration<MEASURED_PROFILE_POINTS> configuration)
{
configuration.HasAssociation(x => x.MEASURED_DIMENSIONS).HasFieldName("measured_dimensions").WithOpposite(x => x.MEASURED_PROFILE_POINTS).ToColumn("MEASURED_DIMENSIONS_ID").HasConstraint((x, y) => x.MEASURED_DIMENSIONS_ID == y.ID).WithDataAccessKind(DataAccessKind.ReadWrite).IsManaged();
}
/// <summary>
/// The class configuration comes first, and then properties and associations are added to that same
/// object before it is returned.
/// </summary>
public MappingConfiguration<MEASURED_PARTS> GetMEASURED_PARTSMappingConfiguration()
{
MappingConfiguration<MEASURED_PARTS> configuration = this.GetMEASURED_PARTSClassConfiguration();
this.PrepareMEASURED_PARTSPropertyConfigurations(configuration);
this.PrepareMEASURED_PARTSAssociationConfigurations(configuration);
return configuration;
}
}
}
