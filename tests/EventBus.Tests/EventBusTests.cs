/*
 * Tests for the event bus publisher, NotificationManager and the registration of the custom
 * message types. Each test writes an options file into the base directory that points the bus
 * address at a temporary folder. A GatewayAccess connected to the same folder then plays the
 * subscriber and reads back what was published. The publisher is used in the order init, which
 * reads the options file, then connect, sends and disconnect, although a send also connects on its
 * own. Dispose deletes the options file and the folder after each test.
 */
using System;
using System.IO;
using System.Linq;
using DataServerResources.Properties;
using DrabeZa;
using RenvatecEventManager;
using WAIASEventBusFoundation;
using WAIASGatewayAccess;
using Xunit;

namespace EventBus.Tests
{
    // The options file lives in the test's base directory, so the tests of this class run one after another.
    public class EventBusTests : IDisposable
    {
        /// <summary>
        /// A new GUID folder per test instance keeps the files of one test away from the next.
        /// </summary>
        private readonly string busFolder = Path.Combine(Path.GetTempPath(), "EventBusTests", Guid.NewGuid().ToString("N"));
        private static string OptionsPath { get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, LogStrings.EventManagerOptionsFilename); } }

        private void WriteOptions(string address, int timeoutSeconds)
        {
            // The XML is built by concatenation, and init reads it back from this fixed path.
            File.WriteAllText(OptionsPath, "<EventManagerOptions><EventBusIpAddress>" + address + "</EventBusIpAddress>"
                + "<EventBusConnectionTimeoutSeconds>" + timeoutSeconds + "</EventBusConnectionTimeoutSeconds></EventManagerOptions>");
        }

        private GatewayAccess Subscribe()
        {
            // The subscriber is connected to the bus folder before the first send in each test, so
            // it receives every published message.
            var subscriber = new GatewayAccess(busFolder, busFolder, busFolder);
            subscriber.Connect("subscriber", busFolder);
            return subscriber;
        }

        public void Dispose()
        {
            File.Delete(OptionsPath);
            if (Directory.Exists(busFolder)) Directory.Delete(busFolder, true);
        }

        [Fact]
        public void EventBus_PublishesCycleEventsAndErrorsToSubscribers()
        {
            WriteOptions(busFolder, 5);
            var eventBus = new RenvatecEventManager.EventBus();
            // init must come before connect, because connect uses the address and timeout that
            // init read.
            Assert.True(eventBus.init());
            Assert.True(eventBus.connect());
            Assert.True(eventBus.isConnected());
            var subscriber = Subscribe();
            var when = new DateTime(2024, 3, 7, 14, 5, 9);

            eventBus.eventBusSendCycleStartedMessage("SN-1", when);
            eventBus.eventBusSendFeatureReceivedMessage("SN-1", when, "Bore1", "Pass");
            eventBus.eventBusSendCycleCompleteMessage("SN-1", when, "Completed");
            eventBus.eventBusSendCycleDeletedMessage("SN-1", when);
            // ERROR_SEVERITY arrives at the subscriber as Severity Error.
            eventBus.eventBusSendErrorMessage("disk full", GenericEventMessageErrorMessageSeverityType.ERROR_SEVERITY);
            eventBus.disconnect();
            // The messages stay readable by the subscriber after the publisher has disconnected.
            Assert.False(eventBus.isConnected());

            var messages = subscriber.GetEventMessages().Select(e => e.Message).ToArray();
            // Messages arrive in the order they were sent: the four custom types first, then the
            // system error type.
            Assert.Equal(new[] { ASCustomEventMessageType.ASECus_HMDS_CycleStarted, ASCustomEventMessageType.ASECus_HMDS_FeatureReceived, ASCustomEventMessageType.ASECus_HMDS_CycleComplete, ASCustomEventMessageType.ASECus_HMDS_CycleDeleted, ASESys_ErrorMessage.SystemMessageType }, messages.Select(m => m.MessageType));
            // Only the four custom messages carry the custom assembly ID, so the error message is
            // left out of this check.
            Assert.All(messages.Take(4), m => Assert.Equal(ASCustomEventMessageType.CustAssemblyID, m.AssemblyID));
            Assert.Equal("SN-1", ((ASECus_HMDS_CycleStarted)messages[0]).SerialNumber);
            Assert.Equal(when, ((ASECus_HMDS_CycleStarted)messages[0]).DateTime);
            Assert.Equal("Bore1", ((ASECus_HMDS_FeatureReceived)messages[1]).FeatureName);
            Assert.Equal("Pass", ((ASECus_HMDS_FeatureReceived)messages[1]).FeatureStatus);
            Assert.Equal("Completed", ((ASECus_HMDS_CycleComplete)messages[2]).CycleStatus);
            Assert.Equal("SN-1", ((ASECus_HMDS_CycleDeleted)messages[3]).SerialNumber);
            var error = (ASESys_ErrorMessage)messages[4];
            Assert.Equal("disk full", error.BriefDescription);
            // The single error text fills both the brief and the long description.
            Assert.Equal("disk full", error.LongDescription);
            Assert.Equal(GenericEventMessageErrorMessageSeverityType.Error, error.Severity);
            // each published event also lands in the bus folder, where a run can see it
            Assert.Equal(5, Directory.GetFiles(busFolder, "*.xml").Length);
            Assert.Contains("<FeatureName>Bore1</FeatureName>", File.ReadAllText(Directory.GetFiles(busFolder, "*_8193.xml").Single()));
        }

        [Fact]
        public void EventBus_SendConnectsLazily_AlsoForACycleCompleteBeforeAnyConnect()
        {
            WriteOptions(busFolder, 5);
            var eventBus = new RenvatecEventManager.EventBus();
            eventBus.init();
            eventBus.disconnect(); // before connect: does nothing
            var subscriber = Subscribe();

            // A cycle-complete message sent before any connect still connects the bus and is
            // delivered.
            eventBus.eventBusSendCycleCompleteMessage("SN-2", DateTime.Now, "Aborted");
            Assert.True(eventBus.isConnected());
            eventBus.eventBusSendCycleStartedMessage("SN-2", DateTime.Now);
            Assert.True(eventBus.isConnected());
            eventBus.disconnect();
            // A repeated disconnect is harmless.
            eventBus.disconnect();

            Assert.Equal(new[] { ASCustomEventMessageType.ASECus_HMDS_CycleComplete, ASCustomEventMessageType.ASECus_HMDS_CycleStarted }, subscriber.GetEventMessages().Select(e => e.Message.MessageType));
        }

        [Fact]
        public void EventBus_DoesNotConnectWithoutAddressOrTimeout()
        {
            File.Delete(OptionsPath); // no options file: empty address, 0 s timeout
            var eventBus = new RenvatecEventManager.EventBus();
            Assert.True(eventBus.init());
            Assert.False(eventBus.connect());

            WriteOptions(busFolder, 0); // the connection wait never runs
            // A second init reads the rewritten options file again, and connect still fails
            // because the timeout is 0.
            eventBus.init();
            Assert.False(eventBus.connect());
        }

        [Fact]
        public void EventManagerOptions_CorruptFileFailsInit()
        {
            // The file lacks the timeout element, and init is expected to throw rather than fall
            // back to a default.
            File.WriteAllText(OptionsPath, "<EventManagerOptions><EventBusIpAddress>x</EventBusIpAddress></EventManagerOptions>");
            Assert.ThrowsAny<Exception>(() => new RenvatecEventManager.EventBus().init());
        }

        [Fact]
        public void NotificationManager_ThrowsNotImplementedOnlyThroughItsOwnType()
        {
            WriteOptions(busFolder, 5);
            var manager = new NotificationManager();
            // Through its class type the manager throws with the DataServerNotImplemented message.
            // Through the interface, the same object returns true from init and connect, so the
            // two are different implementations.
            Assert.Equal(LogStrings.DataServerNotImplemented, Assert.ThrowsAny<Exception>(() => manager.init()).Message);
            Assert.ThrowsAny<Exception>(() => manager.sendMessage(new ASECus_HMDS_CycleStarted()));
            IRenvatecEventManager asInterface = manager;
            Assert.True(asInterface.init());
            Assert.True(asInterface.connect());
        }

        [Fact]
        public void ASCustomEventMessageType_RegistersTheFourMessagesInTheFirstListOnly()
        {
            var first = new EventXRefClass();
            // Only the first list passed to Initialize receives the four message types. A second
            // call leaves its list empty, but EventXRef then refers to that second list.
            ASCustomEventMessageType.Initialize(first);
            var second = new EventXRefClass();
            ASCustomEventMessageType.Initialize(second);

            Assert.Equal(typeof(ASECus_HMDS_CycleDeleted), first[ASCustomEventMessageType.ASECus_HMDS_CycleDeleted]);
            Assert.Equal(new[] { ASCustomEventMessageType.ASECus_HMDS_CycleStarted, ASCustomEventMessageType.ASECus_HMDS_FeatureReceived, ASCustomEventMessageType.ASECus_HMDS_CycleComplete, ASCustomEventMessageType.ASECus_HMDS_CycleDeleted }, first.Keys.OrderBy(k => k));
            Assert.Empty(second);
            Assert.Same(second, ASCustomEventMessageType.EventXRef);
        }
    }
}
