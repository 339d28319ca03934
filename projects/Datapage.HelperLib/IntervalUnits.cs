using System.Security.Cryptography;
using System.Security;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    /// <summary>
    /// Defines interval units for datamonitor querying frequency
    /// </summary>
    [DoNotObfuscate]
    public enum IntervalUnits
    {
        /// <summary>
        /// Values are pinned, so the units keep their numbers if reordered.
        /// </summary>
        Seconds = 0,
        Minutes =1,
        Hours=2
    }
}
