using System;
using System.Collections.Generic;
using System.Linq;
using DataServerCommon;
using DataServerDataContracts.Pulse;
using Pulse;
using Xunit;

namespace Pulse.Tests
{
    // Runs on the shared MariaDB; every test makes its own hubs and sensors with new GUIDs. One collection with
    // PulseAPITests: loadHubs numbers new rows max+1 and must not run beside another test class.
    [Collection("Pulse database")]
    public class PulseTimesAndEventOrderTests
    {
        private readonly PulseAPI api = new PulseAPI(new ServiceOptions { databaseConnection = "Oracle" });
        private static readonly DateTime T0 = new DateTime(2024, 3, 7, 7, 30, 15);

        private static PulseMeasurement Reading(Guid sensor, int milliseconds)
        {
            return new PulseMeasurement { sensorGuid = sensor, measurementTime = T0.AddMilliseconds(milliseconds), measuredValue = milliseconds, sensorState = 0 };
        }

        [Fact]
        public void Readings_UnderTenthOfSecond_KeepTheirMilliseconds()
        {
            var band = new PulseTolerance { LowValue = 0, HighValue = 300 };
            var sensor = new SensorSettings { sensorGuid = Guid.NewGuid(), sensorId = "MS1", sensorType = "Temperature", nominalValue = 150,
                criticalTolerance = band, warningTolerance = band, swingTolerance = band };
            api.loadHubs(new List<HubData> { new HubData { hubGuid = Guid.NewGuid(), briefDescription = "HUB-MS", description = "Line 1 hub", sensorData = new List<SensorSettings> { sensor } } });
            api.addPulseMeasurement(Reading(sensor.sensorGuid, 5));
            Assert.Equal(0, api.addPulseMeasurementBatch(new List<PulseMeasurement> { Reading(sensor.sensorGuid, 40), Reading(sensor.sensorGuid, 250) }));

            Assert.Equal(new[] { 5, 40, 250 }.Select(ms => T0.AddMilliseconds(ms)),
                api.getSensorData(sensor.sensorGuid, T0, T0.AddSeconds(1)).Select(d => d.measurementTime));
            Assert.Equal(new[] { 250.0 }, api.getSensorData(sensor.sensorGuid, T0.AddMilliseconds(50), T0.AddSeconds(1)).Select(d => d.measuredValue));
        }

        [Fact]
        public void HubEventsByDate_ComeBackNewestFirst()
        {
            var hub = Guid.NewGuid();
            api.addPulseEvents(hub, new List<RENVATECPulseEvent> {
                new RENVATECPulseEvent { EventID = 1, TimeStamp = T0.AddHours(1), EventDescription = "Limit" },
                new RENVATECPulseEvent { EventID = 1, TimeStamp = T0, EventDescription = "Started" },
                new RENVATECPulseEvent { EventID = 1, TimeStamp = T0.AddHours(2), EventDescription = "Stopped" } });

            var byDate = api.getHubEventsByDate(new List<Guid> { hub }, null, T0, T0.AddHours(2))[0].pulseEventData;
            Assert.Equal(new[] { T0.AddHours(2), T0.AddHours(1), T0 }, byDate.Select(e => e.TimeStamp));
        }
    }
}
