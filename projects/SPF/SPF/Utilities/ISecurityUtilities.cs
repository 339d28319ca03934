namespace SPF.Utilities
{
    /// <summary>
    /// Interface for Security Utility Methods
    /// </summary>
    /// <remarks></remarks>
    //restrict the methods & properties that are exposed to this
    //by specifying it as a dual inteface type.
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.Guid("8cac2dcc-3e2b-4d1c-bced-ca504a5e5772")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface ISecurityUtilities
    {
        /// <summary>
        /// Compares a supplied password with a stored hash. The stored value is expected in the
        /// form that CreateHashFromPassword returns.
        /// </summary>
        bool VerifyPassword(string pstrCorrectPasswordHash, string pstrSuppliedPassword);

        string CreateHashFromPassword(string pstrOriginalPassword);
    }
}
