using DPPStrings;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    /// <summary>
    /// Define a source type
    /// </summary>
    public class ChartTypeMetadata
    {
        ChartHostMode _chartHostMode;
        /// <summary>
        /// These initial values never take effect, because the only constructor always assigns all
        /// four fields.
        /// </summary>
        SPCChartType _chartType = SPCChartType.DefaultChart;
        ChartTypeArea _chartTypeArea = ChartTypeArea.ChartReport;
        ChartDataSourceType _chartDataSourceType = ChartDataSourceType.Variable;

        /// <summary>
        /// With no parameterless constructor, every instance starts from explicit values. The
        /// setters still allow later changes, which every holder of a shared instance sees.
        /// </summary>
        public ChartTypeMetadata(SPCChartType chartType, ChartTypeArea chartTypeArea,  ChartHostMode hostMode, ChartDataSourceType datasourceType)
        {
            _chartType = chartType;
            _chartTypeArea = chartTypeArea;
            _chartHostMode = hostMode;
            _chartDataSourceType = datasourceType;
        }

        #region properties

        /// <summary>
        /// Gets or sets the type of the chart.
        /// </summary>
        /// <value>The type of the chart.</value>
        public SPCChartType ChartType
        {
            get { return _chartType; }
            set { _chartType = value; }
        }

        /// <summary>
        /// Gets or sets the type of the chart type area.
        /// </summary>
        /// <value>The type of the chart type area.</value>
        public ChartTypeArea ChartTypeArea
        {
            get { return _chartTypeArea; }
            set { _chartTypeArea = value; }
        }

        /// <summary>
        /// Gets or sets the type of the chart host.
        /// </summary>
        /// <value>The type of the chart host.</value>
        public ChartHostMode ChartHostMode
        {
            get { return _chartHostMode; }
            set { _chartHostMode = value; }
        }

        /// <summary>
        /// Gets or sets the type of the chart datasource.
        /// </summary>
        /// <value>The type of the chart datasource.</value>
        public ChartDataSourceType ChartDataSourceType
        {
            get { return _chartDataSourceType; }
            set { _chartDataSourceType = value; }
        }

        #endregion
    }
}
