using System;
using System.IO;
using System.Linq;
using SPF.Client.StandIn;
using Xunit;

/// <summary>One stand-in PLM server site (examples/SPFHost/StandInSite.xml) for the SPF tests.</summary>
public sealed class StandInSiteFixture : IDisposable
{
    public StandInSiteFixture()
    {
        Work = Path.Combine(Path.GetTempPath(), "SPF.Tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Work);
        if (Environment.GetEnvironmentVariable("TEMP") == null) Environment.SetEnvironmentVariable("TEMP", Path.GetTempPath());
        Site = ServerSite.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StandInSite.xml"), Path.Combine(Work, "server"));
    }

    public ServerSite Site { get; }
    public string Work { get; }

    public string NewFile(string pstrName, string pstrContent)
    {
        string folder = Path.Combine(Work, Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        string path = Path.Combine(folder, pstrName);
        File.WriteAllText(path, pstrContent);
        return path;
    }

    public SPF.SPFMMSAdapter Login(string pstrUser = "planner", string pstrPassword = "planner1")
    {
        var adapter = new SPF.SPFMMSAdapter("VBCLIENT");
        adapter.Login(Site.Host, Site.Name, pstrUser, pstrPassword);
        return adapter;
    }

    /// <summary>The host's login: the planner, parts downloaded below the work folder, creating in the first factory.</summary>
    public SPF.SPFMMSAdapter HostLogin()
    {
        var adapter = new SPF.SPFMMSAdapter("VBCLIENT");
        adapter.Settings.SetRENVATECSettingsKey("PartFolder", Path.Combine(Work, "parts"));
        adapter.Login(Site.Host, Site.Name, "planner", "planner1");
        adapter.LoginUser.SwitchToFactory(adapter.LoginUser.AccessibleFactories[0]);
        return adapter;
    }

    /// <summary>A part with its CAD file and an inspection plan "Plan name", created as the data server does (SPFAPI); returns the revision UID.</summary>
    public string NewPart(string pstrPrefix, out string pstrName)
    {
        var api = new SPF.SPFAPI();
        var dataServer = api.spfLogin(Site.Host, Site.Name, "planner", "planner1");
        string revisionId = Guid.NewGuid().ToString("N");
        pstrName = pstrPrefix + "-" + revisionId.Substring(0, 6);
        var revision = api.createPart(dataServer.LoginUser, revisionId, pstrName, NewFile(pstrName + ".cad", "cad " + pstrName), null);
        api.createInspectionPlan(dataServer.LoginUser, revision, "Plan " + pstrName, NewFile("plan.ip", "<Plan/>"));
        dataServer.Logout();
        return revisionId;
    }

    /// <summary>The content of the files composing the object, as the server keeps them.</summary>
    public string[] Contents(SPF.Client.Schema.Interface.IObject pobjOwner)
    {
        string folder = Path.Combine(Work, Guid.NewGuid().ToString("N"));
        return pobjOwner.GetEnd2Relationships().GetRels("SPFFileComposition").GetEnd1s().Cast<SPF.Client.Schema.Interface.IObject>()
            .Select(f => File.ReadAllText(((SPF.Client.Schema.Interface.ISPFFile)f.Interfaces["ISPFFile"]).Download(Path.Combine(folder, f.UID)))).ToArray();
    }

    public void Dispose() { Site.Dispose(); }
}

[CollectionDefinition("SPF site")]
public class StandInSiteCollection : ICollectionFixture<StandInSiteFixture> { }
