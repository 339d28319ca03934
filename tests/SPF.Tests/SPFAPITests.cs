/*
 * Checks the SPFAPI calls a data server makes after spfLogin: creating a part from a CAD file,
 * then adding and updating an inspection plan. It also checks the errors for missing files and
 * unknown UIDs. File contents are checked by downloading the file each owner is composed of.
 */
using System;
using System.IO;
using System.Linq;
using SPF;
using SPF.Client.Schema.Interface;
using Xunit;

/// <summary>The data server's SPF path: SPFAPI through VODHelper against the stand-in site.</summary>
[Collection("SPF site")]
public class SPFAPITests
{
    private readonly StandInSiteFixture mobjSite;
    public SPFAPITests(StandInSiteFixture pobjSite) { mobjSite = pobjSite; }

    /// <summary>
    /// Downloads the first file at end 1 of the given relationship into a fresh folder below the
    /// work folder and returns its text. The owner must have at least one such file, or indexing
    /// fails.
    /// </summary>
    private string VaultContent(IObject pobjFileOwner, string pstrComposition)
    {
        var file = pobjFileOwner.GetEnd2Relationships().GetRels(pstrComposition).GetEnd1s()[0];
        string folder = Path.Combine(mobjSite.Work, Guid.NewGuid().ToString("N"));
        return File.ReadAllText(((ISPFFile)file.Interfaces["ISPFFile"]).Download(folder));
    }

    [Fact]
    public void CreatePart_ThenInspectionPlan_ThenUpdatePlan()
    {
        var api = new SPFAPI();
        var adapter = api.spfLogin(mobjSite.Site.Host, mobjSite.Site.Name, "planner", "planner1");
        string revisionId = Guid.NewGuid().ToString("N");
        string name = "Housing-" + revisionId.Substring(0, 6);
        string cad = mobjSite.NewFile(name + ".cad", "cad model " + name);

        // A part made from a CAD file alone keeps the given UID as its revision UID. It starts at
        // major revision A, with the part name on the document master.
        var revision = api.createPart(adapter.LoginUser, revisionId, name, cad, null);
        Assert.Equal(revisionId, revision.RevisionObject.UID);
        var found = api.getCadRevisionById(adapter.LoginUser, revisionId);
        var docRevision = (ISPFDocumentRevision)found.RevisionObject.Interfaces["ISPFDocumentRevision"];
        Assert.Equal("A", docRevision.SPFMajorRevision);
        Assert.Equal(name, docRevision.GetDocumentMaster().IObject.Name);
        Assert.Equal("cad model " + name, VaultContent(docRevision.GetDocumentVersion().IObject, "SPFFileComposition"));

        string planFile = mobjSite.NewFile("plan.ip", "<Plan Version=\"1\"/>");
        var plan = api.createInspectionPlan(adapter.LoginUser, found, "Plan " + name, planFile);
        Assert.Equal("Plan " + name, plan.Name);
        Assert.Equal("<Plan Version=\"1\"/>", VaultContent(plan.InspectionPlanObject, "SPFFileComposition"));
        // The new plan hangs at end 2 of the revision's RENVATECProductRevisionInspectionPlan
        // relationship.
        Assert.Contains(found.RevisionObject.GetEnd1Relationships().GetRels("RENVATECProductRevisionInspectionPlan").GetEnd2s().Cast<IObject>(), o => o.UID == plan.UID);

        // The same local file is rewritten and the update goes by plan UID. The plan object read
        // earlier then yields the new content.
        File.WriteAllText(planFile, "<Plan Version=\"2\"/>");
        api.updateInspectionPlan(adapter.LoginUser, plan.UID, planFile);
        Assert.Equal("<Plan Version=\"2\"/>", VaultContent(plan.InspectionPlanObject, "SPFFileComposition"));
        adapter.Logout();
    }

    [Fact]
    public void MissingFilesAndUnknownObjects_AreRefused()
    {
        var api = new SPFAPI();
        var adapter = api.spfLogin(mobjSite.Site.Host, mobjSite.Site.Name, "planner", "planner1");
        // No CAD file, plus an OBJ path that does not exist, is refused with the message below.
        var noFile = Assert.Throws<Exception>(() => api.createPart(adapter.LoginUser, Guid.NewGuid().ToString("N"), "Empty", null, Path.Combine(mobjSite.Work, "missing.obj")));
        Assert.Equal("At least a CAD file or an OBJ file is required to create a Part.", noFile.Message);

        // An unknown revision UID gives null, while an unknown plan UID throws; ThrowsAny also
        // accepts a derived exception type there.
        Assert.Null(api.getCadRevisionById(adapter.LoginUser, "no-such-revision"));
        string planFile = mobjSite.NewFile("plan.ip", "<Plan/>");
        var unknown = Assert.ThrowsAny<Exception>(() => api.updateInspectionPlan(adapter.LoginUser, "no-such-plan", planFile));
        Assert.Contains("no-such-plan does not exist", unknown.Message);
        adapter.Logout();
    }
}
