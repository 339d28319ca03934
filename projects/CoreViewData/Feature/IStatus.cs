/*
 * Contract for result objects that carry a Status value and a critical flag.
 */
using CoreViewData.ResultFile.Geometry;

namespace CoreViewData.ResultFile.Feature
{
    public interface IStatus
    {
        Status status { get; set; }
        bool critical { get; set; }
    }
}
