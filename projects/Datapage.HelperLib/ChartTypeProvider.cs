/*
 * Builds two static lists of chart types from DPApplication.ChartTypeList, one for CAD reports and
 * one for chart reports, each once when the class is first used. Entries whose area is Both go
 * into both lists, and each list gets SPCChartType.DefaultChart appended.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    #region Proivider
    public static class ChartTypeProvider
    {
        /// <summary>
        /// Filled once by the static initializer through ToList, so later changes to
        /// DPApplication.ChartTypeList do not reach it, while an item a caller adds to it is seen
        /// by every caller.
        /// </summary>
        private static readonly ICollection<SPCChartType> _defaultCadChartTypeList = GetDefaultCadChartTypeList();

        public static ICollection<SPCChartType> DefaultCADChartTypeList
        {
            get { return _defaultCadChartTypeList; }
        }

        private static readonly ICollection<SPCChartType> _defaultChartChartTypeList = GetDefaultChartChartTypeList();

        public static ICollection<SPCChartType> DefaultChartChartTypeList
        {
            get { return _defaultChartChartTypeList; }
        }


        private static ICollection<SPCChartType> GetDefaultCadChartTypeList()
        {
            ICollection<SPCChartType> chartTypeList = DPApplication.ChartTypeList.Where(p => (p.ChartTypeArea == ChartTypeArea.CadReport || p.ChartTypeArea == ChartTypeArea.Both) ).Select(p => p.ChartType).ToList();
            // DefaultChart is appended after the filtered entries, so it is the last item even
            // when no area matches and the list would otherwise be empty.
            chartTypeList.Add(SPCChartType.DefaultChart);
            return chartTypeList;
        }

        private static ICollection<SPCChartType> GetDefaultChartChartTypeList()
        {
            ICollection<SPCChartType> chartTypeList = DPApplication.ChartTypeList.Where(p => p.ChartTypeArea == ChartTypeArea.ChartReport || p.ChartTypeArea == ChartTypeArea.Both).Select(p => p.ChartType).ToList();
            chartTypeList.Add(SPCChartType.DefaultChart);
            return chartTypeList;
        }
    }
    #endregion
}
