/*
 * Shows the steps of one workflow as a numbered chain in a list view, running from a first step
 * onward. The view is opened either for a step, whose workflow is looked up and whose row is
 * highlighted, or directly for a workflow item. On load, the workflow manager returns the view
 * data and the first step is found through the first-step relationship. Each later step is reached
 * by asking the manager for the next one until none is left. Clicking a column header sorts the
 * rows by that column.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using SPF.Client;
using SPF.Client.Schema.Collection;
using SPF.Client.Schema.Interface;
using SPF.Client.Schema.Model;
using SPF.Client.Administration;
using SPF.Utility;
using SPF.Client.Schema;

public partial class WorkflowView : SPFBaseForm
{

	private RENVATECWorkflowManager mobjWFManager = null;
	/// <summary>
	/// Step to highlight; it is null when the view was opened for a workflow item.
	/// </summary>
	private ISPFWorkflowStep mobjWFStep = null;
	private IObject mobjWorkflowItem = null;
	/// <summary>
	/// Column last clicked, or -1 before any click, so the first click on any column sorts
	/// ascending.
	/// </summary>
	private int mintStepSortColumn = -1;

	public WorkflowView(RENVATECWorkflowManager pobjWFManager, ISPFWorkflowStep pobjWFStep)
	{
		InitializeComponent();
		Cannoli.Colors.ApplyTheme(this);
		mobjWFManager = pobjWFManager;
		mobjWFStep = pobjWFStep;
	}

	public WorkflowView(RENVATECWorkflowManager pobjWFManager, IObject pobjWorkflowItem)
	{
		InitializeComponent();
		mobjWFManager = pobjWFManager;
		mobjWorkflowItem = pobjWorkflowItem;
	}

	private void WorkflowView_Load(object sender, System.EventArgs e)
	{
		IObjectDictionary objSteps = null;
		IObject objWorkflow = null;

		try {
			lvWorkflowDetails.Items.Clear();
			// The step is used to find the workflow only when no workflow item was passed in.
			if ((mobjWFStep != null) & (mobjWorkflowItem == null)) {
				objWorkflow = mobjWFManager.GetWorkflowByStep(mobjWFStep);
			} else {
				objWorkflow = mobjWorkflowItem;
			}
			objSteps = mobjWFManager.GetWorkflowForView(objWorkflow);
			// The object in the first entry of the returned structure replaces the workflow found
			// above, and its steps are the ones listed.
			objWorkflow = objSteps.GetStructure()[0].IObject;

			LoadWorkflowDetails(objWorkflow);
		} catch (Exception ex) {
			ExceptionDialog.ShowException(ex, new SPFWindowsClient());
		}
	}

	private void cmdCancel_Click(object sender, System.EventArgs e)
	{
		DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.Close();
	}

	private void lvWorkflowDetails_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
	{
		// A new column starts ascending, and clicking the same column again flips the order; for
		// example, column 3 clicked twice gives ascending, then descending.
		if (e.Column != mintStepSortColumn) {
			mintStepSortColumn = e.Column;
			lvWorkflowDetails.Sorting = SortOrder.Ascending;
		} else {
			if (lvWorkflowDetails.Sorting == SortOrder.Ascending) {
				lvWorkflowDetails.Sorting = SortOrder.Descending;
			} else {
				lvWorkflowDetails.Sorting = SortOrder.Ascending;
			}
		}
		lvWorkflowDetails.Sort();
		lvWorkflowDetails.ListViewItemSorter = new ListViewItemComparer(e.Column, lvWorkflowDetails.Sorting);
	}

	private void LoadWorkflowDetails(IObject pobjWorkflow)
	{
		IObject objStep = null;
		int intStepNumber = 0;
		ISPFWorkflowStep objWorkflowStep = null;

		IObjectDictionary objSteps = null;
		IObjectRelationship objRelationship = null;

		objRelationship = pobjWorkflow.GetEnd1Relationships().GetRels("SPFWorkflowFirstStep", ExpandRelationSource.Type);
		objSteps = objRelationship.GetEnd2s();
		// When there are several first steps, they are sorted by name, and the break below lists
		// only the chain that starts at the first one.
		if (objSteps.Count > 1)
			objSteps.Sort("IObject", "Name");

		IObjectEnumerator objStepEnumerator = objSteps.GetEnumerator();
		while (((IEnumerator)objStepEnumerator).MoveNext()) {
			// Numbering restarts at zero and DisplayStep increments it before use, so the first
			// row shows 1, the next 2, and so on.
			intStepNumber = 0;
			objStep = objStepEnumerator.Value.IObject;
			objWorkflowStep = (ISPFWorkflowStep)objStep.Interfaces["ISPFWorkflowStep"];
			DisplayStep(objWorkflowStep, ref intStepNumber);

			objWorkflowStep = mobjWFManager.GetNextWFStep(objWorkflowStep);
			while (objWorkflowStep != null) {
				DisplayStep(objWorkflowStep, ref intStepNumber);
				objWorkflowStep = mobjWFManager.GetNextWFStep(objWorkflowStep);
			}
			break;
		}
	}

	private void DisplayStep(ISPFWorkflowStep pobjWFStep, ref int pintStepNumber)
	{
		string[] arrItem = new string[6];

		if (pobjWFStep != null) {
			pintStepNumber += 1;
			arrItem[0] = pintStepNumber.ToString();
			arrItem[1] = pobjWFStep.IObject.Description;
			arrItem[2] = mobjWFManager.GetStepTypeDisplay(pobjWFStep.IObject);
			arrItem[3] = mobjWFManager.GetAssignTo(pobjWFStep);
			arrItem[4] = pobjWFStep.Properties["SPFStepDuration"].ToDisplayString();
			// The step message column is left empty.
			arrItem[5] = "";

			System.Windows.Forms.ListViewItem objLVItem = new ListViewItem(arrItem);
			// A row turns yellow for the step the view was opened for, or for a step whose
			// SPFStepStatus displays as RS.
			if ((mobjWFStep != null) && mobjWFStep.IObject.UID == pobjWFStep.IObject.UID) {
				objLVItem.BackColor = Color.Yellow;
			} else if (pobjWFStep.IObject.Interfaces.Contains("ISPFObjectWorkflowStep") && pobjWFStep.IObject.Interfaces["ISPFObjectWorkflowStep"].Properties["SPFStepStatus"].ToDisplayString() == "RS") {
				objLVItem.BackColor = Color.Yellow;
			}
			// The row keeps its step object in Tag.
			objLVItem.Tag = pobjWFStep;
			lvWorkflowDetails.Items.Add(objLVItem);
		}

	}

}
