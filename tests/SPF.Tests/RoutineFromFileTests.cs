/*
 * Checks creating a routine from a file in the routine products dialog. FormDriver selects the
 * product, chooses Create From with a file, assigns CMM 1 in the assignment dialog, then closes
 * the products dialog once it is on top again. The tests read the routine back by the file's base
 * name and check its content, its machine and, in the second test, the users who own it.
 */
using System.Linq;
using System.Windows.Forms;
using SPF.Client.Schema.Interface;
using Xunit;

/// <summary>A routine created from a routine file in the routine dialog (DisplayProductsForRoutine, Create From).</summary>
[Collection("SPF site")]
public class RoutineFromFileTests
{
    private readonly StandInSiteFixture mobjSite;
    public RoutineFromFileTests(StandInSiteFixture pobjSite) { mobjSite = pobjSite; }

    [Fact]
    public void ARoutineFromAFile_KeepsTheMachineAssigned()
    {
        string name;
        mobjSite.NewPart("Hub", out name);
        // The routine is later looked up as Op20 plus the part name, which is the file name
        // without its .prg extension.
        string file = mobjSite.NewFile("Op20" + name + ".prg", "MOVE Y20");
        var adapter = mobjSite.HostLogin();
        // The steps follow the dialogs as they open: Create From and the assignment dialog each
        // open over the products dialog. The last step only matches once both have closed and that
        // dialog is on top again.
        var driver = new FormDriver()
            .On("ProductsFormForRoutine", f => { FormDriver.SelectProduct(f, name); FormDriver.Click(f, "cmdCreateRoutineFrom"); })
            .On("frmRoutineCreateFrom", f => { FormDriver.Control<RadioButton>(f, "rdbFile").Checked = true; FormDriver.Control<TextBox>(f, "txtRoutineFile").Text = file; FormDriver.ClickText(f, "OK"); })
            .On("RoutineAssignmentFrom", f =>
            {
                var assets = FormDriver.Control<TreeView>(f, "tvAssetView");
                // Picking the machine and pressing cmdAddMachine before OK is what ties the
                // routine to M_CMM1, checked below.
                assets.SelectedNode = assets.Nodes.Cast<TreeNode>().Single(n => n.Text == "Plant 1").Nodes.Cast<TreeNode>().Single(n => n.Text == "CMM 1");
                FormDriver.Click(f, "cmdAddMachine");
                FormDriver.Click(f, "cmdOK");
            })
            .On("ProductsFormForRoutine", f => f.Close());
        driver.Run(adapter.DisplayProductsForRoutine);
        Assert.Empty(driver.Errors);

        var routine = adapter.SPFSession.GetObjectByName("Op20" + name, "IMMSProgram");
        Assert.Equal(new[] { "MOVE Y20" }, mobjSite.Contents(routine));
        // The machine sits at end 1 of RENVATECMachinePrograms and the routine at end 2; exactly
        // one machine is expected.
        Assert.Equal("M_CMM1", routine.GetEnd2Relationships().GetRels("RENVATECMachinePrograms").GetEnd1s().Cast<IObject>().Single().UID);
        adapter.Logout();
    }

    [Fact]
    public void ARoutineForChosenUsers_OKFollowsTheCheckedUsers()
    {
        string name;
        mobjSite.NewPart("Gib", out name);
        string file = mobjSite.NewFile("Op30" + name + ".prg", "MOVE Z30");
        var adapter = mobjSite.HostLogin();
        // Each flag starts opposite to its expected value, so a step that never ran fails the
        // assertions.
        bool okWithNoUser = true, okWithOperator = false;
        var driver = new FormDriver()
            .On("ProductsFormForRoutine", f => { FormDriver.SelectProduct(f, name); FormDriver.Click(f, "cmdCreateRoutineFrom"); })
            .On("frmRoutineCreateFrom", f => { FormDriver.Control<RadioButton>(f, "rdbFile").Checked = true; FormDriver.Control<TextBox>(f, "txtRoutineFile").Text = file; FormDriver.ClickText(f, "OK"); })
            .On("RoutineAssignmentFrom", f =>
            {
                var assets = FormDriver.Control<TreeView>(f, "tvAssetView");
                assets.SelectedNode = assets.Nodes.Cast<TreeNode>().Single(n => n.Text == "Plant 1").Nodes.Cast<TreeNode>().Single(n => n.Text == "CMM 1");
                FormDriver.Click(f, "cmdAddMachine");
                // With access limited to chosen users, OK is expected to be off while no user is
                // checked, and on once operator is checked.
                FormDriver.Control<RadioButton>(f, "rdbUsersAccess").Checked = true;
                var users = FormDriver.Control<CheckedListBox>(f, "clbUsers");
                users.SetItemChecked(users.Items.IndexOf("planner"), false);
                okWithNoUser = FormDriver.Control<Button>(f, "cmdOK").Enabled;
                users.SetItemChecked(users.Items.IndexOf("operator"), true);
                okWithOperator = FormDriver.Control<Button>(f, "cmdOK").Enabled;
                FormDriver.Click(f, "cmdOK");
            })
            .On("ProductsFormForRoutine", f => f.Close());
        driver.Run(adapter.DisplayProductsForRoutine);
        Assert.Empty(driver.Errors);
        Assert.False(okWithNoUser);
        Assert.True(okWithOperator);

        var routine = adapter.SPFSession.GetObjectByName("Op30" + name, "IMMSProgram");
        // Owners are end 2 of the routine's RENVATECAccessControlOwner relationships, so only
        // operator is an owner, not the planner who created it.
        Assert.Equal(new[] { "operator" }, routine.GetEnd1Relationships().GetRels("RENVATECAccessControlOwner").GetEnd2s().Cast<IObject>().Select(u => u.Name).ToArray());
        adapter.Logout();
    }
}
