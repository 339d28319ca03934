/*
 * Loads products from the server into a combo box and, for the selected product, builds a tree
 * view of its assembly content from the XML response. PopulatePartsForProduct reads the combo box
 * selection, requests that product's assembly lines, and passes the response to
 * PopulateAssemblyLine, which copies XML nodes into tree nodes through AddNode. Each tree node's
 * Tag holds its XML node. The logged-in user's LastViewedProduct ties the two steps together: it
 * is written when parts load and read when the list is rebuilt, so the list reselects the product
 * last shown. The remaining helpers keep the combo box in step with parts that are added,
 * refreshed or removed.
 */
namespace SPFMMSAdapter
{
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Windows.Forms;
    using System.Xml;
    using RENVATEC;
    using SPF.Client;
    using SPF.Client.Administration;
    using SPF.Client.Schema.Collection;
    using SPF.Client.Schema.Model;

    public partial class ProductsFormBase : SPFBaseForm
    {
        /// <summary>
        /// Set only by the constructor that takes a login user; the parameterless constructor
        /// leaves it null.
        /// </summary>
        protected ProductData ProductData = null;

        public ProductsFormBase()
        {
            this.InitializeComponent();

            //Apply the global theme
            Cannoli.Colors.ApplyTheme(this);
        }

        public ProductsFormBase(RENVATECLoginUser pobjLoginUser)
            : base(pobjLoginUser)
        {
            this.InitializeComponent();

            //Apply the global theme
            Cannoli.Colors.ApplyTheme(this);

            this.ProductData = new ProductData(pobjLoginUser);
        }


        /// <summary>
        /// Clears the tree, sends one filtered product request, and rebuilds the combo box as a
        /// blank row followed by one ListItem per Product node in the response. Exceptions are
        /// logged and passed on to the caller, and the cursor is restored in every case.
        /// </summary>
        protected void PopulateProductList(TreeView TreeView1, ComboBox cmbProducts)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                TreeView1.Nodes.Clear();

                // Request all products of the plants accessible to the user.
                ServerRequest objRequest = SPFSession.CreateRequest("RENVATECGetProductsFiltered");
                objRequest.AddQueryElement("RENVATECDataScopeType", "BothPublicPrivateScope");
                objRequest.AddQueryElement("RENVATECDataAccessType", "BothPublicPrivateAccess");

                // The enumerator is cast to IEnumerator for MoveNext, while Value yields the
                // current plant. Each accessible plant adds its own PlantUID element, so three
                // plants give three PlantUID elements in the single request.
                IObjectEnumerator plantEnumerator = RENVATECLoginUser.AccessibleFactories.GetEnumerator();
                while (((IEnumerator)plantEnumerator).MoveNext())
                {
                    objRequest.AddQueryElement("PlantUID", plantEnumerator.Value.UID);
                }
                HelperModule.ExecuteServerRequest(objRequest);

                cmbProducts.Items.Clear();
                //Add an empty row as the first one so users can deselect a product
                cmbProducts.Items.Add(new ListItem());
                //Now add all AsseblyLines(Products) in the System.
                foreach (XmlNode xmlProduct in objRequest.Response.SelectNodes(".//Product"))
                {
                    ListItem productItem = new ListItem(xmlProduct);

                    // Items.Add returns the new index. A selection made here can still be replaced
                    // by the single-product rule below.
                    int newIndex = cmbProducts.Items.Add(productItem);
                    //If the product is the last one viewed, select it automatically
                    if (!string.IsNullOrEmpty(RENVATECLoginUser.LastViewedProduct) && productItem.ProductID == RENVATECLoginUser.LastViewedProduct)
                    {
                        cmbProducts.SelectedIndex = newIndex;

                    }
                }

