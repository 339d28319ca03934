using System.Windows.Forms;

/// <summary>
/// Limits which scopes a user may access, while the scope type picks which to target.
/// </summary>
public enum RENVATECDataAccessTypes // This is restriction to access public scope or private scope.
{
    OnlyPublicAccess,
    OnlyPrivateAccess,
    BothPublicPrivateAccess
}

public enum RENVATECDataScopeTypes // This is targeting scope to access.
{
    OnlyPublicScope,
    OnlyPrivateScope,
    BothPublicPrivateScope
}

/// <summary>
/// NONE and DESC are both treated as no sort order element when querying templates.
/// </summary>
public enum RENVATECSortOrder
{
    NONE,
    ASC,
    DESC
}

/// <summary>
/// Lower values mean more rights; Unknown sits far above the real roles.
/// </summary>
public enum RENVATECUserRoles
{
    Superuser = -1,
    Administrator = 0,
    PowerUser = 1,
    StandardUser = 2,
    Operator = 3,
    BSC = 4,
    Viewer = 5,
    Unknown = 100
}
