using System.Windows;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    /// <summary>
    /// Represents the SPCParetoDataResult
    /// </summary>
    public class SPCParetoData
    {
        /// <summary>
        /// Member representing the bad 
        /// </summary>
        public double Bad;

        /// <summary>
        /// Member representing the Total
        /// </summary>
        public double Total;

        /// <summary>
        /// Member representing the Sigma
        /// </summary>
        public double Sigma = double.NaN;

        /// <summary>
        /// Member representing the XLabel
        /// </summary>
        public string XLabel;

        /// <summary>
        /// Member representing the feature variable name
        /// </summary>
        public string FeatureVariableName;

    }
}
