/*
 * Runs PulseAPI against the shared database. A hub and its sensors are loaded first, because
 * readings, sensor states, last-update times and machine assignments in these tests all refer to
 * sensors or hubs stored that way. The helpers build sensors with nested tolerance bands, hubs
 * with a random brief description, and single readings. Each test uses new GUIDs and reads back
 * only its own rows. The tests pin down whether unknown ids, repeated readings and empty results
 * come back as null, as an empty list or as a DataServerException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataServerCommon;
using DataServerDataContracts.Pulse;
using Pulse;
using Xunit;

namespace Pulse.Tests
{
    // Runs on the shared MariaDB; every test makes its own hubs, sensors and machines with new GUIDs.
    public partial class PulseAPITests
    {
        /// <summary>
        /// databaseConnection names the configured connection string the API uses.
        /// </summary>
        private readonly PulseAPI api = new PulseAPI(new ServiceOptions { databaseConnection = "Oracle" });
        /// <summary>
        /// T0 carries 120 ms, which shows that readings keep fractions of a second while events are
        /// cut to the whole second.
        /// </summary>
        private static readonly DateTime T0 = new DateTime(2024, 3, 7, 14, 5, 9, 120);

        private static PulseTolerance Band(double low, double high) { return new PulseTolerance { LowValue = low, HighValue = high }; }

        /// <summary>
        /// The warning band is one narrower than the critical band on each side, the swing band two
        /// narrower, and the nominal is the midpoint: Sensor("T1", 10, 90) gives 10–90, 11–89,
        /// 12–88 and a nominal of 50.
        /// </summary>
        private static SensorSettings Sensor(string id, double low, double high)
        {
            return new SensorSettings { sensorGuid = Guid.NewGuid(), sensorId = id, sensorType = "Temperature", nominalValue = (low + high) / 2,
                criticalTolerance = Band(low, high), warningTolerance = Band(low + 1, high - 1), swingTolerance = Band(low + 2, high - 2) };
        }

        /// <summary>
        /// Loads one hub holding the given sensors, with a fresh GUID and an eight-hex-digit suffix
        /// on its brief description.
        /// </summary>
        private HubData LoadHub(params SensorSettings[] sensors)
        {
            var hub = new HubData { hubGuid = Guid.NewGuid(), briefDescription = "HUB-" + Guid.NewGuid().ToString("N").Substring(0, 8), description = "Line 1 hub", sensorData = sensors.ToList() };
            api.loadHubs(new List<HubData> { hub });
            return hub;
        }

        /// <summary>
        /// The state is stored as given and read back as sensorState.
        /// </summary>
        private static PulseMeasurement Reading(SensorSettings sensor, DateTime when, double value, int state)
        {
            return new PulseMeasurement { sensorGuid = sensor.sensorGuid, measurementTime = when, measuredValue = value, sensorState = state };
        }

        [Fact]
        public void LoadHubs_StoresHubsWithSensors_AndUpdatesThemOnReload()
        {
            var s1 = Sensor("T1", 10, 90);
            var s2 = Sensor("T2", 0, 50);
            var hub = LoadHub(s1, s2);
            var emptyHub = LoadHub();

            var stored = api.getHubs().Single(h => h.hubGuid == hub.hubGuid);
            Assert.Equal(hub.briefDescription, stored.briefDescription);
            // Ordering by g == s2.sensorGuid puts false before true, so s1 comes first whatever
            // order the sensors are stored in.
            Assert.Equal(new[] { s1.sensorGuid, s2.sensorGuid }, stored.sensorData.Select(s => s.sensorGuid).OrderBy(g => g == s2.sensorGuid));
            var t1 = stored.sensorData.Single(s => s.sensorId == "T1");
            Assert.Equal(new[] { 10.0, 90, 11, 89, 12, 88 }, new[] { t1.criticalTolerance.LowValue, t1.criticalTolerance.HighValue, t1.warningTolerance.LowValue,
                t1.warningTolerance.HighValue, t1.swingTolerance.LowValue, t1.swingTolerance.HighValue });
            Assert.DoesNotContain(api.getHubs(), h => h.hubGuid == emptyHub.hubGuid); // a hub without sensors is not listed

            // Reloading with the same GUIDs updates the hub and its sensors in place. s1 is the
            // same object as the one in hub.sensorData, so its new band is part of the reload.
            hub.description = "Line 2 hub";
            s1.criticalTolerance = Band(5, 95);
            api.loadHubs(new List<HubData> { hub });
            Assert.Equal("Line 2 hub", api.getHubs().Single(h => h.hubGuid == hub.hubGuid).description);
            Assert.Equal(95, api.getSensorSettings(s1.sensorGuid).criticalTolerance.HighValue);
        }

        [Fact]
        public void AddPulseMeasurement_StoresReading_ReadBackBetweenDates()
        {
            var sensor = Sensor("P1", 0, 10);
            LoadHub(sensor);
            api.addPulseMeasurement(Reading(sensor, T0, 4.25, 3));
            api.addPulseMeasurement(Reading(sensor, T0.AddMinutes(1), 5.5, 12));

            var data = api.getSensorData(sensor.sensorGuid, T0.AddSeconds(-1), T0.AddMinutes(2));
            // The window runs from one second before T0 to two minutes after it; both readings
            // come back in time order, T0 with its milliseconds intact.
            Assert.Equal(new[] { T0, T0.AddMinutes(1) }, data.Select(d => d.measurementTime));
            Assert.Equal(new[] { 4.25, 5.5 }, data.Select(d => d.measuredValue));
            Assert.Equal(new[] { 3, 12 }, data.Select(d => d.sensorState));
            // A start equal to the end still returns the reading at exactly T0, so both bounds are
            // inclusive.
            Assert.Single(api.getSensorData(sensor.sensorGuid, T0, T0));
            // An empty window or an unknown sensor gives null, not an empty list.
            Assert.Null(api.getSensorData(sensor.sensorGuid, T0.AddDays(1), T0.AddDays(2)));
            Assert.Null(api.getSensorData(Guid.NewGuid(), T0, T0.AddDays(1)));
        }

        [Fact]
        public void AddPulseMeasurement_RejectsStoredReadingAndUnknownSensor()
        {
            var sensor = Sensor("P2", 0, 10);
            LoadHub(sensor);
            api.addPulseMeasurement(Reading(sensor, T0, 1, 0));

            // A second reading for the same sensor and time is refused even with another value,
            // and the first reading keeps its value of 1.
            Assert.Throws<DataServerException>(() => api.addPulseMeasurement(Reading(sensor, T0, 2, 0)));
            // A sensor that was never loaded through a hub is unknown and refused.
            Assert.Throws<DataServerException>(() => api.addPulseMeasurement(Reading(Sensor("X", 0, 1), T0, 1, 0)));
            Assert.Equal(new[] { 1.0 }, api.getSensorData(sensor.sensorGuid, T0, T0).Select(d => d.measuredValue));
        }

        [Fact]
        public void AddPulseMeasurementBatch_StoresNewReadings_CountsRejectedOnes()
        {
            var sensor = Sensor("B1", 0, 10);
            LoadHub(sensor);
            api.addPulseMeasurement(Reading(sensor, T0, 1, 0));

            // The batch carries on past refused readings: the repeated time and the unknown sensor
            // count as two refusals, and the two new readings are stored.
            var rejected = api.addPulseMeasurementBatch(new List<PulseMeasurement> {
                Reading(sensor, T0, 9, 0),                     // already stored
                Reading(sensor, T0.AddSeconds(1), 2, 0),
                Reading(Sensor("X", 0, 1), T0, 1, 0),          // unknown sensor
                Reading(sensor, T0.AddSeconds(2), 3, 1) });

            Assert.Equal(2, rejected);
            Assert.Equal(new[] { 1.0, 2, 3 }, api.getSensorData(sensor.sensorGuid, T0, T0.AddSeconds(2)).Select(d => d.measuredValue));
            // An empty batch refuses nothing.
            Assert.Equal(0, api.addPulseMeasurementBatch(new List<PulseMeasurement>()));
        }

        [Fact]
        public void GetSensorSettings_BySensorAndByHub()
        {
            var s1 = Sensor("S1", 1, 9);
            var s2 = Sensor("S2", 2, 8);
            var hub = LoadHub(s1, s2);

            var settings = api.getSensorSettings(s1.sensorGuid);
            // Nominal 5 is the midpoint of 1 and 9; the warning band is 2–8 and the swing band
            // 3–7.
            Assert.Equal(new object[] { "S1", "Temperature", 5.0, 1.0, 9.0, 2.0, 8.0, 3.0, 7.0 }, new object[] { settings.sensorId, settings.sensorType, settings.nominalValue,
                settings.criticalTolerance.LowValue, settings.criticalTolerance.HighValue, settings.warningTolerance.LowValue,
                settings.warningTolerance.HighValue, settings.swingTolerance.LowValue, settings.swingTolerance.HighValue });
            Assert.Null(api.getSensorSettings(Guid.NewGuid()));

            // getSensorSettingsByID takes a hub GUID; an unknown hub gives an empty list, where an
            // unknown sensor in getSensorSettings gives null.
            var byHub = api.getSensorSettingsByID(hub.hubGuid);
            Assert.Equal(new[] { s1.sensorGuid, s2.sensorGuid }.OrderBy(g => g), byHub.Select(s => s.sensorGuid).OrderBy(g => g));
            Assert.Empty(api.getSensorSettingsByID(Guid.NewGuid()));
        }

        [Fact]
        public void GetSensorStates_GivesLatestStateOfSensorsWithReadings()
        {
            var s1 = Sensor("ST1", 0, 10);
            var s2 = Sensor("ST2", 0, 10);
            LoadHub(s1, s2);
            // Neither sensor has readings yet, so the whole result is null.
            Assert.Null(api.getSensorStates(new List<Guid> { s1.sensorGuid, s2.sensorGuid }));

            // The later reading is added first, so the expected state 7 has to be picked by time,
            // not by insertion order; s2, still without readings, is left out.
            api.addPulseMeasurement(Reading(s1, T0.AddSeconds(5), 1, 7));
            api.addPulseMeasurement(Reading(s1, T0, 1, 4));
            var states = api.getSensorStates(new List<Guid> { s1.sensorGuid, s2.sensorGuid });
            Assert.Equal(s1.sensorGuid, states.Single().sensorGuid);
            Assert.Equal(7, states.Single().sensorState);
        }

        [Fact]
        public void HubEvents_AddedThenReadLatestAndByDate()
        {
            var hub = LoadHub(Sensor("E1", 0, 10));
            var quiet = Guid.NewGuid();
            api.addPulseEvents(hub.hubGuid, new List<RENVATECPulseEvent> {
                new RENVATECPulseEvent { EventID = 1, TimeStamp = T0, EventDescription = "Started", Param0 = "a'b" },
                new RENVATECPulseEvent { EventID = 2, TimeStamp = T0.AddHours(1), EventDescription = "Limit" },
                new RENVATECPulseEvent { EventID = 1, TimeStamp = T0.AddHours(2), EventDescription = "Started" } });

            // Expected times drop the 120 ms of T0.
            var seconds = T0.AddMilliseconds(-120); // events are stored to the second
            // An empty id list lets every event id through, and 2 keeps the two newest. Each hub
            // asked for gets an entry in the order given, and the hub with no events gets null
            // events.
            var latest = api.getLatestHubEvents(new List<Guid> { hub.hubGuid, quiet }, new List<int>(), 2);
            Assert.Equal(new[] { seconds.AddHours(2), seconds.AddHours(1) }, latest[0].pulseEventData.Select(e => e.TimeStamp));
            Assert.Null(latest[1].pulseEventData);
            // Filtering on id 1 returns both Started events, newest first; the quote in Param0
            // comes back unchanged.
            var started = api.getLatestHubEvents(new List<Guid> { hub.hubGuid }, new List<int> { 1 }, 10)[0].pulseEventData;
            Assert.Equal(new[] { seconds.AddHours(2), seconds }, started.Select(e => e.TimeStamp));
            Assert.Equal("a'b", started[1].Param0);

            // The window from T0 plus 30 minutes to T0 plus one hour holds only the Limit event.
            // Null bounds and a null id filter return all three events.
            var byDate = api.getHubEventsByDate(new List<Guid> { hub.hubGuid }, null, T0.AddMinutes(30), T0.AddHours(1))[0].pulseEventData;
            Assert.Equal(new int?[] { 2 }, byDate.Select(e => e.EventID));
            Assert.Equal(3, api.getHubEventsByDate(new List<Guid> { hub.hubGuid }, null, null, null)[0].pulseEventData.Count);
        }

        [Fact]
        public void GetHubLastUpdateData_GivesTimeOfLastReadingOfHubsWithData()
        {
            var sensor = Sensor("L1", 0, 10);
            var hub = LoadHub(sensor);
            // A hub without readings, like an unknown hub, leaves the whole result null.
            Assert.Null(api.getHubLastUpdateData(new List<Guid> { hub.hubGuid, Guid.NewGuid() }));

            api.addPulseMeasurement(Reading(sensor, T0, 1, 0));
            api.addPulseMeasurement(Reading(sensor, T0.AddMinutes(3), 1, 0));
            var last = api.getHubLastUpdateData(new List<Guid> { hub.hubGuid }).Single();
            Assert.Equal(hub.hubGuid, last.UID);
            Assert.Equal(hub.briefDescription, last.Name);
            // The time of the newest reading comes back exactly, milliseconds included.
            Assert.Equal(T0.AddMinutes(3), last.LastDataReceived);
        }

        [Fact]
        public void MachineHubs_SetGetAndAssigned()
        {
            var s1 = Sensor("M1", 0, 10);
            var s2 = Sensor("M2", 0, 10);
            var hub = LoadHub(s1, s2);
            // The flag is set after the hub was loaded, so it reaches storage only through
            // setMachineHubs.
            s1.sensorSelected = true;
            var machine = new MachineData { machineGuid = Guid.NewGuid(), machineDescription = "Mill 7", hubData = new List<HubData> { hub } };
            api.setMachineHubs(machine);

            // An unknown machine GUID is skipped, not returned as an empty entry.
            var stored = api.getMachineHubs(new List<Guid> { machine.machineGuid, Guid.NewGuid() }).Single();
            Assert.Equal("Mill 7", stored.machineDescription);
            var sensors = stored.hubData.Single().sensorData;
            Assert.True(sensors.Single(s => s.sensorGuid == s1.sensorGuid).sensorSelected);
            Assert.False(sensors.Single(s => s.sensorGuid == s2.sensorGuid).sensorSelected);
            // getAssignedHubs lists hub GUIDs as strings.
            Assert.Contains(hub.hubGuid.ToString(), api.getAssignedHubs());

            // an unknown hub fails the whole call: the machine keeps its earlier assignment
            var unknown = new MachineData { machineGuid = machine.machineGuid, machineDescription = "Mill 7", hubData = new List<HubData> { new HubData { hubGuid = Guid.NewGuid() } } };
            Assert.Throws<DataServerException>(() => api.setMachineHubs(unknown));
            Assert.Equal(hub.hubGuid, api.getMachineHubs(new List<Guid> { machine.machineGuid }).Single().hubData.Single().hubGuid);

            // an empty hub list removes the machine and its assignments
            api.setMachineHubs(new MachineData { machineGuid = machine.machineGuid });
            Assert.Empty(api.getMachineHubs(new List<Guid> { machine.machineGuid }));
            Assert.DoesNotContain(hub.hubGuid.ToString(), api.getAssignedHubs());
        }
    }
}
