using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;

using SPF;
using SPF.Client.Schema.ClassDefinition;
using SPF.Client.Schema.Collection;
using SPF.Client.Schema.Model;
using SPF.Client.Schema.Interface;
using SPF.Client.Schema.Common.Expressions;
using System.Xml;
using System.IO;

using RENVATEC;
using RENVATEC.Resources;
using System.Diagnostics;
public class ProductsForm:ProductDetailsBase
{
    private IContainer components;

    internal GroupBox GroupBox1;

    private TreeView TreeView1;

    private ComboBox cmbProducts;

    internal GroupBox GroupBox3;

    internal GroupBox GroupBox6;

    internal GroupBox GroupBox5;

    private ListView listViewIPs;

    private Button cmdRoutineDelete;

    private Button cmdRoutineEdit;

    private Button cmdRoutineCreate;

    private Button cmdIPDelete;

    private Button cmdIPEdit;

    private Button cmdIPCreate;

    internal GroupBox GroupBox2;

    private ListView listViewCADFiles;

    internal ColumnHeader ColumnHeader1;

    internal ColumnHeader ColumnHeader2;

    internal ColumnHeader ColumnHeader3;

    internal ColumnHeader lvHeaderRevision;

    internal ColumnHeader lvHeaderName;

    internal ColumnHeader lvHeaderCreationDate;

    internal ColumnHeader lvHeaderFileName;

    private ListView listViewRoutines;

    internal ColumnHeader lvRoutineRevision;

    internal ColumnHeader lvRoutineName;

    internal ColumnHeader lvRoutineCreation;

    internal ColumnHeader lvRoutineFileName;

    private Button cmdCreateRoutineFrom;

    private Button cmdCreateIPFrom;

    internal ColumnHeader lvRoutineVersion;

    internal ColumnHeader lvHeaderVersion;

    internal ColumnHeader lvRoutineCreationUser;

    internal ColumnHeader lvHeaderCreationUser;

    internal ColumnHeader ColumnHeader4;

    internal TextBox txtProductID;

    internal Label Label3;

    internal TextBox txtPartName;

    internal Label Label1;

    internal TextBox txtCreationDate;

    internal Label Label4;

    internal TextBox txtPartRevision;

    internal Label Label2;

    private Button cmdExecute;

    private Button cmdPartRevise;

    private Button cmdPartDelete;

    private Button cmdPartEdit;

    private Button cmdPartInsert;

    private Button cmdPartCreate;

    private Button cmdFilters;

    internal TextBox TextBox1;

    internal Label Label5;

    private ColumnHeader headerCADName;

    private int mintCADSortColumn = -1;

    private int mintIPSortColumn = -1;

    private int mintRoutineSortColumn = -1;

    public ProductsForm()
      : base()
    {
        this.Load += ProductsForm_Load;

        this.InitializeComponent();
        Cannoli.Colors.ApplyTheme(this);
    }

    public ProductsForm(RENVATECLoginUser pobjRENVATECLoginUser, string pstrPartFolder, RENVATECSession pobjSession, ProductsFilterForm pobjProductFiltersForm)
      : base(pobjRENVATECLoginUser, pstrPartFolder, pobjSession, pobjProductFiltersForm)
    {
        this.Load += ProductsForm_Load;

        this.InitializeComponent();
        Cannoli.Colors.ApplyTheme(this);
    }

    private void ProductsForm_Load(object sender, EventArgs e)
    {
        // Enables or disables the Create button according to the user's modification scope
        this.OnCheckUserCreationScope();

        // Cleans the details panel
        CleanPartInfoPanel();

        // Populates the product list and its hierarchical structure
        this.PopulateProductList(TreeView1, cmbProducts);

        UpdateFormTitle(this);
    }

    private void cmbProducts_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Cleans the details panel
        CleanPartInfoPanel();

        // Populates the parts hierarchical structure for the selected product
        PopulatePartsForProduct(TreeView1, cmbProducts);

