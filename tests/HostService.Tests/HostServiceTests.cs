/*
 * Runs the data server host in-process and drives it through a WCF client. Start reads
 * DataServerServiceOptions.xml, sets EventBusEnabled, and writes the result under the LogStrings
 * options file name. The Host subclass starts the service when it is constructed and stops it when
 * it is disposed, so each using block spans one service lifetime. The per-instance tag is added to
 * the stored names so that rows from earlier runs do not match the lookups.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text.RegularExpressions;
using System.Xml;
using DataServerDataContracts;
using DataServerDataContracts.Pulse;
using DataServerDomain;
using DataServerResources.Properties;
using DataServerService;
using DrabeZa;
using Legacy.CoreView;
using MeasuredPartsDomain;
using TheoreticalPartsDomain;
using WAIASGatewayAccess;
using Xunit;

namespace HostService.Tests
{
    /// <summary>
    /// Starts DataServerHostService as mono-service does (OnStart, OnStop) with the options file in the base
    /// directory and the WCF endpoint of HostService.Tests.dll.config, and calls it through a WCF client.
    /// The options file is shared, so the tests of this class run one after another; rows are made unique.
    /// </summary>
    public partial class HostServiceTests
    {
        /// <summary>
        /// The client connects only to this address, so it must agree with the endpoint the host is
        /// configured with.
        /// </summary>
        private const string Address = "http://127.0.0.1:8751/DataServerService";
        /// <summary>
        /// Ten hex characters of a new GUID. xUnit creates a new class instance for each test, so
        /// every test gets its own tag.
        /// </summary>
        private readonly string tag = Guid.NewGuid().ToString("N").Substring(0, 10);

        private sealed class Host : DataServerHostService
        {
            /// <summary>
            /// Constructing the host starts the service with no arguments. Disposing it stops the
            /// service before the base disposal, which lets a using block scope a running service.
            /// </summary>
            public Host() { OnStart(new string[0]); }
            protected override void Dispose(bool disposing) { OnStop(); base.Dispose(disposing); }
        }

        private static Host Start(string busFolder = null)
        {
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            string options = File.ReadAllText(Path.Combine(baseDir, "DataServerServiceOptions.xml"));
            // Replaces whatever word sits in EventBusEnabled with "true" or "false", lower-cased
            // because bool.ToString gives "True" or "False".
            options = Regex.Replace(options, "<EventBusEnabled>\\w*<", "<EventBusEnabled>" + (busFolder != null).ToString().ToLower() + "<");
            File.WriteAllText(Path.Combine(baseDir, LogStrings.DataServerServiceOptionsFilename), options);
            if (busFolder != null)
            {
                // EventBusIpAddress is given the folder path, the same folder the GatewayAccess
                // subscriber is built on, with a five-second connection timeout.
                File.WriteAllText(Path.Combine(baseDir, LogStrings.EventManagerOptionsFilename), "<EventManagerOptions><EventBusIpAddress>"
                    + busFolder + "</EventBusIpAddress><EventBusConnectionTimeoutSeconds>5</EventBusConnectionTimeoutSeconds></EventManagerOptions>");
            }
            return new Host();
        }

        private static IDataServerWCFService Client()
        {
            // Message size and reader quotas are raised to their maximums, so the default WCF
            // limits do not reject large replies such as parts with binaries.
            var binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue, ReaderQuotas = XmlDictionaryReaderQuotas.Max };
            return new ChannelFactory<IDataServerWCFService>(binding, new EndpointAddress(Address)).CreateChannel();
        }

        /// <summary>The CoreView sample made unique to this test; withoutFeatures leaves its features out.</summary>
        private DataInfo CoreViewCycle(bool withoutFeatures = false)
        {
            string text = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Samples", "coreview.xml"));
            // Appends the tag to the part, serial and cell tokens. With tag 3f9a1c2b7d, for
            // example, CV-0001 becomes CV-0001-3f9a1c2b7d, which is what the assertions later look
            // up.
            foreach (string token in new[] { "CV-BRACKET", "CV-0001", "CELL-1" }) text = text.Replace(token, token + "-" + tag);
            // Singleline lets .* span lines. The greedy match runs from the first opening
            // FeaturesList tag to the last closing one and replaces everything between with an
            // empty element.
            if (withoutFeatures) text = Regex.Replace(text, "<FeaturesList>.*</FeaturesList>", "<FeaturesList />", RegexOptions.Singleline);
            return new DataInfo { Name = "coreview.xml", Path = "NONE", Extension = ".xml", Data = text };
        }

        [Fact]
        public void ServiceStartsAnswersAndStops()
        {
            // The channel is created before the service starts; WCF opens it only on the first
            // call.
            var client = Client();
            using (Start())
            {
                Assert.True(client.getServiceStatus());
            }
            // After disposal, a new channel to the same address must fail with a communication
            // error, showing that OnStop closed the endpoint.
            Assert.ThrowsAny<CommunicationException>(() => Client().getServiceStatus());
        }

        [Fact]
        public void GeneralParameters()
        {
            using (Start())
            {
                var client = Client();
                client.addGeneralParameter(new GENERAL_PARAMETERS { GENERAL_PARAMETER_NAME = "host-" + tag, VALUE = "7" });
                // The ID is assigned by the server, so the row is found by its tagged name in the
                // full list.
                GENERAL_PARAMETERS stored = client.getGeneralParameters().Single(p => p.GENERAL_PARAMETER_NAME == "host-" + tag);
                Assert.Equal("7", client.getGeneralParameter(stored.ID).VALUE);
                client.deleteGeneralParameterByID(stored.ID);
                Assert.DoesNotContain(client.getGeneralParameters(), p => p.GENERAL_PARAMETER_NAME == "host-" + tag);
            }
        }

        [Fact]
        public void TheoreticalDataBinariesAndImages()
        {
            using (Start())
            {
                var client = Client();
                // A part with empty child lists. The ID returned here keys the next lookup.
                long id = client.addTheoreticalData(new THEORETICAL_PARTS { NAME = "TP-" + tag, REVISION = "A", MASTER = 'Y',
                    THEORETICAL_FEATURES = new List<THEORETICAL_FEATURES>(), THEORETICAL_DIMENSIONS = new List<THEORETICAL_DIMENSIONS>(),
                    THEORETICAL_FEATURE_DIMENSIONS = new List<THEORETICAL_FEATURE_DIMENSIONS>(), THEORETICAL_PART_ATTRIBUTES = new List<THEORETICAL_PART_ATTRIBUTES>() });
                Assert.Equal("TP-" + tag, client.getTheoreticalData(id).NAME);

                // Binaries are keyed by part name, revision and binary name, and the stored type
                // comes back through the out parameter.
                client.addTheoreticalBinary("TP-" + tag, "A", new byte[] { 1, 2, 3 }, "drawing", "PDF");
                string type;
                Assert.Equal(new byte[] { 1, 2, 3 }, client.getTheoreticalBinary("TP-" + tag, "A", "drawing", out type));
                Assert.Equal("PDF", type);

                client.addTheoreticalBinary("TP-" + tag, "A", new byte[] { 9, 8 }, "front", "IMAGE");
                // The binary stored with type IMAGE is the one getPartImage returns for this part
                // and revision.
                Assert.Equal(new byte[] { 9, 8 }, client.getPartImage("TP-" + tag, "A").Binary);
            }
        }

        [Fact]
        public void MeasuredDataBinariesAndVodMetaData()
        {
            using (Start())
            {
                var client = Client();
                // addData imports the tagged CoreView sample and returns the ID of the new
                // measured part.
                long measuredId = client.addData(CoreViewCycle());
                MEASURED_PARTS part = client.getMeasuredData(measuredId);
                Assert.Equal("CV-0001-" + tag, part.SERIAL_NUMBER);

                client.addMeasuredBinary(measuredId, new byte[] { 4, 5 }, "frame-1", "JSON-VOD");
                string type;
                Assert.Equal(new byte[] { 4, 5 }, client.getMeasuredBinary(measuredId, "frame-1", out type));
                Assert.Equal("JSON-VOD", type);

                client.addTheoreticalBinary("CV-BRACKET-" + tag, "A", new byte[] { 6 }, "bracket.json", "JSON-VOD");
                // The metadata combines the measured frames of this part and revision, here the
                // frame-1 binary, with the name of the theoretical JSON-VOD binary stored for it.
                VodMetaData vod = client.getVodMetaData(new VodCriteria { PartName = "CV-BRACKET-" + tag, PartVersion = "A" });
                Assert.Equal("frame-1", vod.frames.Single().name);
                Assert.Equal("bracket.json", vod.cadMetaDataName);
            }
        }

        [Fact]
        public void TransactionAndCoreViewOperations()
        {
            using (Start())
            {
                var client = Client();
                // startTransaction stores the first message as an incomplete cycle. The later
                // messages are sent without features, and endTransaction returns the same ID once
                // the cycle is marked complete.
                long id = client.startTransaction(CoreViewCycle());
                Assert.Equal('N', client.getMeasuredData(id).CYCLE_COMPLETE);
                client.addTransactionData(CoreViewCycle(true));
                Assert.Equal(id, client.endTransaction(CoreViewCycle(true)));
                Assert.Equal('Y', client.getMeasuredData(id).CYCLE_COMPLETE);

                StatusInformation status;
                // getCycleLast looks up the newest cycle of the tagged cell; an errorStatus of 0
                // is expected.
                CycleInfo last = client.getCycleLast("CELL-1-" + tag, out status);
                Assert.Equal(0, status.errorStatus);
                Assert.Equal("CV-0001-" + tag, last.SerialNumber);
            }
        }

        [Fact]
        public void PulseOperations()
        {
            using (Start())
            {
                var client = Client();
                // Three tolerance bands around the nominal 50: critical 0 to 100, warning 10 to 90
                // and swing 20 to 80.
                var sensor = new SensorSettings { sensorGuid = Guid.NewGuid(), sensorId = "T1", sensorType = "Temperature", nominalValue = 50,
                    criticalTolerance = new PulseTolerance { LowValue = 0, HighValue = 100 }, warningTolerance = new PulseTolerance { LowValue = 10, HighValue = 90 },
                    swingTolerance = new PulseTolerance { LowValue = 20, HighValue = 80 } };
                var hub = new HubData { hubGuid = Guid.NewGuid(), briefDescription = "HUB-" + tag, description = "hub", sensorData = new List<SensorSettings> { sensor } };
                client.loadHubs(new List<HubData> { hub });
                // getHubs returns every stored hub, so this hub is picked by its GUID, and its
                // sensor is then read back by the sensor GUID.
                Assert.Equal("HUB-" + tag, client.getHubs().Single(h => h.hubGuid == hub.hubGuid).briefDescription);
                Assert.Equal(100, client.getSensorSettings(sensor.sensorGuid).criticalTolerance.HighValue);
            }
        }

        [Fact]
        public void ImportWithTheEventBusPublishesTheCycle()
        {
            // The bus here is a folder under the temp path, passed to GatewayAccess for all three
            // arguments and to Connect.
            string busFolder = Path.Combine(Path.GetTempPath(), "HostServiceTests", tag);
            var subscriber = new GatewayAccess(busFolder, busFolder, busFolder);
            try
            {
                using (Start(busFolder))
                {
                    // The subscriber connects after the service has started and before the import,
                    // so it receives the cycle's messages.
                    subscriber.Connect("subscriber", busFolder);
                    Client().addData(CoreViewCycle());
                }
                // Distinct keeps the order of first appearance, so this also checks the order:
                // started, feature received, complete.
                Assert.Equal(new[] { ASCustomEventMessageType.ASECus_HMDS_CycleStarted, ASCustomEventMessageType.ASECus_HMDS_FeatureReceived, ASCustomEventMessageType.ASECus_HMDS_CycleComplete }, subscriber.GetEventMessages().Select(e => e.Message.MessageType).Distinct());
            }
            finally
            {
                subscriber.Disconnect();
                // Runs even when an assertion fails, and the recursive delete removes whatever the
                // bus left in the folder.
                Directory.Delete(busFolder, true);
            }
        }

        [Fact]
        public void FailuresReachTheClientAsDataServerFaults()
        {
            using (Start())
            {
                var client = Client();
                // A DataServerException: its message and status travel in the fault.
                var badGuid = Assert.Throws<FaultException<DataServerFault>>(() => client.getTheoreticalPartIdByGuid("no guid"));
                Assert.Equal(DataServerFaultStatus.Va, badGuid.Detail.Status);
                // Data of an unrecognised shape is rejected with DataServerInvalidParameter.
                var unknown = Assert.Throws<FaultException<DataServerFault>>(() => client.addData(new DataInfo { Name = "report.xml", Data = "<Report><Value>1</Value></Report>" }));
                Assert.Equal(DataServerFaultStatus.DataServerInvalidParameter, unknown.Detail.Status);
                string type;
                // No binary was stored under this tag, so the lookup faults with Warning rather
                // than NotFound.
                var noBinary = Assert.Throws<FaultException<DataServerFault>>(() => client.getTheoreticalBinary("TP-" + tag, "A", "drawing", out type));
                Assert.Equal(DataServerFaultStatus.Warning, noBinary.Detail.Status);
                // long.MaxValue serves as an ID that no measured binary row has.
                var noMeasuredBinary = Assert.Throws<FaultException<DataServerFault>>(() => client.getMeasuredBinaryByID(long.MaxValue));
                Assert.Equal(DataServerFaultStatus.NotFound, noMeasuredBinary.Detail.Status);
                // Any other error: the generic message and the operation's internal status.
                var internalError = Assert.Throws<FaultException<DataServerFault>>(() => client.updateTheoreticalData(null));
                Assert.Equal(DataServerFaultStatus.DATA_SERVER_INTERNAL_ERROR, internalError.Detail.Status);
            }
        }
    }
}
