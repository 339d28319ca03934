/*
 * Reads and writes pulse hub sensor data for machines and factories through an SPF session.
 * HubSensorHelper's static methods either build and execute server requests, or walk the
 * RENVATECMachinePulseSensor relation and name lookups, wrapping each object found in a HubSensor.
 * HubSensor either wraps a server object and reads its properties lazily, or holds plain values.
 * Its GetNode output is what UpdateMachineHubData sends. FactoryPulseData turns an expanded
 * factory graph into a factory, machine, hub and sensor tree.
 */
using System;
using System.Collections.Generic;
using SPF.Client.Administration;
using SPF.Client.Schema.Interface;
using SPF.Client.Schema.Collection;
using SPF.Client.Schema.Model;
using System.Xml;

namespace Pulse
{
    public static class HubSensorHelper
    {
        /// <summary>
        /// Does nothing, and sends no request, when the session is null or machineUid is empty.
        /// sensors must not be null, since it is enumerated directly. An empty list still sends a
        /// request that carries only the MachineUID.
        /// </summary>
        public static void UpdateMachineHubData(SPFSession spfSession, string machineUid, List<HubSensor> sensors)
        {
            if (spfSession != null && !string.IsNullOrEmpty(machineUid))
            {
                ServerRequest request = spfSession.CreateRequest("RENVATECManageHubData");
                request.AddQueryElement("MachineUID", machineUid);
                // Each sensor is sent as the RENVATECPulseSensor element from GetNode, holding both its
                // identity and its hub and sensor properties.
                foreach (HubSensor hubsensor in sensors)
                    request.AddQueryElement(hubsensor.GetNode());

                request.Execute();
                // Server-side failures are only seen after Execute and are rethrown as the
                // request's own exception, so callers must catch rather than check a return value.
                if (request.HasFailures())
                    throw request.GetFailureException();
            }
        }

        /// <summary>
        /// Returns null when the session is null, the UID is empty or no machine with that UID
        /// exists in the RENVATECCore domain. Returns an empty list when the machine exists but has
        /// no related sensors, so callers can tell the two cases apart.
        /// </summary>
        public static List<HubSensor> GetMachineHubData(SPFSession spfSession, string machineUid)
        {
            if (spfSession != null && !string.IsNullOrEmpty(machineUid))
            {
                IObject NoMachineObj = spfSession.GetObjectByUIDAndDomain(machineUid, "RENVATECCore");
                if (NoMachineObj != null)
                {
                    List<HubSensor> sensors = new List<HubSensor>();
                    // The machine is end 1 and the sensor is end 2 of RENVATECMachinePulseSensor.
                    // GetHubSensorAssignedMachines walks the same relation from the other end.
                    IObjectDictionary objectDictionary = NoMachineObj.GetEnd1Relationships().
                                    GetRels("RENVATECMachinePulseSensor", ExpandRelationSource.RENVATECCoreToIMMSPulseSensor).GetEnd2s();
                    IObjectEnumerator enumerator = objectDictionary.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        sensors.Add(new HubSensor(enumerator.Value));
                    }
                    return sensors;
                }
            }
            return null;
        }

