/*
 * Drives the products dialog through a full two-step workflow on a new part's revision, checking
 * both the dialog and the workflow manager. The first driver run attaches "Part release" through
 * the CAD file's tasks and claims the step, which the test sees as the complete button's caption
 * changing. A second login then checks the operator's to-do list. The second run signs off both
 * steps through the comments dialog, after which the manager must report no active workflow on the
 * revision.
 */
using System.Linq;
using System.Windows.Forms;
using SPF.Client.Schema.Interface;
using Xunit;

/// <summary>Step actions of the products dialog's to-do list: claim a step, then sign off both steps of the workflow.</summary>
[Collection("SPF site")]
public class WorkflowActionTests
{
    private readonly StandInSiteFixture mobjSite;
    public WorkflowActionTests(StandInSiteFixture pobjSite) { mobjSite = pobjSite; }

    /// <summary>
    /// Flattens the to-do list into one string per item, its column texts joined with "|", so an
    /// item with columns "A", "", "B" reads "A||B".
    /// </summary>
    private static string[] Rows(Form pobjForm)
        => FormDriver.Control<ListView>(pobjForm, "lvToDoList").Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();

    /// <summary>
    /// Caption of the to-do action button, which the test reads to tell an unclaimed step ("Claim")
    /// from a claimed one ("Complete").
    /// </summary>
    private static string Complete(Form pobjForm) => FormDriver.Control<Button>(pobjForm, "cmdToDoComplete").Text;

    [Fact]
    public void ClaimThenSignOff_MovesATwoStepWorkflow_ToItsEnd()
    {
        string name;
        string revisionId = mobjSite.NewPart("Crank", out name);
        var adapter = mobjSite.HostLogin();
        // Filled inside the form handlers, which run during driver.Run, and asserted only after
        // Run returns.
        string before = null, after = null;
        var driver = new FormDriver()
            .On("ProductsFormWF", f => { FormDriver.SelectProduct(f, name); FormDriver.SelectRow(f, "listViewCADFiles", name + ".cad"); FormDriver.Click(f, "cmdCADTasks"); })
            .On("AttachWorkflow", f => { FormDriver.SelectRow(f, "lsvWorkflow", "Part release"); FormDriver.Click(f, "cmdAssign"); })
            .On("ProductsFormWF", f => { FormDriver.SelectRow(f, "lvToDoList", name + "/A"); before = Complete(f); FormDriver.Click(f, "cmdToDoComplete"); })
            .On("ProductsFormWF", f => { FormDriver.Click(f, "cmdToDoRefresh"); FormDriver.SelectRow(f, "lvToDoList", name + "/A"); after = Complete(f); f.Close(); });
        driver.Run(adapter.DisplayProducts);
        Assert.Empty(driver.Errors);
        Assert.Equal(new[] { "Claim", "Complete" }, new[] { before, after });
        var operatorAdapter = mobjSite.Login("operator", "operator1");
        var operatorSteps = new RENVATECWorkflowManager(operatorAdapter.LoginUser).GetToDoListObjects().Cast<IObject>().Where(o => o.Interfaces.Contains("ISPFWorkflowStep"));
        // A step claimed by the host login must not be offered to another user; each operator step
        // is matched to the revision through the first end2 of its EDG_StepWorkflowItem
        // relationships.
        Assert.DoesNotContain(operatorSteps, s => s.GetEnd1Relationships().GetRels("EDG_StepWorkflowItem").GetEnd2s()[0].UID == revisionId);
        operatorAdapter.Logout();

        string[] released = null, done = null;
        // This run signs off both steps. Text typed into txtMsgToNextStep reappears as the last
        // column of the second step's row, captured as released. The handler order expects the
        // first complete click on the second step to open the comments dialog directly, with no
        // claim click before it, and that step is signed off with empty comments.
        driver = new FormDriver()
            .On("ProductsFormWF", f => { FormDriver.Click(f, "cmdToDoRefresh"); FormDriver.SelectRow(f, "lvToDoList", name + "/A"); FormDriver.Click(f, "cmdToDoComplete"); })
            .On("StepComments", f => { FormDriver.Control<TextBox>(f, "txtComments").Text = "Checked"; FormDriver.Control<TextBox>(f, "txtMsgToNextStep").Text = "Release it"; FormDriver.ClickText(f, "OK"); })
            .On("ProductsFormWF", f => { FormDriver.Click(f, "cmdToDoRefresh"); released = Rows(f); FormDriver.SelectRow(f, "lvToDoList", name + "/A"); FormDriver.Click(f, "cmdToDoComplete"); })
            .On("StepComments", f => FormDriver.ClickText(f, "OK"))
            .On("ProductsFormWF", f => { FormDriver.Click(f, "cmdToDoRefresh"); done = Rows(f); f.Close(); });
        driver.Run(adapter.DisplayProducts);
        Assert.Empty(driver.Errors);
        Assert.Equal("Part release|Release the part|Work||Component Revision|" + name + "/A||Release it", Assert.Single(released, r => r.Contains(name + "/A")));
        Assert.DoesNotContain(done, r => r.Contains(name + "/A"));
        // Once the last step is signed off, no workflow stays active on the revision.
        Assert.Null(new RENVATECWorkflowManager(adapter.LoginUser).GetActiveWorkflow(adapter.SPFSession.GetObjectByUID(revisionId)));
        adapter.Logout();
    }
}
