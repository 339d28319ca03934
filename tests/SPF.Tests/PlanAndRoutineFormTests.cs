using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using SPF.Client.Schema.Interface;
using Xunit;

/// <summary>The plan dialog (DisplayProductsForPlan) and the routine dialog (DisplayProductsForRoutine).</summary>
[Collection("SPF site")]
public class PlanAndRoutineFormTests
{
    private readonly StandInSiteFixture mobjSite;
    public PlanAndRoutineFormTests(StandInSiteFixture pobjSite) { mobjSite = pobjSite; }

    /// <summary>
    /// Loads the session's result XML and returns the value of the node at the XPath. If nothing
    /// matches, SelectSingleNode returns null and .Value throws NullReferenceException.
    /// </summary>
    private static string Attribute(SPF.SPFMMSAdapter pobjAdapter, string pstrSession, string pstrPath)
    {
        var result = new XmlDocument();
        result.LoadXml(pobjAdapter.FormResultXML(pstrSession));
        return result.SelectSingleNode(pstrPath).Value;
    }

    [Fact]
    public void PlanDialog_CreatesAPlan_ThenPicksItForEditing()
    {
        string name;
        // Creates a part whose unique name is returned through name, so tests do not collide on
        // the shared site.
        mobjSite.NewPart("Lid", out name);
        var adapter = mobjSite.HostLogin();
        // On the plan dialog: select the new part, then press create.
        var driver = new FormDriver().On("ProductsFormForPlan", f => { FormDriver.SelectProduct(f, name); FormDriver.Click(f, "cmdIPCreate"); });
        string session = driver.Run(adapter.DisplayProductsForPlan);
        Assert.Equal("InspectionPlanCreateNew", adapter.ProductsFormAction(session));
        Assert.Equal("cad " + name, File.ReadAllText(Attribute(adapter, session, "//CAD/@File")));
        // The plan file is added before ProductsFormCreate so that the created plan carries it.
        adapter.ProductsFormAddFileToSave(session, mobjSite.NewFile("lid.ip", "<Plan Lid='1'/>"));
        adapter.ProductsFormCreate(session, "Lid plan " + name);
        var plan = adapter.SPFSession.GetObjectByName("Lid plan " + name, "IMMSInspectionPlan");

        // The driver is reused; this handler selects the created plan's row and presses edit.
        driver.On("ProductsFormForPlan", f => { FormDriver.SelectProduct(f, name); FormDriver.SelectRow(f, "listViewIPs", "Lid plan " + name); FormDriver.Click(f, "cmdIPEdit"); });
        session = driver.Run(adapter.DisplayProductsForPlan);
        Assert.Empty(driver.Errors);
        Assert.Equal("InspectionPlanEdit", adapter.ProductsFormAction(session));
        // The picked plan's UID and file must match the plan created above.
        Assert.Equal(plan.UID, Attribute(adapter, session, "//Plan/@UID"));
        Assert.Equal("<Plan Lid='1'/>", File.ReadAllText(Attribute(adapter, session, "//Plan/@File")));
        adapter.Logout();
    }

    [Fact]
    public void PlanDialog_OnAnAssembly_HandsOverItsCAD_WithTheSubPartsFilesBesideIt()
    {
        string name;
        mobjSite.NewPart("Frame", out name);
        var adapter = mobjSite.HostLogin();
        // The first dialog starts a part insert on the product; the CAD insert dialog then names
        // the sub-part and its CAD file and confirms with OK.
        var insert = new FormDriver()
            .On("ProductsFormWF", f => { FormDriver.SelectProduct(f, name); FormDriver.Click(f, "cmdPartInsert"); })
            .On("ProductsFormCADInsert", f => { FormDriver.Control<TextBox>(f, "txtPartName").Text = name + "-Axle"; FormDriver.Control<TextBox>(f, "txtCADFile").Text = "/cad/axle.step"; FormDriver.ClickText(f, "OK"); });
        string session = insert.Run(adapter.DisplayProducts);
        Assert.Equal("CADInsert", adapter.ProductsFormAction(session));
        // An assembly tree naming the axle and its sub-component hub, with their converted file
        // names.
        string model = mobjSite.NewFile("axle.xml", "<AssemblyTree><Name>" + name + "-Axle</Name><Path>axle.cad</Path><SubComponents><Name>" + name + "-Axle-Hub</Name><Path>hub part.cad</Path></SubComponents></AssemblyTree>");
        // The converted files sit beside the tree file, where CADInterfaceSaveFile expects to find
        // the paths listed in it.
        File.WriteAllText(Path.Combine(Path.GetDirectoryName(model), "axle.cad"), "converted axle");
        File.WriteAllText(Path.Combine(Path.GetDirectoryName(model), "hub part.cad"), "converted hub");
        adapter.CADInterfaceSaveFile(session, model);

        var driver = new FormDriver().On("ProductsFormForPlan", f => { FormDriver.SelectProduct(f, name); FormDriver.Click(f, "cmdIPCreate"); });
        session = driver.Run(adapter.DisplayProductsForPlan);
        // Errors from both dialog runs are checked together.
        Assert.Empty(insert.Errors.Concat(driver.Errors));
        Assert.Equal("InspectionPlanCreateNew", adapter.ProductsFormAction(session));
        string cad = Attribute(adapter, session, "//CAD/@File");
        Assert.Equal("cad " + name, File.ReadAllText(cad));
        // The sub-part's file, with the space in its name intact, must be downloaded beside the
        // assembly's CAD file.
        Assert.Equal("converted hub", File.ReadAllText(Path.Combine(Path.GetDirectoryName(cad), "hub part.cad")));
        adapter.Logout();
    }

