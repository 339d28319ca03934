using System;
using System.IO;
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

    public void Dispose() { Site.Dispose(); }
}

[CollectionDefinition("SPF site")]
public class StandInSiteCollection : ICollectionFixture<StandInSiteFixture> { }
