/*
 * Holds a nominal and an actual Circle for one circle element, which DataContractSerializer writes
 * under the names Nominal and Actual, in that order.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using CoreViewData.ResultFile.Geometry;

namespace Legacy.CoreView.ResultFile.Feature.CircleFeature
{
    /// <summary>
    /// Circle geometry element
    /// </summary>
    [DataContract(Name = "CircleData", Namespace = "http://schemas.valneno.com/inline/")]
    public class CircleData
    {
        #region Constructors
        public CircleData()
        {
            // A new instance always has a nominal Circle but no actual one, so readers must check
            // actual for null before using it.
            nominal = new Circle();
            actual  = null;
        }
        #endregion Constructors


        #region Public Properties
        /// <summary>
        /// Nominal geometry
        /// </summary>
        [DataMember(Name = "Nominal", Order = 1)]
        public Circle nominal { get; set; }

        /// <summary>
        /// Actual geometry
        /// </summary>
        [DataMember(Name = "Actual", Order = 2)]
        public Circle actual { get; set; }
        #endregion Public Properties
    }
}
