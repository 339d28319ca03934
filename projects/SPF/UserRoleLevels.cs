/// <summary>
/// Role thresholds the product forms compare the login user's role with: a role below Designer may
/// create products, a role below Examinator may edit plans and routines.
/// </summary>
public static class UserRole
{
    public const RENVATECUserRoles Designer = RENVATECUserRoles.BSC;
    public const RENVATECUserRoles Examinator = RENVATECUserRoles.Viewer;
}

/// <summary>
/// Application role thresholds: a role below RegularUser may create, up to RegularUser may edit.
/// </summary>
public static class SPFApplication
{
    public static class ApplicationUserRole
    {
        public const RENVATECUserRoles RegularUser = RENVATECUserRoles.Operator;
    }
}

/// <summary>
/// The product data scopes a product query can ask for.
/// </summary>
public static class ProductDataScopeType
{
    public const RENVATECDataScopeTypes PublicOnlyScope = RENVATECDataScopeTypes.OnlyPublicScope;
}
