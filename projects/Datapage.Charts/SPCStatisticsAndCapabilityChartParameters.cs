/*
 * Holds six yes/no display switches for the SPC statistics and capability chart as registry values
 * under a DPRegister. Both constructors call Initialize, which creates each switch with its key
 * and a default of true and adds it to the inherited Values collection. The properties hand out
 * those value objects, so callers read and set the switches through them.
 */
using System;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    /// <summary>
    /// An object holds the display settings of the SPC statistics and capability chart.
    /// </summary>
    public class SPCStatisticsAndCapabilityChartParameters : DPRegister
    {
        #region RegistryValues

        private RegistryValue<Boolean> _regShowSubMeanRange;

        #endregion

        #region RegistryValues

        private RegistryValue<Boolean> _regShowIndMeanRange;

        #endregion

        #region RegistryValues

        private RegistryValue<Boolean> _regShowHighLowValue;

        #endregion

        #region RegistryValues

        private RegistryValue<Boolean> _regShowSpecLimits;

        #endregion

        #region RegistryValues

        private RegistryValue<Boolean> _regShowSkewnessKurtosis;

        #endregion

        #region RegistryValues

        private RegistryValue<Boolean> _regShowPcPercentNotCR;

        #endregion

        #region constructor/destructor

        /// <summary>
        /// the constructor
        /// </summary>
        public SPCStatisticsAndCapabilityChartParameters()
        {
            Initialize();
        }

        /// <summary>
        /// the constructor
        /// </summary>
        public SPCStatisticsAndCapabilityChartParameters(DPRegister owner, String key)
            : base(owner, key)
        {
            Initialize();
        }

        #endregion

        #region initialization

        /// <summary>
        /// Runs once per instance from each constructor. Each switch is stored in its field and
        /// also added to Values, so the property and the collection refer to the same object.
        /// </summary>
        private void Initialize()
        {
            Values.Add(_regShowSubMeanRange = new RegistryValue<Boolean>(this, "ShowSubMeanRange", true));
            Values.Add(_regShowIndMeanRange = new RegistryValue<Boolean>(this, "ShowIndMeanRange", true));
            Values.Add(_regShowHighLowValue = new RegistryValue<Boolean>(this, "ShowHighLowValue", true));
            Values.Add(_regShowSpecLimits = new RegistryValue<Boolean>(this, "ShowSpecLimits", true));
            Values.Add(_regShowSkewnessKurtosis = new RegistryValue<Boolean>(this, "ShowSkewnessKurtosis", true));
            // The key ShowPCpercentNotCR differs in letter case from the property name, and the
            // key is what is passed to RegistryValue.
            Values.Add(_regShowPcPercentNotCR = new RegistryValue<Boolean>(this, "ShowPCpercentNotCR", true));
        }

        #endregion

        #region public properties

        /// <summary>
        /// Switch for showing the subgroup mean and range; the other five properties follow the
        /// same pattern for their own switch.
        /// </summary>
        public RegistryValue<Boolean> RegShowSubMeanRange
        {
            get { return _regShowSubMeanRange; }
        }

        public RegistryValue<Boolean> RegShowIndMeanRange
        {
            get { return _regShowIndMeanRange; }
        }

        public RegistryValue<Boolean> RegShowHighLowValue
        {
            get { return _regShowHighLowValue; }
        }

        public RegistryValue<Boolean> RegShowSpecLimits
        {
            get { return _regShowSpecLimits; }
        }

        public RegistryValue<Boolean> RegShowSkewnessKurtosis
        {
            get { return _regShowSkewnessKurtosis; }
        }

        public RegistryValue<Boolean> RegShowPcPercentNotCR
        {
            get { return _regShowPcPercentNotCR; }
        }

        #endregion
    }
}
