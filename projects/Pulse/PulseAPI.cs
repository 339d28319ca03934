/*
 * Exposes the Pulse hub, sensor, measurement, event and machine-hub operations as a thin layer
 * that passes each call straight to a single PulseHelper built from the ServiceOptions given to
 * the constructor. Each public method first builds a logging string by reflection from its own
 * declaring type and method name. It then writes an enter entry, makes the one helper call and
 * writes an exit entry, and it writes the exit entry in the catch block too before rethrowing. No
 * method checks or changes its arguments or results, so any validation, null handling and
 * empty-list behaviour is whatever PulseHelper does.
 */
using System;
using System.Reflection;
using System.Collections.Generic;

using DataServerCommon;
using DataServerDataContracts;
using DataServerDataContracts.Pulse;
using DataServerResources.Properties;

namespace Pulse
{
    #region PulseAPI
    /// <summary>
    /// Api Accessor for Pulse related information
    /// </summary>
    public class PulseAPI  
    {
        // This program's logging object
        protected readonly DataServerLogger logger;

        // Our service call options
        private ServiceOptions serviceOptions;

        // our helper
        private PulseHelper pulseHelper;

        /// <summary>
        /// Builds the logger and then the helper from the given options; every other method relies
        /// on both, so a throw here leaves no usable instance.
        /// </summary>
        public PulseAPI(ServiceOptions options)
        {
            // ReflectedType can be null, so the type name falls back to an empty string rather
            // than throwing; here the method name is the constructor's reflected name.
            string loggingString = string.Format(LogStrings.DataServerAPIBaseFormat, MethodInfo.GetCurrentMethod().ReflectedType != null ? MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodInfo.GetCurrentMethod().Name);
            try
            {
                // The logger is created inside the try, so the catch below must allow for it still
                // being null if this constructor throws.
                logger = new DataServerLogger();
                logger.LogPulseEnter(loggingString);
                // The options are stored and handed to the helper; this class reads them nowhere
                // else.
                serviceOptions = options;
                // The one helper instance is shared by every later call on this object.
                pulseHelper = new PulseHelper(serviceOptions);
                logger.LogPulseExit(loggingString);
            }
            catch (Exception e)
            {
                // Only logs the exit when the logger was created before the failure, so a failing
                // logger constructor does not cause a NullReferenceException that hides the real
                // exception.
                if (logger != null)
                {
                    logger.LogPulseExit(loggingString);
                }
                // A bare throw rethrows the original exception with its stack trace kept, so
                // callers see the helper's or logger's failure unchanged.
                throw;
            }
        }

        /// <summary>
        /// Passes the hub list to the helper unchanged, with no return value; a null or empty list
        /// reaches the helper as given.
        /// </summary>
        public void loadHubs(List<HubData> hubData)
        {
            // Same reflection-built string as in every method, giving the declaring type's full
            // name and the method name for the enter and exit entries.
            string loggingString = string.Format(LogStrings.DataServerAPIBaseFormat, MethodInfo.GetCurrentMethod().ReflectedType != null ? MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodInfo.GetCurrentMethod().Name);
            // Logged before the try, so the enter entry is written even though it is not covered
            // by the catch.
            logger.LogPulseEnter(loggingString);

            try
            {
                pulseHelper.LoadHubs(hubData);
                // The exit entry is written only after the helper returns, so on success there is
                // exactly one enter and one exit entry.
                logger.LogPulseExit(loggingString);
            }
            catch (Exception e)
            {
                // On failure the exit entry is still written so enter and exit entries stay
                // paired, then the exception is rethrown untouched.
                logger.LogPulseExit(loggingString);
                throw;
            }
        }

        /// <summary>
        /// Returns whatever hub list the helper gives back, with no copy or filtering.
        /// </summary>
        public List<HubData> getHubs( )
        {
            string loggingString = string.Format(LogStrings.DataServerAPIBaseFormat, MethodInfo.GetCurrentMethod().ReflectedType != null ? MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodInfo.GetCurrentMethod().Name);
            logger.LogPulseEnter(loggingString);

            try
            {

                // Unlike most methods here, the exit entry is written before the helper runs, so
                // if getHubs throws, the catch writes a second exit entry for this one call.
                logger.LogPulseExit(loggingString);
                // The helper's result is returned directly rather than held in a local first.
                return pulseHelper.getHubs();
            }
            catch (Exception e)
            {
                logger.LogPulseExit(loggingString);
                throw;
            }
        }

