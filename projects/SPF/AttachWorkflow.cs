/*
 * Shows a dialog that lists the workflow templates matching the class of a structured object,
 * shows the ordered steps of the chosen template, and exposes the choice. On load, InterfaceDef
 * maps the object's class definition to an interface name, and the workflow manager uses that name
 * to fetch the templates for the left list. Selecting a template fetches its workflow view, walks
 * the step chain from its first step, and fills the detail list. The detail list's Tag remembers
 * which template is shown, so selecting the same one again skips the reload. Assign closes with
 * OK, and the result is read through SelectedWFTemplate and ToAttachObject.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using SPF.Client;
using SPF.Client.Schema.Model;
using ObjectDictionary = SPF.Client.Schema.Collection.IObjectDictionary;
using ObjectEnumerator = SPF.Client.Schema.Collection.IObjectEnumerator;
using ExpandRelationSource = SPF.Client.Schema.Collection.ExpandRelationSource;
using IObject = SPF.Client.Schema.Interface.IObject;
using ISPFDocumentVersion = SPF.Client.Schema.Interface.ISPFDocumentVersion;
using ISPFWorkflowStep = SPF.Client.Schema.Interface.ISPFWorkflowStep;
using Label = System.Windows.Forms.Label;
using ListViewItem = System.Windows.Forms.ListViewItem;

public partial class AttachWorkflow
{
	private RENVATECWorkflowManager mobjWFManager = null;
	private StructuredObject mobjStructuredObj = null;
	private IObject mobjToAttachObject = null;
	private IObject mobjSelectedObject = null;
	private string mstrInterfaceDef = string.Empty;
	/// <summary>
	/// -1 means no column has been sorted yet, so the first click on any column (index 0 or more)
	/// starts in ascending order.
	/// </summary>
	private int mintWFSortColumn = - 1;
	private int mintStepSortColumn = - 1;

	public AttachWorkflow(RENVATECWorkflowManager pobjWFManager, StructuredObject pobjStructuredObj)
    {
		this.InitializeComponent();
		Cannoli.Colors.ApplyTheme(this);
		mobjWFManager = pobjWFManager;
		mobjStructuredObj = pobjStructuredObj;
	}

	/// <summary>
	/// Resolved on first read and then cached. For a design document version the target is its
	/// document revision, not the version itself; for any other class it is the structured object's
	/// own IObject.
	/// </summary>
	public IObject ToAttachObject
	{
		get
		{
			if (mobjToAttachObject == null)
            {
				if (mobjStructuredObj.IObject.ClassDefinitionUID == "SPFDesignDocVersion")
                {
					ISPFDocumentVersion objDocVersion = (ISPFDocumentVersion)mobjStructuredObj.IObject.Interfaces["ISPFDocumentVersion"];
					mobjToAttachObject = ((InterfaceBase)objDocVersion.GetDocumentRevision()).IObject;
				}
				else
                {
					mobjToAttachObject = mobjStructuredObj.IObject;
				}
			}
			return mobjToAttachObject;
		}
	}

	public IObject SelectedWFTemplate
	{
		get
		{
			return mobjSelectedObject;
		}
	}

	/// <summary>
	/// Returns an empty string for classes not in the switch, and load then fetches no workflows.
	/// The value is cached only when it is non-empty, so an unmatched class runs the switch again
	/// on every read.
	/// </summary>
	public string InterfaceDef
	{
		get
		{
			if (string.IsNullOrEmpty(mstrInterfaceDef))
            {
				switch (mobjStructuredObj.IObject.ClassDefinitionUID)
                {
					case "SPFDesignDocMaster":
                    case "SPFDesignDocRevision":
                    case "SPFDesignDocVersion":
						mstrInterfaceDef = "IMMSExternalProductRevision";
						break;
					case "RENVATECProgram":
						mstrInterfaceDef = "IMMSProgram";
						break;
					case "RENVATECInspectionPlan":
						mstrInterfaceDef = "IMMSInspectionPlan";
						break;
				}
			}
			return mstrInterfaceDef;
		}
	}

	private void AttachWorkflow_Load(object sender, EventArgs e)
    {
		ObjectDictionary colWorkflows = null;
		if (!string.IsNullOrEmpty(this.InterfaceDef))
        {
			colWorkflows = mobjWFManager.GetWorkflowsForInterface(this.InterfaceDef);
		}
		lsvWorkflow.Items.Clear();
		if (colWorkflows != null)
        {
			ObjectEnumerator objWFEnum = colWorkflows.GetEnumerator();
			while (((IEnumerator)objWFEnum).MoveNext())
            {
				AddWorkflowItem(objWFEnum.Value);
			}
		}
		// Assign stays disabled until a template row is selected.
		cmdAssign.Enabled = false;
	}

	private void AddWorkflowItem(IObject pobjWFObject)
    {
		ListViewItem objItem = new ListViewItem(new[] { pobjWFObject.Description, pobjWFObject.CreationDate.ToDateTimeDisplayString(), ((InterfaceBase)pobjWFObject).IObject.CreationUser});
		// The Tag carries the workflow object so the selection handler can get it back from the
		// row.
		objItem.Tag = pobjWFObject;
		lsvWorkflow.Items.Add(objItem);
	}

	private void cmdCancel_Click(object sender, EventArgs e)
    {
		this.DialogResult = DialogResult.Cancel;
		this.Close();
	}

	private void lsvWorkflow_ColumnClick(object sender, ColumnClickEventArgs e)
    {
		// A click on a new column starts ascending, and a repeat click on the same column flips
		// the order. For example, clicking column 1 twice gives ascending, then descending.
		if (e.Column != mintWFSortColumn)
        {
			mintWFSortColumn = e.Column;
			lsvWorkflow.Sorting = SortOrder.Ascending;
		}
		else
        {
			if (lsvWorkflow.Sorting == SortOrder.Ascending)
            {
				lsvWorkflow.Sorting = SortOrder.Descending;
			}
			else
            {
				lsvWorkflow.Sorting = SortOrder.Ascending;
			}
		}
		lsvWorkflow.Sort();
		lsvWorkflow.ListViewItemSorter = new ListViewItemComparer(e.Column, lsvWorkflow.Sorting);
	}

	private void lvWorkflowDetails_ColumnClick(object sender, ColumnClickEventArgs e)
    {
		// Uses the same toggle as the workflow list, but keeps its own remembered column.
		if (e.Column != mintStepSortColumn)
        {
			mintStepSortColumn = e.Column;
			lvWorkflowDetails.Sorting = SortOrder.Ascending;
		}
		else
        {
			if (lvWorkflowDetails.Sorting == SortOrder.Ascending)
            {
				lvWorkflowDetails.Sorting = SortOrder.Descending;
			}
			else
            {
				lvWorkflowDetails.Sorting = SortOrder.Ascending;
			}
		}
		lvWorkflowDetails.Sort();
		lvWorkflowDetails.ListViewItemSorter = new ListViewItemComparer(e.Column, lvWorkflowDetails.Sorting);
	}

	private void lsvWorkflow_SelectedIndexChanged(object sender, EventArgs e)
    {
		try
        {
			if (lsvWorkflow.SelectedItems.Count > 0)
            {
				this.Cursor = Cursors.WaitCursor;
				ListViewItem objItem = lsvWorkflow.SelectedItems[0];
				mobjSelectedObject = (IObject)objItem.Tag;
				// The details are reloaded only when nothing is shown yet or the selected
				// template's UID differs from the shown one. Selecting the same template again
				// keeps the existing rows.
				if (!(lvWorkflowDetails.Tag != null) || ((IObject)lvWorkflowDetails.Tag).UID != mobjSelectedObject.UID)
                {
					ObjectDictionary colWorkflow = mobjWFManager.GetWorkflowForView(mobjSelectedObject);
					// Takes the first entry of the returned structure as the workflow. An empty
					// result throws, which is caught below and shown in the exception dialog.
					IObject objWorkflow = colWorkflow.GetStructure()[0].IObject;
					lvWorkflowDetails.Items.Clear();
					LoadWorkflowDetails(objWorkflow);
					lvWorkflowDetails.Tag = mobjSelectedObject;
				}
				this.Cursor = Cursors.Default;
				cmdAssign.Enabled = true;
			}
			else
            {
				cmdAssign.Enabled = false;
			}
		}
		catch (Exception ex)
        {
			ExceptionDialog.ShowException(ex, new SPF.Client.SPFWindowsClient());
		}
		finally
        {
			// Restores the cursor even when the reload fails partway.
			this.Cursor = Cursors.Default;
		}
	}

	private void LoadWorkflowDetails(IObject pobjWorkflow)
    {
		// Only one first-step relationship is used, because the loop below breaks after its first
		// pass. With several, they are sorted first, so the one picked is the first in that order.
		ObjectDictionary colWFSteps = pobjWorkflow.GetEnd1Relationships().GetRels("SPFWorkflowFirstStep", ExpandRelationSource.End2Only).GetEnd2s();
		if (((ICollection)colWFSteps).Count > 1)
        {
			colWFSteps.Sort("IObject", "Name");
		}
		ObjectEnumerator objStepEnum = colWFSteps.GetEnumerator();
		while (((IEnumerator)objStepEnum).MoveNext())
        {
			int intStepCount = 0;
			ISPFWorkflowStep objTempStep = (ISPFWorkflowStep)objStepEnum.Value.Interfaces["ISPFWorkflowStep"];
			DisplayStep(objTempStep, ref intStepCount);
			ISPFWorkflowStep objNextStep = mobjWFManager.GetNextWFStep(objTempStep);
			// Each pass shows the step fetched on the previous pass and then fetches its
			// successor. For a chain A, B, C the rows are numbered 1, 2 and 3, and the loop stops
			// once a null step has been reached.
			while (objTempStep != null)
            {
				objTempStep = objNextStep;
				DisplayStep(objTempStep, ref intStepCount);
				objNextStep = mobjWFManager.GetNextWFStep(objTempStep);
			}
			break;
		}
	}

	private void DisplayStep(ISPFWorkflowStep pobjWFStep, ref int pintStepNumber)
    {
		if (pobjWFStep != null)
        {
			// The counter rises only for non-null steps, so the step numbers run from 1 to n
			// without gaps.
			pintStepNumber++;
			InterfaceBase objStepBase = (InterfaceBase)pobjWFStep;
			ListViewItem objItem = new ListViewItem(new[] { pintStepNumber.ToString(), objStepBase.IObject.Description, mobjWFManager.GetStepTypeDisplay(objStepBase.IObject), mobjWFManager.GetAssignTo(pobjWFStep), objStepBase.Properties["SPFStepDuration"].ToDisplayString()});
			objItem.Tag = pobjWFStep;
			lvWorkflowDetails.Items.Add(objItem);
		}
	}

	private void cmdAssign_Click(object sender, EventArgs e)
    {
		// Assign is enabled only after a selection has set SelectedWFTemplate.
		this.DialogResult = DialogResult.OK;
		this.Close();
	}
}
