/*
 * Shows the products from the combo box, the part tree of the chosen product, and, for the
 * selected tree node, that part's CAD files, inspection plans and measurement routines in three
 * list views; a fourth list shows the user's workflow tasks. Choosing a product fills TreeView1,
 * and selecting a node runs DisplayDetailsPartInfo, which rebuilds mobjProductsFormResult and the
 * three lists from the part's detail structures. Selecting a row then enables buttons and records
 * the selection in mobjProductsFormResult, which the create, edit and execute actions hand to the
 * base class. Editing rights come from comparing the numeric value of the user's role with Viewer
 * or BSC. The task list is rebuilt by RefreshToDoList on load, on demand and on each timer tick,
 * and selecting a task stores in cmdToDoComplete.Tag the action that Complete later sends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

using SPF.Client.Schema.Model;
using SPF;
using SPF.Client.Schema.Collection;
using SPF.Client.Schema.Interface;
using SPF.Common.Security;
using SPF.DocumentManagement;
using RENVATEC;

public partial class ProductsFormWF : ProductDetailsBase
{
	/// <summary>
	/// The value -1 means no column has been sorted yet, so the first click on any column (index 0
	/// or higher) counts as a new column and sorts ascending.
	/// </summary>
	private int mintCADSortColumn = -1;
	private int mintIPSortColumn = -1;
	private int mintRoutineSortColumn = -1;

	/// <summary>
	/// Load is subscribed before InitializeComponent, and the theme call comes after it so the
	/// controls it is given already exist.
	/// </summary>
	public ProductsFormWF()
	{
		Load += ProductsFormWF_Load;
		this.InitializeComponent();
        Cannoli.Colors.ApplyTheme(this);
	}

	/// <summary>
	/// Hands the login user, part folder, session and filter form to the base class, then wires the
	/// form the same way as the parameterless constructor.
	/// </summary>
	public ProductsFormWF(RENVATECLoginUser pobjRENVATECLoginUser, string pstrPartFolder, RENVATECSession pobjSession, ProductsFilterForm pobjProductFiltersForm) :
        base(pobjRENVATECLoginUser, pstrPartFolder, pobjSession, pobjProductFiltersForm)
	{
		Load += ProductsFormWF_Load;
		this.InitializeComponent();
        Cannoli.Colors.ApplyTheme(this);
    }

	#region Form Events

	/// <summary>
	/// Order matters here: part buttons are set by role, the panel is emptied, the products are
	/// loaded, and then the task list is filled. After this the timer ticks every 120000 ms, which
	/// is two minutes, and each tick rebuilds the task list.
	/// </summary>
	private void ProductsFormWF_Load(object sender, System.EventArgs e)
	{
		OnCheckUserCreationScope();
		CleanPartInfoPanel();
		PopulateProductList(this.TreeView1, this.cmbProducts);
		UpdateFormTitle(this);
		RefreshToDoList();
		this.timerToDoList.Enabled = true;
		this.timerToDoList.Interval = 120000;
	}

	/// <summary>
	/// Changing the product clears the part panel first, so rows from the previous product's part
	/// never stay visible next to the new tree.
	/// </summary>
	private void cmbProducts_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		CleanPartInfoPanel();
		PopulatePartsForProduct(this.TreeView1, this.cmbProducts);
		// The tree's Tag is read as the product XmlDocument. A null document leaves the part
		// buttons disabled.
		UpdateCADInterfaceUI((XmlDocument)this.TreeView1.Tag);
	}

	/// <summary>
	/// Each tree node's Tag is expected to be the XmlNode of its part. A null Tag passes the cast
	/// and is ignored by DisplaySelectedItem.
	/// </summary>
	private void TreeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
	{
		XmlNode pnodeSelectedPart = (XmlNode)e.Node.Tag;
		DisplaySelectedItem(pnodeSelectedPart);
	}

	/// <summary>
	/// A null node leaves the panel as it is rather than clearing it.
	/// </summary>
	private void DisplaySelectedItem(XmlNode pnodeSelectedPart)
	{
		if ((pnodeSelectedPart != null))
        {
            CleanPartInfoPanel();
            DisplayDetailsPartInfo(pnodeSelectedPart);
        }
	}

	/// <summary>
	/// The CAD Tasks button is enabled exactly while a CAD row is selected.
	/// </summary>
	private void listViewCADFiles_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		if (this.listViewCADFiles.SelectedItems.Count > 0)
		{
			this.cmdCADTasks.Enabled = true;
		}
		else
		{
			this.cmdCADTasks.Enabled = false;
		}
	}

	/// <summary>
	/// Column 0 of the row holds the revision, and it is compared with the revision shown for the
	/// selected part. For example, with part revision "B" shown and row "A" selected, IsCurrentPart
	/// becomes false and SetPreviousPartComplexDocument("A") is called. With row "B" selected it
	/// becomes true. Edit, Delete and Create are enabled in both cases when the role is below
	/// Viewer. Clearing the selection disables Delete, Edit and Tasks but leaves Create as it was.
	/// </summary>
	private void listViewIPs_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		if (this.listViewIPs.SelectedItems.Count > 0)
		{
			this.cmdIPTasks.Enabled = true;
			ListViewItem SelectedItem = this.listViewIPs.SelectedItems[0];
			string strSelectedRevisoin = SelectedItem.SubItems[0].Text;

			if (strSelectedRevisoin == this.txtPartRevision.Text)
			{
				//This is the current part
                if ((int)RENVATECLoginUser.UserRole < (int)RENVATECUserRoles.Viewer)
                {
					this.cmdIPEdit.Enabled = true;
					this.cmdIPDelete.Enabled = true;
					this.cmdIPCreate.Enabled = true;
				}
				mobjProductsFormResult.IsCurrentPart = true;
			}
			else
			{
                // Roles are compared by their numeric value, and a value below Viewer means
                // editing rights. Reordering RENVATECUserRoles would change who can edit.
                if ((int)RENVATECLoginUser.UserRole < (int)RENVATECUserRoles.Viewer)
                {
                    this.cmdIPEdit.Enabled = true;
					this.cmdIPDelete.Enabled = true;
					this.cmdIPCreate.Enabled = true;
				}
				mobjProductsFormResult.SetPreviousPartComplexDocument(strSelectedRevisoin);
				mobjProductsFormResult.IsCurrentPart = false;
			}
			// The row Tag is the plan's StructuredObject, set when DisplayPartRevisionDetails
			// built the row.
			mobjProductsFormResult.SelectedIP = (StructuredObject)SelectedItem.Tag;
		}
		else
		{
			this.cmdIPDelete.Enabled = false;
			this.cmdIPEdit.Enabled = false;
			this.cmdIPTasks.Enabled = false;
		}
	}

	/// <summary>
	/// Execute and Tasks are enabled for any selected routine, whatever the role. Only Edit and
	/// Delete depend on the role being below Viewer. As with plans, a row whose revision differs
	/// from the shown part revision loads that earlier revision into mobjProductsFormResult before
	/// SelectedRoutine is set.
	/// </summary>
	private void listViewRoutines_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		if (this.listViewRoutines.SelectedItems.Count > 0)
		{
			this.cmdRoutineTasks.Enabled = true;
			this.cmdExecute.Enabled = true;
			ListViewItem SelectedItem = this.listViewRoutines.SelectedItems[0];
			string strSelectedRevisoin = SelectedItem.SubItems[0].Text;

			if (strSelectedRevisoin == this.txtPartRevision.Text)
			{
				//This is the current part
				this.cmdExecute.Enabled = true;
                if ((int)RENVATECLoginUser.UserRole < (int)RENVATECUserRoles.Viewer)
                {
					this.cmdRoutineEdit.Enabled = true;
					this.cmdRoutineDelete.Enabled = true;
				}
				mobjProductsFormResult.IsCurrentPart = true;
			}
			else
			{
                if ((int)RENVATECLoginUser.UserRole < (int)RENVATECUserRoles.Viewer)
                {
                    this.cmdExecute.Enabled = true;
					this.cmdRoutineEdit.Enabled = true;
					this.cmdRoutineDelete.Enabled = true;
				}
				mobjProductsFormResult.SetPreviousPartComplexDocument(strSelectedRevisoin);
				mobjProductsFormResult.IsCurrentPart = false;
			}
			mobjProductsFormResult.SelectedRoutine = (StructuredObject)SelectedItem.Tag;
		}
		else
		{
			this.cmdExecute.Enabled = false;
			this.cmdRoutineEdit.Enabled = false;
			this.cmdRoutineDelete.Enabled = false;
			this.cmdRoutineTasks.Enabled = false;
		}
	}

	/// <summary>
	/// Edit is enabled only by a routine selection for a role below Viewer, and it is disabled
	/// again when the panel is cleared, so a routine is selected when this runs.
	/// </summary>
	private void cmdRoutineEdit_Click(object sender, System.EventArgs e)
	{
		PerformRoutineEdit();
	}

	/// <summary>
	/// SelectedItems[0] exists because Delete is enabled only while a plan row is selected. The row
	/// is removed from the list only when HandleDeleteItem reports success, and the rest of the
	/// panel is not reloaded.
	/// </summary>
	private void cmdIPDelete_Click(object sender, System.EventArgs e)
	{
		if (HandleDeleteItem(Resources.SPFMMSResources.SPFMMSInspectionPlan, this.listViewIPs.SelectedItems[0]))
		{
			this.listViewIPs.Items.Remove(this.listViewIPs.SelectedItems[0]);
		}
	}

	/// <summary>
	/// Same pattern as the plan delete: the routine row is removed only when HandleDeleteItem
	/// returns true.
	/// </summary>
	private void cmdRoutineDelete_Click(object sender, System.EventArgs e)
	{
        if (HandleDeleteItem(Resources.SPFMMSResources.SPFMMSMeasurementRoutine, this.listViewRoutines.SelectedItems[0]))
        {
            this.listViewRoutines.Items.Remove(this.listViewRoutines.SelectedItems[0]);
        }
	}

	/// <summary>
	/// Edit is enabled only while a plan row is selected by a user whose role is below Viewer.
	/// </summary>
	private void cmdIPEdit_Click(object sender, System.EventArgs e)
	{
		PerformIPEdit();
	}

	/// <summary>
	/// Every routine row gets its routine structure as its Tag, so the null check only guards
	/// against rows built some other way.
	/// </summary>
	private void cmdExecute_Click(object sender, System.EventArgs e)
	{
		ListViewItem selectedItem = this.listViewRoutines.SelectedItems[0];

		StructuredObject selectedStructure = (StructuredObject)selectedItem.Tag;
		if ((selectedStructure != null))
		    PerformRoutineExecute();
	}

	/// <summary>
	/// With no plan selected, both flags are false. With a plan selected from revision "A" while
	/// "B" is shown, the result is selected = true and current = false. The task list view is
	/// passed along with the flags.
	/// </summary>
	private void cmdIPCreate_Click(object sender, System.EventArgs e)
	{
		bool bolIsCurrentPart = false;
		bool bolIsIPSelected = false;
		if (this.listViewIPs.SelectedItems.Count > 0)
		{
			bolIsIPSelected = true;
			ListViewItem SelectedItem = this.listViewIPs.SelectedItems[0];
			string strSelectedRevisoin = SelectedItem.SubItems[0].Text;

			if (strSelectedRevisoin == this.txtPartRevision.Text)
			{
				bolIsCurrentPart = true;
			}
		}
        PerformCreateIPWF(this.lvToDoList, bolIsIPSelected, bolIsCurrentPart);
	}

	/// <summary>
	/// Here only one flag is derived: it is true only when a routine row is selected and its
	/// revision differs from the shown part. With no selection it stays false.
	/// </summary>
	private void cmdRoutineCreate_Click(object sender, System.EventArgs e)
	{
		bool bolIsPreviousPart = false;
		string strSelectedRevisoin = string.Empty;
		if (this.listViewRoutines.SelectedItems.Count > 0)
		{
			ListViewItem SelectedItem = this.listViewRoutines.SelectedItems[0];
			strSelectedRevisoin = SelectedItem.SubItems[0].Text;
			if (strSelectedRevisoin != this.txtPartRevision.Text)
			{
				bolIsPreviousPart = true;
			}
		}

        bool bolCreatedAndExecuted = false;
		// The base method reports through the ref flag whether the routine was created and
		// executed. Only then is the selected tree node shown again, so the routine list is
		// rebuilt from the server.
		PerformCreateRoutineWF(this.lvToDoList, bolIsPreviousPart, ref bolCreatedAndExecuted);
		if (bolCreatedAndExecuted)
		{
			if ((this.TreeView1.SelectedNode != null))
			{
				XmlNode pnodeSelectedPart = (XmlNode)this.TreeView1.SelectedNode.Tag;
				DisplaySelectedItem(pnodeSelectedPart);
			}
		}
	}

	/// <summary>
	/// The product list is searched again only when the filter dialog closes with OK. The same
	/// filter form instance is reused, so its settings persist between openings.
	/// </summary>
	private void cmdFilters_Click(object sender, System.EventArgs e)
	{
		if (DialogResult.OK == this.ProductsFilterForm.ShowDialog())
		{
			PerformProductFilterFind(this.cmbProducts);
		}
	}

	/// <summary>
	/// Clicking a new column sorts it ascending, and clicking the same column again flips the
	/// order. For example, clicking column 2 gives ascending, clicking 2 again gives descending,
	/// and clicking 3 gives ascending. The rows end up ordered by the new comparer because
	/// assigning ListViewItemSorter sorts the list again.
	/// </summary>
	private void listViewIPs_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
	{
		if (e.Column != mintIPSortColumn)
		{
			// Set the sort column to the new column.
			mintIPSortColumn = e.Column;
			// Set the sort order to ascending by default.
			this.listViewIPs.Sorting = SortOrder.Ascending;
		}
		else
		{
			// Determine what the last sort order was and change it.
			if (this.listViewIPs.Sorting == SortOrder.Ascending)
			{
				this.listViewIPs.Sorting = SortOrder.Descending;
			}
			else
			{
				this.listViewIPs.Sorting = SortOrder.Ascending;
			}
		}

		// Call the sort method to manually sort.
		this.listViewIPs.Sort();
		// Set the ListViewItemSorter property to a new ListViewItemComparer object.
		this.listViewIPs.ListViewItemSorter = new ListViewItemComparer(e.Column, this.listViewIPs.Sorting);
    }

	/// <summary>
	/// Same toggle as the plan list, tracked in its own field so each list remembers its own sort
	/// column.
	/// </summary>
	private void listViewRoutines_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
	{
		if (e.Column != mintRoutineSortColumn)
		{
			// Set the sort column to the new column.
			mintRoutineSortColumn = e.Column;
			// Set the sort order to ascending by default.
			this.listViewRoutines.Sorting = SortOrder.Ascending;
		}
		else
		{
			// Determine what the last sort order was and change it.
			if (this.listViewRoutines.Sorting == SortOrder.Ascending)
			{
				this.listViewRoutines.Sorting = SortOrder.Descending;
			}
			else
			{
				this.listViewRoutines.Sorting = SortOrder.Ascending;
			}
		}

		// Call the sort method to manually sort.
		this.listViewRoutines.Sort();
		// Set the ListViewItemSorter property to a new ListViewItemComparer object.
		this.listViewRoutines.ListViewItemSorter = new ListViewItemComparer(e.Column, this.listViewRoutines.Sorting);
    }

	/// <summary>
	/// Same toggle for the CAD list, using mintCADSortColumn.
	/// </summary>
	private void listViewCADFiles_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
	{
		if (e.Column != mintCADSortColumn)
		{
			// Set the sort column to the new column.
			mintCADSortColumn = e.Column;
			// Set the sort order to ascending by default.
			this.listViewCADFiles.Sorting = SortOrder.Ascending;
		}
		else
		{
			// Determine what the last sort order was and change it.
			if (this.listViewCADFiles.Sorting == SortOrder.Ascending)
			{
				this.listViewCADFiles.Sorting = SortOrder.Descending;
			}
			else
			{
				this.listViewCADFiles.Sorting = SortOrder.Ascending;
			}
		}

		// Call the sort method to manually sort.
		this.listViewCADFiles.Sort();
		// Set the ListViewItemSorter property to a new ListViewItemComparer object.
		this.listViewCADFiles.ListViewItemSorter = new ListViewItemComparer(e.Column, this.listViewCADFiles.Sorting);
    }
	#endregion

	#region Part Actions

	/// <summary>
	/// Create needs both a CreateConfigurationItem object on the user and a role whose numeric
	/// value is below BSC. The other part buttons start disabled until a product is loaded and
	/// UpdateCADInterfaceUI checks its write access.
	/// </summary>
	private void OnCheckUserCreationScope()
	{
		IObject objCreateCI = RENVATECLoginUser.CreateConfigurationItem;
        this.cmdPartCreate.Enabled = (objCreateCI != null) && ((int)RENVATECLoginUser.UserRole < (int)RENVATECUserRoles.BSC);
        this.cmdPartInsert.Enabled = false;
        this.cmdPartEdit.Enabled = false;
		this.cmdPartRevise.Enabled = false;
		this.cmdPartDelete.Enabled = false;
	}

	/// <summary>
	/// Runs after each product load with the tree's XmlDocument. Insert, Edit, Revise and Delete
	/// are reset to disabled, then opened only for a role below BSC that also has a
	/// CreateConfigurationItem object.
	/// </summary>
	private void UpdateCADInterfaceUI(XmlDocument pdomProductTree)
	{
        this.cmdPartInsert.Enabled = false;
        this.cmdPartEdit.Enabled = false;
        this.cmdPartRevise.Enabled = false;
        this.cmdPartDelete.Enabled = false;

        if ((int)RENVATECLoginUser.UserRole < (int)RENVATECUserRoles.BSC)
        {
            IObject objCreateCI = RENVATECLoginUser.CreateConfigurationItem;
            if (objCreateCI != null && pdomProductTree != null)
            {
                // Insert, Edit, Revise and Delete open only when the product node's WriteAccess
                // attribute is exactly "True". They are disabled first, so a product without
                // write access leaves them off.
                System.Xml.XmlNode xmlNodeModifyCI = pdomProductTree.SelectSingleNode(".//Product");
                if (xmlNodeModifyCI.Attributes.GetNamedItem("WriteAccess") != null && xmlNodeModifyCI.Attributes.GetNamedItem("WriteAccess").InnerText == "True")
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
	/// Empties and disables the four part text boxes, disables every plan, routine and task button,
	/// and clears the three detail lists. The part buttons and the task list are left alone. After
	/// this, txtPartRevision is empty, which the row-selection handlers compare against.
	/// </summary>
	private void CleanPartInfoPanel()
	{
		this.txtPartName.Text = "";
		this.txtPartName.Enabled = false;
		this.txtProductID.Text = "";
		this.txtProductID.Enabled = false;
		this.txtPartRevision.Text = "";
		this.txtPartRevision.Enabled = false;
		this.txtCreationDate.Text = "";
		this.txtCreationDate.Enabled = false;
		this.cmdIPCreate.Enabled = false;
		this.cmdIPCreate.Enabled = false;
		this.cmdIPEdit.Enabled = false;
		this.cmdIPDelete.Enabled = false;
		this.cmdRoutineCreate.Enabled = false;
		this.cmdRoutineCreate.Enabled = false;
		this.cmdRoutineEdit.Enabled = false;
		this.cmdRoutineDelete.Enabled = false;
		this.cmdExecute.Enabled = false;
		this.listViewCADFiles.Items.Clear();
		this.listViewIPs.Items.Clear();
		this.listViewRoutines.Items.Clear();
		this.cmdCADTasks.Enabled = false;
		this.cmdIPTasks.Enabled = false;
		this.cmdRoutineTasks.Enabled = false;
	}

	/// <summary>
	/// Steps: discard the previous result, read the part's ID and Revision, fetch its detail
	/// structures, and build a new ProductsFormResult that pairs the part node with the root
	/// product node. Each structure is then sorted into the current revision or the superseded
	/// ones, and its rows are added. The cursor is restored in finally even when an exception
	/// propagates to the caller.
	/// </summary>
	private void DisplayDetailsPartInfo(XmlNode pnodePart)
    {
        if (pnodePart == null)
            return;
		try
        {
			this.Cursor = Cursors.WaitCursor;
			if (mobjProductsFormResult != null)
			{
				mobjProductsFormResult = null;
			}

			// GetNamedItem returns null for a missing attribute, so the part node must carry both
			// ID and Revision or the InnerText access throws.
			string strPartID = pnodePart.Attributes.GetNamedItem("ID").InnerText;
			string strPartRevision = pnodePart.Attributes.GetNamedItem("Revision").InnerText;
			RENVATECLogger.Info("Retrieving part detail information, product id: " + strPartID + ", revision: " + strPartRevision);
			StructuredObjectCollection sobjcolPartDetailCollection = GetPartDetailInfo(mobjPartsDetailsInfo, pnodePart);
			// Nodes[0] is the product root; the tree is non-empty here because a node was just
			// selected in it.
			XmlNode xmlNodePart = (XmlNode)this.TreeView1.Nodes[0].Tag;
			mobjProductsFormResult = new ProductsFormResult(this.RENVATECLoginUser, pnodePart, xmlNodePart, sobjcolPartDetailCollection);

			foreach (SPF.Client.Schema.Model.StructuredObject objPartDetailStructure in sobjcolPartDetailCollection)
			{
				SPFComplexDocument objComplexDocument = new SPFComplexDocument(objPartDetailStructure);
				bool bolIsCurrentPart = IsCurrentPart(strPartID, strPartRevision, objComplexDocument);
				if (bolIsCurrentPart)
				{
					DispalyBasicPartInfo(pnodePart, objComplexDocument);
					mobjProductsFormResult.CurrentPartComplexDocument = objComplexDocument;
				}
				else
				{
					// The list is created lazily, so it stays null when every structure belongs to
					// the current revision.
					if ((mobjProductsFormResult.SupersededComplexDocuments == null))
					{
						mobjProductsFormResult.SupersededComplexDocuments = new List<SPFComplexDocument>();
					}
					mobjProductsFormResult.SupersededComplexDocuments.Add(objComplexDocument);
				}
				// Rows are added for every revision, current and superseded alike, and they are
				// told apart only by the revision text in column 0. The selection handlers compare
				// that text with txtPartRevision.
				DisplayPartRevisionDetails(bolIsCurrentPart, objComplexDocument, objPartDetailStructure);
			}
        }
        catch(Exception ex)
        {
            throw ex;
        }
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	/// <summary>
	/// Create for plans and routines opens only for the current revision and a role below Viewer.
	/// The children are then dispatched on ClassDefinitionUID into the CAD, plan or routine list,
	/// and any other class is skipped. Plans and routines also pass an access check, while CAD
	/// documents do not.
	/// </summary>
	private void DisplayPartRevisionDetails(bool pbIsCurrentPart, SPFComplexDocument pobjComplexDocument, StructuredObject pobjPartDetailStructure)
	{
		RENVATECAccessControl objAccessControl = new RENVATECAccessControl(RENVATECLoginUser);
        if ((int)RENVATECLoginUser.UserRole < (int)RENVATECUserRoles.Viewer)
        {
            if (pbIsCurrentPart)
            {
				this.cmdIPCreate.Enabled = true;
				this.cmdRoutineCreate.Enabled = true;
			}
		}

		foreach (StructuredObject objDetailAreaStructure in pobjPartDetailStructure.Children)
		{
			IObject objWorkflowItem = null;
			// Reset for each child, so a child with no active workflow shows an empty Workflow
			// column instead of the previous child's workflow.
			string strCurrentWorkflow = string.Empty;
			if ((objDetailAreaStructure.IObject.ClassDefinitionUID == "SPFDesignDocVersion"))
			{
				objWorkflowItem = this.RENVATECWorkflowManager.GetActiveWorkflow(objDetailAreaStructure.IObject);
				if (objWorkflowItem != null)
					strCurrentWorkflow = objWorkflowItem.Description;
				ListViewItem objViewItem = null;
				// Only children exposing IMMSCADFile count, and the break keeps one row per
				// document version even when it holds several CAD files. That row's Tag is the
				// file structure, not the document. For this reason cmdCADTasks_Click and
				// ShowListViewObject step up to the parent when the Tag's class is RENVATECFile.
				foreach (StructuredObject objFileStructure in objDetailAreaStructure.Children)
				{
					//Only display CAD files
					if (objFileStructure.IObject.Interfaces.Contains("IMMSCADFile"))
					{
						ISPFFile objFile = (ISPFFile)objFileStructure.IObject.Interfaces["ISPFFile"];
						objViewItem = new ListViewItem(new string[] {
							pobjComplexDocument.ProductRevision,
							objDetailAreaStructure.IObject.Name,
							objFile.SPFLocalFileName,
							strCurrentWorkflow,
							objFile.IObject.CreationDate.ToDateTimeDisplayString(),
							objFile.IObject.CreationUser
						});
						objViewItem.Tag = objFileStructure;
						this.listViewCADFiles.Items.Add(objViewItem);
						break;
					}
				}
				// With no CAD file child, the row describes the document version itself, has an
				// empty file name, and is tagged with the document structure.
				if (objViewItem == null)
				{
					objViewItem = new ListViewItem(new string[] {
						pobjComplexDocument.ProductRevision,
						objDetailAreaStructure.IObject.Name,
						"",
						strCurrentWorkflow,
						objDetailAreaStructure.IObject.CreationDate.ToDateTimeDisplayString(),
						objDetailAreaStructure.IObject.CreationUser
					});
					objViewItem.Tag = objDetailAreaStructure;
					this.listViewCADFiles.Items.Add(objViewItem);
				}
			}
			//Inspection Plan
			else if ((objDetailAreaStructure.IObject.ClassDefinitionUID == "RENVATECInspectionPlan"))
			{
				if (!objAccessControl.IsAccessibleItem(objDetailAreaStructure.IObject))
				{
					continue;
				}
				objWorkflowItem = this.RENVATECWorkflowManager.GetActiveWorkflow(objDetailAreaStructure.IObject);
				if (objWorkflowItem != null)
					strCurrentWorkflow = objWorkflowItem.Description;
				ListViewItem objViewItem = null;
				// The first child always creates the row. A later child replaces it only when its
				// file name ends in ".xml" in any case, and then the loop stops. With children
				// [a.pdf, b.txt, c.xml] the row shows c.xml. With [a.xml, b.pdf] it shows a.xml.
				// With [a.pdf] it shows a.pdf.
				foreach (StructuredObject objFileStructure in objDetailAreaStructure.Children)
				{
                    string strObjectVersion = ProductsFormModule.GetObjectVersion(objDetailAreaStructure.IObject);
					ISPFFile objFile = (ISPFFile)objFileStructure.IObject.Interfaces["ISPFFile"];
					if (objViewItem == null)
					{
						objViewItem = new ListViewItem(new string[] {
							pobjComplexDocument.ProductRevision,
							objDetailAreaStructure.IObject.Name,
							strObjectVersion,
							objFile.SPFLocalFileName,
							strCurrentWorkflow,
							objFile.IObject.CreationDate.ToDateTimeDisplayString(),
							objDetailAreaStructure.IObject.CreationUser
						});
					} //Display only XML file
					else if (objFile.SPFLocalFileName.ToUpper().EndsWith(".XML"))
					{
						objViewItem = new ListViewItem(new string[] {
							pobjComplexDocument.ProductRevision,
							objDetailAreaStructure.IObject.Name,
							strObjectVersion,
							objFile.SPFLocalFileName,
							strCurrentWorkflow,
							objFile.IObject.CreationDate.ToDateTimeDisplayString(),
							objDetailAreaStructure.IObject.CreationUser
						});
						break;
					}
				}
				// A plan with no children gets no row, so it cannot be selected here.
				if (objViewItem != null)
				{
					objViewItem.Tag = objDetailAreaStructure;
					this.listViewIPs.Items.Add(objViewItem);
				}
			}
			//Measurement Routine
			else if ((objDetailAreaStructure.IObject.ClassDefinitionUID == "RENVATECProgram"))
			{
				if (!objAccessControl.IsAccessibleItem(objDetailAreaStructure.IObject))
				{
					continue;
				}
				objWorkflowItem = this.RENVATECWorkflowManager.GetActiveWorkflow(objDetailAreaStructure.IObject);
				if (objWorkflowItem != null)
					strCurrentWorkflow = objWorkflowItem.Description;
				// The break keeps only the first child's file for the row, and a routine with no
				// children gets no row.
				foreach (StructuredObject objFileStructure in objDetailAreaStructure.Children)
				{
                    string strObjectVersion = ProductsFormModule.GetObjectVersion(objDetailAreaStructure.IObject);
					ISPFFile objFile = (ISPFFile)objFileStructure.IObject.Interfaces["ISPFFile"];
					ListViewItem objViewItem = new ListViewItem(new string[] {
						pobjComplexDocument.ProductRevision,
						objDetailAreaStructure.IObject.Name,
						strObjectVersion,
						objFile.SPFLocalFileName,
						strCurrentWorkflow,
						objFile.IObject.CreationDate.ToDateTimeDisplayString(),
						objDetailAreaStructure.IObject.CreationUser
					});
					objViewItem.Tag = objDetailAreaStructure;
					this.listViewRoutines.Items.Add(objViewItem);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Name, ID and revision come from the tree node's attributes, while the creation date comes
	/// from the matched document revision. The text boxes stay disabled, as CleanPartInfoPanel left
	/// them.
	/// </summary>
	private void DispalyBasicPartInfo(XmlNode pnodePart, SPFComplexDocument pobjComplextDocument)
	{
		this.txtPartName.Text = pnodePart.Attributes.GetNamedItem("Name").InnerText;
		this.txtProductID.Text = pnodePart.Attributes.GetNamedItem("ID").InnerText;
		this.txtPartRevision.Text = pnodePart.Attributes.GetNamedItem("Revision").InnerText;
		this.txtCreationDate.Text = (pobjComplextDocument.DocumentRevision.IObject.CreationDate.ToDateTimeDisplayString());
	}

	/// <summary>
	/// A fresh ProductsFormResult holding only the user is handed to the create dialog. After OK,
	/// OnCheckCADModelFile returns the new part or null, and only a non-null part is added to the
	/// product combo.
	/// </summary>
	private void cmdPartCreate_Click(object sender, System.EventArgs e)
	{
		CADPart objCreateCADPart = null;
		this.Cursor = Cursors.WaitCursor;
		mobjProductsFormResult = new ProductsFormResult(RENVATECLoginUser);
		using (ProductsFormCADCreate objCreateForm = new ProductsFormCADCreate(this.RENVATECLoginUser, mobjProductsFormResult))
		{
            if (objCreateForm.ShowDialog() == DialogResult.OK)
            {
                objCreateCADPart = OnCheckCADModelFile(this, ProductFormAction.CADCreate, mobjProductsFormResult);
            }
		}
		if (objCreateCADPart != null)
		{
			AddPartToProductList(this.cmbProducts, objCreateCADPart);
		}
		this.Cursor = Cursors.Default;
	}

	/// <summary>
	/// Does nothing without a selected node. After a successful insert, the panel is cleared and
	/// the whole tree of the current product is rebuilt, so the previous node selection is lost.
	/// </summary>
	private void cmdPartInsert_Click(object sender, System.EventArgs e)
	{
		CADPart objInsertCADPart = null;
		this.Cursor = Cursors.WaitCursor;
		if ((this.TreeView1.SelectedNode != null))
		{
			using (ProductsFormCADInsert objInsertForm = new ProductsFormCADInsert(this.RENVATECLoginUser, this.TreeView1.SelectedNode, mobjProductsFormResult))
			{
				if (objInsertForm.ShowDialog() == DialogResult.OK)
				{
					objInsertCADPart = OnCheckCADModelFile(this, ProductFormAction.CADInsert, mobjProductsFormResult);
				}
			}
			if (objInsertCADPart != null)
			{
				CleanPartInfoPanel();
				PopulatePartsForProduct(this.TreeView1, this.cmbProducts);
			}
		}
		this.Cursor = Cursors.Default;
	}

	/// <summary>
	/// Revising the root node refreshes the product's entry in the combo. Revising any other node
	/// rebuilds the tree instead.
	/// </summary>
	private void cmdPartRevise_Click(object sender, System.EventArgs e)
	{
		CADPart objReviseCADPart = null;
		this.Cursor = Cursors.WaitCursor;
		if ((this.TreeView1.SelectedNode != null))
		{
			using (ProductsFormCADRevise objReviseForm = new ProductsFormCADRevise(this.RENVATECLoginUser, this.TreeView1.SelectedNode, mobjProductsFormResult))
			{
				if (objReviseForm.ShowDialog() == DialogResult.OK)
				{
					objReviseCADPart = OnCheckCADModelFile(this, ProductFormAction.CADRevise, mobjProductsFormResult);
				}
			}
			if (objReviseCADPart != null)
			{
				//Check if the product itself is being revised
				if ((this.TreeView1.SelectedNode == this.TreeView1.Nodes[0]))
				{
					RefreshPartInProductList(this.cmbProducts, objReviseCADPart);
				}
				else
				{
					CleanPartInfoPanel();
					PopulatePartsForProduct(this.TreeView1, this.cmbProducts);
				}
			}
		}
		this.Cursor = Cursors.Default;
	}

	/// <summary>
	/// The edit dialog always receives the root node, whichever node is selected. After a
	/// successful edit of the root, an unchanged name rebuilds the tree, while a changed name
	/// refreshes the combo entry. Editing a child node always rebuilds the tree.
	/// </summary>
	private void cmdPartEdit_Click(object sender, System.EventArgs e)
	{
		CADPart objUpdatedPart = null;
		this.Cursor = Cursors.WaitCursor;
		if ((this.TreeView1.SelectedNode != null))
		{
			TreeNode objSelectedNode = null;
			objSelectedNode = this.TreeView1.Nodes[0];
			using (ProductsFormCADEdit objEditForm = new ProductsFormCADEdit(mobjProductsFormResult, objSelectedNode))
			{
				if (objEditForm.ShowDialog() == DialogResult.OK)
				{
					objUpdatedPart = OnCheckCADModelFile(this, ProductFormAction.CADEdit, mobjProductsFormResult);
				}
			}

			if (objUpdatedPart != null)
			{
				//idea of refresh the whole node
				if ((this.TreeView1.SelectedNode == this.TreeView1.Nodes[0]))
				{
					//If the name has changed
					ListItem objSelectedListItem = (ListItem)this.cmbProducts.SelectedItem;
					if (objSelectedListItem.Name == objUpdatedPart.PartName)
					{
						CleanPartInfoPanel();
						PopulatePartsForProduct(this.TreeView1, this.cmbProducts);
					}
					else
					{
						RefreshPartInProductList(this.cmbProducts, objUpdatedPart);
					}
				}
				else
				{
					CleanPartInfoPanel();
					PopulatePartsForProduct(this.TreeView1, this.cmbProducts);
				}
			}
		}
		this.Cursor = Cursors.Default;
	}

	/// <summary>
	/// PerformPartDelete reports one of three outcomes. A deleted root removes the product from the
	/// combo by its ID attribute and empties the tree. A deleted child or an updated product
	/// rebuilds the tree. Cancel changes nothing. Whatever the outcome, an empty tree afterwards
	/// turns the four part buttons off.
	/// </summary>
	private void cmdPartDelete_Click(object sender, System.EventArgs e)
	{
		if ((this.TreeView1.SelectedNode != null))
		{
            switch (PerformPartDelete(this.TreeView1.SelectedNode))
            {
                case DeleteActions.ProductDeleted:
                    if ((this.TreeView1.SelectedNode == this.TreeView1.Nodes[0]))
                    {
                        XmlNode xmlNodeSelectedPart = (XmlNode)this.TreeView1.SelectedNode.Tag;
                        string strProductNumber = xmlNodeSelectedPart.Attributes.GetNamedItem("ID").InnerText;
                        RemoveProductFromProductList(this.cmbProducts, strProductNumber);
                        CleanPartInfoPanel();
                        this.TreeView1.Nodes.Clear();
                    }
                    else
                    {
                        CleanPartInfoPanel();
                        PopulatePartsForProduct(this.TreeView1, this.cmbProducts);
                    }
                    break;
                case DeleteActions.ProductUpdated:
                    CleanPartInfoPanel();
                    PopulatePartsForProduct(this.TreeView1, this.cmbProducts);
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
	#endregion

	#region Exit action
	/// <summary>
	/// Before closing with Cancel, FormAction is set to None on any result object, so the result
	/// does not carry a pending action out of the form.
	/// </summary>
	private void cmdExit_Click(object sender, System.EventArgs e)
	{
		if ((mobjProductsFormResult != null))
		{
			mobjProductsFormResult.FormAction = ProductFormAction.None;
		}
		this.DialogResult = DialogResult.Cancel;
		this.Close();
	}
	#endregion

	#region Task List Methods

	/// <summary>
	/// The Tag may be a CAD file structure, which is replaced by its parent document version so the
	/// workflow is looked up on the document. After an attach, column 3 (Workflow in the CAD list)
	/// shows the new active workflow, or is cleared when there is none.
	/// </summary>
	private void cmdCADTasks_Click(object sender, System.EventArgs e)
	{
		StructuredObject objSelectedListItem = (StructuredObject)this.listViewCADFiles.SelectedItems[0].Tag;
		if (objSelectedListItem.IObject.ClassDefinitionUID == "RENVATECFile")
			objSelectedListItem = objSelectedListItem.ParentCollection.Parent;
		if (ViewOrAttachWorkflow(objSelectedListItem))
		{
			RefreshToDoList();
			IObject objNewWorkflow = this.RENVATECWorkflowManager.GetActiveWorkflow(objSelectedListItem.IObject);
			if (objNewWorkflow != null)
			{
				this.listViewCADFiles.SelectedItems[0].SubItems[3].Text = objNewWorkflow.Description;
			}
			else
			{
				this.listViewCADFiles.SelectedItems[0].SubItems[3].Text = "";
			}
		}
	}

	/// <summary>
	/// Column 4 is Workflow in the plan list (Revision, Name, Version, File Name, Workflow). It is
	/// updated only when an active workflow is found after the attach.
	/// </summary>
	private void cmdIPTasks_Click(object sender, System.EventArgs e)
	{
		StructuredObject objSelectedListItem = (StructuredObject)this.listViewIPs.SelectedItems[0].Tag;
		if (ViewOrAttachWorkflow(objSelectedListItem))
		{
			RefreshToDoList();
			IObject objNewWorkflow = this.RENVATECWorkflowManager.GetActiveWorkflow(objSelectedListItem.IObject);
			if (objNewWorkflow != null)
				this.listViewIPs.SelectedItems[0].SubItems[4].Text = objNewWorkflow.Description;
		}
	}

	/// <summary>
	/// Same as the plan tasks, writing into column 4 of the routine list.
	/// </summary>
	private void cmdRoutineTasks_Click(object sender, System.EventArgs e)
	{
		StructuredObject objSelectedListItem = (StructuredObject)this.listViewRoutines.SelectedItems[0].Tag;
		if (ViewOrAttachWorkflow(objSelectedListItem))
		{
			RefreshToDoList();
			IObject objNewWorkflow = this.RENVATECWorkflowManager.GetActiveWorkflow(objSelectedListItem.IObject);
			if (objNewWorkflow != null)
				this.listViewRoutines.SelectedItems[0].SubItems[4].Text = objNewWorkflow.Description;
		}
	}

	/// <summary>
	/// An object that already has an active workflow gets the viewer and returns false. Otherwise
	/// the attach dialog runs, and its result decides whether callers refresh the task list.
	/// </summary>
	private bool ViewOrAttachWorkflow(StructuredObject pobjSelectedListItem)
	{
		bool bolRefresh = false;
		IObject objWorkflow = this.RENVATECWorkflowManager.GetActiveWorkflow(pobjSelectedListItem.IObject);
		if (objWorkflow != null)
		{
			ViewActiveWorkflow(pobjSelectedListItem.IObject);
		}
		else
		{
			bolRefresh = AttachWorkflow(pobjSelectedListItem);
		}
        return bolRefresh;
	}

	/// <summary>
	/// For a document version, the viewer opens on its document revision instead of the version
	/// itself. Errors are shown to the user rather than thrown, and the cursor is always restored.
	/// </summary>
	private void ViewActiveWorkflow(IObject pobjWorkflowItem)
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;
			IObject objWorkflowItem = null;
			if (pobjWorkflowItem.Interfaces.Contains("ISPFDocumentVersion"))
			{
				ISPFDocumentVersion objDocVersion = (ISPFDocumentVersion)pobjWorkflowItem.Interfaces["ISPFDocumentVersion"];
				objWorkflowItem = objDocVersion.GetDocumentRevision().IObject;
			}
			else
			{
				objWorkflowItem = pobjWorkflowItem;
			}
			using (WorkflowView objFrm = new WorkflowView(this.RENVATECWorkflowManager, objWorkflowItem))
			{
				if (objFrm.ShowDialog() == DialogResult.OK)
				{
				}
			}
		}
		catch (Exception ex)
		{
			HelperModule.ShowException(ex);
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	/// <summary>
	/// Returns true only when the dialog closes with OK, a template was chosen, and the attach call
	/// returned without throwing. An exception is shown and the method returns false.
	/// </summary>
	private bool AttachWorkflow(StructuredObject pobjSelectedListItem)
	{
		bool bolRefresh = false;
		try
		{
			this.Cursor = Cursors.WaitCursor;
			//Try to attach a workflow to the object
			using (AttachWorkflow objfrmAttachWF = new AttachWorkflow(this.RENVATECWorkflowManager, pobjSelectedListItem))
			{
				if (objfrmAttachWF.ShowDialog() == DialogResult.OK)
				{
					if (objfrmAttachWF.SelectedWFTemplate != null)
					{
                        this.RENVATECWorkflowManager.AttachWorkflow(objfrmAttachWF.ToAttachObject, objfrmAttachWF.SelectedWFTemplate);
                        bolRefresh = true;
					}
				}
			}
		}
		catch (Exception ex)
		{
			HelperModule.ShowException(ex);
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
        return bolRefresh;
	}

	/// <summary>
	/// The timer is stopped at the start and started again in finally. This means the next
	/// automatic refresh comes a full interval after this one ends, even after an error. The task
	/// buttons are disabled because the list is cleared. Rows are built from each step child of
	/// each workflow in the manager's to-do dictionary.
	/// </summary>
	private void RefreshToDoList()
	{
        try
		{
			this.Cursor = Cursors.WaitCursor;
            this.timerToDoList.Stop();
			this.cmdToDoComplete.Enabled = false;
			this.cmdToDoReassign.Enabled = false;
			this.cmdToDoTaskDetails.Enabled = false;
			this.cmdToDoShow.Enabled = false;
			this.lvToDoList.Items.Clear();
			IObjectDictionary objWorkflowList = this.RENVATECWorkflowManager.GetToDoListObjects();

			foreach (StructuredObject objWFStructure in objWorkflowList.GetStructure())
			{
				foreach (StructuredObject objStepStructure in objWFStructure.Children)
				{
					AddToDoItem(objStepStructure.IObject);
				}
			}
			// With exactly one task it is selected. If no product tree is loaded, the view jumps
			// to that task's product. With two or more tasks nothing is selected.
			if ((this.lvToDoList.Items.Count == 1))
			{
				this.lvToDoList.Items[0].Selected = true;
                if (this.TreeView1.Nodes.Count == 0)
                    ShowWFObject();
			}
		}
        catch (Exception ex)
        {
            HelperModule.ShowException(ex);
        }
		finally
		{
			this.Cursor = Cursors.Default;
			this.timerToDoList.Start();
		}
	}

	/// <summary>
	/// Skips nulls and objects without ISPFWorkflowStep. The Source Type column gets a label chosen
	/// by the workflow item's class, and an unknown class leaves it, the revision and the version
	/// blank. The eight strings follow the column order of lvToDoList. The RENVATECToDoListItem in
	/// Tag is what every task button reads.
	/// </summary>
	private void AddToDoItem(IObject pobjStep)
	{
		if ((pobjStep != null) && pobjStep.Interfaces.Contains("ISPFWorkflowStep"))
		{
			ISPFWorkflowStep objStep = (ISPFWorkflowStep)pobjStep.Interfaces["ISPFWorkflowStep"];
			IObject objWorkflow = this.RENVATECWorkflowManager.GetWorkflowByStep(objStep);
			IObject objWFItem = this.RENVATECWorkflowManager.GetWorkflowItemByStep(objStep);
			RENVATECToDoListItem objListItem = new RENVATECToDoListItem(RENVATECWorkflowManager, objStep, objWorkflow, objWFItem);
			string strWFItemType = string.Empty;
			string strDetailRevision = string.Empty;
            string strDetailVersion = string.Empty;
			string strTargetDate = string.Empty;
			if (objWFItem != null)
			{
				switch (objWFItem.ClassDefinitionUID)
				{
					case "SPFDesignDocRevision":
						strWFItemType = "Component Revision";
						// A component revision gets a revision only when it exposes
						// IMMSExternalProductRevision, and it never gets a version.
						if (objWFItem.Interfaces.Contains("IMMSExternalProductRevision"))
						{
							strDetailRevision = objWFItem.Interfaces["IMMSExternalProductRevision"].Properties["ProductRevisionRevision"].ToDisplayString();
						}
						break;
					case "RENVATECInspectionPlan":
						strWFItemType = "Inspection Plan";
						strDetailRevision = ProductsFormModule.GetObjectRevision(objWFItem);
						strDetailVersion = ProductsFormModule.GetObjectVersion(objWFItem);
						break;
					case "RENVATECProgram":
						strWFItemType = "Measurement Routine";
						strDetailRevision = ProductsFormModule.GetObjectRevision(objWFItem);
						strDetailVersion = ProductsFormModule.GetObjectVersion(objWFItem);
						break;
				}
			}
			objListItem.WFItemRevision = strDetailRevision;
			objListItem.WFItemVersion = strDetailVersion;
			strTargetDate = pobjStep.Interfaces["ISPFObjectWorkflowStep"].Properties["SPFStepTargetDate"].ToDisplayString();
			string strMessage = pobjStep.Interfaces["ISPFObjectWorkflowStep"].Properties["SPFStepMsgFromPreviousStep"].ToDisplayString();
			ListViewItem objListViewItem = new ListViewItem(new string[] {
				objWorkflow.Description,
				pobjStep.Description,
				this.RENVATECWorkflowManager.GetStepTypeDisplay(objStep.IObject),
				strTargetDate,
				strWFItemType,
				objListItem.WFItemtDisplay,
				objListItem.WFResultObjectDisplay,
				strMessage
			});
			objListViewItem.Tag = objListItem;
			this.lvToDoList.Items.Add(objListViewItem);
		}
	}

	/// <summary>
	/// Each tick rebuilds the list, so any task selection is lost; only a lone task is selected
	/// again.
	/// </summary>
	private void timerToDoList_Tick(object sender, System.EventArgs e)
	{
		RefreshToDoList();
	}

	private void cmdToDoRefresh_Click(object sender, System.EventArgs e)
	{
		RefreshToDoList();
	}

	/// <summary>
	/// The action comes from cmdToDoComplete.Tag, set by the selection handler. A claim skips the
	/// checklist and comments and sends empty strings. For any other action, each checklist item
	/// without a completion relationship counts as unfilled. If the step's flag requires
	/// completion, the checklist dialog must end OK with all answers done, or nothing is sent.
	/// Cancelling the comments dialog still sends the action, with empty comment and message.
	/// </summary>
	private void cmdToDoComplete_Click(object sender, System.EventArgs e)
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;
			if (this.lvToDoList.SelectedItems.Count > 0)
			{
				ListViewItem selectedItem = this.lvToDoList.SelectedItems[0];
				RENVATECToDoListItem selectedToDoItem = (RENVATECToDoListItem)selectedItem.Tag;
				WorkflowActionType action = (WorkflowActionType)this.cmdToDoComplete.Tag;
				string comment = string.Empty;
				string message = string.Empty;
				if (action != WorkflowActionType.ClaimStep)
				{
                    bool bolCheckListIsRequiredFirst = false;
                    bool bolCheckListNeedsToBeFilled = false;
                    if (selectedToDoItem.CheckListItems != null && selectedToDoItem.CheckListItems.Count > 0)
                    {
                        foreach(IObject objCheckList in selectedToDoItem.CheckListItems)
                        {
						    // A null result means nobody has completed this checklist item yet.
						    object objCheckListCompletedBy = objCheckList.GetEnd1Relationships().GetRel("SPFWorkflowStepChkLstCompletedBy", SPF.Client.Schema.Collection.ExpandRelationSource.ToEnd1);
                            if (objCheckListCompletedBy == null)
                            {
                                bolCheckListNeedsToBeFilled = true;
                                //Check to see if the step's property SPFStepCompChkListInd is sent to Complete Checklist Before Completing Step
                                if (selectedToDoItem.WFStep.IObject.Interfaces["ISPFWorkflowStep"].Properties["SPFStepCompChkListInd"].ToBoolean())
                                {
                                    bolCheckListIsRequiredFirst = true;
                                    break;
                                }
                            }
                        }
                    }

                    //Ask if the user wants to fill the Checklist answers
                    if( bolCheckListNeedsToBeFilled && !bolCheckListIsRequiredFirst)
                    {
					    // Reached only when some item is unfilled and the step does not require
					    // the checklist. For example, items A (done) and B (not done) with the
					    // flag off ask here, and No skips straight to the comments.
					    DialogResult dlgShowCheckList = MessageBox.Show("You have uncompleted check list, do you want to complete it?", "Complete Checklist", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
					    if (DialogResult.Yes == dlgShowCheckList)
                        {
                            bolCheckListIsRequiredFirst = true;
                        }
                    }

					if (bolCheckListIsRequiredFirst)
					{
						using (StepChecklist objStepChecklist = new StepChecklist(this.RENVATECLoginUser, selectedToDoItem.WFStep.IObject))
						{
							DialogResult dlgUserChoice = objStepChecklist.ShowDialog();
							if (dlgUserChoice != DialogResult.OK)
							{
								// Returning inside try still runs finally, so the cursor is
								// restored.
								return;
							}
							else if (!objStepChecklist.AllCompleted)
							{
								// finish the save, but back out of the complete, at least the user has saved some of their answers
								return;
							}
						}
					}

					using (StepComments objCompleteForm = new StepComments(selectedToDoItem.WFStep.IObject.Description))
					{
						if (DialogResult.OK == objCompleteForm.ShowDialog())
						{
							comment = objCompleteForm.Comments;
							message = objCompleteForm.MsgToNextStep;
						}
					}
				}
				this.Cursor = Cursors.WaitCursor;
				this.RENVATECWorkflowManager.ToDoListStepAction(action, selectedToDoItem.WFStep.IObject, comment, message);
				if (this.RENVATECLoginUser.SPFSession.AutoRefreshInbox)
					RefreshToDoList();
			}
		}
		catch (Exception ex)
		{
			HelperModule.ShowException(ex);
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	/// <summary>
	/// One button serves two actions, chosen by its caption from the selection handler. "Reassign"
	/// sends the step to the user picked in the reassign dialog. Any other caption, such as
	/// "Reject" for approval steps, sends Rejectstep with comments. Here, unlike Complete,
	/// cancelling the comments dialog sends nothing.
	/// </summary>
	private void cmdToDoReassign_Click(object sender, System.EventArgs e)
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;
			if (this.lvToDoList.SelectedItems.Count > 0)
			{
				ListViewItem selectedItem = this.lvToDoList.SelectedItems[0];
				RENVATECToDoListItem selectedToDoItem = (RENVATECToDoListItem)selectedItem.Tag;
				WorkflowActionType action = WorkflowActionType.Rejectstep;
				if (this.cmdToDoReassign.Text == "Reassign")
				{
					action = WorkflowActionType.ReassignStep;
					IObject objStep = selectedToDoItem.WFStep.IObject;
					// The step is passed by reference, so the object reassigned below is whatever
					// objStep holds after the form is constructed.
					using (StepReassign objReassignForm = new StepReassign(ref objStep))
					{
						if (DialogResult.OK == objReassignForm.ShowDialog())
						{
                            this.RENVATECWorkflowManager.StepReassign(objStep, objReassignForm.ReAssignTo);
							if (this.RENVATECLoginUser.SPFSession.AutoRefreshInbox)
								RefreshToDoList();
						}
					}
				}
				else
				{
                    using (StepComments objComplete = new StepComments(selectedToDoItem.WFStep.IObject.Description))
					{
						if (DialogResult.OK == objComplete.ShowDialog())
						{
                            this.RENVATECWorkflowManager.ToDoListStepAction(action, selectedToDoItem.WFStep.IObject, objComplete.Comments, objComplete.MsgToNextStep);
                            if (this.RENVATECLoginUser.SPFSession.AutoRefreshInbox)
								RefreshToDoList();
						}
					}
				}
			}
		}
		catch (Exception ex)
		{
			HelperModule.ShowException(ex);
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	/// <summary>
	/// Opens the workflow viewer on the selected step; the dialog result does not change anything.
	/// </summary>
	private void cmdToDoTaskDetails_Click(object sender, System.EventArgs e)
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;
			if (this.lvToDoList.SelectedItems.Count > 0)
			{
				ListViewItem selectedItem = this.lvToDoList.SelectedItems[0];
				RENVATECToDoListItem selectedToDoItem = (RENVATECToDoListItem)selectedItem.Tag;
				using (WorkflowView objFrm = new WorkflowView(this.RENVATECWorkflowManager, selectedToDoItem.WFStep))
				{
					if (objFrm.ShowDialog() == DialogResult.OK)
					{
					}
				}
			}
		}
		catch (Exception ex)
		{
			HelperModule.ShowException(ex);
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	private void cmdToDoShow_Click(object sender, System.EventArgs e)
	{
		ShowWFObject();
	}

	/// <summary>
	/// Needs a selected task: the Show button is enabled only with one, and RefreshToDoList calls
	/// this only after selecting the lone task. If the task's top-line product is already in the
	/// combo, the matching rows for the item and its result are selected. Otherwise the combo moves
	/// to that product, which raises SelectedIndexChanged and reloads the tree, but no rows are
	/// selected on that path. A missing product becomes an exception that is shown as a message.
	/// </summary>
	private void ShowWFObject()
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;
            ListViewItem selectedItem = this.lvToDoList.SelectedItems[0];
            RENVATECToDoListItem TaskListRouteStepObject = (RENVATECToDoListItem)selectedItem.Tag;
            IObject objWFItem = TaskListRouteStepObject.WFItem;
            IObject objTopObject = this.RENVATECWorkflowManager.GetToplineProductForWFItem(objWFItem);
            if (objTopObject != null)
            {
                bool bolFoundInCombo = false;
                //First cehck the product already selected
                if (this.cmbProducts.SelectedItem != null)
                {
                    ListItem objSelectedListItem = (ListItem)this.cmbProducts.SelectedItem;
                    if (objSelectedListItem.ProductID == objTopObject.Interfaces["IMMSExternalProduct"].Properties["RENVATECProductProductID"].ToDisplayString())
                    {
                        bolFoundInCombo = true;
                        ShowListViewObject(TaskListRouteStepObject.WFItem);
                        ShowListViewObject(TaskListRouteStepObject.WFObjectResult);
                    }
                }

                if (!bolFoundInCombo)
                {
                    for (int i = 0; i <= this.cmbProducts.Items.Count - 1; i++)
                    {
                        ListItem objListItem = (ListItem)this.cmbProducts.Items[i];
                        if (objListItem.ProductID == objTopObject.Interfaces["IMMSExternalProduct"].Properties["RENVATECProductProductID"].ToDisplayString())
                        {
                            //Look for the tasks
                            this.cmbProducts.SelectedIndex = i;
                            this.cmbProducts.Text = objListItem.ToString();
                            break;
                        }
                    }
                }
            }
            else
            {
                throw new Exception("Failed to find a Product for this task. Check if you have access to the work assigned.");
            }
		}
		catch (Exception ex)
		{
			HelperModule.ShowException(ex);
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	/// <summary>
	/// Null is ignored. A design document revision is matched against the document revision of each
	/// CAD row, stepping from a file row to its parent first. Plans and routines are matched by
	/// their own UID. The first match is selected, which raises the list's selection handler. Only
	/// rows for the displayed part can match, and an exception during the search is caught and
	/// ignored.
	/// </summary>
	private void ShowListViewObject(IObject pobjObject)
	{
        if (pobjObject == null)
            return;
        try
        {
            switch (pobjObject.ClassDefinitionUID)
            {
                case "SPFDesignDocRevision":
                    for (int i = 0; i <= this.listViewCADFiles.Items.Count - 1; i++)
                    {
                        StructuredObject objListSPFItem = (StructuredObject)this.listViewCADFiles.Items[i].Tag;
                        //This is File structure, we need to navigate to the parent
                        if (objListSPFItem.IObject.ClassDefinitionUID == "RENVATECFile")
                        {
                            objListSPFItem = objListSPFItem.ParentCollection.Parent;
                        }
                        ISPFDocumentVersion objDocumentVersion = (ISPFDocumentVersion)objListSPFItem.IObject.Interfaces["ISPFDocumentVersion"];
                        if (objDocumentVersion.GetDocumentRevision().IObject.UID == pobjObject.UID)
                        {
                            this.listViewCADFiles.Items[i].Selected = true;
                            break;
                        }
                    }
                    break;
                case "RENVATECInspectionPlan":
                    for (int i = 0; i <= this.listViewIPs.Items.Count - 1; i++)
                    {
                        StructuredObject objListSPFItem = (StructuredObject)this.listViewIPs.Items[i].Tag;

                        if (objListSPFItem.IObject.UID == pobjObject.UID)
                        {
                            this.listViewIPs.Items[i].Selected = true;
                            break;
                        }
                    }
                    break;
                case "RENVATECProgram":
                    for (int i = 0; i <= this.listViewRoutines.Items.Count - 1; i++)
                    {
                        StructuredObject objListSPFItem = (StructuredObject)this.listViewRoutines.Items[i].Tag;

                        if (objListSPFItem.IObject.UID == pobjObject.UID)
                        {
                            this.listViewRoutines.Items[i].Selected = true;
                            break;
                        }
                    }
                    break;
            }
        }
        catch (Exception)
        {
        }
	}

	/// <summary>
	/// The step class's type letter decides the buttons. "W" enables both: approval steps get
	/// Approve or Claim plus Reject, and other steps get Complete or Claim plus Reassign. "P"
	/// disables both, and "I" offers only Acknowledge. Any other letter, including "V", leaves both
	/// buttons as the previous selection or refresh left them. The chosen action, SignOffStep
	/// unless a claim is needed, goes into the Complete button's Tag.
	/// </summary>
	private void lvToDoList_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		if (this.lvToDoList.SelectedItems.Count > 0)
		{
			this.cmdToDoTaskDetails.Enabled = true;
			this.cmdToDoShow.Enabled = true;
			ListViewItem selectedItem = this.lvToDoList.SelectedItems[0];
			RENVATECToDoListItem selectedToDoItem = (RENVATECToDoListItem)selectedItem.Tag;

			IObject objStepClass = selectedToDoItem.StepClass;
			string strStepType = this.RENVATECWorkflowManager.GetStepClassStepType(objStepClass);
			WorkflowActionType toDoCompleteAction = WorkflowActionType.SignOffStep;
            switch (strStepType)
            {
                case "W":
					//Workflow Step
                    this.cmdToDoComplete.Enabled = true;
                    this.cmdToDoReassign.Enabled = true;

                    //Approval
                    if (objStepClass.Name == "Approval")
                    {
                        //Check if Inspection Plan or Measurement Routine
                        if (this.RENVATECWorkflowManager.StepNeedsClaim(selectedToDoItem.WFStep.IObject))
                        {
							toDoCompleteAction = WorkflowActionType.ClaimStep;
							this.cmdToDoComplete.Text = "Claim";
						}
						else
						{
							this.cmdToDoComplete.Text = "Approve";
						}
						
                        this.cmdToDoReassign.Text = "Reject";
                    }
                    else
                    {
                        if (this.RENVATECWorkflowManager.StepNeedsClaim(selectedToDoItem.WFStep.IObject))
                        {
							toDoCompleteAction = WorkflowActionType.ClaimStep;
							this.cmdToDoComplete.Text = "Claim";
						}
                        else
                            this.cmdToDoComplete.Text = "Complete";
                        this.cmdToDoReassign.Text = "Reassign";
                    }
                    break;
				case "P":
					// Parallel Gateway Step
					this.cmdToDoReassign.Enabled = false;
					this.cmdToDoComplete.Enabled = false;
					break;
                case "I":
					// Informational Step
					this.cmdToDoComplete.Enabled = true;
					this.cmdToDoComplete.Text = "Acknowledge";
					this.cmdToDoReassign.Enabled = false;
                    break;
				case "V":
					// Save step
					break;
			}
			this.cmdToDoComplete.Tag = toDoCompleteAction;
		}
		else
		{
			this.cmdToDoComplete.Enabled = false;
			this.cmdToDoReassign.Enabled = false;
			this.cmdToDoTaskDetails.Enabled = false;
			this.cmdToDoShow.Enabled = false;
		}
	}

	/// <summary>
	/// For each report found, downloads the first file related through SPFFileComposition to a
	/// fixed local folder; reports with no such file are skipped.
	/// </summary>
	private void GetWorkflowReports(RENVATECToDoListItem pobjToDoListItem)
	{
		IObjectDictionary objReportDictionary = null;
		WorkflowReportManager objWFReportManager = new WorkflowReportManager(RENVATECLoginUser);
		//Try to find the report for the step
        objReportDictionary = objWFReportManager.GetWorkflowReports(pobjToDoListItem.WFStep.IObject);
		//Try to find the report for the workflow
        objReportDictionary = objWFReportManager.GetWorkflowReports(pobjToDoListItem.WFObject.IObject);
		//Try to find the report for the workflow item
        objReportDictionary = objWFReportManager.GetWorkflowReports(pobjToDoListItem.WFItem.IObject);
		if (objReportDictionary != null)
		{
			IObjectEnumerator objReportEnumerator = objReportDictionary.GetEnumerator();
			while (objReportEnumerator.MoveNext())
			{
				IObject objReport = ((IObject)(objReportEnumerator.Value));
				IObjectDictionary objReportFiles = objReport.GetEnd2Relationships().GetRels("SPFFileComposition").GetEnd1s();

				if (objReportFiles.Count > 0)
				{
					IObject objReportFile = objReportFiles[0];
					ISPFFile objReportSPFFile = (ISPFFile)objReportFile.Interfaces["ISPFFile"];
					string strReportFileName = objReportSPFFile.Download(@"c:\temp");
				}
			}
		}
	}

	private void lvToDoList_RunTask(object sender, System.EventArgs e)
	{
	}

	private void ToDoListRunTask()
	{
		if ((this.lvToDoList.SelectedItems.Count > 0))
		{
			ListViewItem selectedItem = this.lvToDoList.SelectedItems[0];
			RENVATECToDoListItem selectedToDoItem = (RENVATECToDoListItem)selectedItem.Tag;
			switch (selectedToDoItem.StepDef.Name)
			{
				case "CreateNewInspectionPlan":
					break;
				case "CreateRoutineFromPlan":
					break;
				case "CreateRoutineFromRevision":
					break;
				case "EditedRoutineAssignment":
					break;
				case "EditInspectionPlan":
					break;
				case "EditRoutine":
					break;
				case "FirstExecutionForRoutineCreation":
					break;
				case "FirstExecutionForRoutineCreationFromRevision":
					break;
				case "FirstExecutionForRoutineEdit":
					break;
				case "FirstExecutionForRoutineUpdate":
					break;
				case "ReviewAndApproveEditedInspectionPlan":
					break;
				case "ReviewAndApproveInspectionPlan":
					break;
				case "ReviewAndApproveUpdatedInspectionPlan":
					break;
				case "RoutineAssignment":
					break;
				case "RoutineCreationFromRevisionAssignment":
					break;
				case "RoutineCreationFromRevisionVerification":
					break;
				case "RoutineCreationVerification":
					break;
				case "RoutineEditVerification":
					break;
				case "RoutineUpdateVerification":
					break;
				case "UpdatedRoutineAssignment":
					break;
				case "UpdateInspectionPlan":
					break;
				case "UpdateRoutine":
					break;

			}
		}
	}
	#endregion

}
