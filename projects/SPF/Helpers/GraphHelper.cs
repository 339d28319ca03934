using System;
using System.Linq;
using System.Xml;
using SPF.Client.Schema.Model;
using SPF.Client.Schema.Collection;

namespace Helpers
{
    /// <summary>
    /// Sends "RENVATECExpandGraphDef" requests and returns the reply's first Container element as a
    /// structured collection.
    /// </summary>
    public static class GraphHelper
    {
        #region Public Methods

        /// <summary>
        /// Runs a graph expansion query for a single Item in SPF
        /// </summary>
        /// <param name="objectToExpand">Item to run a graph expansion for</param>
        /// <param name="graphDefUID">UID of the graph defnition to apply in SPF</param>
        /// <param name="ignoreConfig">Ignoring the graph def config overrides the limites stored defined in the graph def with values passed through on the server request</param>
        /// <param name="includeRelation">Include the relations between objects in graph expansion, This will increase the size of the resultant container as now we need to inlcude the related objects and rel defs</param>
        /// <returns>Container of objects meeting the graph expansion criteria</returns>
        public static StructuredObjectCollection GraphExpansion(SPF.Client.Schema.Interface.IObject objectToExpand, string graphDefUID, bool ignoreConfig, bool includeRelation = false)
        {
            try
            {
                SPF.Client.Administration.ServerRequest requestTx = OnConstructServerRequest(objectToExpand.SPFSession, graphDefUID, ignoreConfig, includeRelation);
                // Adds the object's node to the query after the graph settings from
                // OnConstructServerRequest.
                requestTx.AddQueryElement(objectToExpand.GetObjectNode());

                HelperModule.ExecuteServerRequest(requestTx);
                
                // Create a container from the response from SPF.
                return objectToExpand.SPFSession.InstantiateContainer((XmlNode)requestTx.Response.GetElementsByTagName("Container").Item(0)).GetStructure();
            }
            catch (Exception ex)
            {
                // "throw ex" resets the stack trace to this line.
                throw ex;
            }
        }

        /// <summary>
        /// Runs a graph expansion query for a multiple Items in SPF
        /// </summary>
        /// <param name="objectsToExpand">Items to run a graph expansion for</param>
        /// <param name="graphDefUID">UID of the graph defnition to apply in SPF</param>
        /// <param name="ignoreConfig">Ignoring the graph def config overrides the limites stored defined in the graph def with values passed through on the server request</param>
        /// <param name="includeRelation">Include the relations between objects in graph expansion, This will increase the size of the resultant container as now we need to inlcude the related objects and rel defs</param>
        /// <returns>Container of objects meeting the graph expansion criteria</returns>
        public static StructuredObjectCollection GraphExpansion(SPF.Client.Schema.Collection.IObjectDictionary objectsToExpand, string graphDefUID, bool ignoreConfig, bool includeRelation = false)
        {
            try
            {
                SPF.Client.Administration.ServerRequest requestTx = OnConstructServerRequest(objectsToExpand.SPFSession, graphDefUID, ignoreConfig, includeRelation);
                requestTx.AddQueryElement(objectsToExpand.GetObjectsNode());

                HelperModule.ExecuteServerRequest(requestTx);

                // Create a container from the response from SPF.
                return objectsToExpand.SPFSession.InstantiateContainer((XmlNode)requestTx.Response.GetElementsByTagName("Container").Item(0)).GetStructure();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Creates the server request required for the RENVATECExpandGraphDef RENVATEC 
        /// </summary>
        /// <param name="spfSession">SPF Session</param>
        /// <param name="graphDefUID">UID of the graph defnition to apply in SPF</param>
        /// <param name="ignoreConfig">Ignoring the graph def config overrides the limites stored defined in the graph def with values passed through on the server request</param>
        /// <param name="includeRelation">Include the relations between objects in graph expansion, This will increase the size of the resultant container as now we need to inlcude the related objects and rel defs</param>
        private static SPF.Client.Administration.ServerRequest OnConstructServerRequest(SPF.Client.Administration.SPFSession spfSession, string graphDefUID, bool ignoreConfig, bool includeRelation)
        {
            // Checked before any request is created, so a missing UID never reaches the server.
            if (string.IsNullOrEmpty(graphDefUID)) throw new Exception("Graph Definition UID is required.");

            SPF.Client.Administration.ServerRequest requestTx = spfSession.CreateRequest("RENVATECExpandGraphDef");
            requestTx.AddQueryElement("GraphDefUID", graphDefUID);
            // bool.ToString gives "True" or "False".
            requestTx.AddQueryElement("IgnoreConfig", ignoreConfig.ToString());
            requestTx.AddQueryElement("IncludeRel", includeRelation.ToString());

            return requestTx;
        }

        #endregion

    }
}
