#region "Imports"
using RENVATEC;
using SPF.Client.Schema.Collection;
using SPF.Client.Schema.Enumeration;
using SPF.Client.Schema.Model;
using SPF;
using SPFClient;
using SPF.Client.Schema.Interface;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using System.Linq;
using Cannoli;
#endregion

public partial class ProductsFormForPlan : ProductDetailsBase
{
	#region "Constructors"

	public ProductsFormForPlan()
	{
		// Load is only raised when the form is first shown, so subscribing before
		// InitializeComponent is safe; the controls exist by the time ProductsForm_Load runs.
		this.Load += ProductsForm_Load;
		InitializeComponent();
		// The theme is applied after InitializeComponent so that it reaches every control created
		// there.
		Colors.ApplyTheme(this);
	}

	public ProductsFormForPlan(RENVATECLoginUser pobjRENVATECLoginUser, string pstrPartFolder, RENVATECSession pobjSession, ProductsFilterForm pobjProductFiltersForm) : base(pobjRENVATECLoginUser, pstrPartFolder, pobjSession, pobjProductFiltersForm)
	{
		this.Load += ProductsForm_Load;
		InitializeComponent();
		Colors.ApplyTheme(this);
	}
	#endregion

	#region "Form Control Event Handlers"

	private void ProductsForm_Load(System.Object sender, System.EventArgs e)
	{
		// check user's configuration item creation scope
		OnCheckUserCreationScope();
		// clear configuration item info panel first
		CleanPartInfoPanel();
		// populate product configuration tree
		PopulateProductList(this.TreeView1, this.cmbProducts);

		// update form title
		UpdateFormTitle(this);
	}

	private void cmbProducts_SelectedIndexChanged(System.Object sender, System.EventArgs e)
	{
		// clear configuration item info panel first
		CleanPartInfoPanel();

		// populate the tree with the parts for a selected product
		PopulatePartsForProduct(this.TreeView1, this.cmbProducts);
		// The tree's Tag is read as the product XmlDocument. A null Tag leaves the part buttons
		// disabled, because UpdateCADInterfaceUI checks for null.
		UpdateCADInterfaceUI((XmlDocument)TreeView1.Tag);
	}

	private void TreeView1_AfterSelect(System.Object sender, System.Windows.Forms.TreeViewEventArgs e)
	{
		// clear configuration item info panel first
		CleanPartInfoPanel();

		// display details for this part
		if (e.Node.Tag != null) {
			XmlNode nodePart = (XmlNode)e.Node.Tag;
			DisplayDetailsPartInfo(nodePart);
		}

	}

	private void listViewIPs_SelectedIndexChanged(System.Object sender, System.EventArgs e)
	{
		if (this.listViewIPs.SelectedItems.Count > 0) {
			ListViewItem item = this.listViewIPs.SelectedItems[0];
			string revisionFromIP = item.SubItems[0].Text;
			// Plan rows are added only by TreeView1_AfterSelect, so a node is selected whenever a
			// plan row is.
			XmlNode nodePart = (XmlNode)TreeView1.SelectedNode.Tag;
			string revisionOfProduct = string.Empty;
			if (nodePart != null) {
				revisionOfProduct = nodePart.Attributes.GetNamedItem("Revision").InnerText;
			}

			// update button control
			if (revisionFromIP == revisionOfProduct) {
				// Lower roles have more rights. "<=" lets regular users edit and delete plans,
				// while the part buttons use "<" and leave regular users out.
				if (this.RENVATECLoginUser.UserRole <= SPFApplication.ApplicationUserRole.RegularUser) {
					cmdIPEdit.Enabled = true;
					cmdIPDelete.Enabled = true;
				}
				// A plan on the current revision cannot be copied forward. Create From is enabled
				// only for plans from older revisions.
				cmdCreateIPFrom.Enabled = false;
				mobjProductsFormResult.IsCurrentPart = true;
			} else {
				if (this.RENVATECLoginUser.UserRole <= SPFApplication.ApplicationUserRole.RegularUser) {
					cmdIPEdit.Enabled = true;
					cmdIPDelete.Enabled = true;
					cmdCreateIPFrom.Enabled = true;
				}

				// save the Product complex document
				mobjProductsFormResult.SetPreviousPartComplexDocument(revisionFromIP);

				mobjProductsFormResult.IsCurrentPart = false;
			}
			mobjProductsFormResult.SelectedIP = (StructuredObject)item.Tag;
		} else {
			cmdCreateIPFrom.Enabled = false;
			cmdIPDelete.Enabled = false;
			cmdIPEdit.Enabled = false;
		}
	}