        /// <summary>
        /// Passes the hub ids straight through and returns the helper's last-transaction entries.
        /// </summary>
        public List<PulseLastTransaction> getHubLastUpdateData(List<Guid> hubIDs)
        {
            string loggingString = string.Format(LogStrings.DataServerAPIBaseFormat, MethodInfo.GetCurrentMethod().ReflectedType != null ? MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodInfo.GetCurrentMethod().Name);
            logger.LogPulseEnter(loggingString);

            try
            {

                // As in getHubs, exit is logged before the helper call, so a throw from it gives
                // two exit entries.
                logger.LogPulseExit(loggingString);
                return pulseHelper.getHubLastUpdateData(hubIDs);
            }
            catch (Exception e)
            {
                logger.LogPulseExit(loggingString);
                throw;
            }
        }

        /// <summary>
        /// Adds a single measurement through the helper; nothing is returned, so failure shows only
        /// as an exception.
        /// </summary>
        public void addPulseMeasurement(PulseMeasurement pulseMeasurement)
        {
            string loggingString = string.Format(LogStrings.DataServerAPIBaseFormat, MethodInfo.GetCurrentMethod().ReflectedType != null ? MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodInfo.GetCurrentMethod().Name);
            logger.LogPulseEnter(loggingString);

            try
            {
                pulseHelper.addPulseMeasurement(pulseMeasurement);
                logger.LogPulseExit(loggingString);
            }
            catch (Exception e)
            {
                logger.LogPulseExit(loggingString);
                throw;
            }
        }

        /// <summary>
        /// Adds several measurements in one helper call and returns the helper's Int32 result
        /// unchanged; what that count means is set by the helper.
        /// </summary>
        public Int32 addPulseMeasurementBatch(List<PulseMeasurement> pulseMeasurements)
        {
            string loggingString = string.Format(LogStrings.DataServerAPIBaseFormat, MethodInfo.GetCurrentMethod().ReflectedType != null ? MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodInfo.GetCurrentMethod().Name);
            logger.LogPulseEnter(loggingString);

            try
            {
                // The result is kept in a local so the exit entry can be written after the call
                // succeeds and before returning.
                Int32 result = pulseHelper.addPulseMeasurementBatch(pulseMeasurements);
                logger.LogPulseExit(loggingString);
                return result;
            }
            catch (Exception e)
            {
                logger.LogPulseExit(loggingString);
                throw;
            }
        }

        /// <summary>
        /// Passes the sensor id and both dates through unchanged; no check is made here that
        /// startDate is before endDate.
        /// </summary>
        public List<PulseMeasurement> getSensorData(Guid sensorGuid, DateTime startDate, DateTime endDate)
        {
            string loggingString = string.Format(LogStrings.DataServerAPIBaseFormat, MethodInfo.GetCurrentMethod().ReflectedType != null ? MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodInfo.GetCurrentMethod().Name);
            logger.LogPulseEnter(loggingString);

            try
            {
                List<PulseMeasurement> result = pulseHelper.getSensorData(sensorGuid, startDate, endDate);
                logger.LogPulseExit(loggingString);
                return result;
            }
            catch (Exception e)
            {
                logger.LogPulseExit(loggingString);
                throw;
            }
        }

        /// <summary>
        /// Returns the settings for one sensor id as the helper gives them, including a null if the
        /// helper returns one.
        /// </summary>
        public SensorSettings getSensorSettings(Guid sensorGuid)
        {
            string loggingString = string.Format(LogStrings.DataServerAPIBaseFormat, MethodInfo.GetCurrentMethod().ReflectedType != null ? MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodInfo.GetCurrentMethod().Name);
            logger.LogPulseEnter(loggingString);

            try
            {
                SensorSettings result = pulseHelper.getSensorSettings(sensorGuid);
                logger.LogPulseExit(loggingString);
                return result;
            }
            catch (Exception e)
            {
                logger.LogPulseExit(loggingString);
                throw;
            }
        }

        /// <summary>
        /// Despite the name, the argument is a hub id, and the result is a list of settings rather
        /// than a single entry.
        /// </summary>
        public List<SensorSettings> getSensorSettingsByID(Guid hubGuid)
        {
            string loggingString = string.Format(LogStrings.DataServerAPIBaseFormat, MethodInfo.GetCurrentMethod().ReflectedType != null ? MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodInfo.GetCurrentMethod().Name);
            logger.LogPulseEnter(loggingString);

            try
            {
                List<SensorSettings> result = pulseHelper.getSensorSettingsByID(hubGuid);
                logger.LogPulseExit(loggingString);
                return result;
            }
            catch (Exception e)
            {
                logger.LogPulseExit(loggingString);
                throw;
            }
        }

        /// <summary>
        /// Passes the list of sensor ids through and returns the helper's state list.
        /// </summary>
        public List<SensorState> getSensorStates(List<Guid> sensorGuids)
        {
            string loggingString = string.Format(LogStrings.DataServerAPIBaseFormat, MethodInfo.GetCurrentMethod().ReflectedType != null ? MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodInfo.GetCurrentMethod().Name);
            logger.LogPulseEnter(loggingString);

            try
            {
                List<SensorState> result = pulseHelper.getSensorStates(sensorGuids);
                logger.LogPulseExit(loggingString);
                return result;
            }
            catch (Exception e)
            {
                logger.LogPulseExit(loggingString);
                throw;
            }
        }

