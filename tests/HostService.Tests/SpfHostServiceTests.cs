using System;
using System.Collections.Concurrent;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using DataServerDataContracts;
using SPF.Client.Schema.Interface;
using TheoreticalPartsDomain;
using Xunit;

namespace HostService.Tests
{
    /// <summary>
    /// The data server with SPFEnabled in its options file, started as mono-service does: it reaches the
    /// stand-in PLM site that the options name (seeded from StandInSite.xml beside the program), on a
    /// port of the tests' own.
    /// </summary>
    public partial class HostServiceTests
    {
        private const string SpfHost = "127.0.0.1:8761";

        [Fact]
        public void ACtnAndACycleAddingAFeatureReachTheInspectionPlanInTheSite()
        {
            string optionsFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataServerServiceOptions.xml");
            string options = File.ReadAllText(optionsFile);
            string part = "CV-BRACKET-" + tag;
            File.WriteAllText(optionsFile, Regex.Replace(options.Replace("<SPFEnabled>false<", "<SPFEnabled>true<"), "<SPFServerHost>[^<]*<", "<SPFServerHost>" + SpfHost + "<"));
            try
            {
                using (Start())
                {
                    var client = Client();
                    DataInfo first = CoreViewCycle(), second = CoreViewCycle();
                    // The second cycle, of another serial, adds the feature H2.
                    string text = (string)second.Data;
                    string feature = Regex.Match(text, "<Feature .*</Feature>", RegexOptions.Singleline).Value;
                    second.Data = text.Replace("CV-0001-", "CV-0002-").Replace(feature, feature + feature.Replace("H1", "H2").Replace("<ID>1</ID>", "<ID>2</ID>"));
                    client.addData(first);
                    Assert.Equal(0, client.sendCtn(new byte[] { 1, 2, 3 }, part, "A").errorStatus);
                    client.addData(second);
                }
            }
            finally
            {
                File.WriteAllText(optionsFile, options);
            }
            // The adapter's dialogs left no WinForms context on the service's pooled threads: a later
            // call run on such a thread would post its reply to a message loop that never runs.
            var contexts = new ConcurrentBag<string>();
            Parallel.For(0, 200, i => { contexts.Add(SynchronizationContext.Current?.GetType().Name); Thread.Sleep(5); });
            Assert.DoesNotContain("WindowsFormsSynchronizationContext", contexts);

            // The plan the service created and updated, read from the site it logged in to.
            var theoretical = new TheoreticalPartsBusinessLogic("Oracle");
            string planUid = theoretical.getTheoreticalPartAttribute(theoretical.getTheoreticalPartsID(part, "A"), "Inspection Plan GUID");
            var adapter = new SPF.SPFAPI().spfLogin(SpfHost, "SPF", "planner", "planner1");
            IObject plan = adapter.LoginUser.SPFSession.GetObjectByUID(planUid);
            var file = (ISPFFile)plan.GetEnd2Relationships().GetRels("SPFFileComposition").GetEnd1s()[0].Interfaces["ISPFFile"];
            string content = File.ReadAllText(file.Download(Path.Combine(Path.GetTempPath(), "SpfHostServiceTests-" + tag)));
            adapter.Logout();
            Assert.Contains("<partName value=\"" + part + "\" />", content);
            Assert.Contains("<feature id=\"H2\"", content);
            var revision = plan.GetEnd2Relationships().GetRels("RENVATECProductRevisionInspectionPlan").GetEnd1s()[0];
            Assert.Equal(part, ((ISPFDocumentRevision)revision.Interfaces["ISPFDocumentRevision"]).GetDocumentMaster().IObject.Name);
        }
    }
}
