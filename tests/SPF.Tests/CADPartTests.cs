/*
 * Drives the products dialog of an adapter logged in on the shared site through FormDriver, which
 * is given a handler per form name, listed in the order the forms are expected to appear. The two
 * create tests stop the dialog at CADCreate and read the recorded action and CAD path for the
 * returned session. They then finish the import by passing a converted assembly-tree XML to
 * CADInterfaceSaveFile and check the resulting masters. The third test creates, edits and deletes
 * a part in one dialog run, capturing objects inside the handlers for the assertions afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SPF.Client.Schema.Interface;
using Xunit;

/// <summary>Creating, editing and deleting a CAD part through the products dialog and the adapter's CAD calls.</summary>
[Collection("SPF site")]
public class CADPartTests
{
    /// <summary>
    /// The fixture shared by the "SPF site" collection; it provides logins, work files and the
    /// contents of stored documents.
    /// </summary>
    private readonly StandInSiteFixture mobjSite;
    public CADPartTests(StandInSiteFixture pobjSite) { mobjSite = pobjSite; }

    /// <summary>
    /// Finds a product by name in the IMMSExternalProduct class; the tests use it to reach the
    /// masters the dialog created.
    /// </summary>
    private static IObject Master(SPF.SPFMMSAdapter pobjAdapter, string pstrName) => pobjAdapter.SPFSession.GetObjectByName(pstrName, "IMMSExternalProduct");

    [Fact]
    public void CADCreate_WithACADFile_TakesTheConvertedModel_ThroughCADInterfaceSaveFile()
    {
        var adapter = mobjSite.HostLogin();
        string name = "Gear-" + Guid.NewGuid().ToString("N").Substring(0, 6);
        var driver = new FormDriver()
            .On("ProductsFormWF", f => FormDriver.Click(f, "cmdPartCreate"))
            .On("ProductsFormCADCreate", f => { FormDriver.Control<TextBox>(f, "txtPartName").Text = name; FormDriver.Control<TextBox>(f, "txtCADFile").Text = "/cad/gear.step"; FormDriver.Click(f, "cmdCreate"); });
        // Run shows the products dialog through the given method and returns the session id that
        // the later adapter calls take.
        string session = driver.Run(adapter.DisplayProducts);
        Assert.Empty(driver.Errors);
        Assert.Equal("CADCreate", adapter.ProductsFormAction(session));
        // The path typed into the dialog is only recorded here; the content that gets stored comes
        // from the converted model passed below.
        Assert.Equal("/cad/gear.step", adapter.GetCADFileToImport(session));

        // What the conversion tool hands back: the smallest model the adapter reads, one part and its file.
        string model = mobjSite.NewFile("gear.xml", "<AssemblyTree><Name>Gear</Name><Path>gear.cad</Path></AssemblyTree>");
        // The model's Path element names gear.cad, so that file is written in the model's folder.
        File.WriteAllText(Path.Combine(Path.GetDirectoryName(model), "gear.cad"), "converted gear");
        adapter.CADInterfaceSaveFile(session, model);

        var master = Master(adapter, name);
        // A model with a single component yields a top-line assembly.
        Assert.Equal("True", master.Interfaces["IMMSAssembly"].Properties["RENVATECAssemblyIsTopLine"].ToString());
        var revision = ((ISPFDocumentMaster)master.Interfaces["ISPFDocumentMaster"]).GetDocumentRevisions()[0];
        // The version of the first document revision holds the text written to gear.cad.
        Assert.Equal(new[] { "converted gear" }, mobjSite.Contents(((ISPFDocumentRevision)revision.Interfaces["ISPFDocumentRevision"]).GetDocumentVersion().IObject));
        adapter.Logout();
    }

    [Fact]
    public void CADCreate_WithAModelOfSeveralComponents_CreatesEveryComponent()
    {
        var adapter = mobjSite.HostLogin();
        string name = "Pump-" + Guid.NewGuid().ToString("N").Substring(0, 6);
        var driver = new FormDriver()
            .On("ProductsFormWF", f => FormDriver.Click(f, "cmdPartCreate"))
            .On("ProductsFormCADCreate", f => { FormDriver.Control<TextBox>(f, "txtPartName").Text = name; FormDriver.Control<TextBox>(f, "txtCADFile").Text = "/cad/pump.step"; FormDriver.Click(f, "cmdCreate"); });
        string session = driver.Run(adapter.DisplayProducts);
        Assert.Empty(driver.Errors);

        // The sample format of CADAssemblyTree: each component in its own SubComponents element.
        string model = mobjSite.NewFile("pump.xml", "<AssemblyTree><Name>" + name + "</Name><Path>pump.cad</Path>"
            + "<SubComponents><Name>" + name + "-Housing</Name><Path>housing.cad</Path></SubComponents>"
            + "<SubComponents><Name>" + name + "-Impeller</Name><Path>impeller.cad</Path></SubComponents></AssemblyTree>");
        // Each Path in the model needs its file beside the model: pump.cad for the top level and
        // one file per component.
        foreach (string part in new[] { "pump", "housing", "impeller" })
            File.WriteAllText(Path.Combine(Path.GetDirectoryName(model), part + ".cad"), "converted " + part);
        adapter.CADInterfaceSaveFile(session, model);

        Assert.NotNull(Master(adapter, name + "-Housing"));
        Assert.NotNull(Master(adapter, name + "-Impeller"));
        adapter.Logout();
    }

    [Fact]
    public void CADPart_CreatedEditedAndDeleted_InTheProductsDialog()
    {
        var adapter = mobjSite.HostLogin();
        string name = "Bolt-" + Guid.NewGuid().ToString("N").Substring(0, 6);
        // Assigned inside the handlers while the dialog is still open, and checked after Run
        // returns.
        IObject created = null, renamed = null;
        var driver = new FormDriver()
            .On("ProductsFormWF", f => FormDriver.Click(f, "cmdPartCreate"))
            .On("ProductsFormCADCreate", f => { FormDriver.Control<TextBox>(f, "txtPartName").Text = name; FormDriver.Click(f, "cmdCreate"); })
            .On("ProductsFormWF", f => { created = Master(adapter, name); FormDriver.SelectProduct(f, name); FormDriver.Click(f, "cmdPartEdit"); })
            .On("ProductsFormCADEdit", f => { FormDriver.Control<TextBox>(f, "txtPartName").Text = name + " M8"; FormDriver.Click(f, "cmdEdit"); })
            .On("ProductsFormWF", f => { renamed = adapter.SPFSession.GetObjectByUID(created.UID); FormDriver.SelectProduct(f, name + " M8"); FormDriver.Click(f, "cmdPartDelete"); })
            .On("ProductsFormCADDelete", f => FormDriver.Click(f, "cmdDelete"))
            .On("ProductsFormWF", f => f.Close());
        driver.Run(adapter.DisplayProducts);

        Assert.Empty(driver.Errors);
        Assert.NotNull(created);
        Assert.Equal(name + " M8", renamed.Name);
        // After the delete, the UID no longer resolves to an object.
        Assert.Null(adapter.SPFSession.GetObjectByUID(created.UID));
        adapter.Logout();
    }
}
