/// <summary>
/// Internal enum with two values naming program and inspection-plan versions.
/// </summary>
enum VersioningType
{
    RENVATECProgramVersions,
    RENVATECInspectionPlanVersions
}
