/*
 * Wraps an SPFSession to run named server methods. Each operation follows the same order:
 * CreateRequest starts a request and replaces any earlier one, AddRequestElement appends query
 * elements, and ExecuteRequest runs the request and throws on failure. ServerResponse then exposes
 * the XML of the latest request. Callers such as ProductData and CADRevision create one instance
 * per query and read ServerResponse afterwards.
 */
using SPF.Client.Administration;
using SPF.Client.Schema.Collection;
using System;
using System.Collections.Generic;
using System.Xml;

namespace SPFMMSAdapter
{
    public class ServerConnect
    {
        #region Variables
        SPFSession _spfSession = null;
        ServerRequest _serverRequest = null;
        #endregion

        #region Constructors
        /// <summary>
        /// A null session is refused at construction, so every later method can use _spfSession
        /// without a check.
        /// </summary>
        public ServerConnect(SPFSession pobjSPFSession)
        {
            _spfSession = pobjSPFSession;
            if (_spfSession == null)
            {
                throw new Exception("Not connected to RENVATEC Server.");
            }
        }
        #endregion

        #region Properties
        public SPFSession SPFSession
        {
            get { return _spfSession; }
        }

        /// <summary>
        /// Null before any request has been created; after that it reflects the most recent request
        /// only.
        /// </summary>
        public XmlDocument ServerResponse
        {
            get
            {
                if (_serverRequest == null)
                {
                    return null;
                }
                return _serverRequest.Response;
            }
        }
        #endregion

        #region Internal Methods

        /// <summary>
        /// Sends fixed scope and access values that cover both public and private data, plus one
        /// PlantUID element per factory accessible to the user, and none when the user has no
        /// factories.
        /// </summary>
        internal void GetDefaultProducts(RENVATECLoginUser pobjLoginUser)
        {
            CreateRequest("RENVATECGetProductsFiltered");
            AddRequestElement("RENVATECDataScopeType", "BothPublicPrivateScope");
            AddRequestElement("RENVATECDataAccessType", "BothPublicPrivateAccess");
            IObjectEnumerator facilityEnumerator = pobjLoginUser.AccessibleFactories.GetEnumerator();
            while (facilityEnumerator.MoveNext())
            {
                SPF.Client.Schema.Interface.IObject facility = facilityEnumerator.Value;
                AddRequestElement("PlantUID", facility.UID);
            }
            ExecuteRequest();
        }

        /// <summary>
        /// Unlike the other operations, this one catches any exception, whether a server failure
        /// from ExecuteRequest or an absent Parts node, and returns null instead. It also hands the
        /// Parts node back to the caller rather than leaving it only in ServerResponse.
        /// </summary>
        public XmlNode GetPartsInfoWithRevisionUIDs(List<string> revisionUIDs)
        {
            try
            {
                CreateRequest("RENVATECGetPartsInfoWithUIDs");
                foreach (string heading in revisionUIDs)
                {
                    AddRequestElement("RevisionUID", heading);
                }
                ExecuteRequest();

                XmlNode partsNode = ServerResponse.SelectSingleNode(".//Parts");

                // This is for debug purpose only
                foreach (XmlNode partNode in partsNode.ChildNodes)
                {
                    string fullname = string.Empty;
                    XmlNode currentProduct = partNode.SelectSingleNode("Product");
                    do
                    {
                        string name = currentProduct.Attributes.GetNamedItem("Name").InnerText;
                        if (string.IsNullOrEmpty(fullname))
                        {
                            fullname = name;
                        }
                        else
                        {
                            fullname += " > " + name;
                        }
                        currentProduct = currentProduct.ChildNodes.Count > 0 ? currentProduct.ChildNodes[0] : null;
                    } while (currentProduct != null);
                }
                return partsNode;
            }
            catch (Exception ex)
            {
                string error = ex.Message.ToString();
                return null;
            }
        }

        internal void GetFilteredProducts(ProductQueryParameters queryParamenters)
        {
            CreateRequest("RENVATECGetProductsFiltered");
            if (!string.IsNullOrEmpty(queryParamenters.ProductID))
            {
                AddRequestElement("ProductID", queryParamenters.ProductID);
            }
            if (!string.IsNullOrEmpty(queryParamenters.ProductName))
            {
                AddRequestElement("ProductName", queryParamenters.ProductName);
            }
            // A value that is not an integer is dropped without error. Example: "7" sends the UTC
            // moment seven days ago, in server string form, as CreatedFromDate.
            if (!string.IsNullOrEmpty(queryParamenters.CreateInDays))
            {
                int createdInDays;
                if (int.TryParse(queryParamenters.CreateInDays, out createdInDays))
                {
                    string fromDate = SPF.SPFDate.CreateServer(DateTime.UtcNow.AddDays(-createdInDays)).ToServerString();
                    AddRequestElement("CreatedFromDate", fromDate);
                }
            }

            AddRequestElement("RENVATECDataScopeType", queryParamenters.DataScope.ToString());
            AddRequestElement("RENVATECDataAccessType", queryParamenters.AssessType.ToString());
            // With PublicOnlyScope the Scopes list is ignored entirely; otherwise each entry
            // becomes one PlantUID element, as in GetDefaultProducts.
            if (queryParamenters.DataScope != ProductDataScopeType.PublicOnlyScope)
            {
                if (queryParamenters.Scopes != null)
                {
                    foreach (string scope in queryParamenters.Scopes)
                    {
                        AddRequestElement("PlantUID", scope);
                    }
                }
            }
            ExecuteRequest();
        }

        internal void GetProductAssembly(string productID)
        {
            CreateRequest("RENVATECGetAssemblyLine");
            AddRequestElement("ProductID", productID);
            ExecuteRequest();
        }

        internal void GetmyVRViewData(string productID, string revision)
        {
            // ViewFileOnly is always sent as True; CADRevision.GetmyVRFiles reads the ServerURL
            // and MMSmyVRView nodes from the response.
            CreateRequest("RENVATECGetmyVRViewData");
            AddRequestElement("ProductID", productID);
            AddRequestElement("ProductRevision", revision);
            AddRequestElement("ViewFileOnly", "True");
            ExecuteRequest();
        }

        internal void GetPartInfoForProductView(string productID)
        {
            CreateRequest("RENVATECGetPartInfoForProductView");
            AddRequestElement("ProductID", productID);
            ExecuteRequest();
        }

        #endregion

        #region Private Methods

        internal void CreateRequest(string methodName)
        {
            // Replaces the current request, so elements added before this call are discarded.
            _serverRequest = _spfSession.CreateRequest(methodName);
        }

        internal void AddRequestElement(string queryElement, string queryValue)
        {
            // Must follow CreateRequest; on a fresh instance _serverRequest is null and this
            // throws NullReferenceException.
            _serverRequest.AddQueryElement(queryElement, queryValue);
        }

        internal void ExecuteRequest()
        {
            // Failures are checked before exceptions; when the request reports exceptions, only
            // the first one is rethrown, cast to Exception.
            _serverRequest.Execute();
            if (_serverRequest.HasFailures())
            {
                throw _serverRequest.GetFailureException();
            }
            if (_serverRequest.HasExceptions())
            {
                throw (Exception)_serverRequest.GetFailureExceptions()[0];
            }
        }

        #endregion
    }
}
