/*
 * Enums for target chart options: the shape of the tolerance zone, and whether to show all points
 * or only bad ones.
 */
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.Windows;
using DBHandler;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    public enum TargetToleranceType
    {
        TruePosition,
        Elliptical,
        Rectangular,
        /// <summary>
        /// Circle has the same value as TruePosition, so the two compare equal.
        /// </summary>
        Circle = TruePosition,
    }

    public enum TargetDisplayRange
    {
        All,
        BadOnly
    }
}