                //if only 1 product exists in the plants that have been accessed by logged in user
                //set that product as default.
                if (cmbProducts.Items.Count == 2)
                {
                    // A count of 2 means the blank row plus exactly one product. For example,
                    // blank followed by "Frame,B" selects index 1, even when no product was last
                    // viewed.
                    cmbProducts.SelectedIndex = 1;
                }
            }
            catch (Exception ex)
            {
                RENVATECLogger.Error(ex);
                throw ex;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Clears the tree and its Tag first, so an empty or incomplete selection leaves an empty
        /// tree with a null Tag. The blank first row has an empty ProductID and takes that path.
        /// Only the ProductID is sent with the request; the revision is checked but not used in it.
        /// </summary>
        protected void PopulatePartsForProduct(TreeView TreeView1, ComboBox cmbProducts)
        {
            try
            {
                Cursor = Cursors.WaitCursor;


                TreeView1.Nodes.Clear();
                
                TreeView1.Tag = null;

                var selectedProduct = (ListItem)cmbProducts.SelectedItem;

                if (selectedProduct != null && !string.IsNullOrEmpty(selectedProduct.ProductID) && !string.IsNullOrEmpty(selectedProduct.ProductRevision))
                {
                    // Get the content of the selected product.
                    ServerRequest objRequestPartsForProduct = SPFSession.CreateRequest("RENVATECGetAssemblyLines");
                    
                    objRequestPartsForProduct.AddQueryElement("ProductID", selectedProduct.ProductID);

                    HelperModule.ExecuteServerRequest(objRequestPartsForProduct);

                    // Put the content of the product into a treeview.
                    PopulateAssemblyLine(objRequestPartsForProduct.Response, TreeView1);

                        // Keeps the whole response document with the tree, alongside the per-node
                        // Tags.
                        TreeView1.Tag = objRequestPartsForProduct.Response;

                        // PopulateAssemblyLine handles its own exceptions, so this runs even if
                        // building the tree failed.
                        this.RENVATECLoginUser.LastViewedProduct = selectedProduct.ProductID;
                }
                
            }
            catch (Exception ex)
            {
                RENVATECLogger.Error(ex);
                throw ex;
            }
            finally
            {
                Cursor = Cursors.Default;
            }

        }

        /// <summary>
        /// Uses the first Product element anywhere in the document as the root node, then adds its
        /// descendants recursively. XmlException is shown in a message box and any other exception
        /// goes to ExceptionDialog. Neither is rethrown, so the caller continues.
        /// </summary>
        protected void PopulateAssemblyLine(XmlDocument pdomProductTree, TreeView treeview1)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                treeview1.Nodes.Clear();
                // With no Product element, node is null: the root gets empty text, and the
                // following AddNode call fails on the null node, which is reported through
                // ExceptionDialog.
                XmlNode node = pdomProductTree.SelectSingleNode(".//Product");

                TreeNode tn = new TreeNode(GetTreeNodeDisplayText(node));
                tn.Tag = node;
                treeview1.Nodes.Add(tn);

                //add in Product documents under the root node
                tn = treeview1.Nodes[0];
                // The tree was cleared, so Nodes[0] is the root just added. Selecting it gives
                // EnsureVisible a node to scroll to after ExpandAll.
                treeview1.SelectedNode = tn;

                AddNode(ref node, ref tn);
                treeview1.ExpandAll();
                treeview1.SelectedNode.EnsureVisible();
            }
            catch (XmlException ex)
            {
                MessageBox.Show(ex.Message);
            }
            catch (Exception ex)
            {
                ExceptionDialog.ShowException(ex, new SPF.Client.SPFWindowsClient());
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Depth-first copy: every child in ChildNodes gets a tree node showing "Name,Revision",
        /// tagged with that XML node, and is then recursed into. At a leaf, the tree node's text
        /// and tag are set again from the same XML node. The ref parameters are never reassigned.
        /// </summary>
        protected void AddNode(ref XmlNode pnodePart, ref TreeNode pobjTreeNode)
        {
            XmlNode node = null;
            TreeNode tn = null;
            XmlNodeList nodeList = null;
            int numNodes = 0;
            if (pnodePart.HasChildNodes)
            {

                nodeList = pnodePart.ChildNodes;
                numNodes = 0;
                for (; numNodes <= nodeList.Count - 1; numNodes++)
                {
                    node = pnodePart.ChildNodes[numNodes];
                    pobjTreeNode.Nodes.Add(new TreeNode(GetTreeNodeDisplayText(node)));
                    // Indexing by numNodes works only because each tree node passed in has no
                    // children when the loop starts, so tree and XML child positions match.
                    tn = pobjTreeNode.Nodes[numNodes];
                    tn.Tag = node;
                    AddNode(ref node, ref tn);
                }
            }
            else
            {
                pobjTreeNode.Text = GetTreeNodeDisplayText(pnodePart);

                pobjTreeNode.Tag = pnodePart;
            }
        }
        /// <summary>
        /// Returns "Name,Revision"; for example, Name "Frame" and Revision "B" give "Frame,B". A
        /// null node gives an empty string. The node must carry both attributes, since a missing
        /// one makes GetNamedItem return null before InnerText is read.
        /// </summary>
        protected string GetTreeNodeDisplayText(XmlNode pnodePart)
        {
            string strDisplayText = string.Empty;

            if (pnodePart != null)
            {
                strDisplayText = pnodePart.Attributes.GetNamedItem("Name").InnerText;
                strDisplayText = strDisplayText + "," + pnodePart.Attributes.GetNamedItem("Revision").InnerText;

            }
            return strDisplayText;
        }

        /// <summary>
        /// Replaces the selected entry with a fresh ListItem built from the part. The new entry is
        /// appended, so it moves to the end of the list and becomes selected. A null part leaves
        /// the list unchanged.
        /// </summary>
        protected void RefreshPartInProductList(ComboBox pobjProductList, CADPart pobjPart)
        {
            if (pobjPart != null)
            {
                pobjProductList.Items.Remove(pobjProductList.SelectedItem);
                ListItem productItem = new ListItem(pobjPart);
                int index = pobjProductList.Items.Add(productItem);
                pobjProductList.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Assigning a newly created part to Product List
        /// </summary>
        /// <param name="pobjProductList"></param>
        /// <param name="pobjPart"></param>
        protected void AddPartToProductList(ComboBox pobjProductList, CADPart pobjPart)
        {
            // Appends and selects the part without checking for an existing entry with the same
            // ProductID.
            if (pobjPart != null)
            {
                ListItem productItem = new ListItem(pobjPart);
                int index = pobjProductList.Items.Add(productItem);
                pobjProductList.SelectedIndex = index;
            }
        }

        protected void RemoveProductFromProductList(ComboBox pobjProductList, string pstrProductID)
        {
            // Only the first match is removed, and the method returns at once, so the collection
            // is not enumerated after it changes. Passing an empty ID removes the blank row.
            foreach (ListItem productItem in pobjProductList.Items )
            {
                if (productItem.ProductID == pstrProductID)
                {
                    pobjProductList.Items.Remove(productItem);
                    return;
                }
            }
            // Reached only when no item matched: with the blank row and one product, index 1 is
            // selected; otherwise the blank row is.
            if (pobjProductList.Items.Count == 2)
            {
                pobjProductList.SelectedIndex = 1;
            }
            else
            {
                pobjProductList.SelectedIndex = 0;
            }
        }

        ///Puts the Current users name and defalt scope on the window title bar
        protected void UpdateFormTitle(Form pobjForm)
        {
            string strDefaultScope = "not set";
            if (RENVATECLoginUser.CreateConfigurationItem != null)
                strDefaultScope = RENVATECLoginUser.CreateConfigurationItem.IObject.Name;
            // Appends to the current title, so each call adds another suffix.
            pobjForm.Text = pobjForm.Text + " (User: " + RENVATECLoginUser.IObject.Name + "; Default scope: " + strDefaultScope + ")";
        }

        #region Supporting classes

        /// <summary>
        /// A combo box entry built from nothing (the blank row), from a Product XML node (its ID,
        /// Name and Revision attributes), or from a CADPart (ID and revision from its
        /// ComplexDocument, name from PartName).
        /// </summary>
        protected class ListItem
        {
            XmlNode mnodeProduct;
            CADPart mobjCADPart;
            public string ProductID;
            public string Name;
            public string ProductRevision;

            /// <summary>
            /// Supplies the text the combo box displays. An entry with no name and no ID shows as
            /// an empty string, which is how the blank row appears.
            /// </summary>
            public override string ToString()
            {
                if (string.IsNullOrEmpty(Name) && string.IsNullOrEmpty(ProductID))
                    return "";
                else
                    return Name + "," + ProductRevision;
            }

            public ListItem()
            {
                ProductID = "";
                Name = "";
                ProductRevision = "";
                mnodeProduct = null;
            }

            public ListItem(XmlNode xmlNode)
            {
                ProductID = xmlNode.Attributes.GetNamedItem("ID").Value;
                Name = xmlNode.Attributes.GetNamedItem("Name").Value;
                ProductRevision = xmlNode.Attributes.GetNamedItem("Revision").Value;
                mnodeProduct = xmlNode;
            }
            public ListItem(CADPart pobjCADPart)
            {
                ProductID = pobjCADPart.ComplexDocument.ProductID;
                Name = pobjCADPart.PartName;
                ProductRevision = pobjCADPart.ComplexDocument.ProductRevision;
                mobjCADPart = pobjCADPart;
            }
        }
        #endregion
    }
}