    [Fact]
    public void PlanDialog_OnAnAssembly_WhoseCADFileFailsToDownload_DoesNotCloseWithOK()
    {
        string name;
        // The '#' in the name is what makes the CAD download fail below.
        mobjSite.NewPart("Frame #", out name);
        var adapter = mobjSite.HostLogin();
        var insert = new FormDriver()
            .On("ProductsFormWF", f => { FormDriver.SelectProduct(f, name); FormDriver.Click(f, "cmdPartInsert"); })
            .On("ProductsFormCADInsert", f => { FormDriver.Control<TextBox>(f, "txtPartName").Text = name + "-Pin"; FormDriver.Control<TextBox>(f, "txtCADFile").Text = "/cad/pin.step"; FormDriver.ClickText(f, "OK"); });
        adapter.CADInterfaceSaveFile(insert.Run(adapter.DisplayProducts), mobjSite.NewFile("pin.xml", "<AssemblyTree><Name>" + name + "-Pin</Name><Path>pin.cad</Path></AssemblyTree>"));

        // The '#' in the CAD file's name ends its view URL early, so the file service answers 404.
        var driver = new FormDriver().On("ProductsFormForPlan", f => { FormDriver.SelectProduct(f, name); FormDriver.Click(f, "cmdIPCreate"); });
        // When the dialog does not close with OK, Run returns an empty session id.
        Assert.Equal(string.Empty, driver.Run(adapter.DisplayProductsForPlan));
        Assert.Contains(driver.Errors, e => e.Contains("404"));
        adapter.Logout();
    }

    [Fact]
    public void RoutineDialog_CreatesAndAssignsARoutine_ThenPicksItForExecution()
    {
        string name;
        mobjSite.NewPart("Rim", out name);
        var adapter = mobjSite.HostLogin();
        // On the routine dialog: select the part, then press create routine.
        var driver = new FormDriver().On("ProductsFormForRoutine", f => { FormDriver.SelectProduct(f, name); FormDriver.Click(f, "cmdRoutineCreate"); });
        string session = driver.Run(adapter.DisplayProductsForRoutine);
        Assert.Equal("RoutineCreateNew", adapter.ProductsFormAction(session));
        // The program file becomes the routine's content; the auxiliary file becomes its plan's
        // content, as checked below.
        adapter.ProductsFormAddFileToSave(session, mobjSite.NewFile("op10.prg", "MOVE X10"));
        adapter.ProductsFormAddAuxiliaryFile(session, mobjSite.NewFile("op10.xml", "<PlanOfOp10/>"));
        // The assignment form opens during ProductsFormCreate, so its handler is registered first.
        // It picks "CMM 1" under "Plant 1" and confirms.
        driver.On("RoutineAssignmentFrom", f =>
        {
            var assets = FormDriver.Control<TreeView>(f, "tvAssetView");
            assets.SelectedNode = assets.Nodes.Cast<TreeNode>().Single(n => n.Text == "Plant 1").Nodes.Cast<TreeNode>().Single(n => n.Text == "CMM 1");
            FormDriver.Click(f, "cmdAddMachine");
            FormDriver.Click(f, "cmdOK");
        });
        driver.Run(() => adapter.ProductsFormCreate(session, "Op10 " + name));

        var routine = adapter.SPFSession.GetObjectByName("Op10 " + name, "IMMSProgram");
        Assert.Equal(new[] { "MOVE X10" }, mobjSite.Contents(routine));
        // The assignment must link the routine to machine M_CMM1 and factory F_Plant1 as the End1
        // of each relationship.
        Assert.Equal("M_CMM1", routine.GetEnd2Relationships().GetRels("RENVATECMachinePrograms").GetEnd1s().Cast<IObject>().Single().UID);
        Assert.Equal("F_Plant1", routine.GetEnd2Relationships().GetRels("RENVATECFactoryPrograms").GetEnd1s().Cast<IObject>().Single().UID);
        // The plan built from the auxiliary file is reached through RENVATECPlanRoutines.
        var plan = routine.GetEnd2Relationships().GetRels("RENVATECPlanRoutines").GetEnd1s().Cast<IObject>().Single();
        Assert.Equal(new[] { "<PlanOfOp10/>" }, mobjSite.Contents(plan));

        // This handler selects the created routine's row and presses execute.
        driver.On("ProductsFormForRoutine", f => { FormDriver.SelectProduct(f, name); FormDriver.SelectRow(f, "listViewRoutines", "Op10 " + name); FormDriver.Click(f, "cmdExecute"); });
        session = driver.Run(adapter.DisplayProductsForRoutine);
        Assert.Empty(driver.Errors);
        Assert.Equal("RoutineExecute", adapter.ProductsFormAction(session));
        Assert.Equal("MOVE X10", File.ReadAllText(Attribute(adapter, session, "//Routine/@File")));
        // A mini-routines file added in the execute session is stored when the session is saved.
        adapter.ProductsFormAddAuxiliaryFile(session, mobjSite.NewFile("op10MiniRoutines.xml", "<MiniRoutines/>"));
        adapter.ProductsFormSave(session);
        // The routine's first composed file object is the program; its mini-routines hang off it
        // as End2s of RENVATECRoutineMiniRoutines.
        var program = routine.GetEnd2Relationships().GetRels("SPFFileComposition").GetEnd1s()[0];
        // Each mini-routine file is downloaded into the fixture's work folder under its UID and
        // read back.
        Assert.Equal(new[] { "<MiniRoutines/>" }, program.GetEnd1Relationships().GetRels("RENVATECRoutineMiniRoutines").GetEnd2s().Cast<IObject>()
            .Select(m => File.ReadAllText(((ISPFFile)m.Interfaces["ISPFFile"]).Download(Path.Combine(mobjSite.Work, m.UID)))));
        adapter.Logout();
    }
}
