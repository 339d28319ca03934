using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;
using DBHandler;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    /// <summary>
    /// SPC Qualified Rate chart Parameters
    /// </summary>
    public class SPCQualifiedRateChartParameters : DPRegister
    {
        #region Fields And Constructors

        /// <summary>
        /// The setting values are created in Initialize so both constructors register the same
        /// entries in Values.
        /// </summary>
        private RegistryValue<bool> _regDisplayPercentageOnColumn;
        /// <summary>
        /// Gets the registry value that represents whether to display percentage on column or not.
        /// </summary>
        public RegistryValue<bool> RegDisplayPercentageOnColumn
        {
            get
            {
                return _regDisplayPercentageOnColumn;
            }
        }

        private RegistryValue<string> _regXCoordDisplay;
        /// <summary>
        /// Gets the registry value that represents what value the x-coordinate uses.
        /// </summary>
        public RegistryValue<string> RegXCoordDisplay
        {
            get
            {
                return _regXCoordDisplay;
            }
        }

        private RegistryValueList<double> _regTolGroup;
        /// <summary>
        /// Gets the registry value that represents what tol group list will be used.
        /// </summary>
        /// <remarks>
        /// The value is a stirng, which separated by semicolon, for example, "0.2; 0.5; 1.0; 1.5; 2.0".
        /// </remarks>
        public RegistryValueList<double> RegTolGroup
        {
            get
            {
                return _regTolGroup;
            }
        }

        /// <summary>
        /// Create SPC Qualified Rate chart parameters and initialize the settings.
        /// </summary>
        public SPCQualifiedRateChartParameters()
            : base()
        {
            // Uses the default registry location of the base class.
            Initialize();
        }

        /// <summary>
        /// Create a new instance of the SPC Qualified Rate chart parameters class and initializes the owner and key.
        /// </summary>
        /// <param name="owner">The instance of DPRegister that contains this instance.</param>
        /// <param name="key">A relative path to the key (without trailing \).</param>
        public SPCQualifiedRateChartParameters(DPRegister owner, string key)
            : base(owner, key)
        {
            Initialize();
        }

        /// <summary>
        /// Initialize the fields.
        /// </summary>
        void Initialize()
        {
            Values.Add(_regDisplayPercentageOnColumn = new RegistryValue<bool>(this, "DisplayPercentageOnColumn", false));
            Values.Add(_regXCoordDisplay = new RegistryValue<string>(this, "XCoordDisplay", "DATETIME"));
            // Default tolerance groups are stored as one semicolon-separated string that
            // RegistryValueList parses into doubles.
            Values.Add(_regTolGroup = new RegistryValueList<double>(this, "TolGroup", "0.2; 0.5; 1.0; 1.5; 2.0"));
        }

        #endregion
    }

    /// <summary>
    /// Spc Histogram Chart parameters
    /// </summary>
    public class SPCHistogramChartParameters : DPRegister
    {
        #region Fields And Constructors

        private RegistryValue<int> _regDisplaySelection;
        /// <summary>
        /// Gets the registry value that represents how chart displays
        /// </summary>
        public RegistryValue<int> RegDisplaySelection
        {
            get
            {
                return _regDisplaySelection;
            }
        }

        /// <summary>
        /// Create SPC Histogram chart parameters and initialize the settings.
        /// </summary>
        public SPCHistogramChartParameters()
            : base()
        {
            Initialize();
        }

        /// <summary>
        /// Create a new instance of the SPC Histogram chart parameters class and initializes the owner and key.
        /// </summary>
        /// <param name="owner">The instance of DPRegister that contains this instance.</param>
        /// <param name="key">A relative path to the key (without trailing \).</param>
        public SPCHistogramChartParameters(DPRegister owner, string key)
            : base(owner, key)
        {
            Initialize();
        }

        /// <summary>
        /// Initialize the fields.
        /// </summary>
        void Initialize()
        {
            // The default display selection is 0.
            Values.Add(_regDisplaySelection = new RegistryValue<int>(this, "DisplaySelection", 0));
        }

        #endregion
    }
}
