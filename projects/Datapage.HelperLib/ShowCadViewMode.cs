/*
 * Lists the CAD view directions, from Default 0 through Original 9.
 */
namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    /// <summary>
    /// Different Cad View Types
    /// </summary>
    /// 

    public enum ShowCadViewMode
    {
        Default,
        XPlus,
        XMinus,
        YPlus,
        YMinus,
        ZPlus,
        ZMinus,
        ISO,
        Customized,
        Original
    }
}
