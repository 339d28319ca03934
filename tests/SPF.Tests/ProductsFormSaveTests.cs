/*
 * Checks saving through a products dialog session. A FormDriver clicks create or edit in
 * ProductsFormWF, and DisplayProducts returns a session key. The ProductsForm* calls on that key
 * queue a file, then create the plan, save over it, save a new version or replace the part's CAD
 * file. Each result is read back from the server with the fixture's Contents.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using SPF.Client.Schema.Interface;
using Xunit;

/// <summary>Creating and saving through the products dialog's session (ProductsForm* on the adapter, ProductsFormModule).</summary>
[Collection("SPF site")]
public class ProductsFormSaveTests
{
    private readonly StandInSiteFixture mobjSite;
    public ProductsFormSaveTests(StandInSiteFixture pobjSite) { mobjSite = pobjSite; }

    /// <summary>
    /// Selects the product, then the plan's row in listViewIPs, then edit; the session this opens
    /// carries the InspectionPlanEdit action.
    /// </summary>
    private static FormDriver EditPlan(string pstrProduct, string pstrPlan)
        => new FormDriver().On("ProductsFormWF", f => { FormDriver.SelectProduct(f, pstrProduct); FormDriver.SelectRow(f, "listViewIPs", pstrPlan); FormDriver.Click(f, "cmdIPEdit"); });

    [Fact]
    public void CreateAPlan_ThenEditIt_Save_AndSaveAsNewVersion()
    {
        string name;
        string revisionId = mobjSite.NewPart("Cover", out name);
        var adapter = mobjSite.HostLogin();
        var driver = new FormDriver()
            .On("ProductsFormWF", f => { FormDriver.SelectProduct(f, name); FormDriver.Click(f, "cmdIPCreate"); })
            .On("IPCreateWF", f => FormDriver.ClickText(f, "OK"));
        // The returned string keys every later ProductsForm* call, and the action it records
        // limits which of them are accepted.
        string session = driver.Run(adapter.DisplayProducts);
        Assert.Empty(driver.Errors);
        Assert.Equal("InspectionPlanCreateNew", adapter.ProductsFormAction(session));
        adapter.ProductsFormAddFileToSave(session, mobjSite.NewFile("second.ip", "<Plan V='1'/>"));
        // Create uses the queued file and the given name. The new plan starts at revision 01 and
        // hangs below the part's revision.
        adapter.ProductsFormCreate(session, "Second plan " + name);

        var plan = adapter.SPFSession.GetObjectByName("Second plan " + name, "IMMSInspectionPlan");
        Assert.Equal("01", plan.Interfaces["IMMSInspectionPlan"].Properties["RENVATECPlannerRevision"].ToString());
        Assert.Equal(new[] { "<Plan V='1'/>" }, mobjSite.Contents(plan));
        Assert.Equal(revisionId, plan.GetEnd2Relationships().GetRels("RENVATECProductRevisionInspectionPlan").GetEnd1s()[0].UID);

        driver = EditPlan(name, "Second plan " + name);
        session = driver.Run(adapter.DisplayProducts);
        Assert.Empty(driver.Errors);
        // Editing downloads the plan's current file into the session's part folder, which
        // HostLogin placed below the work folder.
        Assert.Equal("<Plan V='1'/>", File.ReadAllText(Path.Combine(adapter.PartFolder(session), "second.ip")));
        adapter.ProductsFormAddFileToSave(session, mobjSite.NewFile("second.ip", "<Plan V='2'/>"));
        // Save overwrites the same plan object, so its contents go from V='1' to V='2'.
        adapter.ProductsFormSave(session);
        Assert.Equal(new[] { "<Plan V='2'/>" }, mobjSite.Contents(plan));

        // SaveNewVersion adds a second plan with the same name and revision 02. Both hang under
        // one versions container, which therefore holds two such relationships.
        adapter.ProductsFormSaveNewVersion(session);
        var next = adapter.SPFSession.GetObjectsByName("Second plan " + name, "IMMSInspectionPlan").Cast<IObject>().Single(p => p.UID != plan.UID);
        Assert.Equal("02", next.Interfaces["IMMSInspectionPlan"].Properties["RENVATECPlannerRevision"].ToString());
        Assert.Equal(new[] { "<Plan V='2'/>" }, mobjSite.Contents(next));
        var container = plan.GetEnd2Relationships().GetRels("RENVATECInspectionPlanVersionsPlan").GetEnd1s()[0];
        Assert.Equal(2, container.GetEnd1Relationships().GetRels("RENVATECInspectionPlanVersionsPlan").Count);
        adapter.Logout();
    }

    [Fact]
    public void InspectionPlanEdit_ReplacesTheCADFile_AndRefusesMissingFilesAndOtherActions()
    {
        string name;
        string revisionId = mobjSite.NewPart("Flange", out name);
        var adapter = mobjSite.HostLogin();
        var driver = EditPlan(name, "Plan " + name);
        string session = driver.Run(adapter.DisplayProducts);
        Assert.Empty(driver.Errors);
        Assert.Equal("InspectionPlanEdit", adapter.ProductsFormAction(session));

        // The refusals checked in turn: saving with no file queued, a queued path that does not
        // exist, Create inside an edit session, and a CAD path that does not exist.
        Assert.Equal("File has to be added before save.", Assert.Throws<Exception>(() => adapter.ProductsFormSave(session)).Message);
        string missing = Path.Combine(mobjSite.Work, "missing.ip");
        adapter.ProductsFormAddFileToSave(session, missing);
        Assert.Equal("The requested file doesn't exist.:" + missing, Assert.Throws<Exception>(() => adapter.ProductsFormSaveNewVersion(session)).Message);
        Assert.StartsWith("ProductsFormCreate API doesn't support form actions", Assert.Throws<Exception>(() => adapter.ProductsFormCreate(session, "x")).Message);
        Assert.Contains("missing.cad", Assert.Throws<Exception>(() => adapter.ProductsFormCADSave(session, Path.Combine(mobjSite.Work, "missing.cad"))).Message);

        // CAD save puts the new file on the revision's document version, read back through SPFAPI
        // by revision UID.
        adapter.ProductsFormCADSave(session, mobjSite.NewFile(name + ".cad", "cad, second edition"));
        var revision = new SPF.SPFAPI().getCadRevisionById(adapter.LoginUser, revisionId).RevisionObject;
        var version = ((ISPFDocumentRevision)revision.Interfaces["ISPFDocumentRevision"]).GetDocumentVersion().IObject;
        Assert.Equal(new[] { "cad, second edition" }, mobjSite.Contents(version));
        adapter.Logout();
    }
}
