/*
 * Keeps the login user supplied at construction and offers two public entry points that each take
 * an XmlDocument, one for sensor data and one for event data.
 */
using SPF.Client.Administration;
using System.Xml;

    public class RENVATECPulse
    {
        /// <summary>
        /// Application client login
        /// </summary>
        private RENVATECLoginUser mobjRENVATECUser = null;

        #region Properties
        #endregion

        #region constructors
        /// <summary>
        /// The user reference is stored as given, with no null check.
        /// </summary>
        public RENVATECPulse(RENVATECLoginUser pobjRENVATECUser)
        {
            mobjRENVATECUser = pobjRENVATECUser;
        }
        #endregion


        #region Public Methods 
        
        public void SendSensorData(XmlDocument XMLSensorData)
        {
        }

        public void SendEventData(XmlDocument XMLEventData)
        {
        }
        #endregion

    }
