using System.Windows.Forms;

/// <summary>
/// Asks how to create an inspection plan for a to-do item: a new plan, from the selected plan, or
/// a routine from the selected plan. The to-do item selected in the list is handed back.
/// </summary>
public class IPCreateWF : Form
{
    internal readonly RadioButton rdbNewPlan = new RadioButton { Text = "New inspection plan", Checked = true, AutoSize = true };
    internal readonly RadioButton rdbPlan = new RadioButton { Text = "From the selected inspection plan", AutoSize = true };
    internal readonly RadioButton rdbRoutine = new RadioButton { Text = "Routine from the selected inspection plan", AutoSize = true };
    private readonly RENVATECToDoListItem mobjToDoListItem;

    public IPCreateWF(ListView pobjToDoListView, bool pbPlanSelected, bool pbRoutineOnly)
    {
        rdbPlan.Enabled = pbPlanSelected && !pbRoutineOnly;
        rdbRoutine.Enabled = pbPlanSelected;
        rdbNewPlan.Enabled = !pbRoutineOnly;
        if (pbRoutineOnly) rdbRoutine.Checked = true;
        if (pobjToDoListView != null && pobjToDoListView.SelectedItems.Count > 0)
            mobjToDoListItem = pobjToDoListView.SelectedItems[0].Tag as RENVATECToDoListItem;
        DialogLayout.Build(this, "Create Inspection Plan", rdbNewPlan, rdbPlan, rdbRoutine);
    }

    /// <summary>The to-do item the plan is created for, or null.</summary>
    public RENVATECToDoListItem ResultOfToDoListItem => mobjToDoListItem;
}
