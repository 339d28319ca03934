using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    /// <summary>
    /// Create registry variables for ColumnChart
    /// </summary>
    public class SPCColumnChartParameters : DPRegister
    {
        private RegistryValue<bool> _regIsXLabelsShowVertical;
        private RegistryValue<bool> _regIsShowTextOnColumn;

        /// <summary>
        /// Initializes a new instance of the <see cref="SPCColumnChartParameters"/> class.
        /// </summary>
        public SPCColumnChartParameters()
        {
            // Both constructors share Initialize, so every instance registers the same two values
            // whether or not it has an owner and key.
            Initialize();
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="SPCColumnChartParameters"/> class.
        /// </summary>
        /// <param name="owner">Parent DPRegister</param>
        /// <param name="key">Registry path</param>
        public SPCColumnChartParameters(DPRegister owner, string key)
            : base(owner, key)
        {
            Initialize();
        }

        private void Initialize()
        {
            // Both values default to false and are added to the inherited Values collection. The
            // properties below return these same instances.
            Values.Add(_regIsXLabelsShowVertical = new RegistryValue<bool>(this, "IsXLabelsShowVertical", false));
            Values.Add(_regIsShowTextOnColumn = new RegistryValue<bool>(this, "IsShowTextOnColumn", false));
        }

        public RegistryValue<bool> RegIsXLabelsShowVertical
        {
            get { return _regIsXLabelsShowVertical; }
        }

        public RegistryValue<bool> RegIsShowTextOnColumn
        {
            get { return _regIsShowTextOnColumn; }
        }
    }
}
