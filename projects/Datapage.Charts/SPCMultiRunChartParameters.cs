using System.Windows;
using System.Runtime.Serialization;
using Net.DalbeTor.SOLLETIX.Datapage.DBHandler;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    /// <summary>
    /// Class to Store the Parameneters related to SPC Multi Run Chart
    /// </summary>
    [DataContract]
    public class SPCMultiRunChartParameters : DPRegister
    {
        private RegistryValue<string> _regDisplayLabelWith;

        /// <summary>
        /// Constructor
        /// </summary>
        public SPCMultiRunChartParameters()
            : base()
        {
            Initialize();
        }

        /// <summary>
        /// Constructor with owner and key
        /// </summary>
        public SPCMultiRunChartParameters(DPRegister owner, string key)
            : base(owner, key)
        {
            Initialize();
        }

        /// <summary>
        /// Initialize this parameter
        /// </summary>
        private void Initialize()
        {
            // The default label source is "TRANSACTION". The key "DisplayLabelWith" is the name it
            // is stored under.
            Values.Add(_regDisplayLabelWith = new RegistryValue<string>(this, "DisplayLabelWith", "TRANSACTION"));
        }

        /// <summary>
        /// Gets _regDisplayLabelWith
        /// </summary>
        public RegistryValue<string> RegDisplayLabelWith
        {
            get { return _regDisplayLabelWith; }
        }
    }
}
