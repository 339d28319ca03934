/*
 * Covers two routes to part revisions on the shared site. The first revises an existing part
 * through the products dialog: the dialog records CADRevise and the CAD path, then
 * CADInterfaceSaveFile takes a model whose Name is the existing part. The second creates a part
 * through SPFAPI with a view file, then lists and saves the views of that revision.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SPF.Client.Schema.Interface;
using Xunit;

/// <summary>Revising a part from a converted CAD model, and the view files of a part revision.</summary>
[Collection("SPF site")]
public class CADReviseTests
{
    private readonly StandInSiteFixture mobjSite;
    public CADReviseTests(StandInSiteFixture pobjSite) { mobjSite = pobjSite; }

    [Fact]
    public void CADRevise_WithAStepFile_MakesTheNextRevision_FromTheConvertedModel()
    {
        string name;
        // Returns the UID of the part's first revision and hands back the generated part name
        // through name.
        string revisionId = mobjSite.NewPart("Gear", out name);
        var adapter = mobjSite.HostLogin();
        var driver = new FormDriver()
            .On("ProductsFormWF", f => { FormDriver.SelectProduct(f, name); FormDriver.Click(f, "cmdPartRevise"); })
            .On("ProductsFormCADRevise", f => { FormDriver.Control<TextBox>(f, "txtCADFile").Text = "/cad/gear-b.step"; FormDriver.ClickText(f, "OK"); });
        string session = driver.Run(adapter.DisplayProducts);
        Assert.Empty(driver.Errors);
        Assert.Equal("CADRevise", adapter.ProductsFormAction(session));
        Assert.Equal("/cad/gear-b.step", adapter.GetCADFileToImport(session));

        // The model's Name is the existing part, so the import is expected to add a revision to it
        // rather than create another master.
        string model = mobjSite.NewFile("gear-b.xml", "<AssemblyTree><Name>" + name + "</Name><Path>gear-b.cad</Path></AssemblyTree>");
        File.WriteAllText(Path.Combine(Path.GetDirectoryName(model), "gear-b.cad"), "revised gear");
        adapter.CADInterfaceSaveFile(session, model);

        var master = (ISPFDocumentMaster)adapter.SPFSession.GetObjectByName(name, "IMMSExternalProduct").Interfaces["ISPFDocumentMaster"];
        // Sorted by major revision so that the old A comes first, whatever order
        // GetDocumentRevisions returns.
        var revisions = master.GetDocumentRevisions().Cast<IObject>().Select(r => (ISPFDocumentRevision)r.Interfaces["ISPFDocumentRevision"]).OrderBy(r => r.SPFMajorRevision).ToList();
        Assert.Equal(new[] { "A", "B" }, revisions.Select(r => r.SPFMajorRevision));
        Assert.Equal(revisionId, revisions[0].IObject.UID);
        // The earlier revision becomes superseded once B exists.
        Assert.Equal("e1SUPERSEDED", revisions[0].SPFRevState);
        Assert.Equal(new[] { "revised gear" }, mobjSite.Contents(revisions[1].GetDocumentVersion().IObject));
        adapter.Logout();
    }

    [Fact]
    public void GetmyVRFiles_ListsTheViewsOfTheRevision_AndSavesThem()
    {
        var api = new SPF.SPFAPI();
        var dataServer = api.spfLogin(mobjSite.Site.Host, mobjSite.Site.Name, "planner", "planner1");
        // The login user's file site is set to the site before createPart is given the files.
        dataServer.LoginUser.FileSiteName = mobjSite.Site.Name;
        string revisionId = Guid.NewGuid().ToString("N");
        string name = "Hub-" + revisionId.Substring(0, 6);
        // createPart receives a CAD file and an .obj file; the .obj is the only view GetmyVRFiles
        // is expected to list.
        api.createPart(dataServer.LoginUser, revisionId, name, mobjSite.NewFile(name + ".cad", "cad " + name), mobjSite.NewFile(name + ".obj", "v 0 0 0"));

        var views = api.getCadRevisionById(dataServer.LoginUser, revisionId).GetmyVRFiles();
        var view = Assert.Single(views);
        Assert.Equal(name + ".obj", view.FileName);
        Assert.Equal("A", view.ProductRevision);
        string folder = Path.Combine(mobjSite.Work, Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        // Save writes the view under its FileName in the given folder, which is then read back.
        view.Save(folder);
        Assert.Equal("v 0 0 0", File.ReadAllText(Path.Combine(folder, name + ".obj")));
        dataServer.Logout();
    }
}