	private void cmdCreateIPFrom_Click(System.Object sender, System.EventArgs e)
	{
		// Create From is enabled only while a plan row is selected, so SelectedItems[0] exists
		// here.
		ListViewItem item = this.listViewIPs.SelectedItems[0];
		string revisionFromIP = item.SubItems[0].Text;
		XmlNode nodePart = (XmlNode)TreeView1.SelectedNode.Tag;
		string revisionOfProduct = string.Empty;
		if (nodePart != null) {
			revisionOfProduct = nodePart.Attributes.GetNamedItem("Revision").InnerText;
		}

		PerformCreateIPFrom(revisionFromIP, revisionOfProduct);
	}

	private void cmdIPCreate_Click(System.Object sender, System.EventArgs e)
	{
		PerformIPCreate();
	}

	private void cmdRoutineCreate_Click(System.Object sender, System.EventArgs e)
	{
		PerformRoutineCreate();
	}

	private void cmdFilters_Click(System.Object sender, System.EventArgs e)
	{
		// The product list is searched again only when the filter dialog is accepted.
		if (this.ProductsFilterForm.ShowDialog() == DialogResult.OK) {
			PerformProductFilterFind(this.cmbProducts);
		}
	}

	private void cmdIPEdit_Click(System.Object sender, System.EventArgs e)
	{
		PerformIPEdit();
	}

	private void cmdIPDelete_Click(System.Object sender, System.EventArgs e)
	{
		// The row is removed only after HandleDeleteItem reports success. A declined or failed
		// delete leaves the list unchanged.
		if (this.HandleDeleteItem(Resources.SPFMMSResources.SPFMMSInspectionPlan, listViewIPs.SelectedItems[0])) {
			this.listViewIPs.Items.Remove(this.listViewIPs.SelectedItems[0]);
		}
	}

	/// <summary>
	/// Clicking the sorted column again reverses the direction, and clicking a new column starts
	/// ascending. Assigning ListViewItemSorter sorts the list again, so the new comparer sets the
	/// final order.
	/// </summary>
	private void listViewIPs_ColumnClick(System.Object sender, System.Windows.Forms.ColumnClickEventArgs e)
	{
		//Determine if clicked column is already the column that is being sorted.
		if (e.Column == mintIPSortColumn) {
			//Reverse the current sort direction for this column.
			if (this.listViewIPs.Sorting == SortOrder.Ascending) {
				this.listViewIPs.Sorting = SortOrder.Descending;
			} else {
				this.listViewIPs.Sorting = SortOrder.Ascending;
			}
		} else {
			//Set the column number that is to be sorted;
			mintIPSortColumn = e.Column;
			//Set the sort order to ascending by default.
			this.listViewIPs.Sorting = SortOrder.Ascending;
		}

		//Call the sort method to manually sort.
		this.listViewIPs.Sort();
		//Set the ListViewItemSorter property to a new ListViewItemComparer
		//object setting its column number to mintSortColumn
		//and its sort order to mobjListViewSortOrder.
		this.listViewIPs.ListViewItemSorter = new ListViewItemComparer(e.Column, this.listViewIPs.Sorting);
	}