        /// <summary>
        /// spfSession is not null-checked here. Returns an empty list, never null, when the sensor
        /// object cannot be found.
        /// </summary>
        public static List<RENVATECMachine> GetHubSensorAssignedMachines(SPFSession spfSession, HubSensor sensor)
        {
            List<RENVATECMachine> machines = new List<RENVATECMachine>();
            IObject hubSensorObj = sensor.IObject;
            if (hubSensorObj == null)
                hubSensorObj = spfSession.GetObjectByName(sensor.Name, "IMMSPulseSensor");

            if (hubSensorObj != null)
            {
                IObjectDictionary objectDictionary = hubSensorObj.GetEnd2Relationships().
                                GetRels("RENVATECMachinePulseSensor", ExpandRelationSource.RENVATECCoreToIMMSPulseSensor).GetEnd1s();
                IObjectEnumerator enumerator = objectDictionary.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    // Each RENVATECMachine gets two inputs: the object found by UID from the
                    // related machine's Config value, and the machine object itself.
                    machines.Add(new RENVATECMachine(spfSession.GetObjectByUID(enumerator.Value.Config), enumerator.Value));
                }
            }
            return machines;
        }

        /// <summary>
        /// Returns null when the session is null or the UID is empty. Throws when no factory with
        /// that UID exists in the SPFREFERENCE domain.
        /// </summary>
        public static FactoryPulseData GetHubSensorsForFactory(SPFSession spfSession, string factoryUid)
        {
            FactoryPulseData factoryData = null;
            if (spfSession != null && !string.IsNullOrEmpty(factoryUid))
            {
                IObject factoryObj = spfSession.GetObjectByUIDAndDomain(factoryUid, "SPFREFERENCE");
                if (factoryObj == null)
                    throw new Exception("Factory with UID doesn't exist in database, UID = " + factoryUid);

                ServerRequest request = spfSession.CreateRequest("RENVATECExpandGraphDef");
                request.AddQueryElement(factoryObj.GetObjectNode());
                request.AddQueryElement("GraphDefUID", "DGD_RENVATECPulseSensorFactoryGraph");
                // The graph is expanded with config ignored and relationship objects left out, so
                // the response holds only the factory, machine and sensor objects.
                request.AddQueryElement("IgnoreConfig", "True");
                request.AddQueryElement("IncludeRel", "False");
                request.Execute();

                if (request.HasFailures())
                    throw request.GetFailureException();

                // Only the first Container element of the response is read. Its structure nests
                // machines under the factory and sensors under each machine, which is the order
                // the loops below assume.
                StructuredObjectCollection factoryCollection = spfSession.InstantiateContainer(request.Response.GetElementsByTagName("Container").Item(0)).GetStructure();
                // A new FactoryPulseData is made for each top-level entry, so if several are
                // returned only the last is kept. If none are returned, the result stays null.
                foreach (StructuredObject factory in factoryCollection)
                {
                    factoryData = new FactoryPulseData(factory.IObject);
                    foreach (StructuredObject machine in factory.Children)
                    {
                        FactoryPulseData.PulseMachine pulseMachine = new FactoryPulseData.PulseMachine(machine.IObject);
                        factoryData.PulseMachines.Add(pulseMachine);
                        foreach (StructuredObject hubSensor in machine.Children)
                        {
                            pulseMachine.AddHubSensor(hubSensor.IObject);
                        }
                    }
                }
            }
            return factoryData;
        }

        /// <summary>
        /// Sensor names take the form hub-sensor, as HubSensor.Name composes them, and '*' replaces
        /// whichever part is empty. For example, hubID "H1" with an empty sensorID gives "H1-*",
        /// and both empty gives "*".
        /// </summary>
        public static List<HubSensor> QueryHubSensors(SPFSession spfSession, string hubID, string sensorID)
        {
            List<HubSensor> sensors = new List<HubSensor>();
            string query = string.Empty;
            if (string.IsNullOrEmpty(hubID) && string.IsNullOrEmpty(sensorID))
                query = "*";
            else if (string.IsNullOrEmpty(hubID) && !string.IsNullOrEmpty(sensorID))
                query = "*-" + sensorID;
            else if (!string.IsNullOrEmpty(hubID) && string.IsNullOrEmpty(sensorID))
                query = hubID + "-*";
            else
                query = hubID + "-" + sensorID;

            IObjectDictionary objectDictionary = spfSession.GetObjectsByName(query, "IMMSPulseSensor");
            IObjectEnumerator enumerator = objectDictionary.GetEnumerator();
            while (enumerator.MoveNext())
            {
                sensors.Add(new HubSensor(enumerator.Value));
            }
            return sensors;
        }
    }

    /// <summary>
    /// Holds only what GetHubSensorsForFactory builds. Machines and hubs are exposed as live lists
    /// that callers can change.
    /// </summary>
    public class FactoryPulseData
    {
        private IObject _factory = null;
        private List<PulseMachine> _pulseMachines = null;
        public FactoryPulseData(IObject factory)
        {
            _factory = factory;
            _pulseMachines = new List<PulseMachine>();
        }

        public string FactoryName
        {
            get { return _factory.Name; }
        }
        public string FactoryUID
        {
            get { return _factory.UID; }
        }
        public IObject IObject
        {
            get { return _factory; }
        }
        public List<PulseMachine> PulseMachines
        {
            get { return _pulseMachines; }
        }

        public class PulseMachine
        {
            private IObject _machine = null;
            private List<PulseHub> _pulseHubs = null;

            public PulseMachine(IObject machine)
            {
                _machine = machine;
                _pulseHubs = new List<PulseHub>();
            }

            public string MachineName
            {
                get { return _machine.Name; }
            }
            public string MachineUID
            {
                get { return _machine.UID; }
            }
            public IObject IObject
            {
                get { return _machine; }
            }

            public List<PulseHub> Hubs
            {
                get { return _pulseHubs; }
            }

            /// <summary>
            /// Groups sensors under hubs by an exact, case-sensitive string match on HubId,
            /// creating a hub the first time its ID appears. For example, adding H1-S1, H1-S2 and
            /// H2-S1 gives two hubs, with H1 holding two sensors. The same sensor added twice is
            /// stored twice.
            /// </summary>
            public void AddHubSensor(IObject hubSensor)
            {
                HubSensor spfHubsensor = new HubSensor(hubSensor);
                PulseHub pHub = null;
                foreach (PulseHub hub in Hubs)
                {
                    if (hub.HubId == spfHubsensor.HubId)
                    {
                        pHub = hub;
                        break;
                    }
                }
                if (pHub == null)
                {
                    pHub = new PulseHub();
                    pHub.HubId = spfHubsensor.HubId;
                    _pulseHubs.Add(pHub);
                }

                // Values are copied out of the HubSensor, so the tree holds strings and not server
                // objects. Reading each property triggers the HubSensor's lazy property read.
                PulseHub.PulseSensor pSensor = new PulseHub.PulseSensor();
                pSensor.HubId = pHub.HubId;
                pSensor.SensorId = spfHubsensor.SensorId;
                pSensor.SensorType = spfHubsensor.SensorType;
                pHub.Sensors.Add(pSensor);
            }

            public class PulseHub
            {
                private List<PulseSensor> _pulseSensors = null;
                public PulseHub()
                {
                    _pulseSensors = new List<PulseSensor>();
                }
                public string HubId { get; set; }
                public List<PulseSensor> Sensors
                {
                    get { return _pulseSensors; }
                }

                public class PulseSensor
                {
                    public string HubId { get; set; }
                    public string SensorId { get; set; }
                    public string SensorType { get; set; }
                }
            }
        }
    }

    /// <summary>
    /// Works in one of two modes: wrapping a server object, or holding values from the second
    /// constructor. In the value mode UID is empty and Name is composed from the hub and sensor
    /// IDs.
    /// </summary>
    public class HubSensor
    {
        private IObject _spfObject = null;
        private string _hubId = string.Empty;
        private string _sensorId = string.Empty;
        private string _sensorType = string.Empty;
        private string _hubSensorName = string.Empty;

        public HubSensor(IObject spfObject)
        {
            _spfObject = spfObject;
        }

        public HubSensor(string hubId, string sensorId, string sensorType, string hubSensorName)
        {
            _hubId = hubId;
            _sensorId = sensorId;
            _sensorType = sensorType;
            _hubSensorName = hubSensorName;
        }

        public IObject IObject
        {
            get { return _spfObject; }
        }
        public string UID
        {
            get { return _spfObject != null ? _spfObject.UID : string.Empty; }
        }
        public string Name
        {
            // With no object, the name is built as hub ID, hyphen, sensor ID, so "H1" and "S2"
            // give "H1-S2". This is the same pattern QueryHubSensors searches for and
            // GetHubSensorAssignedMachines looks up.
            get { return _spfObject != null ? _spfObject.Name : _hubId + "-" + _sensorId; }
        }
        public string HubId
        {
            get
            {
                // The value is read from the IMMSPulseSensor interface on first access and then
                // cached. A value set through the setter is returned instead of the object's
                // value. An empty value is read again on every access, and so is one set to empty,
                // because the empty check decides whether to read.
                if (string.IsNullOrEmpty(_hubId) && _spfObject != null)
                    _hubId = _spfObject.Interfaces["IMMSPulseSensor"].Properties["RENVATECPulseHubId"].ToDisplayString();
                return _hubId;
            }
            set { _hubId = value; }
        }
        public string SensorId
        {
            get
            {
                if (string.IsNullOrEmpty(_sensorId) && _spfObject != null)
                    _sensorId = _spfObject.Interfaces["IMMSPulseSensor"].Properties["RENVATECPulseSensorId"].ToDisplayString();
                return _sensorId;
            }
            set { _sensorId = value; }
        }
        public string SensorType
        {
            get
            {
                if (string.IsNullOrEmpty(_sensorType) && _spfObject != null)
                    _sensorType = _spfObject.Interfaces["IMMSPulseSensor"].Properties["RENVATECPulseSensorType"].ToDisplayString();
                return _sensorType;
            }
            set { _sensorType = value; }
        }
        public string HubSensorName
        {
            get
            {
                if (string.IsNullOrEmpty(_hubSensorName) && _spfObject != null)
                    _hubSensorName = _spfObject.Interfaces["IMMSPulseSensor"].Properties["RENVATECPulseSensorName"].ToDisplayString();
                return _hubSensorName;
            }
            set { _hubSensorName = value; }
        }

        /// <summary>
        /// Builds the element in a new XmlDocument on each call. Properties are read through their
        /// getters, so lazily loaded values are fetched here. UID is written as an empty attribute
        /// when no object is wrapped.
        /// </summary>
        public XmlNode GetNode()
        {
            XmlDocument document = new XmlDocument();

            XmlElement element1 = document.CreateElement("RENVATECPulseSensor");
            document.AppendChild(element1);

            XmlElement element2 = document.CreateElement("IObject");
            element2.SetAttribute("Name", this.Name);
            element2.SetAttribute("UID", this.UID);
            element1.AppendChild(element2);

            XmlElement element3 = document.CreateElement("IMMSPulseSensor");
            element3.SetAttribute("RENVATECPulseHubId", this.HubId);
            element3.SetAttribute("RENVATECPulseSensorId", this.SensorId);
            element3.SetAttribute("RENVATECPulseSensorType", this.SensorType);
            element3.SetAttribute("RENVATECPulseSensorName", this.HubSensorName);
            element1.AppendChild(element3);

            return element1;
        }
    }
}
