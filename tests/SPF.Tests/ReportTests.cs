/*
 * Integration tests run against a shared site through a logged-in adapter. One test records a
 * measured execution on a machine, then finds its report by machine, by serial number and plant,
 * and by latest count. The other attaches a QDAS data file and a report template to a part
 * revision and reads both back through their managers and relationships. Each test logs in for
 * itself and logs out at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SPF.Client.Schema.Interface;
using SPF.DocumentManagement;
using Xunit;

/// <summary>Measurement reports of a machine's executions, and the QDAS report and report template documents of a part.</summary>
[Collection("SPF site")]
public class ReportTests
{
    /// <summary>
    /// Site shared by every test in the "SPF site" collection; it supplies logins, files, parts and
    /// the work folder.
    /// </summary>
    private readonly StandInSiteFixture mobjSite;
    public ReportTests(StandInSiteFixture pobjSite) { mobjSite = pobjSite; }

    [Fact]
    public void AnExecutionsReport_IsKept_AndFoundByMachineSerialNumberAndCount()
    {
        var adapter = mobjSite.HostLogin();
        // The first 8 hex digits of a new GUID make the serial unique, so lookups by serial match
        // only this run's report.
        string serial = "SN-" + Guid.NewGuid().ToString("N").Substring(0, 8);
        var assets = adapter.RENVATECAssetManagement("F_Plant1", "M_CMM1");
        assets.StartExecuteLocal(Guid.NewGuid().ToString("N"), "login-1", "Op20");
        string file = mobjSite.NewFile("report-" + serial + ".pdf", "measured " + serial);
        // The last three arguments are stored as negative, positive and in-tolerance counts: "1",
        // "2", "30" come back as NegativeTolCount 1, PositiveTolCount 2 and InTolCount 30.
        var report = assets.EndExecuteReport(Guid.NewGuid().ToString("N"), file, serial, "1", "2", "30");

        // User and machine names come from the login and the asset, not from the arguments.
        Assert.Equal(new[] { "planner", "CMM 1", "Op20", "1", "30", "2", serial }, new[] { report.UserName, report.MachineName, report.RoutineName, report.NegativeTolCount, report.InTolCount, report.PositiveTolCount, report.SerialNo });
        Assert.Equal("measured " + serial, File.ReadAllText(report.Save(Path.Combine(mobjSite.Work, serial))));

        var reports = new MeasurementReportManager(adapter.LoginUser);
        // A window of one hour either side of now covers the report just ended.
        DateTime from = DateTime.Now.AddHours(-1), to = DateTime.Now.AddHours(1);
        Assert.Contains(reports.GetReportsForMachines(new List<string> { "M_CMM1" }, from, to, RENVATECSortOrder.DESC), r => r.SerialNo == serial);
        Assert.Equal(serial, reports.GetReportsBySerialNumber(serial, from, to, "Plant 1").Single().SerialNo);
        // The report of plant 1's machine is not found under "Plant 2", and the miss yields null
        // rather than an empty result.
        Assert.Null(reports.GetReportsBySerialNumber(serial, from, to, "Plant 2"));
        // A count of 1 in descending order gives the newest report, which is the one just kept.
        Assert.Equal(serial, reports.GetLastReportsWithCount(1, RENVATECSortOrder.DESC).Single().SerialNo);

        Assert.StartsWith("Report file doesn't exist", Assert.Throws<Exception>(() => assets.EndExecuteReport("x", Path.Combine(mobjSite.Work, "none.pdf"), serial, "0", "0", "0")).Message);
        Assert.StartsWith("Serial Number is a required argument", Assert.Throws<Exception>(() => reports.GetReportsBySerialNumber("", from, to)).Message);
        adapter.Logout();
    }

    [Fact]
    public void AQDASReportAndAReportTemplate_AreKeptForThePart()
    {
        string name;
        string revisionId = mobjSite.NewPart("Hub", out name);
        var adapter = mobjSite.HostLogin();
        // The part revision is reached through the ISPFDocumentRevision interface of its CAD
        // revision object.
        var revision = (ISPFDocumentRevision)new SPF.SPFAPI().getCadRevisionById(adapter.LoginUser, revisionId).RevisionObject.Interfaces["ISPFDocumentRevision"];

        var qdas = new DocumentManagement.QDASReportManager(adapter.LoginUser);
        var report = qdas.CreateReportForPart(revision, new FileInfo(mobjSite.NewFile("hub.dfq", "K0100 3")));
        Assert.Equal(revisionId, qdas.GetPartFromReport(report).UID);
        Assert.Equal(new[] { "K0100 3" }, mobjSite.Contents(qdas.GetReportsForPart(revision).Cast<IObject>().Single()));

        var templates = new QDASReportTemplateManager(adapter.LoginUser);
        templates.CreateTemplateForPart("Template " + name, "", new FileInfo(mobjSite.NewFile("hub.def", "template")), revision);
        // The template is found through the part's RENVATECPartQDasReportTemplate relationship,
        // and Single requires exactly one.
        var template = revision.IObject.GetEnd1Relationships().GetRels("RENVATECPartQDasReportTemplate").GetEnd2s().Cast<IObject>().Single();
        Assert.Equal(template.UID, templates.QueryTemplates(revision.IObject, DateTime.Now.AddHours(-1), DateTime.Now.AddHours(1)).Cast<IObject>().Single().UID);
        // The template's file lives on the first revision of its master, which is expected at
        // major revision 1.
        var templateRevision = (ISPFDocumentRevision)((ISPFDocumentMaster)template.Interfaces["ISPFDocumentMaster"]).GetDocumentRevisions()[0].Interfaces["ISPFDocumentRevision"];
        Assert.Equal("Template " + name, template.Name);
        Assert.Equal("1", templateRevision.SPFMajorRevision);
        Assert.Equal(new[] { "template" }, mobjSite.Contents(templateRevision.GetDocumentVersion().IObject));
        adapter.Logout();
    }
}