	/// <summary>
	/// Same toggle as listViewIPs_ColumnClick. The comparer assigned last decides the order shown.
	/// </summary>
	private void listViewCADFiles_ColumnClick(System.Object sender, System.Windows.Forms.ColumnClickEventArgs e)
	{
		//Determine if clicked column is already the column that is being sorted.
		if (e.Column == mintCADSortColumn) {
			//Reverse the current sort direction for this column.
			if (this.listViewCADFiles.Sorting == SortOrder.Ascending) {
				this.listViewCADFiles.Sorting = SortOrder.Descending;
			} else {
				this.listViewCADFiles.Sorting = SortOrder.Ascending;
			}
		} else {
			//Set the column number that is to be sorted;
			mintCADSortColumn = e.Column;
			//Set the sort order to ascending by default.
			this.listViewCADFiles.Sorting = SortOrder.Ascending;
		}

		//Call the sort method to manually sort.
		this.listViewCADFiles.Sort();
		//Set the ListViewItemSorter property to a new ListViewItemComparer
		//object setting its column number to mintSortColumn
		//and its sort order to mobjListViewSortOrder.
		this.listViewCADFiles.ListViewItemSorter = new ListViewItemComparer(e.Column, this.listViewCADFiles.Sorting);
	}

	#endregion

	#region "Private Methods"

	private void OnCheckUserCreationScope()
	{
		IObject createConfigurationItem = this.RENVATECLoginUser.CreateConfigurationItem;
		// Creating a part needs a creation item and a role above RegularUser. The other part
		// buttons stay off until UpdateCADInterfaceUI finds write access on a loaded product.
		this.cmdPartCreate.Enabled = createConfigurationItem != null && this.RENVATECLoginUser.UserRole < SPFApplication.ApplicationUserRole.RegularUser;
		this.cmdPartInsert.Enabled = false;
		this.cmdPartEdit.Enabled = false;
		this.cmdPartRevise.Enabled = false;
		this.cmdPartDelete.Enabled = false;
	}

	private void UpdateCADInterfaceUI(XmlDocument pdomProductTree)
	{
		// The buttons are turned off first, then enabled only when the loaded product grants
		// write access.
		cmdPartInsert.Enabled = false;
		cmdPartEdit.Enabled = false;
		cmdPartRevise.Enabled = false;
		cmdPartDelete.Enabled = false;
		if (this.RENVATECLoginUser.UserRole < SPFApplication.ApplicationUserRole.RegularUser) {
			// check to see if we can create CAD and IP files
			IObject createConfigurationItem = this.RENVATECLoginUser.CreateConfigurationItem;
			if (createConfigurationItem != null && pdomProductTree != null) {
				// get the product's to see if this user can add parts or plans
				XmlNode nodeProduct = pdomProductTree.SelectSingleNode(".//Product");
				// The first Product element in the document decides access. A missing WriteAccess
				// attribute, or any value other than "True", leaves the buttons disabled.
				if (nodeProduct.Attributes.GetNamedItem("WriteAccess") != null && nodeProduct.Attributes.GetNamedItem("WriteAccess").InnerText == "True") {
					//read-only is false, can insert components
					cmdPartInsert.Enabled = true;
					cmdPartEdit.Enabled = true;
					cmdPartRevise.Enabled = true;
					cmdPartDelete.Enabled = true;
				}
			}
		}
	}

	private void CleanPartInfoPanel()
	{
		//clear the enabled state for edit buttons
		cmdCreateIPFrom.Enabled = false;
		cmdIPCreate.Enabled = false;
		cmdIPEdit.Enabled = false;
		cmdIPDelete.Enabled = false;

		//clear the item list
		this.listViewCADFiles.Items.Clear();
		this.listViewIPs.Items.Clear();
	}

