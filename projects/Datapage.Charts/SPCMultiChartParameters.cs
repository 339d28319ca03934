/*
 * Stores the four chart slots of a composite chart as enum-valued registry entries, with default
 * types of X-bar, range, histogram and sigma. Save and Load override the base to write each slot
 * as an integer under the entry's name. Load swallows any exception, so slots read before a
 * failure keep their new values and later ones keep their old values. ChartTypeArray returns a
 * fresh copy of the four values. IsNoChartSelected is true only when all four are SPCNOCHART.
 */
using System.Runtime.Serialization;
using System.Windows;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    /// <summary>
    /// Class to Store the Parameneters related to Multi Chart Composite
    /// </summary>
    [DataContract]
    public class SPCMultiChartParameters : DPRegister
    {
        /// <summary>
        /// Fixed at four slots; every method here indexes 0 to 3 in the same order, so the slot
        /// order is the composite's chart order.
        /// </summary>
        public RegistryValue<SPCChartType>[] _regChartTypeArray = new RegistryValue<SPCChartType>[4];


        /// <summary>
        /// Constructor
        /// </summary>
        public SPCMultiChartParameters()
            : base()
        {
            Initialize();
        }

        /// <summary>
        /// Constructor with owner and key
        /// </summary>
        public SPCMultiChartParameters(DPRegister owner, string key)
            : base(owner, key)
        {
            Initialize();
        }

        /// <summary>
        /// Initialize this parameter
        /// </summary>
        private void Initialize()
        {
            // Keys ChartTypeArray0 to ChartTypeArray3 are also the names Save and Load write
            // under.
            Values.Add(_regChartTypeArray[0] = new RegistryValue<SPCChartType>(this, "ChartTypeArray0", SPCChartType.SPCXBARCHART));
            Values.Add(_regChartTypeArray[1] = new RegistryValue<SPCChartType>(this, "ChartTypeArray1", SPCChartType.SPCRANGECHART));
            Values.Add(_regChartTypeArray[2] = new RegistryValue<SPCChartType>(this, "ChartTypeArray2", SPCChartType.SPCHISTOCHART));
            Values.Add(_regChartTypeArray[3] = new RegistryValue<SPCChartType>(this, "ChartTypeArray3", SPCChartType.SPCSIGMACHART));
        }
        /// <summary>
        /// Set each Reg based on input values (code generation convenience method) 
        /// </summary>
        public void SetValue(SPCChartType type1, SPCChartType type2, SPCChartType type3, SPCChartType type4)
        {
            // Arguments map to slots 0 to 3 by position. This sets BindingValue, while Save, Load
            // and the getters work with Value.
            _regChartTypeArray[0].BindingValue = type1;
            _regChartTypeArray[1].BindingValue = type2;
            _regChartTypeArray[2].BindingValue = type3;
            _regChartTypeArray[3].BindingValue = type4;
        }

        /// <summary>
        /// Override the function Save of DPRegister
        /// </summary>
        /// <param name="serializerNode">Serializer Node</param>
        public override void Save(DPSerializerNode serializerNode)
        {
            // Each enum is written as its integer value, with the default passed alongside.
            serializerNode.SaveData_Int(_regChartTypeArray[0].Name, (int)_regChartTypeArray[0].Value, (int)_regChartTypeArray[0].DefaultValue);
            serializerNode.SaveData_Int(_regChartTypeArray[1].Name, (int)_regChartTypeArray[1].Value, (int)_regChartTypeArray[1].DefaultValue);
            serializerNode.SaveData_Int(_regChartTypeArray[2].Name, (int)_regChartTypeArray[2].Value, (int)_regChartTypeArray[2].DefaultValue);
            serializerNode.SaveData_Int(_regChartTypeArray[3].Name, (int)_regChartTypeArray[3].Value, (int)_regChartTypeArray[3].DefaultValue);
        }

        /// <summary>
        /// Override the function Load of DPRegister
        /// </summary>
        /// <param name="serializerNode">Serializer Node</param>
        public override void Load(DPSerializerNode serializerNode)
        {
            try
            {
                // The stored integer is cast back to the enum without a range check, so a number
                // that matches no member is kept as it is.
                _regChartTypeArray[0].Value = (SPCChartType)serializerNode.LoadData_Int(_regChartTypeArray[0].Name, (int)_regChartTypeArray[0].DefaultValue);
                _regChartTypeArray[1].Value = (SPCChartType)serializerNode.LoadData_Int(_regChartTypeArray[1].Name, (int)_regChartTypeArray[1].DefaultValue);
                _regChartTypeArray[2].Value = (SPCChartType)serializerNode.LoadData_Int(_regChartTypeArray[2].Name, (int)_regChartTypeArray[2].DefaultValue);
                _regChartTypeArray[3].Value = (SPCChartType)serializerNode.LoadData_Int(_regChartTypeArray[3].Name, (int)_regChartTypeArray[3].DefaultValue);
            }
            catch(System.Exception)
            {
            }
        }
        /// <summary>
        /// Gets Chart type for index
        /// </summary>
        public SPCChartType[] ChartTypeArray
        {
            // A new array is built on each call. SPCChartType is an enum, so changing the returned
            // array does not touch the registry entries.
            get
            {
                //more convenient for usage in calculation
                return new SPCChartType[]{_regChartTypeArray[0].Value,
                                         _regChartTypeArray[1].Value,
                                         _regChartTypeArray[2].Value,
                                         _regChartTypeArray[3].Value};
            }
        }

        public bool IsNoChartSelected
        {
            get
            {
                // True only when every one of the four slots holds SPCNOCHART; a single selected
                // chart makes it false.
                return _regChartTypeArray[0].Value == SPCChartType.SPCNOCHART &&
                       _regChartTypeArray[1].Value == SPCChartType.SPCNOCHART &&
                       _regChartTypeArray[2].Value == SPCChartType.SPCNOCHART &&
                       _regChartTypeArray[3].Value == SPCChartType.SPCNOCHART;
            }
        }
    }
}
