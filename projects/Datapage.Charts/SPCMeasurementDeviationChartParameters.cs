/*
 * Holds one boolean registry setting, CanColumnHeightOutSpec, with a default of false, which both
 * constructors register in the inherited Values collection through Initialize.
 */
using System.Runtime.Serialization;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    /// <summary>
    /// Class for Measurement Deviation Chart Parameters
    /// </summary>
    [DataContract]
    public class SPCMeasurementDeviationChartParameters : DPRegister
    {
        /// <summary>
        /// Created only in Initialize and exposed read-only through CanColumnHeightOutSpec.
        /// </summary>
        private RegistryValue<bool> _regCanColumnHeightOutSpec;

        /// <summary>
        /// Constructor
        /// </summary>
        public SPCMeasurementDeviationChartParameters()
            : base()
        {
            Initialize();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public SPCMeasurementDeviationChartParameters(DPRegister owner, string key)
            : base(owner, key)
        {
            Initialize();
        }

        /// <summary>
        /// Initialize this parameter
        /// </summary>
        private void Initialize()
        {
            // The field is assigned and added to Values in one step, so the property and the
            // collection refer to the same entry.
            Values.Add(_regCanColumnHeightOutSpec = new RegistryValue<bool>(this, "CanColumnHeightOutSpec", false));
        }

        /// <summary>
        /// Gets _regCanColumnHeightOutSpec
        /// </summary>
        public RegistryValue<bool> CanColumnHeightOutSpec
        {
            get { return _regCanColumnHeightOutSpec; }
        }

    }
}