	private void DisplayDetailsPartInfo(XmlNode pnodePart)
	{
		if (pnodePart == null)
			return;
		try {
			Cursor = Cursors.WaitCursor;

			// create products form result object
			if (mobjProductsFormResult != null) {
				// The old result is dropped before loading, so a failure in GetPartDetailInfo
				// cannot leave the previous part's result in place.
				mobjProductsFormResult = null;
			}

			// first, get all the basic information for this part
			string productIDInPart = pnodePart.Attributes.GetNamedItem("ID").InnerText;
			string revisionInPart = pnodePart.Attributes.GetNamedItem("Revision").InnerText;
			RENVATECLogger.Info("Retrieving part detail information, product id: " + productIDInPart + ", revision: " + revisionInPart);
			StructuredObjectCollection detailsPartInfo = this.GetPartDetailInfo(mobjPartsDetailsInfo, pnodePart);
			// The first root node holds the product. It exists here because a node in the tree was
			// selected.
			XmlNode productNode = (XmlNode)TreeView1.Nodes[0].Tag;
			mobjProductsFormResult = new ProductsFormResult(this.RENVATECLoginUser, pnodePart, productNode, detailsPartInfo);

			// Display all the detailed part information in UI.
			foreach (StructuredObject objectPart in detailsPartInfo) {
				SPFComplexDocument complexDocument = new SPFComplexDocument(objectPart);
				// check if the part is current
				bool isCurrentPart = this.IsCurrentPart(productIDInPart, revisionInPart, complexDocument);
				if (isCurrentPart) {
					DispalyBasicPartInfo(pnodePart, complexDocument);

					// save the Product complex document
					mobjProductsFormResult.CurrentPartComplexDocument = complexDocument;
				} else {
					// save the Superseded complex document
					if (mobjProductsFormResult.SupersededComplexDocuments == null) {
						mobjProductsFormResult.SupersededComplexDocuments = new List<SPFComplexDocument>();
					}
					mobjProductsFormResult.SupersededComplexDocuments.Add(complexDocument);
				}

				// Every revision, current or superseded, adds rows. Its revision goes in the first
				// column, which listViewIPs_SelectedIndexChanged compares later.
				DisplayPartRevisionDetails(isCurrentPart, complexDocument, objectPart);
			}
		} catch (Exception ex) {
			throw ex;
		} finally {
			// The cursor is reset even when loading throws.
			Cursor = Cursors.Default;
		}
	}

	private void DisplayPartRevisionDetails(bool pbIsCurrentPart, SPFComplexDocument pobjComplexDocument, StructuredObject pobjPartDetailStructure)
	{
		RENVATECAccessControl objRENVATECAccessControl = new RENVATECAccessControl(this.RENVATECLoginUser);
		if (pbIsCurrentPart) {
			if (this.RENVATECLoginUser.UserRole <= SPFApplication.ApplicationUserRole.RegularUser) {
				// Create New turns on only when the current revision appears among the details.
				this.cmdIPCreate.Enabled = true;
			}
		}

		foreach (StructuredObject objectType in pobjPartDetailStructure.Children) {
			if (objectType.IObject.ClassDefinitionUID == "SPFDesignDocVersion") {
				ListViewItem item = null;
				foreach (StructuredObject design in objectType.Children) {
					if (design.IObject.Interfaces.Contains("IMMSCADFile")) {
						ISPFFile cadFile = (ISPFFile)design.IObject.Interfaces["ISPFFile"];
						item = new ListViewItem(new string[] {
							pobjComplexDocument.ProductRevision,
							objectType.IObject.Name,
							cadFile.SPFLocalFileName,
							cadFile.IObject.CreationDate.ToDateTimeDisplayString(),
							cadFile.IObject.CreationUser
						});
						item.Tag = design;
						this.listViewCADFiles.Items.Add(item);
						// Only the first CAD-file child of each design document version gets a
						// row.
						break;
					}
				}

				// A design document with no CAD file still gets a row, with an empty file name.
				if (item == null) {
					item = new ListViewItem(new string[] {
						pobjComplexDocument.ProductRevision,
						objectType.IObject.Name,
						"",
						objectType.IObject.CreationDate.ToDateTimeDisplayString(),
						objectType.IObject.CreationUser,
						objectType.IObject.LastUpdatedDate.ToDateTimeDisplayString()
					});
					item.Tag = objectType;
					this.listViewCADFiles.Items.Add(item);
				}
			} else if (objectType.IObject.ClassDefinitionUID == "RENVATECInspectionPlan") {
				// Plans the user cannot access get no row.
				if (!objRENVATECAccessControl.IsAccessibleItem(objectType.IObject)) {
					continue;
				}

				ListViewItem item = null;
				foreach (StructuredObject program in objectType.Children) {
					// The version depends only on the plan, so each pass yields the same value.
					string version = ProductsFormModule.GetObjectVersion(objectType.IObject);
					ISPFFile programFile = (ISPFFile)program.IObject.Interfaces["ISPFFile"];
					if (item == null) {
						item = new ListViewItem(new string[] {
							pobjComplexDocument.ProductRevision,
							objectType.IObject.Name,
							version,
							programFile.SPFLocalFileName,
							programFile.IObject.CreationDate.ToDateTimeDisplayString(),
							objectType.IObject.CreationUser
						});
					} else if (programFile.SPFLocalFileName.ToUpper().EndsWith(".XML")) {
						// The first child file fills the row, and a later .XML file replaces it
						// and ends the search. For children "a.dms" then "b.xml", the row shows
						// "b.xml".
						item = new ListViewItem(new string[] {
							pobjComplexDocument.ProductRevision,
							objectType.IObject.Name,
							version,
							programFile.SPFLocalFileName,
							programFile.IObject.CreationDate.ToDateTimeDisplayString(),
							objectType.IObject.CreationUser
						});
						break;
					}
				}
				// A plan with no program file still gets a row, with an empty file name.
				if (item == null) {
					item = new ListViewItem(new string[] {
						pobjComplexDocument.ProductRevision,
						objectType.IObject.Name,
						ProductsFormModule.GetObjectVersion(objectType.IObject),
						"",
						objectType.IObject.CreationDate.ToDateTimeDisplayString(),
						objectType.IObject.CreationUser
					});
				}
				item.Tag = objectType;
				this.listViewIPs.Items.Add(item);
			} else if (objectType.IObject.ClassDefinitionUID == "RENVATECProgram") {
				continue;
			}
		}
	}