        UpdateCADInterfaceUI((XmlDocument)TreeView1.Tag);
    }

    private void TreeView1_AfterSelect(object sender, TreeViewEventArgs e)
    {
        XmlNode nodeSelectedPart = (XmlNode)e.Node.Tag;

        DisplaySelectedItem(nodeSelectedPart);
    }

    private void DisplaySelectedItem(XmlNode pnodeSelectedPart)
    {
        if (pnodeSelectedPart != null)
        {
            // Cleans the details panel
            CleanPartInfoPanel();

            // Display the details part information
            DisplayDetailsPartInfo(pnodeSelectedPart);
        }
    }

    private void listViewIPs_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Enables the Edit and Delete IP buttons when some IP is selected
        if (this.listViewIPs.SelectedItems.Count > 0)
        {
            ListViewItem lvi = this.listViewIPs.SelectedItems[0];

            string strPreviousRevision = lvi.SubItems[0].Text;

            if (strPreviousRevision == txtPartRevision.Text)
            {
                if (RENVATECLoginUser.UserRole < UserRole.Examinator)
                {
                    this.cmdIPEdit.Enabled = true;
                    this.cmdIPDelete.Enabled = true;
                    this.cmdCreateIPFrom.Enabled = true;
                }

                this.mobjProductsFormResult.IsCurrentPart = true;
            }
            else
            {
                if (RENVATECLoginUser.UserRole < UserRole.Examinator)
                {
                    this.cmdIPEdit.Enabled = true;
                    this.cmdIPDelete.Enabled = true;
                    this.cmdCreateIPFrom.Enabled = true;
                }

                this.mobjProductsFormResult.SetPreviousPartComplexDocument(strPreviousRevision);
                this.mobjProductsFormResult.IsCurrentPart = false;
            }

            // Gets the inspection plan
            this.mobjProductsFormResult.SelectedIP = (StructuredObject)lvi.Tag;
        }
        else
        {
            this.cmdCreateIPFrom.Enabled = false;
            this.cmdIPDelete.Enabled = false;
            this.cmdIPEdit.Enabled = false;
        }
    }

    private void listViewRoutines_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Enables the Edit and Delete routines buttons when some routine is selected
        if (this.listViewRoutines.SelectedItems.Count > 0)
        {
            ListViewItem lvi = this.listViewRoutines.SelectedItems[0];

            string strPreviousRevision = lvi.SubItems[0].Text;

            if (strPreviousRevision == txtPartRevision.Text)
            {
                this.cmdExecute.Enabled = true;

                if (RENVATECLoginUser.UserRole < UserRole.Examinator)
                {
                    this.cmdRoutineEdit.Enabled = true;
                    this.cmdRoutineDelete.Enabled = true;
                }

                this.mobjProductsFormResult.IsCurrentPart = true;
            }
            else
            {
                if (RENVATECLoginUser.UserRole < UserRole.Examinator)
                {
                    this.cmdExecute.Enabled = true;
                    this.cmdRoutineEdit.Enabled = true;
                    this.cmdRoutineDelete.Enabled = true;
                }

                this.mobjProductsFormResult.SetPreviousPartComplexDocument(strPreviousRevision);
                this.mobjProductsFormResult.IsCurrentPart = false;
            }

            // Gets the routine program
            this.mobjProductsFormResult.SelectedRoutine = (StructuredObject)lvi.Tag;
        }
        else
        {
            this.cmdExecute.Enabled = false;
            this.cmdRoutineEdit.Enabled = false;
            this.cmdRoutineDelete.Enabled = false;
        }
    }

    private void cmdRoutineEdit_Click(object sender, EventArgs e)
    {
        this.PerformRoutineEdit();
    }

    private void cmdIPDelete_Click(object sender, EventArgs e)
    {
        if (this.HandleDeleteItem(SPFMMSResources.SPFMMSInspectionPlan, listViewIPs.SelectedItems[0]))
        {
            listViewIPs.Items.Remove(listViewIPs.SelectedItems[0]);
        }
    }

    private void cmdRoutineDelete_Click(object sender, EventArgs e)
    {
        if (HandleDeleteItem(SPFMMSResources.SPFMMSMeasurementRoutine, listViewRoutines.SelectedItems[0]))
        {
            listViewRoutines.Items.Remove(listViewRoutines.SelectedItems[0]);
        }
    }

    private void cmdIPEdit_Click(object sender, EventArgs e)
    {
        PerformIPEdit();
    }

    private void cmdExecute_Click(object sender, EventArgs e)
    {
        // Get the selected item in the View        
        ListViewItem lvi = this.listViewRoutines.SelectedItems[0];

        StructuredObject RENVATECMeasRoutine = (StructuredObject)lvi.Tag;
        if (RENVATECMeasRoutine != null)
        {
            this.PerformRoutineExecute();
        }
    }

    private void cmdCreateIPFrom_Click(object sender, EventArgs e)
    {
        ListViewItem lvi = this.listViewIPs.SelectedItems[0];

        string strIPRevision = lvi.SubItems[0].Text;

        this.PerformCreateIPFrom(strIPRevision, txtPartRevision.Text);
    }

    private void cmdIPCreate_Click(object sender, EventArgs e)
    {    
        this.PerformIPCreate();
    }

    private void cmdCreateRoutineFrom_Click(object sender, EventArgs e)
    {
        string strMeasRoutineRevision = string.Empty;

        if (this.listViewRoutines.SelectedItems.Count > 0)
        {
            // Get the selected item in the View        
            ListViewItem lvi = this.listViewRoutines.SelectedItems[0];

            strMeasRoutineRevision = lvi.SubItems[0].Text;
        }
        
        bool itemChanged = false;

        this.PerformCreateRoutineFrom(strMeasRoutineRevision, txtPartRevision.Text, ref itemChanged);

        if (itemChanged)
        {
            if (this.TreeView1.SelectedNode != null)
            {
                XmlNode nodeSelectedPart = (XmlNode)this.TreeView1.SelectedNode.Tag;

                this.DisplaySelectedItem(nodeSelectedPart);
            }
        }
    }

    private void cmdRoutineCreate_Click(object sender, EventArgs e)
    {
        // Gets and creates routine based on the selected part
        PerformRoutineCreate();
    }

    private void cmdFilters_Click(object sender, EventArgs e)
    {
        if (ProductsFilterForm.ShowDialog() == DialogResult.OK)
        {
            // Filters and populates the product list
            PerformProductFilterFind(cmbProducts);
        }
    }

    private void listViewIPs_ColumnClick(System.Object sender, ColumnClickEventArgs e)
    {
        // Requirement is a new sort column
        if (e.Column != mintIPSortColumn)
        {
            mintIPSortColumn = e.Column;
            listViewIPs.Sorting = SortOrder.Ascending;
        }
        // Requirement is a current sort column
        else
        {
            // Change the sort order
            if (listViewIPs.Sorting == SortOrder.Ascending)
            {
                listViewIPs.Sorting = SortOrder.Descending;
            }
            else
            {
                listViewIPs.Sorting = SortOrder.Ascending;
            }
        }

        // Sort the list
        listViewIPs.Sort();

        // Set the ListViewItemSorter property to a new ListViewItemComparer
        // object.
        listViewIPs.ListViewItemSorter = new ListViewItemComparer(e.Column, listViewIPs.Sorting);
    }

    private void listViewRoutines_ColumnClick(System.Object sender, ColumnClickEventArgs e)
    {
        // Requirement is a new sort column
        if (e.Column != mintRoutineSortColumn)
        {
            mintRoutineSortColumn = e.Column;
            listViewRoutines.Sorting = SortOrder.Ascending;
        }
        // Requirement is a current sort column
        else
        {
            // Change the sort order
            if (listViewRoutines.Sorting == SortOrder.Ascending)
            {
                listViewRoutines.Sorting = SortOrder.Descending;
            }
            else
            {
                listViewRoutines.Sorting = SortOrder.Ascending;
            }
        }

        // Sort the list
        listViewRoutines.Sort();

        // Set the ListViewItemSorter property to a new ListViewItemComparer
        // object.
        listViewRoutines.ListViewItemSorter = new ListViewItemComparer(e.Column, listViewRoutines.Sorting);
    }

    private void listViewCADFiles_ColumnClick(System.Object sender, ColumnClickEventArgs e)
    {
        // Requirement is a new sort column
        if (e.Column != mintCADSortColumn)
        {
            mintCADSortColumn = e.Column;
            listViewCADFiles.Sorting = SortOrder.Ascending;
        }
        // Requirement is a current sort column
        else
        {
            // Change the sort order
            if (listViewCADFiles.Sorting == SortOrder.Ascending)
            {
                listViewCADFiles.Sorting = SortOrder.Descending;
            }
            else
            {
                listViewCADFiles.Sorting = SortOrder.Ascending;
            }
        }

        // Sort the list
        listViewCADFiles.Sort();

        // Set the ListViewItemSorter property to a new ListViewItemComparer
        // object.
        listViewCADFiles.ListViewItemSorter = new ListViewItemComparer(e.Column, listViewCADFiles.Sorting);
    }

    // Enables or disables the Create button according to the user's modification scope
    private void OnCheckUserCreationScope()
    {
        IObject obj = this.RENVATECLoginUser.CreateConfigurationItem;

        this.cmdPartCreate.Enabled = (obj != null && this.RENVATECLoginUser.UserRole < UserRole.Designer);
        this.cmdPartInsert.Enabled = false;
        this.cmdPartEdit.Enabled = false;
        this.cmdPartRevise.Enabled = false;
        this.cmdPartDelete.Enabled = false;
    }

    // Enables or disable UI controls that are dependent on the selected CAD part
    private void UpdateCADInterfaceUI(XmlDocument pdomProductTree)
    {
        this.cmdPartInsert.Enabled = false;
        this.cmdPartEdit.Enabled = false;
        this.cmdPartRevise.Enabled = false;
        this.cmdPartDelete.Enabled = false;

        if (RENVATECLoginUser.UserRole < UserRole.Designer)
        {
            IObject obj = this.RENVATECLoginUser.CreateConfigurationItem;

            if (obj != null && pdomProductTree != null)
            {
                XmlNode nodeProduct = pdomProductTree.SelectSingleNode(".//Product");

                if (nodeProduct.Attributes.GetNamedItem("WriteAccess") != null &&
                    nodeProduct.Attributes.GetNamedItem("WriteAccess").InnerText == "True")
                {
                    this.cmdPartInsert.Enabled = true;
                    this.cmdPartEdit.Enabled = true;
                    this.cmdPartRevise.Enabled = true;
                    this.cmdPartDelete.Enabled = true;
                }
            }
        }
    }

    // Cleans the details panel
    private void CleanPartInfoPanel()
    {
        this.txtPartName.Text = string.Empty;
        this.txtPartName.Enabled = false;
        this.txtProductID.Text = string.Empty;
        this.txtProductID.Enabled = false;
        this.txtPartRevision.Text = string.Empty;
        this.txtPartRevision.Enabled = false;
        this.txtCreationDate.Text = string.Empty;
        this.txtCreationDate.Enabled = false;

        this.cmdCreateIPFrom.Enabled = false;
        this.cmdIPCreate.Enabled = false;
        this.cmdIPEdit.Enabled = false;
        this.cmdIPDelete.Enabled = false;
        this.cmdCreateRoutineFrom.Enabled = false;
        this.cmdRoutineCreate.Enabled = false;
        this.cmdRoutineEdit.Enabled = false;
        this.cmdRoutineDelete.Enabled = false;

        this.cmdExecute.Enabled = false;

        this.listViewCADFiles.Items.Clear();
        this.listViewIPs.Items.Clear();
        this.listViewRoutines.Items.Clear();
    }

    // Displays the details of the part connected to the selected node.
    private void DisplayDetailsPartInfo(XmlNode pnodePart)
    {
        if (pnodePart == null)
            return;

        try
        {
            this.Cursor = Cursors.WaitCursor;

            if (this.mobjProductsFormResult != null)
            {
                this.mobjProductsFormResult = null;
            }

            // Obtains the complex document identification (product id and revision) to compare wich part revisions are superseded
            //
            string strProductId = pnodePart.Attributes.GetNamedItem("ID").InnerText;
            string strRevision = pnodePart.Attributes.GetNamedItem("Revision").InnerText;
            RENVATECLogger.Info("Retrieving part detail information, product id: " + strProductId + ", revision: " + strRevision);

            StructuredObjectCollection partComplexDocumentCollection = GetPartDetailInfo(mobjPartsDetailsInfo, pnodePart);

            XmlNode nodeRoot = (XmlNode)TreeView1.Nodes[0].Tag;

            this.mobjProductsFormResult = null;

            mobjProductsFormResult = new ProductsFormResult(this.RENVATECLoginUser, pnodePart, nodeRoot, partComplexDocumentCollection);

            foreach (StructuredObject so in partComplexDocumentCollection)
            {
                SPFComplexDocument spfProductDocument = new SPFComplexDocument(so);

                // Checks if it's the requested part
                bool bIsCurrentPart = IsCurrentPart(strProductId, strRevision, spfProductDocument);

                if (bIsCurrentPart)
                {
                    // Displays the header part information
                    this.DispalyBasicPartInfo(pnodePart, spfProductDocument);

                    // Fills the *ProductsFormResult* object with information do be used later
                    this.mobjProductsFormResult.CurrentPartComplexDocument = spfProductDocument;
                }
                else
                {
                    if (this.mobjProductsFormResult.SupersededComplexDocuments == null)
                    {
                        this.mobjProductsFormResult.SupersededComplexDocuments = new List<SPFComplexDocument>();
                    }

                    this.mobjProductsFormResult.SupersededComplexDocuments.Add(spfProductDocument);
                }

                // Displays the revision details of the part
                this.DisplayRevisionPartDetails(bIsCurrentPart, spfProductDocument, so);
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    // Displays the part revision details
    // 
    // pbIsCurrentPart
    // pobjComplexDocument
    // pobjPartDetailStructure    specific part revision structure got from the DB. It includes the CAD, RENVATECInspectionPlan and RENVATECProgram objects
    private void DisplayRevisionPartDetails(bool pbIsCurrentPart, SPFComplexDocument pobjComplexDocument, StructuredObject pobjPartDetailStructure)
    {
        RENVATECAccessControl objAccessControl = new RENVATECAccessControl(this.RENVATECLoginUser);

        if (pbIsCurrentPart)
        {
            if (RENVATECLoginUser.UserRole < UserRole.Examinator)
            {
                this.cmdIPCreate.Enabled = true;
                this.cmdRoutineCreate.Enabled = true;
                this.cmdCreateRoutineFrom.Enabled = true;
            }
        }

        foreach (StructuredObject spoPartDetailed in pobjPartDetailStructure.Children)
        {
            if (spoPartDetailed.IObject.ClassDefinitionUID == "SPFDesignDocVersion")
            {
                ListViewItem lviCAD = null;
                
                foreach (StructuredObject spoCADFile in spoPartDetailed.Children)
                {
                    if (spoCADFile.IObject.Interfaces.Contains("IMMSCADFile"))
                    {
                        ISPFFile iSPFFile = (ISPFFile)spoCADFile.IObject.Interfaces["ISPFFile"];

                        lviCAD = new ListViewItem(
                                        new string[]{ pobjComplexDocument.ProductRevision,
                                                      spoPartDetailed.IObject.Name,
                                                      iSPFFile.SPFLocalFileName,
                                                      iSPFFile.IObject.CreationDate.ToDateTimeDisplayString(),
                                                      iSPFFile.IObject.CreationUser
                                                     }
                                                );
                        lviCAD.Tag = spoCADFile;

                        this.listViewCADFiles.Items.Add(lviCAD);
                        
                        // Only one CAD file must be used. Normally, after the first has been found we can exit the loop
                        break;
                    }
                }

                // If there isn't a list item created yet, it creates a representing document list item without a CAD file
                if (lviCAD == null)
                {
                    lviCAD = new ListViewItem(
                                        new string[]{ pobjComplexDocument.ProductRevision,
                                                      spoPartDetailed.IObject.Name,
                                                      "",
                                                      spoPartDetailed.IObject.CreationDate.ToDateTimeDisplayString(),
                                                      spoPartDetailed.IObject.CreationUser,
                                                      spoPartDetailed.IObject.LastUpdatedDate.ToDateTimeDisplayString()
                                                     }
                                                );
                    lviCAD.Tag = spoPartDetailed;

                    this.listViewCADFiles.Items.Add(lviCAD);
                }
            }
            else if (spoPartDetailed.IObject.ClassDefinitionUID == "RENVATECInspectionPlan")
            {
                if (objAccessControl.IsAccessibleItem(spoPartDetailed.IObject) == false)
                    continue;

                ListViewItem lviIP = null;

                foreach (StructuredObject spoIPFile in spoPartDetailed.Children)
                {
                    string strVersion = ProductsFormModule.GetObjectVersion(spoPartDetailed.IObject);
                    ISPFFile iSPFFile = (ISPFFile)spoIPFile.IObject.Interfaces["ISPFFile"];

                    if (lviIP == null)
                    {
                        lviIP = new ListViewItem(
                                        new string[]{ pobjComplexDocument.ProductRevision,
                                                      spoPartDetailed.IObject.Name,
                                                      strVersion,
                                                      iSPFFile.SPFLocalFileName,
                                                      iSPFFile.IObject.CreationDate.ToDateTimeDisplayString(),
                                                      spoPartDetailed.IObject.CreationUser
                                                     }
                                                );
                    }
                    else if (iSPFFile.SPFLocalFileName.ToUpper().EndsWith(".XML") == true)
                    {
                        lviIP = new ListViewItem(
                                        new string[]{ pobjComplexDocument.ProductRevision,
                                                      spoPartDetailed.IObject.Name,
                                                      strVersion,
                                                      iSPFFile.SPFLocalFileName,
                                                      iSPFFile.IObject.CreationDate.ToDateTimeDisplayString(),
                                                      spoPartDetailed.IObject.CreationUser
                                                     }
                                                );
                        break;
                    }
                }

                if (lviIP == null)
                    continue;

                lviIP.Tag = spoPartDetailed;

                this.listViewIPs.Items.Add(lviIP);
            }
            else if (spoPartDetailed.IObject.ClassDefinitionUID == "RENVATECProgram")
            {
                if (objAccessControl.IsAccessibleItem(spoPartDetailed.IObject) == false)
                    continue;

                foreach (StructuredObject spoMeasRoutineFile in spoPartDetailed.Children)
                {
                    string strVersion = ProductsFormModule.GetObjectVersion(spoPartDetailed.IObject);
                    ISPFFile iSPFFile = (ISPFFile)spoMeasRoutineFile.IObject.Interfaces["ISPFFile"];

                    ListViewItem lviRoutine = new ListViewItem(
                                    new string[]{ pobjComplexDocument.ProductRevision,
                                                  spoPartDetailed.IObject.Name,
                                                  strVersion,
                                                  iSPFFile.SPFLocalFileName,
                                                  iSPFFile.IObject.CreationDate.ToDateTimeDisplayString(),
                                                  spoPartDetailed.IObject.CreationUser
                                                 }
                                            );

                    lviRoutine.Tag = spoPartDetailed;

                    this.listViewRoutines.Items.Add(lviRoutine);
                    break;
                }
            }
        }
    }

    // Displays the basic part information
    private void DispalyBasicPartInfo(XmlNode pnodePart, SPFComplexDocument pobjComplextDocument)
    {
        this.txtPartName.Text = pnodePart.Attributes.GetNamedItem("Name").InnerText;
        this.txtProductID.Text = pnodePart.Attributes.GetNamedItem("ID").InnerText;
        this.txtPartRevision.Text = pnodePart.Attributes.GetNamedItem("Revision").InnerText;
        this.txtCreationDate.Text = pobjComplextDocument.DocumentRevision.IObject.CreationDate.ToDateTimeDisplayString();
    }

    private void cmdPartCreate_Click(object sender, EventArgs e)
    {
        CADPart createdPart = null;
        this.Cursor = Cursors.WaitCursor;

        // Initializes structure to store product form result
        this.mobjProductsFormResult = new ProductsFormResult(this.RENVATECLoginUser);

        using (ProductsFormCADCreate cad = new ProductsFormCADCreate(this.RENVATECLoginUser, this.mobjProductsFormResult))
        {
            if (cad.ShowDialog() == DialogResult.OK)
            {
                createdPart = OnCheckCADModelFile(this,ProductFormAction.CADCreate, this.mobjProductsFormResult);
            }
        }

        
        if (createdPart != null)
        {
            this.AddPartToProductList(cmbProducts, createdPart);
        }

        this.Cursor = Cursors.Default;
    }

    private void cmdPartInsert_Click(object sender, EventArgs e)
    {
        CADPart createdInsertedPart = null;
        this.Cursor = Cursors.WaitCursor;

        if (TreeView1.SelectedNode != null)
        {
            using (ProductsFormCADInsert cadInsert = new ProductsFormCADInsert(this.RENVATECLoginUser, TreeView1.SelectedNode, this.mobjProductsFormResult))
            {
                if (cadInsert.ShowDialog() == DialogResult.OK)
                {
                    createdInsertedPart = OnCheckCADModelFile(this, ProductFormAction.CADInsert, this.mobjProductsFormResult);
                }
            }
            
            if (createdInsertedPart != null)
            {
                // Clean the dialog
                this.CleanPartInfoPanel();

                // Populates the related parts listview and displays the first (the last added part)
                this.PopulatePartsForProduct(TreeView1, cmbProducts);
            }
        }
        
        this.Cursor = Cursors.Default;
    }

    private void cmdPartRevise_Click(object sender, EventArgs e)
    {
        CADPart revisedPart = null;
        this.Cursor = Cursors.WaitCursor;

        if (TreeView1.SelectedNode != null)
        {
            using (ProductsFormCADRevise cadRevise = new ProductsFormCADRevise(this.RENVATECLoginUser, TreeView1.SelectedNode, this.mobjProductsFormResult))
            {
                if (cadRevise.ShowDialog() == DialogResult.OK)
                {
                    revisedPart = OnCheckCADModelFile(this, ProductFormAction.CADRevise, this.mobjProductsFormResult);
                }
            }

            if (revisedPart != null)
            {
                if (TreeView1.SelectedNode == TreeView1.Nodes[0])
                {
                    this.RefreshPartInProductList(cmbProducts, revisedPart);
                }
                else
                {
                    // Cleans the dialog
                    this.CleanPartInfoPanel();

                    // Populates the related parts listview and displays the first (the last edited part)
                    this.PopulatePartsForProduct(TreeView1, cmbProducts);
                }
            }
        }

        this.Cursor = Cursors.Default;
    }

    private void cmdPartEdit_Click(object sender, EventArgs e)
    {
        CADPart editedPart = null;
        this.Cursor = Cursors.WaitCursor;
        
        if (TreeView1.SelectedNode != null)
        {
            TreeNode tnRootPart = TreeView1.Nodes[0];
            using (ProductsFormCADEdit cadEdit = new ProductsFormCADEdit(this.mobjProductsFormResult, tnRootPart))
            {
                if (cadEdit.ShowDialog() == DialogResult.OK)
                {
                    editedPart = OnCheckCADModelFile(this, ProductFormAction.CADEdit, this.mobjProductsFormResult);
                }
            }

            if (editedPart != null)
            {
                if (TreeView1.SelectedNode == TreeView1.Nodes[0])
                {
                    ListItem li = (ListItem)cmbProducts.SelectedItem;

                    if (li.Name == editedPart.PartName)
                    {
                        // Cleans the dialog
                        this.CleanPartInfoPanel();

                        // Populates the related parts listview and displays the first (the last edited part)
                        this.PopulatePartsForProduct(TreeView1, cmbProducts);
                    }
                    else
                    {
                        this.RefreshPartInProductList(cmbProducts, editedPart);
                    }
                }
                else
                {
                    // Cleans the dialog
                    this.CleanPartInfoPanel();

                    // Populates the related parts listview and displays the first (the last edited part)
                    this.PopulatePartsForProduct(TreeView1, cmbProducts);
                }
            }
        }
        
        this.Cursor = Cursors.Default;
    }

    private void cmdPartDelete_Click(object sender, EventArgs e)
    {
        DeleteActions daAction = DeleteActions.Canceled;

        if (TreeView1.SelectedNode != null)
        {
            daAction = this.PerformPartDelete(TreeView1.SelectedNode);

            switch (daAction)
            {
                case DeleteActions.ProductDeleted:
                    if (TreeView1.SelectedNode == TreeView1.Nodes[0])
                    {
                        //removes the product from the cmbProducts and its hierarchy (performed by PerformPartDelete)
                        XmlNode nodePart = (XmlNode)this.TreeView1.SelectedNode.Tag;
                        string strId = nodePart.Attributes.GetNamedItem("ID").InnerText;
                        this.RemoveProductFromProductList(cmbProducts, strId);

                        // Cleans the details panel
                        this.CleanPartInfoPanel();

                        this.TreeView1.Nodes.Clear();
                    }
                    else
                    {
                        // Cleans the dialog
                        this.CleanPartInfoPanel();

                        // Populates the parts hierarchical structure for the selected product. Product wasn't removed.
                        PopulatePartsForProduct(TreeView1, cmbProducts);
                    }
                    break;

                case DeleteActions.ProductUpdated:
                    // Cleans the dialog
                    this.CleanPartInfoPanel();

                    // Populates the parts hierarchical structure for the selected product. Product wasn't removed.
                    this.PopulatePartsForProduct(TreeView1, cmbProducts);

                    break;

                case DeleteActions.Canceled:
                    break;
            }

            if (this.TreeView1.Nodes.Count < 1)
            {
                this.cmdPartInsert.Enabled = false;
                this.cmdPartEdit.Enabled = false;
                this.cmdPartRevise.Enabled = false;
                this.cmdPartDelete.Enabled = false;
            }
        }
    }    

	[System.Diagnostics.DebuggerNonUserCode()]
	protected override void Dispose(bool disposing)
	{
		try
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
		}
		finally
		{
			base.Dispose(disposing);
		}
	}

	[System.Diagnostics.DebuggerStepThrough()]
	private void InitializeComponent()
	{
		this.GroupBox1 = new System.Windows.Forms.GroupBox();
		this.cmdFilters = new System.Windows.Forms.Button();
		this.cmdPartRevise = new System.Windows.Forms.Button();
		this.cmdPartDelete = new System.Windows.Forms.Button();
		this.cmdPartEdit = new System.Windows.Forms.Button();
		this.cmdPartInsert = new System.Windows.Forms.Button();
		this.cmdPartCreate = new System.Windows.Forms.Button();
		this.TreeView1 = new System.Windows.Forms.TreeView();
		this.cmbProducts = new System.Windows.Forms.ComboBox();
		this.GroupBox3 = new System.Windows.Forms.GroupBox();
        this.TextBox1 = new System.Windows.Forms.TextBox();
        this.Label5 = new System.Windows.Forms.Label();
		this.txtCreationDate = new System.Windows.Forms.TextBox();
		this.Label4 = new System.Windows.Forms.Label();
		this.txtPartRevision = new System.Windows.Forms.TextBox();
		this.Label2 = new System.Windows.Forms.Label();
		this.txtProductID = new System.Windows.Forms.TextBox();
		this.Label3 = new System.Windows.Forms.Label();
		this.txtPartName = new System.Windows.Forms.TextBox();
		this.Label1 = new System.Windows.Forms.Label();
		this.GroupBox2 = new System.Windows.Forms.GroupBox();
		this.listViewCADFiles = new System.Windows.Forms.ListView();
		this.ColumnHeader1 = new System.Windows.Forms.ColumnHeader();
         this.headerCADName = new System.Windows.Forms.ColumnHeader();
         this.ColumnHeader2 = new System.Windows.Forms.ColumnHeader();
		this.ColumnHeader3 = new System.Windows.Forms.ColumnHeader();
		this.ColumnHeader4 = new System.Windows.Forms.ColumnHeader();
		this.GroupBox6 = new System.Windows.Forms.GroupBox();
		this.cmdExecute = new System.Windows.Forms.Button();
		this.cmdCreateRoutineFrom = new System.Windows.Forms.Button();
		this.listViewRoutines = new System.Windows.Forms.ListView();
		this.lvRoutineRevision = new System.Windows.Forms.ColumnHeader();
		this.lvRoutineName = new System.Windows.Forms.ColumnHeader();
		this.lvRoutineVersion = new System.Windows.Forms.ColumnHeader();
		this.lvRoutineFileName = new System.Windows.Forms.ColumnHeader();
		this.lvRoutineCreation = new System.Windows.Forms.ColumnHeader();
		this.lvRoutineCreationUser = new System.Windows.Forms.ColumnHeader();
		this.cmdRoutineDelete = new System.Windows.Forms.Button();
		this.cmdRoutineEdit = new System.Windows.Forms.Button();
		this.cmdRoutineCreate = new System.Windows.Forms.Button();
		this.GroupBox5 = new System.Windows.Forms.GroupBox();
		this.cmdCreateIPFrom = new System.Windows.Forms.Button();
		this.cmdIPDelete = new System.Windows.Forms.Button();
		this.cmdIPEdit = new System.Windows.Forms.Button();
		this.cmdIPCreate = new System.Windows.Forms.Button();
		this.listViewIPs = new System.Windows.Forms.ListView();
		this.lvHeaderRevision = new System.Windows.Forms.ColumnHeader();
		this.lvHeaderName = new System.Windows.Forms.ColumnHeader();
		this.lvHeaderVersion = new System.Windows.Forms.ColumnHeader();
		this.lvHeaderFileName = new System.Windows.Forms.ColumnHeader();
		this.lvHeaderCreationDate = new System.Windows.Forms.ColumnHeader();
		this.lvHeaderCreationUser = new System.Windows.Forms.ColumnHeader();
		this.GroupBox1.SuspendLayout();
		this.GroupBox3.SuspendLayout();
		this.GroupBox2.SuspendLayout();
		this.GroupBox6.SuspendLayout();
		this.GroupBox5.SuspendLayout();
		this.SuspendLayout();
		//
		//GroupBox1
		//
		this.GroupBox1.Controls.Add(this.cmdFilters);
		this.GroupBox1.Controls.Add(this.cmdPartRevise);
		this.GroupBox1.Controls.Add(this.cmdPartDelete);
		this.GroupBox1.Controls.Add(this.cmdPartEdit);
		this.GroupBox1.Controls.Add(this.cmdPartInsert);
		this.GroupBox1.Controls.Add(this.cmdPartCreate);
		this.GroupBox1.Controls.Add(this.TreeView1);
		this.GroupBox1.Controls.Add(this.cmbProducts);
		this.GroupBox1.Location = new System.Drawing.Point(6, 3);
		this.GroupBox1.Name = "GroupBox1";
		this.GroupBox1.Size = new System.Drawing.Size(465, 543);
		this.GroupBox1.TabIndex = 0;
		this.GroupBox1.TabStop = false;
		this.GroupBox1.Text = "Products and Assembly Tree";
		//
		//cmdFilters
		//
		this.cmdFilters.Location = new System.Drawing.Point(392, 13);
		this.cmdFilters.Name = "cmdFilters";
		this.cmdFilters.Size = new System.Drawing.Size(67, 26);
		this.cmdFilters.TabIndex = 13;
		this.cmdFilters.Text = "Filters...";
		this.cmdFilters.UseVisualStyleBackColor = true;
		this.cmdFilters.Click += new System.EventHandler(this.cmdFilters_Click);
		//
		//cmdPartRevise
		//
		this.cmdPartRevise.Location = new System.Drawing.Point(247, 508);
		this.cmdPartRevise.Name = "cmdPartRevise";
		this.cmdPartRevise.Size = new System.Drawing.Size(68, 26);
		this.cmdPartRevise.TabIndex = 12;
		this.cmdPartRevise.Text = "Revise";
		this.cmdPartRevise.UseVisualStyleBackColor = true;
		this.cmdPartRevise.Click += new System.EventHandler(this.cmdPartRevise_Click);
		//
		//cmdPartDelete
		//
		this.cmdPartDelete.Location = new System.Drawing.Point(392, 508);
		this.cmdPartDelete.Name = "cmdPartDelete";
		this.cmdPartDelete.Size = new System.Drawing.Size(67, 26);
		this.cmdPartDelete.TabIndex = 11;
		this.cmdPartDelete.Text = "Delete";
		this.cmdPartDelete.UseVisualStyleBackColor = true;
		this.cmdPartDelete.Click += new System.EventHandler(this.cmdPartDelete_Click);
		//
		//cmdPartEdit
		//
		this.cmdPartEdit.Location = new System.Drawing.Point(321, 508);
		this.cmdPartEdit.Name = "cmdPartEdit";
		this.cmdPartEdit.Size = new System.Drawing.Size(67, 26);
		this.cmdPartEdit.TabIndex = 10;
		this.cmdPartEdit.Text = "Edit";
		this.cmdPartEdit.UseVisualStyleBackColor = true;
		this.cmdPartEdit.Click += new System.EventHandler(this.cmdPartEdit_Click);
		//
		//cmdPartInsert
		//
		this.cmdPartInsert.Location = new System.Drawing.Point(173, 508);
		this.cmdPartInsert.Name = "cmdPartInsert";
		this.cmdPartInsert.Size = new System.Drawing.Size(68, 26);
		this.cmdPartInsert.TabIndex = 9;
		this.cmdPartInsert.Text = "Insert";
		this.cmdPartInsert.UseVisualStyleBackColor = true;
		this.cmdPartInsert.Click += new System.EventHandler(this.cmdPartInsert_Click);
		//
		//cmdPartCreate
		//
		this.cmdPartCreate.Location = new System.Drawing.Point(100, 508);
		this.cmdPartCreate.Name = "cmdPartCreate";
		this.cmdPartCreate.Size = new System.Drawing.Size(68, 26);
		this.cmdPartCreate.TabIndex = 8;
		this.cmdPartCreate.Text = "Create";
		this.cmdPartCreate.UseVisualStyleBackColor = true;
		this.cmdPartCreate.Click += new System.EventHandler(this.cmdPartCreate_Click);
		//
		//TreeView1
		//
		this.TreeView1.HideSelection = false;
		this.TreeView1.Location = new System.Drawing.Point(6, 44);
		this.TreeView1.Name = "TreeView1";
		this.TreeView1.Size = new System.Drawing.Size(453, 456);
		this.TreeView1.TabIndex = 1;
		this.TreeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeView1_AfterSelect);
		//
		//cmbProducts
		//
		this.cmbProducts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cmbProducts.FormattingEnabled = true;
		this.cmbProducts.Location = new System.Drawing.Point(6, 16);
		this.cmbProducts.Name = "cmbProducts";
		this.cmbProducts.Size = new System.Drawing.Size(381, 21);
		this.cmbProducts.TabIndex = 0;
		this.cmbProducts.SelectedIndexChanged += new System.EventHandler(this.cmbProducts_SelectedIndexChanged);
		//
		//GroupBox3
		//
		this.GroupBox3.Controls.Add(this.TextBox1);
		this.GroupBox3.Controls.Add(this.Label5);
		this.GroupBox3.Controls.Add(this.txtCreationDate);
		this.GroupBox3.Controls.Add(this.Label4);
		this.GroupBox3.Controls.Add(this.txtPartRevision);
		this.GroupBox3.Controls.Add(this.Label2);
		this.GroupBox3.Controls.Add(this.txtProductID);
		this.GroupBox3.Controls.Add(this.Label3);
		this.GroupBox3.Controls.Add(this.txtPartName);
		this.GroupBox3.Controls.Add(this.Label1);
		this.GroupBox3.Controls.Add(this.GroupBox2);
		this.GroupBox3.Controls.Add(this.GroupBox6);
		this.GroupBox3.Controls.Add(this.GroupBox5);
		this.GroupBox3.Location = new System.Drawing.Point(476, 1);
		this.GroupBox3.Name = "GroupBox3";
		this.GroupBox3.Size = new System.Drawing.Size(744, 545);
		this.GroupBox3.TabIndex = 2;
		this.GroupBox3.TabStop = false;
		this.GroupBox3.Text = "Component Information";

        //
        //TextBox1
        //
        this.TextBox1.Enabled = false;
        this.TextBox1.Location = new System.Drawing.Point(265, 51);
        this.TextBox1.Name = "TextBox1";
        this.TextBox1.Size = new System.Drawing.Size(187, 20);
        this.TextBox1.TabIndex = 13;
        //
        //Label5
        //
        this.Label5.AutoSize = true;
        this.Label5.Location = new System.Drawing.Point(201, 52);
        this.Label5.Name = "Label5";
        this.Label5.Size = new System.Drawing.Size(61, 13);
        this.Label5.TabIndex = 12;
        this.Label5.Text = "Created by:";

        //
        //txtCreationDate
        //
        this.txtCreationDate.Location = new System.Drawing.Point(534, 51);
        this.txtCreationDate.Name = "txtCreationDate";
        this.txtCreationDate.Size = new System.Drawing.Size(204, 20);
        this.txtCreationDate.TabIndex = 11;
        //
        //Label4
        //
		this.Label4.AutoSize = true;
		this.Label4.Location = new System.Drawing.Point(460, 52);
		this.Label4.Name = "Label4";
		this.Label4.Size = new System.Drawing.Size(73, 13);
		this.Label4.TabIndex = 10;
		this.Label4.Text = "Creation date:";
		//
		//txtPartRevision
		//
		this.txtPartRevision.Location = new System.Drawing.Point(66, 51);
		this.txtPartRevision.Name = "txtPartRevision";
		this.txtPartRevision.Size = new System.Drawing.Size(109, 20);
		this.txtPartRevision.TabIndex = 9;
		//
		//Label2
		//
		this.Label2.AutoSize = true;
		this.Label2.Location = new System.Drawing.Point(17, 52);
		this.Label2.Name = "Label2";
		this.Label2.Size = new System.Drawing.Size(51, 13);
		this.Label2.TabIndex = 8;
		this.Label2.Text = "Revision:";
		//
		//txtProductID
		//
		this.txtProductID.Location = new System.Drawing.Point(395, 19);
		this.txtProductID.Name = "txtProductID";
		this.txtProductID.Size = new System.Drawing.Size(341, 20);
		this.txtProductID.TabIndex = 7;
		//
		//Label3
		//
		this.Label3.AutoSize = true;
		this.Label3.Location = new System.Drawing.Point(331, 19);
		this.Label3.Name = "Label3";
		this.Label3.Size = new System.Drawing.Size(61, 13);
		this.Label3.TabIndex = 6;
		this.Label3.Text = "Product ID:";
		//
		//txtPartName
		//
		this.txtPartName.Location = new System.Drawing.Point(66, 19);
		this.txtPartName.Name = "txtPartName";
		this.txtPartName.Size = new System.Drawing.Size(223, 20);
		this.txtPartName.TabIndex = 5;
		//
		//Label1
		//
		this.Label1.AutoSize = true;
		this.Label1.Location = new System.Drawing.Point(17, 19);
		this.Label1.Name = "Label1";
		this.Label1.Size = new System.Drawing.Size(38, 13);
		this.Label1.TabIndex = 4;
		this.Label1.Text = "Name:";
		//
		//GroupBox2
		//
		this.GroupBox2.Controls.Add(this.listViewCADFiles);
		this.GroupBox2.Location = new System.Drawing.Point(6, 77);
		this.GroupBox2.Name = "GroupBox2";
		this.GroupBox2.Size = new System.Drawing.Size(735, 130);
		this.GroupBox2.TabIndex = 3;
		this.GroupBox2.TabStop = false;
		this.GroupBox2.Text = "CAD Files";
		//
		//listViewCADFiles
		//
		this.listViewCADFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.ColumnHeader1, this.headerCADName, this.ColumnHeader2, this.ColumnHeader3, this.ColumnHeader4 });
		this.listViewCADFiles.FullRowSelect = true;
		this.listViewCADFiles.HideSelection = false;
		this.listViewCADFiles.Location = new System.Drawing.Point(6, 19);
		this.listViewCADFiles.MultiSelect = false;
		this.listViewCADFiles.Name = "listViewCADFiles";
		this.listViewCADFiles.Size = new System.Drawing.Size(724, 104);
		this.listViewCADFiles.TabIndex = 0;
		this.listViewCADFiles.UseCompatibleStateImageBehavior = false;
		this.listViewCADFiles.View = System.Windows.Forms.View.Details;
        this.listViewCADFiles.ColumnClick += new ColumnClickEventHandler(this.listViewCADFiles_ColumnClick);
        //
        //ColumnHeader1
        //
        this.ColumnHeader1.Text = "Revision";
        this.ColumnHeader1.Width = 70;
        //
        //headerCADName
        // 
        this.headerCADName.Text = "Name";
        this.headerCADName.Width = 200;
        //
        //ColumnHeader2
        //
        this.ColumnHeader2.Text = "File Name";
        this.ColumnHeader2.Width = 190;
        //
        //ColumnHeader3
        //
        this.ColumnHeader3.Text = "Creation Date";
        this.ColumnHeader3.Width = 150;
        //
        //ColumnHeader4
        //
        this.ColumnHeader4.Text = "Created By";
        this.ColumnHeader4.Width = 110;
        //
        //GroupBox6
        //
        this.GroupBox6.Controls.Add(this.cmdExecute);
		this.GroupBox6.Controls.Add(this.cmdCreateRoutineFrom);
		this.GroupBox6.Controls.Add(this.listViewRoutines);
		this.GroupBox6.Controls.Add(this.cmdRoutineDelete);
		this.GroupBox6.Controls.Add(this.cmdRoutineEdit);
		this.GroupBox6.Controls.Add(this.cmdRoutineCreate);
		this.GroupBox6.Location = new System.Drawing.Point(6, 373);
		this.GroupBox6.Name = "GroupBox6";
		this.GroupBox6.Size = new System.Drawing.Size(735, 166);
		this.GroupBox6.TabIndex = 2;
		this.GroupBox6.TabStop = false;
		this.GroupBox6.Text = "Measurement Routines";
		//
		//cmdExecute
		//
		this.cmdExecute.BackColor = System.Drawing.SystemColors.Control;
		this.cmdExecute.Location = new System.Drawing.Point(649, 23);
		this.cmdExecute.Name = "cmdExecute";
		this.cmdExecute.Size = new System.Drawing.Size(81, 26);
		this.cmdExecute.TabIndex = 6;
		this.cmdExecute.Text = "Execute";
		this.cmdExecute.UseVisualStyleBackColor = false;
		this.cmdExecute.Click += new System.EventHandler(this.cmdExecute_Click);
		//
		//cmdCreateRoutineFrom
		//
		this.cmdCreateRoutineFrom.Location = new System.Drawing.Point(649, 50);
		this.cmdCreateRoutineFrom.Name = "cmdCreateRoutineFrom";
		this.cmdCreateRoutineFrom.Size = new System.Drawing.Size(81, 26);
		this.cmdCreateRoutineFrom.TabIndex = 5;
		this.cmdCreateRoutineFrom.Text = "Create From";
		this.cmdCreateRoutineFrom.UseVisualStyleBackColor = true;
		this.cmdCreateRoutineFrom.Click += new System.EventHandler(this.cmdCreateRoutineFrom_Click);
		//
		//listViewRoutines
		//
		this.listViewRoutines.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.lvRoutineRevision, this.lvRoutineName, this.lvRoutineVersion, this.lvRoutineFileName, this.lvRoutineCreation, this.lvRoutineCreationUser });
		this.listViewRoutines.FullRowSelect = true;
		this.listViewRoutines.HideSelection = false;
		this.listViewRoutines.Location = new System.Drawing.Point(6, 19);
		this.listViewRoutines.MultiSelect = false;
		this.listViewRoutines.Name = "listViewRoutines";
		this.listViewRoutines.Size = new System.Drawing.Size(637, 140);
		this.listViewRoutines.TabIndex = 4;
		this.listViewRoutines.UseCompatibleStateImageBehavior = false;
		this.listViewRoutines.View = System.Windows.Forms.View.Details;
		this.listViewRoutines.ColumnClick += new ColumnClickEventHandler(this.listViewRoutines_ColumnClick);
		this.listViewRoutines.SelectedIndexChanged += new System.EventHandler(this.listViewRoutines_SelectedIndexChanged);
		//
		//lvRoutineRevision
		//
		this.lvRoutineRevision.Text = "Revision";
		this.lvRoutineRevision.Width = 70;
		//
		//lvRoutineName
		//
		this.lvRoutineName.Text = "Name";
		this.lvRoutineName.Width = 180;
		//
		//lvRoutineVersion
		//
		this.lvRoutineVersion.Text = "Version";
		//
		//lvRoutineFileName
		//
		this.lvRoutineFileName.Text = "File Name";
		this.lvRoutineFileName.Width = 150;
		//
		//lvRoutineCreation
		//
		this.lvRoutineCreation.Text = "Creation Date";
		this.lvRoutineCreation.Width = 140;
		//
		//lvRoutineCreationUser
		//
		this.lvRoutineCreationUser.Text = "Created By";
		this.lvRoutineCreationUser.Width = 70;
		//
		//cmdRoutineDelete
		//
		this.cmdRoutineDelete.Location = new System.Drawing.Point(649, 129);
		this.cmdRoutineDelete.Name = "cmdRoutineDelete";
		this.cmdRoutineDelete.Size = new System.Drawing.Size(81, 26);
		this.cmdRoutineDelete.TabIndex = 3;
		this.cmdRoutineDelete.Text = "Delete";
		this.cmdRoutineDelete.UseVisualStyleBackColor = true;
		this.cmdRoutineDelete.Click += new System.EventHandler(this.cmdRoutineDelete_Click);
		//
		//cmdRoutineEdit
		//
		this.cmdRoutineEdit.Location = new System.Drawing.Point(649, 103);
		this.cmdRoutineEdit.Name = "cmdRoutineEdit";
		this.cmdRoutineEdit.Size = new System.Drawing.Size(81, 26);
		this.cmdRoutineEdit.TabIndex = 2;
		this.cmdRoutineEdit.Text = "Edit";
		this.cmdRoutineEdit.UseVisualStyleBackColor = true;
		this.cmdRoutineEdit.Click += new System.EventHandler(this.cmdRoutineEdit_Click);
		//
		//cmdRoutineCreate
		//
		this.cmdRoutineCreate.Location = new System.Drawing.Point(649, 77);
		this.cmdRoutineCreate.Name = "cmdRoutineCreate";
		this.cmdRoutineCreate.Size = new System.Drawing.Size(81, 26);
		this.cmdRoutineCreate.TabIndex = 1;
		this.cmdRoutineCreate.Text = "Create New";
		this.cmdRoutineCreate.UseVisualStyleBackColor = true;
		this.cmdRoutineCreate.Click += new System.EventHandler(this.cmdRoutineCreate_Click);
		//
		//GroupBox5
		//
		this.GroupBox5.Controls.Add(this.cmdCreateIPFrom);
		this.GroupBox5.Controls.Add(this.cmdIPDelete);
		this.GroupBox5.Controls.Add(this.cmdIPEdit);
		this.GroupBox5.Controls.Add(this.cmdIPCreate);
		this.GroupBox5.Controls.Add(this.listViewIPs);
		this.GroupBox5.Location = new System.Drawing.Point(6, 213);
		this.GroupBox5.Name = "GroupBox5";
		this.GroupBox5.Size = new System.Drawing.Size(735, 160);
		this.GroupBox5.TabIndex = 1;
		this.GroupBox5.TabStop = false;
		this.GroupBox5.Text = "Inspection Plans";
		//
		//cmdCreateIPFrom
		//
		this.cmdCreateIPFrom.Location = new System.Drawing.Point(649, 32);
		this.cmdCreateIPFrom.Name = "cmdCreateIPFrom";
		this.cmdCreateIPFrom.Size = new System.Drawing.Size(81, 26);
		this.cmdCreateIPFrom.TabIndex = 4;
		this.cmdCreateIPFrom.Text = "Create From";
		this.cmdCreateIPFrom.UseVisualStyleBackColor = true;
		this.cmdCreateIPFrom.Click += new System.EventHandler(this.cmdCreateIPFrom_Click);
		//
		//cmdIPDelete
		//
		this.cmdIPDelete.Location = new System.Drawing.Point(649, 110);
		this.cmdIPDelete.Name = "cmdIPDelete";
		this.cmdIPDelete.Size = new System.Drawing.Size(81, 26);
		this.cmdIPDelete.TabIndex = 3;
		this.cmdIPDelete.Text = "Delete";
		this.cmdIPDelete.UseVisualStyleBackColor = true;
		this.cmdIPDelete.Click += new System.EventHandler(this.cmdIPDelete_Click);
		//
		//cmdIPEdit
		//
		this.cmdIPEdit.Location = new System.Drawing.Point(649, 84);
		this.cmdIPEdit.Name = "cmdIPEdit";
		this.cmdIPEdit.Size = new System.Drawing.Size(81, 26);
		this.cmdIPEdit.TabIndex = 2;
		this.cmdIPEdit.Text = "Edit";
		this.cmdIPEdit.UseVisualStyleBackColor = true;
		this.cmdIPEdit.Click += new System.EventHandler(this.cmdIPEdit_Click);
		//
		//cmdIPCreate
		//
		this.cmdIPCreate.Location = new System.Drawing.Point(649, 58);
		this.cmdIPCreate.Name = "cmdIPCreate";
		this.cmdIPCreate.Size = new System.Drawing.Size(81, 26);
		this.cmdIPCreate.TabIndex = 1;
		this.cmdIPCreate.Text = "Create New";
		this.cmdIPCreate.UseVisualStyleBackColor = true;
		this.cmdIPCreate.Click += new System.EventHandler(this.cmdIPCreate_Click);
		//
		//listViewIPs
		//
		this.listViewIPs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.lvHeaderRevision, this.lvHeaderName, this.lvHeaderVersion, this.lvHeaderFileName, this.lvHeaderCreationDate, this.lvHeaderCreationUser });
		this.listViewIPs.FullRowSelect = true;
		this.listViewIPs.HideSelection = false;
		this.listViewIPs.Location = new System.Drawing.Point(6, 15);
		this.listViewIPs.MultiSelect = false;
		this.listViewIPs.Name = "listViewIPs";
		this.listViewIPs.Size = new System.Drawing.Size(637, 139);
		this.listViewIPs.TabIndex = 0;
		this.listViewIPs.UseCompatibleStateImageBehavior = false;
		this.listViewIPs.View = System.Windows.Forms.View.Details;
		this.listViewIPs.ColumnClick += new ColumnClickEventHandler(this.listViewIPs_ColumnClick);
		this.listViewIPs.SelectedIndexChanged += new System.EventHandler(this.listViewIPs_SelectedIndexChanged);
		//
		//lvHeaderRevision
		//
		this.lvHeaderRevision.Text = "Revision";
		this.lvHeaderRevision.Width = 70;
		//
		//lvHeaderName
		//
		this.lvHeaderName.Text = "Name";
		this.lvHeaderName.Width = 180;
		//
		//lvHeaderVersion
		//
		this.lvHeaderVersion.Text = "Version";
		//
		//lvHeaderFileName
		//
		this.lvHeaderFileName.Text = "File Name";
		this.lvHeaderFileName.Width = 150;
		//
		//lvHeaderCreationDate
		//
		this.lvHeaderCreationDate.Text = "Creation Date";
		this.lvHeaderCreationDate.Width = 140;
		//
		//lvHeaderCreationUser
		//
		this.lvHeaderCreationUser.Text = "Created By";
		this.lvHeaderCreationUser.Width = 80;
		//
		//ProductsForm
		//
		this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(1221, 549);
		this.Controls.Add(this.GroupBox3);
		this.Controls.Add(this.GroupBox1);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "ProductsForm";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Products and Parts View";
		this.GroupBox1.ResumeLayout(false);
		this.GroupBox3.ResumeLayout(false);
		this.GroupBox3.PerformLayout();
		this.GroupBox2.ResumeLayout(false);
		this.GroupBox6.ResumeLayout(false);
		this.GroupBox5.ResumeLayout(false);
		this.ResumeLayout(false);

	}
}
