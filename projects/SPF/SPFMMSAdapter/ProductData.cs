/*
 * Turns product queries into CADProduct lists: each public method runs one ServerConnect request,
 * either the default query or a filtered one, and both hand the response XML to getProducts for
 * parsing.
 */
using System.Collections.Generic;
using System.Xml;

namespace SPFMMSAdapter
{
    public class ProductData
    {
        #region Variables
        private RENVATECLoginUser _renvatecLoginUser = null;
        #endregion

        #region Constructors
        public ProductData(RENVATECLoginUser pobjLoginUser)
        {
            _renvatecLoginUser = pobjLoginUser;
        }
        #endregion

        public List<CADProduct> GetDefaultProducts()
        {
            ServerConnect srvr = new ServerConnect(_renvatecLoginUser.SPFSession);

            srvr.GetDefaultProducts(_renvatecLoginUser);
            return getProducts(srvr.ServerResponse);
        }

        public List<CADProduct> GetFilteredProducts(ProductQueryParameters queryParamenters)
        {
            ServerConnect srvr = new ServerConnect(_renvatecLoginUser.SPFSession);

            srvr.GetFilteredProducts(queryParamenters);
            return getProducts(srvr.ServerResponse);
        }


        private List<CADProduct> getProducts(XmlDocument serverResponse)
        {
            // Returns null, not an empty list, when the response is null or contains no Product
            // elements, so callers must check for null.
            List<CADProduct> cadParts = null;
            if (serverResponse != null)
            {
                // get all products
                foreach (XmlNode productNode in serverResponse.SelectNodes(".//Product"))
                {
                    // Every Product element must carry Name and ID attributes; GetNamedItem
                    // returns null for a missing one, and reading Value then throws. Name is
                    // passed before ID.
                    CADProduct cadPart = new CADProduct(_renvatecLoginUser, productNode.Attributes.GetNamedItem("Name").Value, productNode.Attributes.GetNamedItem("ID").Value);
                    if (cadParts == null)
                    {
                        cadParts = new List<CADProduct>();
                    }
                    cadParts.Add(cadPart);
                }
            }
            return cadParts;
        }
    }
}
