namespace SPF.Common
{
    /// <summary>
    /// Server message numbers raised by the client utilities.
    /// </summary>
    public static class SPFErrorCodes
    {
        public const int SPF_E_DATA_NOT_FOUND = 1300;

        public const int SPF_E_OBJECT_STUCTURE_INFO_INCORRECT = 1301;
    }
}
