/*
 * Shows a dialog that lets the user pick a new user or role for a workflow step. The constructor
 * asks the server for the candidate users and roles of the given step and fills one drop-down list
 * with each. OK stays disabled until either list shows a non-blank entry. On OK, the chosen name
 * is matched back to its object and stored for the ReAssignTo property, and the dialog closes with
 * an OK result. Callers read ReAssignTo after that result.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using SPF.Client;
using SPF.Client.Administration;
using SPF.Client.Schema.Collection;
using SPF.Client.Schema.Interface;

public partial class StepReassign : SPFBaseForm
{

	/// <summary>
	/// Step whose session carries the server request; it is set once in the constructor.
	/// </summary>
	private IObject mobjWorkflowStep;
	private IObject mobjReAssignTo = null;
	private IObjectDictionary mobjUsers = null;
	private IObjectDictionary mobjRoles = null;

	/// <summary>
	/// Stays null until OK resolves a selected name to a user or role object.
	/// </summary>
	public IObject ReAssignTo {
		get {
			return mobjReAssignTo;
		}
	}

	public StepReassign(ref IObject pobjWorkflowStep)
	{
		InitializeComponent();
		Cannoli.Colors.ApplyTheme(this);
		mobjWorkflowStep = pobjWorkflowStep;
		LoadUsersAndGroups(mobjWorkflowStep);
		cmdOK.Enabled = false;
	}

	public void LoadUsersAndGroups(IObject pobjWorkflowStep)
	{
		ServerRequest objRequest = null;

		// The request goes through the step's own session, so the step must already have one.
		objRequest = new ServerRequest(mobjWorkflowStep.SPFSession, "GetUsersAndRolesForStepReassignment");

		//add the current step object to the request
		objRequest.AddQueryElement(pobjWorkflowStep.GetObjectNode());

		objRequest.Execute();

		mobjUsers = mobjWorkflowStep.SPFSession.InstantiateContainer(objRequest.Response.SelectSingleNode("Reply/Users"));
		mobjRoles = mobjWorkflowStep.SPFSession.InstantiateContainer(objRequest.Response.SelectSingleNode("Reply/Roles"));

		cmbUsers.Items.Clear();
		// A blank first entry lets each list show no choice; OK treats blank text as nothing
		// picked.
		cmbUsers.Items.Add("");
		IObjectEnumerator objUserEnumerator = mobjUsers.GetEnumerator();
		while (((IEnumerator)objUserEnumerator).MoveNext()) {
			cmbUsers.Items.Add(objUserEnumerator.Value.Name);
		}

		cmbRoles.Items.Clear();
		cmbRoles.Items.Add("");
		IObjectEnumerator objRoleEnumerator = mobjRoles.GetEnumerator();
		while (((IEnumerator)objRoleEnumerator).MoveNext()) {
			cmbRoles.Items.Add(objRoleEnumerator.Value.Name);
		}
	}

	private void cmdOK_Click(object sender, System.EventArgs e)
	{
		try {
			// A chosen user wins over a chosen role, and the role list is read only when the user
			// list is blank. If two entries share a name, the first match in enumeration order is
			// used.
			if ((cmbUsers.SelectedItem != null) && cmbUsers.Text != "") {
				IObjectEnumerator objUserEnumerator = mobjUsers.GetEnumerator();
				while (((IEnumerator)objUserEnumerator).MoveNext()) {
					if (objUserEnumerator.Value.Name == cmbUsers.Text) {
						mobjReAssignTo = objUserEnumerator.Value;
						break;
					}
				}
			} else if ((cmbRoles.SelectedItem != null) && cmbRoles.Text != "") {
				IObjectEnumerator objRoleEnumerator = mobjRoles.GetEnumerator();
				while (((IEnumerator)objRoleEnumerator).MoveNext()) {
					if (objRoleEnumerator.Value.Name == cmbRoles.Text) {
						mobjReAssignTo = objRoleEnumerator.Value;
						break;
					}
				}
			}

			// If no name matched, the dialog stays open and sets no result.
			if (mobjReAssignTo == null)
				return;

			DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		} catch (Exception ex) {
			ExceptionDialog.ShowException(ex, new SPFWindowsClient());
			// Resetting to None keeps the form open after the error has been shown.
			DialogResult = System.Windows.Forms.DialogResult.None;
		}
	}

	private void cmdCancel_Click(object sender, System.EventArgs e)
	{
		DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.Close();
	}

	private void cmbUsers_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		// A non-blank entry in either list is enough to enable OK; the roles handler uses the same
		// test.
		if (cmbRoles.Text != "" | cmbUsers.Text != "") {
			cmdOK.Enabled = true;
		}
	}

	private void cmbRoles_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		if (cmbRoles.Text != "" | cmbUsers.Text != "") {
			cmdOK.Enabled = true;
		}
	}

}
