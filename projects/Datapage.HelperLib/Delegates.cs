using System.Windows;
using DPPStrings;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    /// <summary>
    /// The delegate for events with no argument
    /// </summary>
    public delegate void GeneralEvent();
}
