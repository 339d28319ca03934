/*
 * Checks the machine side of the adapter. Picking a machine in MachineForm yields an asset
 * management object whose StartLogin writes status fields onto that machine. HubSensorHelper
 * stores, replaces and lists the hub sensors of a machine and its factory. Each test logs in
 * through the fixture's HostLogin, which switches to the first accessible factory, and logs out at
 * the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Pulse;
using Xunit;

/// <summary>The host's machine: its status events (asset management) and the Pulse view of its hub sensors.</summary>
[Collection("SPF site")]
public class MachineTests
{
    private readonly StandInSiteFixture mobjSite;
    public MachineTests(StandInSiteFixture pobjSite) { mobjSite = pobjSite; }

    [Fact]
    public void AssetManagement_OfTheMachinePicked_RecordsItsStatus()
    {
        var adapter = mobjSite.HostLogin();
        var driver = new FormDriver().On("MachineForm", f =>
        {
            var tree = FormDriver.Control<TreeView>(f, "tvwFactoryMachine");
            // Plant 1 and CMM 1 must each appear exactly once, or Single throws and FormDriver
            // records the error and closes the dialog.
            tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Plant 1").Nodes.Cast<TreeNode>().Single(n => n.Text == "CMM 1");
            FormDriver.Click(f, "cmdOK");
        });
        var assets = driver.Run(() => adapter.RENVATECAssetManagement());
        Assert.Empty(driver.Errors);

        // A fresh GUID makes the status UID unique, so the assertion cannot pass on a value left
        // by an earlier run.
        string login = Guid.NewGuid().ToString("N");
        assets.StartLogin(login, "Machine tests");
        var machine = adapter.SPFSession.GetObjectByUID("M_CMM1").Interfaces["IMMSMachine"];
        Assert.Equal("StartLogin", machine.Properties["RENVATECMachineStatus"].ToString());
        Assert.Equal(login, machine.Properties["RENVATECMachineStatusUID"].ToString());
        // This second call runs without a FormDriver and must return the very same instance as the
        // first.
        Assert.Same(assets, adapter.RENVATECAssetManagement());
        adapter.Logout();
    }

    [Fact]
    public void AMachinesHubSensors_AreKept_AndShownForItsFactory()
    {
        var adapter = mobjSite.HostLogin();
        var session = adapter.SPFSession;
        // A random six-character hub name keeps this test's sensors apart from others on the
        // shared site. Sensor names come back as hub-sensorId, e.g. H1a2b3c-S1.
        string hub = "H" + Guid.NewGuid().ToString("N").Substring(0, 6);
        HubSensorHelper.UpdateMachineHubData(session, "M_CMM1", new List<HubSensor> { new HubSensor(hub, "S1", "Temperature", "Spindle"), new HubSensor(hub, "S2", "Humidity", "Room") });

        Assert.Equal(new[] { hub + "-S1:Temperature", hub + "-S2:Humidity" }, HubSensorHelper.GetMachineHubData(session, "M_CMM1").Select(s => s.Name + ":" + s.SensorType));
        Assert.Equal(2, HubSensorHelper.QueryHubSensors(session, hub, "").Count);
        var factory = HubSensorHelper.GetHubSensorsForFactory(session, "F_Plant1");
        var pulseHub = factory.PulseMachines.Single(m => m.MachineUID == "M_CMM1").Hubs.Single();
        Assert.Equal(new[] { "S1", "S2" }, pulseHub.Sensors.Select(s => s.SensorId));

        // Updating with one sensor replaces the machine's list (now only S1, as Pressure). Yet the
        // hub query still counts two, so the dropped S2 stays known to the hub.
        HubSensorHelper.UpdateMachineHubData(session, "M_CMM1", new List<HubSensor> { new HubSensor(hub, "S1", "Pressure", "Spindle") });
        Assert.Equal(new[] { hub + "-S1:Pressure" }, HubSensorHelper.GetMachineHubData(session, "M_CMM1").Select(s => s.Name + ":" + s.SensorType));
        Assert.Equal(2, HubSensorHelper.QueryHubSensors(session, hub, "").Count);

        // An unknown machine gives null, while an unknown factory throws an exception whose
        // message names it.
        Assert.Null(HubSensorHelper.GetMachineHubData(session, "M_NoSuchMachine"));
        Assert.Contains("F_NoSuchFactory", Assert.Throws<Exception>(() => HubSensorHelper.GetHubSensorsForFactory(session, "F_NoSuchFactory")).Message);
        adapter.Logout();
    }

    [Fact]
    public void ASensorsAssignedMachines_AreTheMachinesWithItsFactory()
    {
        var adapter = mobjSite.HostLogin();
        var session = adapter.SPFSession;
        string hub = "H" + Guid.NewGuid().ToString("N").Substring(0, 6);
        HubSensorHelper.UpdateMachineHubData(session, "M_CMM1", new List<HubSensor> { new HubSensor(hub, "S9", "Temperature", "Table") });

        // The lookup sensor is a new instance with the same fields, so the match is by value. Each
        // result pairs a machine UID with its factory name.
        var machines = HubSensorHelper.GetHubSensorAssignedMachines(session, new HubSensor(hub, "S9", "Temperature", "Table"));
        Assert.Equal(new[] { "M_CMM1:Plant 1" }, machines.Select(m => m.UID + ":" + m.FactoryName));
        adapter.Logout();
    }
}