	private void DispalyBasicPartInfo(XmlNode pnodePart, SPFComplexDocument pobjComplextDocument)
	{
		List<GridListItem> items = new List<GridListItem>();
		items.Add(new GridListItem("Name", pnodePart.Attributes.GetNamedItem("Name").InnerText));
		items.Add(new GridListItem("Product ID", pnodePart.Attributes.GetNamedItem("ID").InnerText));
		items.Add(new GridListItem("Revision", pnodePart.Attributes.GetNamedItem("Revision").InnerText));
		items.Add(new GridListItem("Created By", pobjComplextDocument.DocumentRevision.IObject.CreationUser));
		items.Add(new GridListItem("Creation Date", pobjComplextDocument.DocumentRevision.IObject.CreationDate.ToDateTimeDisplayString()));

		// Binding a list makes the grid show each GridListItem's public properties as columns.
		grdViewPartDetails.DataSource = items;
	}
	#endregion

	#region "Part Management Buttons Click Event Handlers"

	private void cmdPartCreate_Click(System.Object sender, System.EventArgs e)
	{
		// to create a part, use an empty ProductsFormResult object
		CADPart objPart = null;
		DialogResult result = default(DialogResult);
		this.Cursor = Cursors.WaitCursor;
		// Creating a part starts from an empty result, which replaces the one for the displayed
		// part.
		mobjProductsFormResult = new ProductsFormResult(this.RENVATECLoginUser);
		using (ProductsFormCADCreate objCADCreate = new ProductsFormCADCreate(this.RENVATECLoginUser, mobjProductsFormResult)) {
			result = objCADCreate.ShowDialog();
			if (result == DialogResult.OK) {
				objPart = OnCheckCADModelFile(this, SPF.ProductFormAction.CADCreate, mobjProductsFormResult);
			}
		}
		if (objPart != null) {
			AddPartToProductList(this.cmbProducts, objPart);
		}
		this.Cursor = Cursors.Default;
	}

	private void cmdPartInsert_Click(System.Object sender, System.EventArgs e)
	{
		CADPart objPart = null;
		DialogResult result = default(DialogResult);

		// only check model if a part has been selected.
		if (this.TreeView1.SelectedNode != null) {
			using (ProductsFormCADInsert objCADInsert = new ProductsFormCADInsert(this.RENVATECLoginUser, TreeView1.SelectedNode, mobjProductsFormResult)) {
				result = objCADInsert.ShowDialog();
				if (result == DialogResult.OK) {
					objPart = OnCheckCADModelFile(this, SPF.ProductFormAction.CADInsert, mobjProductsFormResult);
				}
			}

			if (objPart != null) {
				// Update nodes after insertion
				this.CleanPartInfoPanel();
				this.PopulatePartsForProduct(this.TreeView1, this.cmbProducts);
			}
		}

	}

