/*
 * Resolves a message by trying the client resource table with one key and then the server table
 * with another, and records in static state which side answered.
 */
using System.Text;

using Client = SPF.Client;
using Server = SPF.Server;


namespace SPF.Common.Resources
{
    public class SPFResources
    {
        public enum eResourceTypes { SERVER, CLIENT, FILESERVICE };

        #region "Variables"
        /// <summary>
        /// Shared by all callers and threads; it holds the source of the most recent GetString call
        /// only.
        /// </summary>
        static private eResourceTypes mResourceType;
        #endregion

        #region "Constructors"
        public SPFResources()
        {

        }
        #endregion

        #region "Properties"
        /// <summary>
        /// Each integer key is cast to its side's resource enum. A client result that is not the
        /// empty string wins and sets CLIENT. Otherwise the server result is returned as is,
        /// setting SERVER when it is not empty and FILESERVICE when it is.
        /// </summary>
        public static string GetString(int pintClientKey, int pintServerKey)
        {

            string strReturn = Client.Resources.SPFResources.GetString((Client.Resources.SPFResources.eResourceKeys)pintClientKey);
            if (string.Compare(strReturn, "", false) != 0)
            {
                mResourceType = eResourceTypes.CLIENT;
                return strReturn;
            }
            else
            {
                strReturn = Server.Resources.SPFResources.GetString((Server.Resources.SPFResources.eResourceKeys)pintServerKey);
                if (string.Compare(strReturn, "", false) != 0) mResourceType = eResourceTypes.SERVER;
                else
                {
                    // must be FileService as not in client or server
                    mResourceType = eResourceTypes.FILESERVICE;
                }
                return strReturn;
            }
        }

        /// <summary>
        /// Read this straight after GetString, because a later call from anywhere overwrites it.
        /// </summary>
        public static eResourceTypes ResourceType
        {
            get
            {
                return mResourceType;
            }
        }
        #endregion

    }
}
