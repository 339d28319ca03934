using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text.RegularExpressions;
using System.Xml;
using DataServerDataContracts;
using DataServerService;
using SPF.Client.Schema.Interface;
using TheoreticalPartsDomain;
using Xunit;

// The host tests share the options file beside the program and the WCF port, so none run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HostService.Tests
{
    /// <summary>
    /// The data server with SPFEnabled in its options file, started as mono-service does: it reaches the
    /// stand-in PLM site that the options name (seeded from StandInSite.xml beside the program), on a
    /// port of the tests' own.
    /// </summary>
    public class SpfHostServiceTests
    {
        private const string SpfHost = "127.0.0.1:8761";
        private readonly string tag = Guid.NewGuid().ToString("N").Substring(0, 10);

        private sealed class Host : DataServerHostService
        {
            public Host() { OnStart(new string[0]); }
            protected override void Dispose(bool disposing) { OnStop(); base.Dispose(disposing); }
        }

        /// <summary>The CoreView sample made unique to this test; withSecondFeature adds the feature H2.</summary>
        private DataInfo CoreViewCycle(string serial, bool withSecondFeature)
        {
            string text = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Samples", "coreview.xml"));
            foreach (string token in new[] { "CV-BRACKET", "CELL-1" }) text = text.Replace(token, token + "-" + tag);
            text = text.Replace("CV-0001", serial + "-" + tag);
            string feature = Regex.Match(text, "<Feature .*</Feature>", RegexOptions.Singleline).Value;
            if (withSecondFeature) text = text.Replace(feature, feature + feature.Replace("H1", "H2").Replace("<ID>1</ID>", "<ID>2</ID>"));
            return new DataInfo { Name = "coreview.xml", Path = "NONE", Extension = ".xml", Data = text };
        }

        [Fact]
        public void ACtnAndACycleAddingAFeatureReachTheInspectionPlanInTheSite()
        {
            string optionsFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataServerServiceOptions.xml");
            string options = File.ReadAllText(optionsFile);
            string part = "CV-BRACKET-" + tag;
            File.WriteAllText(optionsFile, Regex.Replace(options.Replace("<SPFEnabled>false<", "<SPFEnabled>true<"), "<SPFServerHost>[^<]*<", "<SPFServerHost>" + SpfHost + "<"));
            try
            {
                using (new Host())
                {
                    var client = new ChannelFactory<IDataServerWCFService>(new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue, ReaderQuotas = XmlDictionaryReaderQuotas.Max },
                        new EndpointAddress("http://127.0.0.1:8751/DataServerService")).CreateChannel();
                    client.addData(CoreViewCycle("CV-0001", false));
                    Assert.Equal(0, client.sendCtn(new byte[] { 1, 2, 3 }, part, "A").errorStatus);
                    client.addData(CoreViewCycle("CV-0002", true));
                }
            }
            finally
            {
                File.WriteAllText(optionsFile, options);
            }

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