	private void cmdPartRevise_Click(System.Object sender, System.EventArgs e)
	{
		CADPart objPart = null;
		DialogResult result = default(DialogResult);
		if (this.TreeView1.SelectedNode != null) {
			using (ProductsFormCADRevise objCADRevise = new ProductsFormCADRevise(this.RENVATECLoginUser, TreeView1.SelectedNode, mobjProductsFormResult)) {
				result = objCADRevise.ShowDialog();
				if (result == DialogResult.OK) {
					objPart = OnCheckCADModelFile(this, SPF.ProductFormAction.CADRevise, mobjProductsFormResult);
				}
			}

			if (objPart != null) {
				// Revising the root product updates its entry in the product list instead of
				// rebuilding the tree.
				if (this.TreeView1.SelectedNode == this.TreeView1.Nodes[0]) {
					RefreshPartInProductList(this.cmbProducts, objPart);
				} else {
					// Update nodes after revision
					this.CleanPartInfoPanel();
					this.PopulatePartsForProduct(this.TreeView1, this.cmbProducts);
				}
			}
		}

	}

	private void cmdPartEdit_Click(System.Object sender, System.EventArgs e)
	{
		CADPart objPart = null;
		DialogResult result = default(DialogResult);
		if (this.TreeView1.SelectedNode != null) {
			TreeNode productNode = TreeView1.Nodes[0];
			// The edit dialog gets the root product node, whichever node is selected.
			using (ProductsFormCADEdit objCADEdit = new ProductsFormCADEdit(mobjProductsFormResult, productNode)) {
				result = objCADEdit.ShowDialog();
				if (result == DialogResult.OK) {
					objPart = OnCheckCADModelFile(this, SPF.ProductFormAction.CADEdit, mobjProductsFormResult);
				}
			}

			if (objPart != null) {
				if (this.TreeView1.SelectedNode == this.TreeView1.Nodes[0]) {
					// if the selected node is a Product.
					this.RefreshPartInProductList(this.cmbProducts, objPart);
				} else {
					// Update nodes after editing
					this.CleanPartInfoPanel();
					this.PopulatePartsForProduct(this.TreeView1, this.cmbProducts);
				}
			}
		}
	}

	private void cmdPartDelete_Click(System.Object sender, System.EventArgs e)
	{
		if (this.TreeView1.SelectedNode != null) {
			DeleteActions action = PerformPartDelete(this.TreeView1.SelectedNode);
			switch (action) {
				case DeleteActions.ProductDeleted:
					if (this.TreeView1.SelectedNode == this.TreeView1.Nodes[0]) {
						XmlNode productNode = (XmlNode)TreeView1.SelectedNode.Tag;
						// The ID is read before Nodes.Clear, which discards the node holding it.
						string pstrProductID = productNode.Attributes.GetNamedItem("ID").InnerText;
						RemoveProductFromProductList(this.cmbProducts, pstrProductID);
						this.CleanPartInfoPanel();
						this.TreeView1.Nodes.Clear();
					} else {
						this.CleanPartInfoPanel();
						this.PopulatePartsForProduct(this.TreeView1, this.cmbProducts);
					}
					break;

				case DeleteActions.ProductUpdated:
					this.CleanPartInfoPanel();
					this.PopulatePartsForProduct(this.TreeView1, this.cmbProducts);
					break;

				case DeleteActions.Canceled:
					break;

				default:
					break;
			}

			// With the tree empty there is nothing to insert into, edit, revise or delete. Create
			// keeps its state.
			if (TreeView1.Nodes.Count < 1) {
				// disable all menu items since there are no products/assemblies for the selected product individual
				this.cmdPartInsert.Enabled = false;
				this.cmdPartEdit.Enabled = false;
				this.cmdPartRevise.Enabled = false;
				this.cmdPartDelete.Enabled = false;
			}
		}
	}
	#endregion

	#region "Miscellaneous Buttons & Form Events"

	private void cmdClose_Click(System.Object sender, System.EventArgs e)
	{
		this.DialogResult = DialogResult.Cancel;
		this.Close();
	}
	#endregion
}
