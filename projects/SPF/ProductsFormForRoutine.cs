/*
 * Runs a dialog where a user picks a product, browses its parts tree, works with the part's
 * measurement routines (create, create from, edit, delete, execute) and changes CAD parts (create,
 * insert, revise, edit, delete). Picking a product in the combo box fills the tree. Selecting a
 * tree node rebuilds the ProductsFormResult kept in mobjProductsFormResult and fills the detail
 * grid, the CAD file list and the routine list from every revision returned for that part.
 * Selecting a routine row records that routine and its revision in the same result object, which
 * is also passed to the part dialogs. Button states follow the numeric user role (below 2 for part
 * changes, below 3 for routine changes), the product's WriteAccess attribute and the current
 * selection, and CleanPartInfoPanel switches the routine buttons off before each refill.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using SPF.Client.Schema.Model;
using SPF.Client.Schema.Schema;
using SPF.Client.Schema.Interface;
using SPF.Client.Schema.Collection;
using SPF.Client.Schema.Control;
using RENVATEC;
using SPF;
using Cannoli;
using SPF.Client;
using SPF.Client.Schema;

public partial class ProductsFormForRoutine : ProductDetailsBase
{
    /// <summary>
    /// Index of the CAD file column last clicked for sorting. The starting value -1 matches no
    /// column, so the first click on any column always sorts it ascending.
    /// </summary>
    private int mintCADSortColumn = -1;
    /// <summary>
    /// Same as mintCADSortColumn, but for the routine list. The two lists keep separate state, so
    /// sorting one does not change the direction used by the other.
    /// </summary>
    private int mintRoutineSortColumn = -1;

    #region" -Form Event Methods- "
    /// <summary>
    /// Parameterless constructor with no session or login user. Anything in the load handler that
    /// reads RENVATECLoginUser depends on the base class supplying it.
    /// </summary>
    public ProductsFormForRoutine()
    {
        // The load handler is subscribed before the controls are built. This is harmless because
        // Load only fires when the form is first shown.
        Load += new EventHandler(ProductsForm_Load);

        //This call is required by the Windows Form Designer.
        InitializeComponent();
        // The theme is applied after InitializeComponent because it styles controls that must
        // already exist.
        Colors.ApplyTheme(this);
        //Add any initialization after the InitializeComponent() call

    }

    /// <summary>
    /// Passes the login user, part folder, session and filter form to the base class, which the
    /// later calls to RENVATECLoginUser, ProductsFilterForm and the Populate methods rely on.
    /// </summary>
    public ProductsFormForRoutine(RENVATECLoginUser pobjLoginUser, string pstrPartFolder, RENVATECSession pobjSession, ProductsFilterForm pobjProductFiltersForm)
        : base(pobjLoginUser, pstrPartFolder, pobjSession, pobjProductFiltersForm)
    {
        Load += new EventHandler(ProductsForm_Load);

        this.InitializeComponent();
        Colors.ApplyTheme(this);
    }

    /// <summary>
    /// Startup order matters. Buttons are set from the user's scope and the info panel is emptied
    /// before the product list is filled, so that any selection events raised while filling start
    /// from a disabled state.
    /// </summary>
    private void ProductsForm_Load(object sender, EventArgs e)
    {
        this.OnCheckUserCreationScope();
        this.CleanPartInfoPanel();
        this.PopulateProductList(this.TreeView1, this.cmbProducts);
        this.UpdateFormTitle(this);
    }
    #endregion

    #region" -Event Methods- "

    /// <summary>
    /// Opens the shared filter dialog and re-runs the product search only when it returns OK.
    /// Cancelling leaves the combo box as it was.
    /// </summary>
    private void cmdFilters_Click(object sender, EventArgs e)
    {
        if (this.ProductsFilterForm.ShowDialog() == DialogResult.OK)
        {
            this.PerformProductFilterFind(cmbProducts);
        }
    }

    /// <summary>
    /// Reports Cancel to the caller before closing, so a caller using ShowDialog can tell this exit
    /// apart from any path that sets another result.
    /// </summary>
    private void cmdClose_Click(object sender, EventArgs e)
    {
        this.DialogResult = DialogResult.Cancel;
        Close();
    }

    /// <summary>
    /// Changing the product empties the info panel first, so details, CAD files and routines from
    /// the previous product never stay on screen next to the new tree.
    /// </summary>
    private void cmbProducts_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.CleanPartInfoPanel();

        this.PopulatePartsForProduct(TreeView1, cmbProducts);

        // The tree's Tag is read as the product XmlDocument. When it is null, UpdateCADInterfaceUI
        // leaves the part buttons off.
        UpdateCADInterfaceUI((XmlDocument)this.TreeView1.Tag);
    }

    private void TreeView1_AfterSelect(object sender, TreeViewEventArgs e)
    {
        // Each tree node's Tag is read as the XmlNode for its part. A node with a null tag shows
        // nothing, because DisplaySelectedItem ignores null.
        XmlNode nodeSelectedPart = (XmlNode)e.Node.Tag;

        DisplaySelectedItem(nodeSelectedPart);
    }

    /// <summary>
    /// The panel is cleared only when a real part node is given. On a null node the previous
    /// details stay visible rather than leaving an empty panel.
    /// </summary>
    private void DisplaySelectedItem(XmlNode pnodeSelectedPart)
    {
        if (pnodeSelectedPart != null)
        {
            CleanPartInfoPanel();
            this.DisplayDetailsPartInfo(pnodeSelectedPart);
        }
    }

    /// <summary>
    /// Selecting a routine row sets the routine buttons and records the selection in
    /// mobjProductsFormResult. Clearing the selection switches Execute, Edit and Delete off.
    /// </summary>
    private void listViewRoutines_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Provide the user with the right choices to execute a routine
        if (this.listViewRoutines.SelectedItems.Count > 0)
        {
            ListViewItem item = this.listViewRoutines.SelectedItems[0];
            // Column 0 of a routine row holds the product revision of the revision it was loaded
            // from (see DisplayPartRevisionDetails), not the routine's version column.
            string productVersion = item.SubItems[0].Text;

            XmlNode nodeSelectedProduct = (XmlNode)this.TreeView1.SelectedNode.Tag;
            string currentVersion = string.Empty;

            if (nodeSelectedProduct != null)
            {
                currentVersion = nodeSelectedProduct.Attributes.GetNamedItem("Revision").InnerText;
            }

            // Example: when the row's revision is "B" and the selected part node has Revision "C",
            // the routine belongs to an earlier revision. The result is then pointed at the "B"
            // document through SetPreviousPartComplexDocument and marked as not current.
            if (productVersion == currentVersion)
            {
                this.cmdExecute.Enabled = true;
                // Roles 0, 1 and 2 pass this check and can edit or delete routines. Role 3 and
                // above can only execute them.
                if (Convert.ToInt32(this.RENVATECLoginUser.UserRole) < 3)
                {
                    this.cmdRoutineEdit.Enabled = true;
                    this.cmdRoutineDelete.Enabled = true;
                }

                this.mobjProductsFormResult.IsCurrentPart = true;
            }
            else
            {
                this.cmdExecute.Enabled = true;
                if (Convert.ToInt32(this.RENVATECLoginUser.UserRole) < 3)
                {
                    this.cmdRoutineEdit.Enabled = true;
                    this.cmdRoutineDelete.Enabled = true;
                }

                this.mobjProductsFormResult.SetPreviousPartComplexDocument(productVersion);
                this.mobjProductsFormResult.IsCurrentPart = false;
            }

            // The row's Tag is the RENVATECProgram structured object, so SelectedRoutine always
            // refers to the routine itself whichever branch ran above.
            this.mobjProductsFormResult.SelectedRoutine = (StructuredObject)item.Tag;
        }
        else
        {
            this.cmdExecute.Enabled = false;
            this.cmdRoutineEdit.Enabled = false;
            this.cmdRoutineDelete.Enabled = false;
        }
    }

    /// <summary>
    /// Column click sorting for the routine list. A new column starts ascending, and each further
    /// click on the same column flips the direction.
    /// </summary>
    private void listViewRoutines_ColumnClick(object sender, ColumnClickEventArgs e)
    {
        // if ascender, desc
        // Determine if clicked column is already the column that is being sorted.
        // Set the column number that is to be sorted; default to ascending.

        if (e.Column != mintRoutineSortColumn)
        {
            // Example: click column 1 and it sorts ascending; click it again for descending, a
            // third time for ascending. Click column 3 after that and it starts again at
            // ascending.
            mintRoutineSortColumn = e.Column;
            this.listViewRoutines.Sorting = SortOrder.Ascending;
        }
        else
        {
            //Reserve the sort order
            if (this.listViewRoutines.Sorting == SortOrder.Ascending)
            {
                this.listViewRoutines.Sorting = SortOrder.Descending;
            }
            else
            {
                this.listViewRoutines.Sorting = SortOrder.Ascending;
            }
        }

        // Perform the sort with these new sort options.
        this.listViewRoutines.Sort();

        // A new comparer is installed with the chosen column and direction. Assigning
        // ListViewItemSorter makes the list sort again with that comparer.
        this.listViewRoutines.ListViewItemSorter = new ListViewItemComparer(e.Column, this.listViewRoutines.Sorting);

        return;
    }

    /// <summary>
    /// Same toggle logic as listViewRoutines_ColumnClick, but tracked through mintCADSortColumn for
    /// the CAD file list.
    /// </summary>
    private void listViewCADFiles_ColumnClick(object sender, ColumnClickEventArgs e)
    {
        // if ascender, desc
        // Determine if clicked column is already the column that is being sorted.
        // Set the column number that is to be sorted; default to ascending.

        if (e.Column != mintCADSortColumn)
        {
            mintCADSortColumn = e.Column;
            this.listViewCADFiles.Sorting = SortOrder.Ascending;
        }
        else
        {
            //Reserve the sort order
            if (this.listViewCADFiles.Sorting == SortOrder.Ascending)
            {
                this.listViewCADFiles.Sorting = SortOrder.Descending;
            }
            else
            {
                this.listViewCADFiles.Sorting = SortOrder.Ascending;
            }
        }

        // Perform the sort with these new sort options.
        this.listViewCADFiles.Sort();

        this.listViewCADFiles.ListViewItemSorter = new ListViewItemComparer(e.Column, this.listViewCADFiles.Sorting);

        return;
    }


    private void cmdRoutineEdit_Click(object sender, EventArgs e)
    {
        this.PerformRoutineEdit();
    }

    /// <summary>
    /// HandleDeleteItem receives the selected row and a resource label. The row is removed from the
    /// list only when it returns true, so a refused or cancelled delete leaves the list unchanged.
    /// </summary>
    private void cmdRoutineDelete_Click(object sender, EventArgs e)
    {
        if (HandleDeleteItem(Resources.SPFMMSResources.SPFMMSMeasurementRoutine, this.listViewRoutines.SelectedItems[0]))
        {
            this.listViewRoutines.Items.Remove(this.listViewRoutines.SelectedItems[0]);
        }
    }

    /// <summary>
    /// Indexing SelectedItems[0] relies on the button being enabled only while a routine row is
    /// selected, which listViewRoutines_SelectedIndexChanged and CleanPartInfoPanel enforce.
    /// </summary>
    private void cmdExecute_Click(object sender, EventArgs e)
    {
        ListViewItem item = this.listViewRoutines.SelectedItems[0];
        StructuredObject objStructuredObj = (StructuredObject)item.Tag;

        // PerformRoutineExecute takes no argument here. The routine it runs is the one recorded as
        // SelectedRoutine when the row was selected.
        if (null != objStructuredObj)
            this.PerformRoutineExecute();
    }

    /// <summary>
    /// Builds a new routine from an existing one. The selected row's revision and the selected
    /// node's revision are passed on, and both stay empty strings when no routine row is selected.
    /// </summary>
    private void cmdCreateRoutineFrom_Click(object sender, EventArgs e)
    {
        string strProductVersion = string.Empty;
        string strProductRevision = string.Empty;
        bool actionRelavent = false;


        // Grab the routine information to perform the update
        if (this.listViewRoutines.SelectedItems.Count > 0)
        {
            ListViewItem item = this.listViewRoutines.SelectedItems[0];
            strProductVersion = item.SubItems[0].Text;
            XmlNode nodeProduct = (XmlNode)this.TreeView1.SelectedNode.Tag;

            if (nodeProduct != null)
            {
                strProductRevision = nodeProduct.Attributes.GetNamedItem("Revision").InnerText;
            }
        }

        // actionRelavent is set by reference to report whether anything was created. Only then is
        // the part redisplayed, so the new routine shows up in the list.
        this.PerformCreateRoutineFrom(strProductVersion, strProductRevision, ref actionRelavent);

        if (actionRelavent)
        {
            if (this.TreeView1.SelectedNode != null)
            {
                XmlNode nodeSelectedPart = (XmlNode)this.TreeView1.SelectedNode.Tag;

                DisplaySelectedItem(nodeSelectedPart);
            }
        }
    }

    private void cmdRoutineCreate_Click(object sender, EventArgs e)
    {
        this.PerformRoutineCreate();
    }
    #endregion


    #region" -Prvate Methods- "

    /// <summary>
    /// Startup button state. Create needs a role below 2 and a CreateConfigurationItem. The other
    /// part buttons need a loaded product, so they start off until UpdateCADInterfaceUI runs.
    /// </summary>
    private void OnCheckUserCreationScope()
    {
        IObject objCreateConfigurationItem = this.RENVATECLoginUser.CreateConfigurationItem;

        this.cmdPartCreate.Enabled = ((objCreateConfigurationItem != null) && (Convert.ToInt32(this.RENVATECLoginUser.UserRole) < 2));

        this.cmdPartInsert.Enabled = false;
        this.cmdPartEdit.Enabled = false;
        this.cmdPartRevise.Enabled = false;
        this.cmdPartDelete.Enabled = false;
    }

    /// <summary>
    /// Buttons are switched off first and then on here. This needs a role below 2, a CreateConfigurationItem, and
    /// a product whose WriteAccess attribute is exactly "True". OnCheckUserCreationScope and
    /// cmdPartDelete_Click switch them off.
    /// </summary>
    private void UpdateCADInterfaceUI(XmlDocument pdomProductTree)
    {
        this.cmdPartInsert.Enabled = false;
        this.cmdPartEdit.Enabled = false;
        this.cmdPartRevise.Enabled = false;
        this.cmdPartDelete.Enabled = false;

        if (Convert.ToInt32(this.RENVATECLoginUser.UserRole) < 2)
        {
            IObject objCreateConfigurationItem = this.RENVATECLoginUser.CreateConfigurationItem;

            if ((objCreateConfigurationItem != null) && (pdomProductTree != null))
            {
                // Only the first Product element found anywhere in the tree document is checked
                // for WriteAccess.
                XmlNode nodeProduct = pdomProductTree.SelectSingleNode(".//Product");

                if ((nodeProduct.Attributes.GetNamedItem("WriteAccess") != null) && (nodeProduct.Attributes.GetNamedItem("WriteAccess").InnerText == "True"))
                {
                    this.cmdPartInsert.Enabled = true;
                    this.cmdPartEdit.Enabled = true;
                    this.cmdPartRevise.Enabled = true;
                    this.cmdPartDelete.Enabled = true;
                }
            }
        }
    }

    /// <summary>
    /// Resets the lower panel to empty. All five routine buttons are switched off, and the detail
    /// grid, CAD file list and routine list are cleared. Callers that reload a part or product call
    /// this first so rows are not appended twice.
    /// </summary>
    private void CleanPartInfoPanel()
    {
        this.cmdRoutineCreate.Enabled = false;
        this.cmdCreateRoutineFrom.Enabled = false;
        this.cmdRoutineEdit.Enabled = false;
        this.cmdRoutineDelete.Enabled = false;
        this.cmdExecute.Enabled = false;

        // Clearing the grid's DataSource drops the previous GridListItem list built by
        // DispalyBasicPartInfo.
        if (this.grdViewPartDetails.DataSource != null)
        {
            this.grdViewPartDetails.DataSource = null;
        }

        this.listViewCADFiles.Items.Clear();

        this.listViewRoutines.Items.Clear();
    }


    /// <summary>
    /// Rebuilds mobjProductsFormResult for the given part and fills the panel with one pass per
    /// detail structure returned by GetPartDetailInfo. The current revision fills the grid, and
    /// every revision, current or not, adds its CAD files and routines to the lists.
    /// </summary>
    private void DisplayDetailsPartInfo(XmlNode pnodePart)
    {
        if (pnodePart == null)
            return;

        try
        {
            this.Cursor = Cursors.WaitCursor;

            // The old result object is dropped before the new one is built, so a failure in
            // GetPartDetailInfo leaves no stale result attached to the new part.
            if (this.mobjProductsFormResult != null)
            {
                this.mobjProductsFormResult = null;
            }

            string strPartID = pnodePart.Attributes.GetNamedItem("ID").InnerText;
            string strPartRevision = pnodePart.Attributes.GetNamedItem("Revision").InnerText;

            RENVATECLogger.Info("Retrieving part detail information, product id: " + strPartID + ", revision: " + strPartRevision);

            StructuredObjectCollection objPartDetailsList = this.GetPartDetailInfo(this.mobjPartsDetailsInfo, pnodePart);

            // The root tree node's tag is used as the product node, so the tree must already be
            // filled when a part is displayed.
            XmlNode nodeProduct = (XmlNode)this.TreeView1.Nodes[0].Tag;
            this.mobjProductsFormResult = new ProductsFormResult(this.RENVATECLoginUser, pnodePart, nodeProduct, objPartDetailsList);

            foreach (StructuredObject pobjPartDetailStructure in objPartDetailsList)
            {
                SPFComplexDocument pobjComplexDocument = new SPFComplexDocument(pobjPartDetailStructure);

                // IsCurrentPart matches the document against the selected part's ID and Revision.
                // That match decides whether it fills the grid or joins the superseded list.
                bool bIsCurrentPart = this.IsCurrentPart(strPartID, strPartRevision, pobjComplexDocument);

                // we name it current part simply because that we want to keep the ui aligned, but this can actually also be a 
                // future parts right now, all above code means that the current part will fill in the top panel, we leave the guts
                // for the lower part of the UI controls, the later detail will provide details for the future parts
                if (bIsCurrentPart)
                {
                    this.DispalyBasicPartInfo(pnodePart, pobjComplexDocument);
                    this.mobjProductsFormResult.CurrentPartComplexDocument = pobjComplexDocument;
                }
                else
                {
                    // The superseded list is created lazily, so it stays null when every returned
                    // document matches the current part.
                    if (this.mobjProductsFormResult.SupersededComplexDocuments == null)
                    {
                        this.mobjProductsFormResult.SupersededComplexDocuments = new List<SPFComplexDocument>();
                    }

                    this.mobjProductsFormResult.SupersededComplexDocuments.Add(pobjComplexDocument);
                }

                // Runs for both current and superseded documents. The lists gather rows from all
                // revisions, and column 0 tells them apart.
                this.DisplayPartRevisionDetails(bIsCurrentPart, pobjComplexDocument, pobjPartDetailStructure);
            }
        }
        catch (Exception exc)
        {
            // The error is logged and then thrown again, so the caller still sees the failure. The
            // finally block still restores the cursor.
            RENVATECLogger.Error(exc);
            throw exc;
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    /// <summary>
    /// Sorts a revision's child objects by class. Design document versions add CAD rows, inspection
    /// plans are skipped, accessible programs add routine rows, and any other class is ignored.
    /// </summary>
    private void DisplayPartRevisionDetails(bool pbIsCurrentPart, SPFComplexDocument pobjComplexDocument, StructuredObject pobjPartDetailStructure)
    {
        RENVATECAccessControl objRENVATECAccessControl = new RENVATECAccessControl(this.RENVATECLoginUser);

        if (pbIsCurrentPart)
        {
            // Create and Create From are enabled only while listing the current revision.
            // Superseded revisions add rows but never turn these buttons on.
            if (Convert.ToInt32(this.RENVATECLoginUser.UserRole) < 3)
            {
                this.cmdRoutineCreate.Enabled = true;
                this.cmdCreateRoutineFrom.Enabled = true;
            }
        }

        foreach (StructuredObject objStructuredObj in pobjPartDetailStructure.Children)
        {
            if (objStructuredObj.IObject.ClassDefinitionUID == "SPFDesignDocVersion")
            {
                ListViewItem item = null;

                // Only the first child with the IMMSCADFile interface becomes the CAD row, tagged
                // with that file object.
                foreach (StructuredObject objStructuredFileObj in objStructuredObj.Children)
                {
                    if (objStructuredFileObj.IObject.Interfaces.Contains("IMMSCADFile"))
                    {
                        ISPFFile objSPFFile = (ISPFFile)objStructuredFileObj.IObject.Interfaces["ISPFFile"];

                        item = new ListViewItem(
                                    new string[]{pobjComplexDocument.ProductRevision,
                                                 objStructuredObj.IObject.Name,
                                                 objSPFFile.SPFLocalFileName,
                                                 objSPFFile.IObject.CreationDate.ToDateTimeDisplayString(),
                                                 objSPFFile.IObject.CreationUser,
                                                 objSPFFile.IObject.LastUpdatedDate.ToDateTimeDisplayString()});

                        item.Tag = objStructuredFileObj;

                        this.listViewCADFiles.Items.Add(item);

                        break;
                    }
                }

                // No CAD file child was found, so the row falls back to the document version
                // itself. The file name column is left empty and the row is tagged with the
                // version object.
                if (item == null)
                {
                    item = new ListViewItem(
                                new string[]{pobjComplexDocument.ProductRevision,
                                             objStructuredObj.IObject.Name,
                                             "", 
                                             objStructuredObj.IObject.CreationDate.ToDateTimeDisplayString(),
                                             objStructuredObj.IObject.CreationUser,
                                             objStructuredObj.IObject.LastUpdatedDate.ToDateTimeDisplayString()
                                             });


                    item.Tag = objStructuredObj;

                    this.listViewCADFiles.Items.Add(item);
                }
            }
            else if (objStructuredObj.IObject.ClassDefinitionUID == "RENVATECInspectionPlan")
            {
                continue;
            }
            else if (objStructuredObj.IObject.ClassDefinitionUID == "RENVATECProgram")
            {
                // Skip routines the user has no access to

                if (!objRENVATECAccessControl.IsAccessibleItem(objStructuredObj.IObject))
                {
                    // Programs the access control rejects are left out entirely, so a user without
                    // access never sees them and cannot select them.
                    continue;
                }

                foreach (StructuredObject objStructuredRoutineProg in objStructuredObj.Children)
                {

                    // The version shown in column 2 comes from the routine object, while the file
                    // name and creation date come from its first child's ISPFFile interface.
                    string strProductVersion = ProductsFormModule.GetObjectVersion(objStructuredObj.IObject);
                    ISPFFile objSPFFile = (ISPFFile)objStructuredRoutineProg.IObject.Interfaces["ISPFFile"];

                    ListViewItem item = new ListViewItem(
                                                new string[]{pobjComplexDocument.ProductRevision, 
                                                             objStructuredObj.IObject.Name,
                                                             strProductVersion,
                                                             objSPFFile.SPFLocalFileName,
                                                             objSPFFile.IObject.CreationDate.ToDateTimeDisplayString(),
                                                             objStructuredObj.IObject.CreationUser});

                    // The row is tagged with the routine (RENVATECProgram) object, not its file child.
                    // listViewRoutines_SelectedIndexChanged passes this tag on as SelectedRoutine.
                    // Only the first child is listed, so a routine gives at most one row, and a
                    // routine with no children gives none.
                    item.Tag = objStructuredObj;

                    this.listViewRoutines.Items.Add(item);

                    break;
                }
            }
        }
    }

    /// <summary>
    /// Fills the detail grid as name/value rows. The name, ID and revision come from the tree
    /// node's attributes, and the creator and creation date come from the document revision.
    /// </summary>
    private void DispalyBasicPartInfo(XmlNode pnodePart, SPFComplexDocument pobjComplextDocument)
    {
        List<GridListItem> grdData = new List<GridListItem>();

        grdData.Add(new GridListItem("Name", pnodePart.Attributes.GetNamedItem("Name").InnerText));
        grdData.Add(new GridListItem("Product ID", pnodePart.Attributes.GetNamedItem("ID").InnerText));
        grdData.Add(new GridListItem("Revision", pnodePart.Attributes.GetNamedItem("Revision").InnerText));

        grdData.Add(new GridListItem("Created By", pobjComplextDocument.DocumentRevision.IObject.CreationUser));
        grdData.Add(new GridListItem("Creation Date", pobjComplextDocument.DocumentRevision.IObject.CreationDate.ToDateTimeDisplayString()));

        this.grdViewPartDetails.DataSource = grdData;
    }


    /// <summary>
    /// A fresh ProductsFormResult with only the login user replaces the current one, because a new
    /// product has no selected part. The CAD model check runs only after the create dialog returns
    /// OK.
    /// </summary>
    private void cmdPartCreate_Click(object sender, EventArgs e)
    {
        CADPart objCADPart = null;

        this.Cursor = Cursors.WaitCursor;

        this.mobjProductsFormResult = new ProductsFormResult(this.RENVATECLoginUser);

        using (ProductsFormCADCreate frmProductsFormCADCreate = new ProductsFormCADCreate(this.RENVATECLoginUser, this.mobjProductsFormResult))
        {
            if (frmProductsFormCADCreate.ShowDialog() == DialogResult.OK)
            {
                objCADPart = this.OnCheckCADModelFile(this, ProductFormAction.CADCreate, this.mobjProductsFormResult);
            }
        }

        this.Cursor = Cursors.Default;

        // A created part is added to the product combo box. The tree is not rebuilt here.
        if (objCADPart != null)
        {
            this.AddPartToProductList(this.cmbProducts, objCADPart);
        }
    }

    /// <summary>
    /// Needs a selected tree node, which the insert dialog uses together with the current result.
    /// After a successful insert the panel is cleared and the current product's parts are loaded
    /// again.
    /// </summary>
    private void cmdPartInsert_Click(object sender, EventArgs e)
    {
        CADPart objCADPart = null;

        if (this.TreeView1.SelectedNode != null)
        {
            using (ProductsFormCADInsert frmProductsFormCADInsert = new ProductsFormCADInsert(this.RENVATECLoginUser, this.TreeView1.SelectedNode, this.mobjProductsFormResult))
            {
                if (frmProductsFormCADInsert.ShowDialog() == DialogResult.OK)
                {
                    objCADPart = this.OnCheckCADModelFile(this, ProductFormAction.CADInsert, this.mobjProductsFormResult);
                }
            }

            if (objCADPart != null)
            {
                this.CleanPartInfoPanel();

                this.PopulatePartsForProduct(this.TreeView1, this.cmbProducts);
            }
        }
    }

    /// <summary>
    /// After a revise, a change at the root node updates the product's combo box entry. A change to
    /// a child part reloads the tree instead.
    /// </summary>
    private void cmdPartRevise_Click(object sender, EventArgs e)
    {
        CADPart objCADPart = null;

        if (this.TreeView1.SelectedNode != null)
        {
            using (ProductsFormCADRevise frmProductsFormCADRevise = new ProductsFormCADRevise(this.RENVATECLoginUser, this.TreeView1.SelectedNode, this.mobjProductsFormResult))
            {
                if (frmProductsFormCADRevise.ShowDialog() == DialogResult.OK)
                {
                    objCADPart = this.OnCheckCADModelFile(this, ProductFormAction.CADRevise, this.mobjProductsFormResult);
                }
            }


            if (objCADPart != null)
            {
                // update the product list view

                if (this.TreeView1.SelectedNode == this.TreeView1.Nodes[0])
                {
                    this.RefreshPartInProductList(this.cmbProducts, objCADPart);
                }
                else
                {
                    this.CleanPartInfoPanel();

                    this.PopulatePartsForProduct(this.TreeView1, this.cmbProducts);
                }
            }
        }
    }

    /// <summary>
    /// The edit dialog receives the root node rather than the selected node, along with the current
    /// result.
    /// </summary>
    private void cmdPartEdit_Click(object sender, EventArgs e)
    {
        CADPart objCADPart = null;

        if (this.TreeView1.SelectedNode != null)
        {
            TreeNode objTreeViewRootNode = this.TreeView1.Nodes[0];

            // We still use product form result in that we may need to access the current product information
            using (ProductsFormCADEdit frmProductsFormCADEdit = new ProductsFormCADEdit(this.mobjProductsFormResult, objTreeViewRootNode))
            {
                if (frmProductsFormCADEdit.ShowDialog() == DialogResult.OK)
                {
                    objCADPart = this.OnCheckCADModelFile(this, ProductFormAction.CADEdit, this.mobjProductsFormResult);
                }
            }
        }


        if (objCADPart != null)
        {
            // update the product list view, NOTE, the sequence is different with other update
            // this is because here refresh the product is also true

            if (this.TreeView1.SelectedNode == this.TreeView1.Nodes[0])
            {
                ProductsFormBase.ListItem liSelectedProduct = (ProductsFormBase.ListItem)this.cmbProducts.SelectedItem;

                // Example: the root is selected and the combo box shows the same part name as the
                // edited part, so the tree is reloaded. When the names differ, only the combo box
                // entry is refreshed.
                if (liSelectedProduct.Name == objCADPart.PartName)
                {
                    this.CleanPartInfoPanel();

                    this.PopulatePartsForProduct(this.TreeView1, this.cmbProducts);
                }
                else
                {
                    this.RefreshPartInProductList(this.cmbProducts, objCADPart);
                }
            }
            else
            {
                this.CleanPartInfoPanel();

                this.PopulatePartsForProduct(this.TreeView1, this.cmbProducts);
            }
        }
    }

    /// <summary>
    /// PerformPartDelete reports what happened. A deleted root product leaves the combo box and the
    /// tree is emptied, a deleted child or updated product reloads the tree, and a cancel changes
    /// nothing.
    /// </summary>
    private void cmdPartDelete_Click(object sender, EventArgs e)
    {
        if (this.TreeView1.SelectedNode != null)
        {
            DeleteActions eAction = this.PerformPartDelete(this.TreeView1.SelectedNode);

            switch (eAction)
            {
                case DeleteActions.ProductDeleted: // CAD product deleted
                    {
                        if (this.TreeView1.SelectedNode == this.TreeView1.Nodes[0])
                        {
                            XmlNode nodeProduct = (XmlNode)this.TreeView1.SelectedNode.Tag;
                            string strProductId = nodeProduct.Attributes.GetNamedItem("ID").InnerText;

                            // The product is removed from the combo box by the ID read from the
                            // root node before the tree is cleared, because clearing the tree
                            // discards that node.
                            this.RemoveProductFromProductList(this.cmbProducts, strProductId);

                            this.CleanPartInfoPanel();

                            this.TreeView1.Nodes.Clear();
                        }
                        else
                        {
                            this.CleanPartInfoPanel();

                            this.PopulatePartsForProduct(this.TreeView1, this.cmbProducts);
                        }
                    }
                    break;
                case DeleteActions.ProductUpdated: // CAD product updated
                    {
                        this.CleanPartInfoPanel();

                        this.PopulatePartsForProduct(this.TreeView1, this.cmbProducts);
                    }
                    break;
                case DeleteActions.Canceled: // Cancel
                    {
                    }
                    break;
            }

            // An empty tree means no product is loaded, so every part button except Create is
            // switched off, whichever case ran above.
            if (this.TreeView1.Nodes.Count < 1)
            {
                this.cmdPartInsert.Enabled = false;
                this.cmdPartEdit.Enabled = false;
                this.cmdPartRevise.Enabled = false;
                this.cmdPartDelete.Enabled = false;
            }
        }
    }

    #endregion
}
