/*
 * Covers the inspection-plan side of the products dialog's workflows, using a new part from the
 * shared site fixture. One fact checks that the plan tasks button follows the plan list's
 * selection. The other attaches the "Plan review" template to the part's plan. A second driver run
 * then opens the workflow view from the same button and reassigns the running step to "operator".
 * A second login confirms that the step moved to that user's to-do list.
 */
using System.Linq;
using System.Windows.Forms;
using SPF.Client.Schema.Interface;
using Xunit;

/// <summary>Workflows in the products dialog: attach one to an inspection plan, view it, reassign its running step.</summary>
[Collection("SPF site")]
public class WorkflowTests
{
    private readonly StandInSiteFixture mobjSite;
    public WorkflowTests(StandInSiteFixture pobjSite) { mobjSite = pobjSite; }

    /// <summary>
    /// Same flattening as the to-do list helper, but for any named list view: the item's column
    /// texts joined with "|", one string per item.
    /// </summary>
    private static string[] Rows(Form pobjForm, string pstrList)
        => FormDriver.Control<ListView>(pobjForm, pstrList).Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();

    [Fact]
    public void PlanTasks_IsOff_OnceThePlanRowIsDeselected()
    {
        string name;
        mobjSite.NewPart("Cam", out name);
        var adapter = mobjSite.HostLogin();
        // Each flag starts at the value its assert would reject, so the test fails if the handler
        // never runs instead of passing on the defaults.
        bool selected = false, deselected = true;
        var driver = new FormDriver()
            .On("ProductsFormWF", f =>
            {
                FormDriver.SelectProduct(f, name);
                FormDriver.SelectRow(f, "listViewIPs", "Plan " + name);
                selected = FormDriver.Control<Button>(f, "cmdIPTasks").Enabled;
                // Clearing SelectedItems directly, not through a row click, must still disable the
                // button.
                FormDriver.Control<ListView>(f, "listViewIPs").SelectedItems.Clear();
                deselected = FormDriver.Control<Button>(f, "cmdIPTasks").Enabled;
                f.Close();
            });
        driver.Run(adapter.DisplayProducts);
        Assert.Empty(driver.Errors);
        Assert.True(selected);
        Assert.False(deselected);
        adapter.Logout();
    }

    [Fact]
    public void AttachAWorkflow_ViewIt_AndReassignItsStep()
    {
        string name;
        mobjSite.NewPart("Shaft", out name);
        var adapter = mobjSite.HostLogin();
        string[] templates = null, todo = null, steps = null, todoAfter = null;
        var driver = new FormDriver()
            .On("ProductsFormWF", f => { FormDriver.SelectProduct(f, name); FormDriver.SelectRow(f, "listViewIPs", "Plan " + name); FormDriver.Click(f, "cmdIPTasks"); })
            .On("AttachWorkflow", f => { templates = Rows(f, "lsvWorkflow"); FormDriver.SelectRow(f, "lsvWorkflow", "Plan review"); FormDriver.Click(f, "cmdAssign"); })
            .On("ProductsFormWF", f => { todo = Rows(f, "lvToDoList"); f.Close(); });
        driver.Run(adapter.DisplayProducts);
        Assert.Empty(driver.Errors);
        // Single also asserts that exactly one template is offered for the plan.
        Assert.Equal("Plan review", templates.Single().Split('|')[0]);
        Assert.Contains(todo, r => r.StartsWith("Plan review|Check the plan|Work|") && r.Contains("Plan " + name));

        // With a workflow already attached, the same tasks button is expected to open WorkflowView
        // instead of AttachWorkflow, as the handler order here shows.
        driver = new FormDriver()
            .On("ProductsFormWF", f => { FormDriver.SelectProduct(f, name); FormDriver.SelectRow(f, "listViewIPs", "Plan " + name); FormDriver.Click(f, "cmdIPTasks"); })
            .On("WorkflowView", f => { steps = Rows(f, "lvWorkflowDetails"); f.Close(); })
            .On("ProductsFormWF", f => { FormDriver.SelectRow(f, "lvToDoList", "Plan " + name); FormDriver.Click(f, "cmdToDoReassign"); })
            .On("StepReassign", f => { FormDriver.Control<ComboBox>(f, "cmbUsers").SelectedItem = "operator"; FormDriver.Click(f, "cmdOK"); })
            .On("ProductsFormWF", f => { FormDriver.Click(f, "cmdToDoRefresh"); todoAfter = Rows(f, "lvToDoList"); f.Close(); });
        driver.Run(adapter.DisplayProducts);
        Assert.Empty(driver.Errors);
        // Both steps of the template in order, each row ending in an empty column.
        Assert.Equal(new[] { "1|Check the plan|Work|planner|2|", "2|Release the plan|Work|planner|1|" }, steps);
        // Reassigning takes the step out of the host user's to-do list.
        Assert.DoesNotContain(todoAfter, r => r.Contains("Plan " + name));
        adapter.Logout();

        var operatorAdapter = mobjSite.Login("operator", "operator1");
        var operatorSteps = new RENVATECWorkflowManager(operatorAdapter.LoginUser).GetToDoListObjects().Cast<IObject>().Where(o => o.Interfaces.Contains("ISPFWorkflowStep"));
        // The step is found by its description and by the name of the item at the first end2 of
        // its EDG_StepWorkflowItem relationships.
        Assert.Contains(operatorSteps, s => s.Description == "Check the plan" && s.GetEnd1Relationships().GetRels("EDG_StepWorkflowItem").GetEnd2s()[0].Name == "Plan " + name);
        operatorAdapter.Logout();
    }
}
