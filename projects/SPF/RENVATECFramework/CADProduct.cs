/*
 * Loads a product's assembly tree from the server, caches it and looks up parts in it by product
 * ID. GetCADAssembly requests the product's assembly, and getAssembly builds a container from the
 * response's Container element. convertAssembly then turns the first structure into a CADAssembly
 * tree by recursing through it, using isAssembly to decide whether each child is a part or a
 * nested assembly. GetPartByID searches that cached tree depth first. ProductQueryParameters is a
 * separate holder for query filters with broad defaults.
 */
using System.Collections.Generic;
using SPF.Client.Schema.Model;
using SPF.Common;
using System.Xml;
using SPF.Client.Schema.Collection;
using SPF.Client;

namespace RENVATECFramework
{
    public class CADProduct
    {

        RENVATECLoginUser _renvatecLoginUser = null;
        string _productName = string.Empty;
        string _productID = string.Empty;

        /// <summary>
        /// Cached tree. It is null until the first load, and it stays null when the response holds
        /// no structure, so the next call fetches again.
        /// </summary>
        CADAssembly _cadAssembly = null;

        public CADProduct(
            RENVATECLoginUser pobjLoginUser,
            string productName,
            string productID)
        {
            _renvatecLoginUser = pobjLoginUser;
            _productName = productName;
            _productID = productID;
        }
        public string ProductName
        {
            get { return _productName; }
        }
        public string ProductID
        {
            get { return _productID; }
        }
        public CADAssembly GetCADAssembly(bool refresh = false)
        {
            // Fetches when nothing is cached or a refresh is asked for. A refresh builds a new
            // tree, so objects returned earlier are not updated.
            if (_cadAssembly == null || refresh)
            {
                ServerConnect serverConnect = new ServerConnect(_renvatecLoginUser.SPFSession);
                serverConnect.GetProductAssembly(_productID);
                _cadAssembly = getAssembly(serverConnect.ServerResponse);
            }
            return _cadAssembly;
        }
        /// <summary>
        /// The parameter is the ID of the part to find. The first call also loads the tree from the
        /// server.
        /// </summary>
        public CADPart GetPartByID(string productID)
        {

            return findPartByID(GetCADAssembly(), productID);
        }
        private CADAssembly getAssembly(XmlDocument responseXmlDocument)
        {
            CADAssembly cadAssembly = null;
            ISPFContainer spfContainer = _renvatecLoginUser.SPFSession.InstantiateContainer(
                responseXmlDocument.GetElementsByTagName("Container").Item(0));

            StructuredObjectCollection structures = spfContainer.GetStructure();
            // Only the first structure becomes the tree. An empty collection leaves the result
            // null.
            if (structures.Count > 0)
            {
                cadAssembly = new CADAssembly();
                convertAssembly(structures[0], cadAssembly);
                // Only the root's part is flagged as top line. Nested parts are not flagged here.
                cadAssembly.CADPart.IsTopLine = true;//first one is topline;
            }
            return cadAssembly;
        }
        /// <summary>
        /// Walks the structure depth first. Each child becomes a part or a nested assembly, and
        /// children of class RENVATECFile are left out of the tree. Every child's Parent points to this
        /// node's own part.
        /// </summary>
        private void convertAssembly(StructuredObject pobjStructuredObject, CADAssembly cadAssembly)
        {
            cadAssembly.CADPart = convertPart(pobjStructuredObject);
            // This back-link lets callers go from a part to its node. Plain sub-component parts
            // get no Assembly link.
            cadAssembly.CADPart.Assembly = cadAssembly;
            if (pobjStructuredObject.Children.Count > 0)
            {
                foreach (StructuredObject childStructuredObject in pobjStructuredObject.Children)
                {
                    if (childStructuredObject.IObject.ClassDefinitionUID == "RENVATECFile")
                    {
                        //skip;
                    }
                    else if (!isAssembly(childStructuredObject))//Part
                    {
                        // The list is created lazily, so a node with no part children keeps
                        // SubComponents null.
                        if (cadAssembly.SubComponents == null)
                        {
                            cadAssembly.SubComponents = new List<CADPart>();
                        }
                        CADPart cadPart = convertPart(childStructuredObject);
                        // convertPart sets no parent, so the link to this node's part is made
                        // here.
                        cadPart.Parent = cadAssembly.CADPart;
                        cadAssembly.SubComponents.Add(cadPart);
                    }
                    else //Assembly
                    {
                        if (cadAssembly.SubAssemblies == null)
                        {
                            cadAssembly.SubAssemblies = new List<CADAssembly>();
                        }
                        CADAssembly _cadAssembly = new CADAssembly();
                        // Recurses first, because the child's CADPart exists only after
                        // convertAssembly assigns it, and Parent can only be set after that.
                        convertAssembly(childStructuredObject, _cadAssembly);
                        _cadAssembly.CADPart.Parent = cadAssembly.CADPart;
                        cadAssembly.SubAssemblies.Add(_cadAssembly);
                    }
                }
            }
        }        
        private CADPart convertPart(StructuredObject pobjStructuredObject)
        {
            // ProductID comes from the wrapping complex document, while the name comes from the
            // object itself.
            SPFComplexDocument complexDoc = new SPFComplexDocument(pobjStructuredObject.IObject);
            CADPart cadPart = new CADPart(_renvatecLoginUser,
                complexDoc.ProductID, pobjStructuredObject.IObject.Name);
            cadPart.ComplexDocument = complexDoc;
            return cadPart;           
        }
        /// <summary>
        /// A child counts as an assembly only when one of its own children is a design document
        /// version, revision or master. Having children alone is not enough; for example, a child
        /// whose only child is a RENVATECFile is treated as a part.
        /// </summary>
        private bool isAssembly(StructuredObject pobjStructuredObject)
        {
            if (pobjStructuredObject.Children.Count > 0)
            {
                foreach (StructuredObject childStructuredObject in pobjStructuredObject.Children)
                {
                    if (childStructuredObject.IObject.ClassDefinitionUID == "SPFDesignDocVersion" ||
                        childStructuredObject.IObject.ClassDefinitionUID == "SPFDesignDocRevision" ||
                        childStructuredObject.IObject.ClassDefinitionUID == "SPFDesignDocMaster")
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        private CADPart findPartByID(CADAssembly cadAssembly, string productID)
        {
            // Checks this node's part, then its direct parts, then recurses into sub-assemblies in
            // list order. The first match wins, so a duplicate ID returns the earliest one found.
            // A null tree gives null.
            if (cadAssembly == null)
                return null;
            else if (cadAssembly.CADPart.ProductID == productID)
                return cadAssembly.CADPart;
            else
            {
                if (cadAssembly.SubComponents != null)
                {
                    foreach (CADPart cadPart in cadAssembly.SubComponents)
                    {
                        if (cadPart.ProductID == productID)
                            return cadPart;
                    }
                }
                if (cadAssembly.SubAssemblies != null)
                {
                    foreach (CADAssembly subCADAssembly in cadAssembly.SubAssemblies)
                    {
                        CADPart foundPart = findPartByID(subCADAssembly, productID);
                        if (foundPart != null)
                            return foundPart;
                    }
                }
                return null;
            }
        }
    }
    /// <summary>
    /// Filter values for a product query. Strings default to empty, and scope and access default to
    /// both public and private.
    /// </summary>
    public class ProductQueryParameters
    {
        public string ProductID = string.Empty;
        public string ProductName = string.Empty;
        public string CreateInDays = string.Empty;
        public RENVATECDataScopeTypes DataScope = RENVATECDataScopeTypes.BothPublicPrivateScope;
        public RENVATECDataAccessTypes AssessType = RENVATECDataAccessTypes.BothPublicPrivateAccess;
        /// <summary>
        /// Scopes stays null unless a caller sets it.
        /// </summary>
        public List<string> Scopes = null;
    }
}
