/*
 * Extends PulseAPITests with its api and helpers. One test checks that readings a few milliseconds
 * into a second are stored and filtered by those milliseconds. The other checks that hub events
 * given out of order come back from getHubEventsByDate newest first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataServerDataContracts.Pulse;
using Xunit;

namespace Pulse.Tests
{
    /// <summary>Reading times under a tenth of a second, and hub events by date.</summary>
    public partial class PulseAPITests
    {
        /// <summary>
        /// Starts on a whole second, so the milliseconds added below are the only fraction.
        /// </summary>
        private static readonly DateTime WholeSecond = new DateTime(2024, 3, 7, 7, 30, 15);

        [Fact]
        public void Readings_UnderTenthOfSecond_KeepTheirMilliseconds()
        {
            var sensor = Sensor("MS1", 0, 300);
            LoadHub(sensor);
            // Each reading's value equals its millisecond offset, so a value identifies its
            // reading.
            Func<int, PulseMeasurement> reading = ms => Reading(sensor, WholeSecond.AddMilliseconds(ms), ms, 0);
            api.addPulseMeasurement(reading(5));
            // The batch returns how many readings it refused: zero here.
            Assert.Equal(0, api.addPulseMeasurementBatch(new List<PulseMeasurement> { reading(40), reading(250) }));

            Assert.Equal(new[] { 5, 40, 250 }.Select(ms => WholeSecond.AddMilliseconds(ms)),
                api.getSensorData(sensor.sensorGuid, WholeSecond, WholeSecond.AddSeconds(1)).Select(d => d.measurementTime));
            // From 50 ms on, only the 250 ms reading remains, so the date filter compares below
            // the second as well.
            Assert.Equal(new[] { 250.0 }, api.getSensorData(sensor.sensorGuid, WholeSecond.AddMilliseconds(50), WholeSecond.AddSeconds(1)).Select(d => d.measuredValue));
        }

        [Fact]
        public void HubEventsByDate_ComeBackNewestFirst()
        {
            // The events go to a hub GUID that was never loaded, and addPulseEvents accepts it.
            var hub = Guid.NewGuid();
            api.addPulseEvents(hub, new List<RENVATECPulseEvent> {
                new RENVATECPulseEvent { EventID = 1, TimeStamp = WholeSecond.AddHours(1), EventDescription = "Limit" },
                new RENVATECPulseEvent { EventID = 1, TimeStamp = WholeSecond, EventDescription = "Started" },
                new RENVATECPulseEvent { EventID = 1, TimeStamp = WholeSecond.AddHours(2), EventDescription = "Stopped" } });

            var byDate = api.getHubEventsByDate(new List<Guid> { hub }, null, WholeSecond, WholeSecond.AddHours(2))[0].pulseEventData;
            // Times here are whole seconds, so the events at exactly the start and exactly the end
            // coming back shows that both bounds are inclusive.
            Assert.Equal(new[] { WholeSecond.AddHours(2), WholeSecond.AddHours(1), WholeSecond }, byDate.Select(e => e.TimeStamp));
        }
    }
}