        /// <summary>
        /// Hands the hub id and its event list to the helper together; nothing is returned.
        /// </summary>
        public void addPulseEvents(Guid hubGuid, List<RENVATECPulseEvent> events)
        {
            string loggingString = string.Format(LogStrings.DataServerAPIBaseFormat, MethodInfo.GetCurrentMethod().ReflectedType != null ? MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodInfo.GetCurrentMethod().Name);
            logger.LogPulseEnter(loggingString);

            try
            {
                pulseHelper.addPulseEvents(hubGuid, events);
                logger.LogPulseExit(loggingString);
            }
            catch (Exception e)
            {
                logger.LogPulseExit(loggingString);
                throw;
            }
        }

        /// <summary>
        /// numEvents is passed on unchanged, so any limit or meaning of zero or negative values is
        /// set by the helper.
        /// </summary>
        public List<HubPulseEvent> getLatestHubEvents(List<Guid> hubIDs, List<int> eventIDs, int numEvents)
        {
            string loggingString = string.Format(LogStrings.DataServerAPIBaseFormat, MethodInfo.GetCurrentMethod().ReflectedType != null ? MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodInfo.GetCurrentMethod().Name);
            logger.LogPulseEnter(loggingString);

            try
            {
                List<HubPulseEvent> result = pulseHelper.getLatestHubEvents(hubIDs, eventIDs, numEvents);
                logger.LogPulseExit(loggingString);
                return result;
            }
            catch (Exception e)
            {
                logger.LogPulseExit(loggingString);
                throw;
            }
        }

        /// <summary>
        /// The nullable start and end dates are passed through as given, so a null bound reaches
        /// the helper as null.
        /// </summary>
        public List<HubPulseEvent> getHubEventsByDate(List<Guid> hubIDs, List<int> eventIDs, DateTime? startDate, DateTime? endDate)
        {
            string loggingString = string.Format(LogStrings.DataServerAPIBaseFormat, MethodInfo.GetCurrentMethod().ReflectedType != null ? MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodInfo.GetCurrentMethod().Name);
            logger.LogPulseEnter(loggingString);

            try
            {
                List<HubPulseEvent> result = pulseHelper.getHubEventsByDate(hubIDs, eventIDs,startDate, endDate);
                logger.LogPulseExit(loggingString);
                return result;
            }
            catch (Exception e)
            {
                logger.LogPulseExit(loggingString);
                throw;
            }
        }

        /// <summary>
        /// Stores the machine's hub assignment through the helper; the whole MachineData object is
        /// passed unchanged.
        /// </summary>
        public void setMachineHubs(MachineData machineData)
        {
            string loggingString = string.Format(LogStrings.DataServerAPIBaseFormat, MethodInfo.GetCurrentMethod().ReflectedType != null ? MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodInfo.GetCurrentMethod().Name);
            logger.LogPulseEnter(loggingString);

            try
            {
                pulseHelper.setMachineHubs(machineData);
                logger.LogPulseExit(loggingString);
            }
            catch(Exception e)
            {
                logger.LogPulseExit(loggingString);
                throw;
            }
        }

        /// <summary>
        /// Returns machine-to-hub data for the given machine ids exactly as the helper returns it.
        /// </summary>
        public List<MachineData> getMachineHubs(List<Guid> machineIDs)
        {
            string loggingString = string.Format(LogStrings.DataServerAPIBaseFormat, MethodInfo.GetCurrentMethod().ReflectedType != null ? MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodInfo.GetCurrentMethod().Name);
            logger.LogPulseEnter(loggingString);

            try
            {
                List<MachineData> result = pulseHelper.getMachineHubs(machineIDs);
                logger.LogPulseExit(loggingString);
                return result;
            }
            catch (Exception e)
            {
                logger.LogPulseExit(loggingString);
                throw;
            }
        }

        /// <summary>
        /// Takes no arguments and returns the helper's list of assigned hubs as strings.
        /// </summary>
        public List<string> getAssignedHubs()
        {
            string loggingString = string.Format(LogStrings.DataServerAPIBaseFormat, MethodInfo.GetCurrentMethod().ReflectedType != null ? MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodInfo.GetCurrentMethod().Name);
            logger.LogPulseEnter(loggingString);

            try
            {
                List<string> result = pulseHelper.getAssignedHubs();
                logger.LogPulseExit(loggingString);
                return result;
            }
            catch (Exception e)
            {
                logger.LogPulseExit(loggingString);
                throw;
            }
        }
    }
    #endregion PulseAPI
}
