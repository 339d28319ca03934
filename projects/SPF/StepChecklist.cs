/*
 * Loads the checklist items linked to a step into a checked list, ticking those that already have
 * a completed-by relation. mobjItems and the list share positions, so on OK, index i in one is
 * index i in the other. Relations for newly ticked items are gathered in one container and
 * committed together.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SPF.Client.Administration;
using SPF.Client.Schema.Collection;
using SPF.Client.Schema.Interface;

/// <summary>
/// Lists the checklist items of a workflow step. On OK each newly ticked item is marked completed
/// by the login user (relation SPFWorkflowStepChkLstCompletedBy) and saved.
/// </summary>
public class StepChecklist : Form
{
    private readonly RENVATECLoginUser mobjLoginUser;
    /// <summary>
    /// Items are stored in the same order as the list entries, so the two indexes stay in step.
    /// </summary>
    private readonly List<IObject> mobjItems = new List<IObject>();
    private readonly CheckedListBox lstItems = new CheckedListBox { Height = 150, CheckOnClick = true };

    public StepChecklist(RENVATECLoginUser pobjLoginUser, IObject pobjStep)
    {
        mobjLoginUser = pobjLoginUser;
        IObjectEnumerator items = pobjStep.GetEnd1Relationships().GetRels("SPFObjectWorkflowStepWorkflowStepChkLst").GetEnd2s().GetEnumerator();
        while (items.MoveNext())
        {
            mobjItems.Add(items.Value);
            // An item counts as completed when it already has a completed-by relation, and it
            // starts ticked.
            bool completed = items.Value.GetEnd1Relationships().GetRel("SPFWorkflowStepChkLstCompletedBy") != null;
            lstItems.Items.Add(items.Value.Name, completed);
        }
        Button ok = DialogLayout.Build(this, "Checklist: " + pobjStep.Name, DialogLayout.Caption("Items"), lstItems);
        // Replaces the size Build computed for two controls.
        ClientSize = new System.Drawing.Size(400, 260);
        ok.Click += cmdOK_Click;
    }

    /// <summary>True when every item of the checklist is completed.</summary>
    public bool AllCompleted => lstItems.CheckedItems.Count == lstItems.Items.Count;

    /// <summary>
    /// Only items ticked now and without a relation get one. Unticking an item that is already
    /// completed removes nothing, and an empty checklist makes AllCompleted true (0 == 0).
    /// </summary>
    private void cmdOK_Click(object sender, EventArgs e)
    {
        SPFSession session = mobjLoginUser.SPFSession;
        ContainerObjectDictionary container = new ContainerObjectDictionary(ref session);
        for (int i = 0; i < mobjItems.Count; i++)
        {
            if (lstItems.GetItemChecked(i) && mobjItems[i].GetEnd1Relationships().GetRel("SPFWorkflowStepChkLstCompletedBy") == null)
                container.CreateRel("SPFWorkflowStepChkLstCompletedBy", mobjItems[i], mobjLoginUser.IObject);
        }
        // Commits only when at least one relation was created.
        if (container.Count > 0)
            container.Commit();
    }
}
