using System;

namespace Helpers
{
    /// <summary>
    /// Helper that interacts with feature licensing engine in SPF
    /// </summary>
    public static class LicenseHelper
    {
        #region Public Functions
        /// <summary>
        /// Performs a feature licence check in the feature licesnse engine in SPF, which releases the license back into circulation
        /// </summary>
        /// <param name="pobjSPFSession">SPF Session object</param>
        /// <param name="pintFeatureID">The Feature ID you want to check in for your SPF installation</param>
        /// <returns>True if the license is released back into circulation or false if fails</returns>
        public static bool FeatureLicenseCheckIn(SPF.Client.Administration.SPFSession pobjSPFSession, int pintFeatureID)
        {
            try
            {
                SPF.Client.Administration.ServerRequest objServerRequest = pobjSPFSession.CreateRequest("RENVATECFeatureLicenseCheck");

                //ServerRequest M message path
                //RENVATEC / !CheckIn / FeatureLicenseCheckIn : RENVATECFeatureLicenseCheck.cs

                //CheckIn
                objServerRequest.AddQueryElement("LicenseFunction", "CheckIn");

                // The specific feature we are requesting this for
                objServerRequest.AddQueryElement("LicenseFeature", pintFeatureID.ToString());

                objServerRequest.Execute();

                // Server failures are thrown; a reply that parses to anything other than a boolean
                // gives false.
                if (objServerRequest.HasFailures()) throw objServerRequest.GetFailureException();

                bool CheckIn = false;

                // Throws if the reply has no /Reply/Result node.
                string xmlResultString = objServerRequest.Response.SelectSingleNode("/Reply/Result").InnerText;
                // TryParse leaves false on text that is not a boolean, so an unexpected reply
                // reads as not checked in.
                bool.TryParse(xmlResultString, out CheckIn);

                return CheckIn;
            }
            catch (Exception ex)
            {
                //rethrow
                throw ex;
            }
        }

        /// <summary>
        /// Performs a feature licence check out in the feature licesnse engine in SPF, which reduces the num of licenses leftover in the engine
        /// </summary>
        /// <param name="pobjSPFSession">SPF Session object</param>
        /// <param name="pintFeatureID">The Feature ID you want to check out for your SPF installation</param>
        /// <returns>True if the license is successfully checked out, or false if fails</returns>
        public static bool FeatureLicenseCheckOut(SPF.Client.Administration.SPFSession pobjSPFSession, int pintFeatureID)
        {
            try
            {
                bool CheckOut = false;

                SPF.Client.Administration.ServerRequest objServerRequest = pobjSPFSession.CreateRequest("RENVATECFeatureLicenseCheck");

                //ServerRequest M message path
                //RENVATEC / !CheckOut / FeatureLicenseCheckOut : RENVATECFeatureLicenseCheck.cs

                //CheckOut
                objServerRequest.AddQueryElement("LicenseFunction", "CheckOut");

                // The specific feature we are requesting this for
                objServerRequest.AddQueryElement("LicenseFeature", pintFeatureID.ToString());

                objServerRequest.Execute();

                // Same protocol as check-in, except the function is "CheckOut"; callers should
                // check in what they check out.
                if (objServerRequest.HasFailures()) throw objServerRequest.GetFailureException();

                string xmlResultString = objServerRequest.Response.SelectSingleNode("/Reply/Result").InnerText;
                // A Result that is not "true" or "false", in any case, gives false and does not
                // throw.
                bool.TryParse(xmlResultString, out CheckOut);

                return CheckOut;
            }
            catch (Exception ex)
            {
                //rethrow
                throw ex;
            }
        }
        #endregion
    }
}
