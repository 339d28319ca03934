// The host application's part, which is not in this repository: starts the stand-in PLM server site,
// creates the COM adapter SPF.SPFMMSAdapter and calls its entry points, then the data server's
// SPFAPI path (log in, create a part, create and update its inspection plan), machine status, a
// measurement report, Pulse sensors and the products dialog.
// Run: xvfb-run -a mono examples/SPFHost/bin/Debug/net48/SPFHost.exe
using System;
using System.IO;
using System.Windows.Forms;
using SPF;
using SPF.Client.StandIn;

internal static class Program
{
    [STAThread]
    private static int Main()
    {
        string work = Path.Combine(Path.GetTempPath(), "SPFHost-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(work);
        if (Environment.GetEnvironmentVariable("TEMP") == null) Environment.SetEnvironmentVariable("TEMP", Path.GetTempPath());
        using (ServerSite site = ServerSite.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StandInSite.xml"), Path.Combine(work, "server")))
        {
            Console.WriteLine("Stand-in site " + site.Name + " on " + site.Host);

            // The host's adapter: log in without the dialog, show the products dialog, asset management, Pulse.
            SPF.SPFMMSAdapter adapter = new SPF.SPFMMSAdapter("VBCLIENT");
            adapter.Login(site.Host, site.Name, "planner", "planner1");
            Console.WriteLine("Adapter connected: " + adapter.Connected + ", role " + adapter.UserRole);
            adapter.LoginUser.SwitchToFactory(adapter.LoginUser.AccessibleFactories[0]);
            Console.WriteLine("Factory: " + adapter.LoginUser.CreateConfigurationItem.Name);

            // The data server's path (sendCtn with SPFEnabled): SPFAPI.
            string cad = Path.Combine(work, "Bracket.cad");
            File.WriteAllText(cad, "CAD model of the bracket");
            string plan = Path.Combine(work, "Bracket.ip");
            File.WriteAllText(plan, "<InspectionPlan Name=\"Bracket\"/>");
            SPFAPI api = new SPFAPI();
            SPF.SPFMMSAdapter dataServer = api.spfLogin(site.Host, site.Name, "planner", "planner1");
            string revisionId = Guid.NewGuid().ToString("N");
            var revision = api.createPart(dataServer.LoginUser, revisionId, "Bracket", cad, null);
            Console.WriteLine("Part created: " + revision.RevisionObject.Name + " revision " + revision.RevisionObject.UID);
            var inspectionPlan = api.createInspectionPlan(dataServer.LoginUser, api.getCadRevisionById(dataServer.LoginUser, revisionId), "Bracket plan", plan);
            Console.WriteLine("Inspection plan created: " + inspectionPlan.Name);
            File.WriteAllText(plan, "<InspectionPlan Name=\"Bracket\" Version=\"2\"/>");
            api.updateInspectionPlan(dataServer.LoginUser, inspectionPlan.UID, plan);
            Console.WriteLine("Inspection plan updated");
            dataServer.Logout();

            // Machine status (asset management) and the Pulse view of the host's machine.
            var assets = adapter.RENVATECAssetManagement("F_Plant1", "M_CMM1");
            assets.StartLogin(Guid.NewGuid().ToString("N"), "SPFHost");
            Console.WriteLine("Machine status: " + adapter.SPFSession.GetObjectByUID("M_CMM1").Interfaces["IMMSMachine"].Properties["RENVATECMachineStatus"]);
            string reportFile = Path.Combine(work, "report.pdf");
            File.WriteAllText(reportFile, "Measurement report of the bracket");
            assets.StartExecuteLocal(Guid.NewGuid().ToString("N"), "SPFHost", "Bracket routine");
            var report = assets.EndExecuteReport(Guid.NewGuid().ToString("N"), reportFile, "SN-1", "0", "0", "12");
            Console.WriteLine("Measurement report: " + report.RoutineName + " on " + report.MachineName + ", serial " + report.SerialNo);
            Pulse.HubSensorHelper.UpdateMachineHubData(adapter.SPFSession, "M_CMM1", new System.Collections.Generic.List<Pulse.HubSensor> { new Pulse.HubSensor("H1", "S1", "Temperature", "Spindle") });
            Console.WriteLine("Pulse sensors of CMM 1: " + Pulse.HubSensorHelper.GetMachineHubData(adapter.SPFSession, "M_CMM1").Count);

            // The products dialog, as the host shows it; closed again once it has listed the products.
            var timer = new Timer { Interval = 500 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                    if (form is ProductsFormWF && form.Visible)
                    {
                        timer.Stop();
                        var products = (ComboBox)typeof(ProductsFormWF).GetField("cmbProducts", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
                        Console.WriteLine("Products dialog lists " + (products.Items.Count - 1) + " product(s)");
                        form.DialogResult = DialogResult.Cancel;
                        return;
                    }
            };
            timer.Start();
            Console.WriteLine("DisplayProducts session: '" + adapter.DisplayProducts() + "'");

            adapter.Logout();
            Console.WriteLine("Adapter connected after logout: " + adapter.Connected);
        }
        return 0;
    }
}
