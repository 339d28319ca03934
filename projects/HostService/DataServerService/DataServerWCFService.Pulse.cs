/*
 * Exposes the Pulse operations of the WCF data service as thin wrappers. Each public method builds
 * a log header from its own type and name, logs entry, creates a fresh Pulse.PulseAPI from the
 * shared serviceOptions field, forwards its arguments unchanged and returns that call's result.
 * Entry and exit are logged as nested pairs: the general log first on the way in, and the
 * service-API log first on the way out. Every failure inside the try becomes a
 * FaultException<DataServerFault>. A DataServerException keeps its message and status, while any
 * other exception is logged in full and reported to the client only as a generic unhandled-error
 * message.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using DataServerResources;
using DataServerResources.Properties;
using DataServerCommon;
using DataServerDataContracts;
using DataServerDataContracts.Pulse;
using DataServerService;

namespace DataServerService
{
    public partial class DataServerWCFService : IDataServerWCFService
    {
        /// <summary>
        /// Forwards the whole batch in one PulseAPI call and returns its integer result as is. The
        /// batch is not logged, unlike the single-sensor queries below, and no count or null check
        /// is made here.
        /// </summary>
        public int addPulseMeasurementBatch(List<PulseMeasurement> pulseMeasurements)
        {
            // Builds the log tag from the reflected type's full name and the method's name.
            // ReflectedType can be null for a method not declared in a type, and the conditional
            // then passes an empty string so String.Format still gets both arguments. Because the
            // names come from reflection, this block can be copied into a new method without
            // editing.
            string methodHeader =
                String.Format(LogStrings.DataServerAPIBaseFormat,
                    System.Reflection.MethodBase.GetCurrentMethod().ReflectedType != null
                        ? System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.FullName
                        : String.Empty,
                    System.Reflection.MethodBase.GetCurrentMethod().Name);

            // The outer entry log comes first, then the service-API entry. The exit calls run in
            // reverse order so the two scopes nest in the log.
            logger.LogPulseEnter(methodHeader);
            logger.LogPulseServiceAPIEnter(methodHeader);

            // The catches below cover only the work inside this try. The header and the entry
            // logging above run unguarded.
            try
            {
                // A new PulseAPI is built on every call from serviceOptions, so this wrapper
                // shares no API object between requests. Any shared state lives behind
                // serviceOptions.
                var pulseAPI = new Pulse.PulseAPI(serviceOptions);
                var result = pulseAPI.addPulseMeasurementBatch(pulseMeasurements);

                // Exit logging is repeated on each path rather than placed in a finally block. A
                // new return or throw added to this method must also call both exit methods, or
                // the entry/exit pairs stop matching.
                logger.LogPulseServiceAPIExit(methodHeader);
                logger.LogPulseExit(methodHeader);

                return result;
            }
            catch (DataServerException exception)
            {
                // DataServerException must be caught before Exception, because C# rejects a more
                // general catch placed ahead of a more specific one. Its message is logged and
                // passed to the client unchanged.
                logger.LogPulseError(exception.Message, exception);
                logger.LogPulseServiceAPIExit(methodHeader);
                logger.LogPulseExit(methodHeader);

                // The fault carries the exception's own status, so the client sees whichever
                // DataServerFaultStatus the Pulse layer chose, not UnhandledError.
                var dataServerFault = new DataServerFault
                {
                    Message = exception.Message,
                    Status = exception.status,
                };

                // Wrapping the fault in FaultException<DataServerFault> lets WCF send
                // DataServerFault as a typed fault detail. This throw leaves the method and is not
                // caught by the general catch that follows, since catch clauses guard only the try
                // block.
                throw new FaultException<DataServerFault>(dataServerFault);
            }
            catch (Exception exception)
            {
                // Any other exception type reaches this branch and is logged with the full
                // exception under a fixed resource message.
                logger.LogPulseError(DataServerResources.Properties.Resources.DataServerUnableToCompleteRequest, exception);
                logger.LogPulseServiceAPIExit(methodHeader);
                logger.LogPulseExit(methodHeader);

                // The client gets only two resource strings joined by one space, the
                // unable-to-complete text then the see-log-file text, with status UnhandledError.
                // The exception's type, message and stack stay in the log written above.
                var dataServerFault = new DataServerFault
                {
                    Message =
                        String.Format("{0} {1}", DataServerResources.Properties.Resources.DataServerUnableToCompleteRequest,
                            DataServerResources.Properties.Resources.DataServerSeeLogFile),
                    Status = DataServerFaultStatus.UnhandledError,
                };

                throw new FaultException<DataServerFault>(dataServerFault);
            }
        }

        /// <summary>
        /// Returns the measurements PulseAPI gives for one sensor between the two dates. No order
        /// or range check is made here, so a start later than the end reaches PulseAPI as given.
        /// </summary>
        public List<PulseMeasurement> getSensorData(Guid sensorGuid, DateTime startDate, DateTime endDate)
        {
            string methodHeader =
                String.Format(LogStrings.DataServerAPIBaseFormat,
                    System.Reflection.MethodBase.GetCurrentMethod().ReflectedType != null
                        ? System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.FullName
                        : String.Empty,
                    System.Reflection.MethodBase.GetCurrentMethod().Name);

            logger.LogPulseEnter(methodHeader);
            logger.LogPulseServiceAPIEnter(methodHeader);

            try
            {
                // Each argument is logged as label, colon, space, value. For example, the GUID
                // label is followed by the sensor id in its hyphenated 32-digit form. These calls
                // sit inside the try, so a logging failure here also becomes a fault.
                logger.LogPulseParameters(string.Format("{0}: {1}", DataServerResources.Properties.Resources.DataServerGUID, sensorGuid));
                // String.Format renders the DateTime with the current thread's culture, so the
                // logged date text depends on the host's regional settings. The value passed on to
                // PulseAPI is the DateTime itself and is not affected.
                logger.LogPulseParameters(string.Format("{0}: {1}", DataServerResources.Properties.Resources.DataServerStartDateTime, startDate));
                logger.LogPulseParameters(string.Format("{0}: {1}", DataServerResources.Properties.Resources.DataServerEndDateTime, endDate));

                // PulseAPI is created only after the parameters are logged. If building it fails,
                // the request's arguments are already in the log next to the error.
                var pulseAPI = new Pulse.PulseAPI(serviceOptions);
                var result = pulseAPI.getSensorData(sensorGuid, startDate, endDate);

                logger.LogPulseServiceAPIExit(methodHeader);
                logger.LogPulseExit(methodHeader);

                return result;
            }
            catch (DataServerException exception)
            {
                // A DataServerException here most likely comes from the query itself. Its message
                // goes both to the log and, unchanged, into the fault below.
                logger.LogPulseError(exception.Message, exception);
                logger.LogPulseServiceAPIExit(methodHeader);
                logger.LogPulseExit(methodHeader);

                var dataServerFault = new DataServerFault
                {
                    Message = exception.Message,
                    Status = exception.status,
                };

                throw new FaultException<DataServerFault>(dataServerFault);
            }
            catch (Exception exception)
            {
                // The generic branch sends no query detail to the client; the sensor id and dates
                // logged above are what tie the error to the request.
                logger.LogPulseError(DataServerResources.Properties.Resources.DataServerUnableToCompleteRequest, exception);
                logger.LogPulseServiceAPIExit(methodHeader);
                logger.LogPulseExit(methodHeader);

                var dataServerFault = new DataServerFault
                {
                    Message =
                        String.Format("{0} {1}", DataServerResources.Properties.Resources.DataServerUnableToCompleteRequest,
                            DataServerResources.Properties.Resources.DataServerSeeLogFile),
                    Status = DataServerFaultStatus.UnhandledError,
                };

                throw new FaultException<DataServerFault>(dataServerFault);
            }
        }

        /// <summary>
        /// Single-sensor counterpart of getSensorSettingsByID, returning whatever SensorSettings
        /// PulseAPI gives. The result for an unknown GUID, whether null or an exception, is decided
        /// by PulseAPI, not by this wrapper.
        /// </summary>
        public SensorSettings getSensorSettings(Guid sensorGuid)
        {
            string methodHeader =
                String.Format(LogStrings.DataServerAPIBaseFormat,
                    System.Reflection.MethodBase.GetCurrentMethod().ReflectedType != null
                        ? System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.FullName
                        : String.Empty,
                    System.Reflection.MethodBase.GetCurrentMethod().Name);

            logger.LogPulseEnter(methodHeader);
            logger.LogPulseServiceAPIEnter(methodHeader);

            try
            {
                // Only the sensor GUID is logged, since it is the only input.
                logger.LogPulseParameters(string.Format("{0}: {1}", DataServerResources.Properties.Resources.DataServerGUID, sensorGuid));
                var pulseAPI = new Pulse.PulseAPI(serviceOptions);
                var result = pulseAPI.getSensorSettings(sensorGuid);

                logger.LogPulseServiceAPIExit(methodHeader);
                logger.LogPulseExit(methodHeader);

                return result;
            }
            catch (DataServerException exception)
            {
                logger.LogPulseError(exception.Message, exception);
                logger.LogPulseServiceAPIExit(methodHeader);
                logger.LogPulseExit(methodHeader);

                // The status copied from the exception lets the client tell a Pulse-layer error
                // from the UnhandledError status used in the branch below.
                var dataServerFault = new DataServerFault
                {
                    Message = exception.Message,
                    Status = exception.status,
                };

                throw new FaultException<DataServerFault>(dataServerFault);
            }
            catch (Exception exception)
            {
                logger.LogPulseError(DataServerResources.Properties.Resources.DataServerUnableToCompleteRequest, exception);
                logger.LogPulseServiceAPIExit(methodHeader);
                logger.LogPulseExit(methodHeader);

                var dataServerFault = new DataServerFault
                {
                    Message =
                        String.Format("{0} {1}", DataServerResources.Properties.Resources.DataServerUnableToCompleteRequest,
                            DataServerResources.Properties.Resources.DataServerSeeLogFile),
                    Status = DataServerFaultStatus.UnhandledError,
                };

                throw new FaultException<DataServerFault>(dataServerFault);
            }
        }

        /// <summary>
        /// Despite the name, the argument is a hub GUID and the result is a list of SensorSettings
        /// returned in one call for that hub.
        /// </summary>
        public List<SensorSettings> getSensorSettingsByID(Guid hubGuid)
        {
            string methodHeader =
                String.Format(LogStrings.DataServerAPIBaseFormat,
                    System.Reflection.MethodBase.GetCurrentMethod().ReflectedType != null
                        ? System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.FullName
                        : String.Empty,
                    System.Reflection.MethodBase.GetCurrentMethod().Name);

            logger.LogPulseEnter(methodHeader);
            logger.LogPulseServiceAPIEnter(methodHeader);

            try
            {
                // The hub GUID is logged under the same GUID label used for sensor GUIDs, so only
                // the method header in the log shows which kind of id it is.
                logger.LogPulseParameters(string.Format("{0}: {1}", DataServerResources.Properties.Resources.DataServerGUID, hubGuid));
                var pulseAPI = new Pulse.PulseAPI(serviceOptions);
                var result = pulseAPI.getSensorSettingsByID(hubGuid);

                logger.LogPulseServiceAPIExit(methodHeader);
                logger.LogPulseExit(methodHeader);

                return result;
            }
            catch (DataServerException exception)
            {
                logger.LogPulseError(exception.Message, exception);
                logger.LogPulseServiceAPIExit(methodHeader);
                logger.LogPulseExit(methodHeader);

                var dataServerFault = new DataServerFault
                {
                    Message = exception.Message,
                    Status = exception.status,
                };

                throw new FaultException<DataServerFault>(dataServerFault);
            }
            catch (Exception exception)
            {
                logger.LogPulseError(DataServerResources.Properties.Resources.DataServerUnableToCompleteRequest, exception);
                logger.LogPulseServiceAPIExit(methodHeader);
                logger.LogPulseExit(methodHeader);

                var dataServerFault = new DataServerFault
                {
                    Message =
                        String.Format("{0} {1}", DataServerResources.Properties.Resources.DataServerUnableToCompleteRequest,
                            DataServerResources.Properties.Resources.DataServerSeeLogFile),
                    Status = DataServerFaultStatus.UnhandledError,
                };

                throw new FaultException<DataServerFault>(dataServerFault);
            }
        }

        /// <summary>
        /// Passes the whole list of sensor GUIDs through in one call. The list is not logged, and
        /// this wrapper does not check it for null or empty.
        /// </summary>
        public List<SensorState> getSensorStates(List<Guid> sensorGuids)
        {
            string methodHeader =
                String.Format(LogStrings.DataServerAPIBaseFormat,
                    System.Reflection.MethodBase.GetCurrentMethod().ReflectedType != null
                        ? System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.FullName
                        : String.Empty,
                    System.Reflection.MethodBase.GetCurrentMethod().Name);

            logger.LogPulseEnter(methodHeader);
            logger.LogPulseServiceAPIEnter(methodHeader);

            try
            {
                var pulseAPI = new Pulse.PulseAPI(serviceOptions);
                var result = pulseAPI.getSensorStates(sensorGuids);

                logger.LogPulseServiceAPIExit(methodHeader);
                logger.LogPulseExit(methodHeader);

                return result;
            }
            catch (DataServerException exception)
            {
                // Neither the error nor the exit lines here name the GUIDs that were asked for,
                // because the list was never logged.
                logger.LogPulseError(exception.Message, exception);
                logger.LogPulseServiceAPIExit(methodHeader);
                logger.LogPulseExit(methodHeader);

                var dataServerFault = new DataServerFault
                {
                    Message = exception.Message,
                    Status = exception.status,
                };

                throw new FaultException<DataServerFault>(dataServerFault);
            }
            catch (Exception exception)
            {
                logger.LogPulseError(DataServerResources.Properties.Resources.DataServerUnableToCompleteRequest, exception);
                logger.LogPulseServiceAPIExit(methodHeader);
                logger.LogPulseExit(methodHeader);

                var dataServerFault = new DataServerFault
                {
                    Message =
                        String.Format("{0} {1}", DataServerResources.Properties.Resources.DataServerUnableToCompleteRequest,
                            DataServerResources.Properties.Resources.DataServerSeeLogFile),
                    Status = DataServerFaultStatus.UnhandledError,
                };

                throw new FaultException<DataServerFault>(dataServerFault);
            }
        }

        /// <summary>
        /// Stores events for a hub and returns nothing. A normal return is the only success signal;
        /// any failure reaches the caller as a fault.
        /// </summary>
        public void addPulseEvents(Guid hubGuid, List<RENVATECPulseEvent> events)
        {
            string methodHeader =
                String.Format(LogStrings.DataServerAPIBaseFormat,
                    System.Reflection.MethodBase.GetCurrentMethod().ReflectedType != null
                        ? System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.FullName
                        : String.Empty,
                    System.Reflection.MethodBase.GetCurrentMethod().Name);

            logger.LogPulseEnter(methodHeader);
            logger.LogPulseServiceAPIEnter(methodHeader);

            try
            {
                var pulseAPI = new Pulse.PulseAPI(serviceOptions);
                // The hub GUID and the event list go to PulseAPI together in one call, and neither
                // is logged on any path.
                pulseAPI.addPulseEvents(hubGuid, events);

                // On the void methods, these exit calls are the last statements on success, since
                // there is no result to return.
                logger.LogPulseServiceAPIExit(methodHeader);
                logger.LogPulseExit(methodHeader);
            }
            catch (DataServerException exception)
            {
                logger.LogPulseError(exception.Message, exception);
                logger.LogPulseServiceAPIExit(methodHeader);
                logger.LogPulseExit(methodHeader);

                var dataServerFault = new DataServerFault
                {
                    Message = exception.Message,
                    Status = exception.status,
                };

                throw new FaultException<DataServerFault>(dataServerFault);
            }
            catch (Exception exception)
            {
                logger.LogPulseError(DataServerResources.Properties.Resources.DataServerUnableToCompleteRequest, exception);
                logger.LogPulseServiceAPIExit(methodHeader);
                logger.LogPulseExit(methodHeader);

                // The empty parentheses before the initializer change nothing. This is the same
                // parameterless construction used in the other methods.
                var dataServerFault = new DataServerFault()
                {
                    Message =
                        String.Format("{0} {1}", DataServerResources.Properties.Resources.DataServerUnableToCompleteRequest,
                            DataServerResources.Properties.Resources.DataServerSeeLogFile),
                    Status = DataServerFaultStatus.UnhandledError,
                };

                throw new FaultException<DataServerFault>(dataServerFault);
            }
        }

        /// <summary>
        /// numEvents is passed through unchecked, so a zero or negative count reaches PulseAPI as
        /// given. The hub and event id lists are also forwarded without checks.
        /// </summary>
        public List<HubPulseEvent> getLatestHubEvents(List<Guid> hubIDs, List<int> eventIDs, int numEvents)
        {
            string methodHeader =
                String.Format(LogStrings.DataServerAPIBaseFormat,
                    System.Reflection.MethodBase.GetCurrentMethod().ReflectedType != null
                        ? System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.FullName
                        : String.Empty,
                    System.Reflection.MethodBase.GetCurrentMethod().Name);

            logger.LogPulseEnter(methodHeader);
            logger.LogPulseServiceAPIEnter(methodHeader);

            try
            {
                var pulseAPI = new Pulse.PulseAPI(serviceOptions);
                // All three arguments go in a single call, and the returned list is handed back as
                // it is.
                var result = pulseAPI.getLatestHubEvents(hubIDs, eventIDs, numEvents);

                logger.LogPulseServiceAPIExit(methodHeader);
                logger.LogPulseExit(methodHeader);

                return result;
            }
            catch (DataServerException exception)
            {
                logger.LogPulseError(exception.Message, exception);
                logger.LogPulseServiceAPIExit(methodHeader);
                logger.LogPulseExit(methodHeader);

                var dataServerFault = new DataServerFault
                {
                    Message = exception.Message,
                    Status = exception.status,
                };

                // The typed fault keeps the Pulse layer's message, which is the only detail the
                // client gets about why the event query failed.
                throw new FaultException<DataServerFault>(dataServerFault);
            }
            catch (Exception exception)
            {
                logger.LogPulseError(DataServerResources.Properties.Resources.DataServerUnableToCompleteRequest, exception);
                logger.LogPulseServiceAPIExit(methodHeader);
                logger.LogPulseExit(methodHeader);

                var dataServerFault = new DataServerFault()
                {
                    Message =
                        String.Format("{0} {1}", DataServerResources.Properties.Resources.DataServerUnableToCompleteRequest,
                            DataServerResources.Properties.Resources.DataServerSeeLogFile),
                    Status = DataServerFaultStatus.UnhandledError,
                };

                throw new FaultException<DataServerFault>(dataServerFault);
            }
        }

        /// <summary>
        /// Takes the same two lists as getLatestHubEvents, but with a nullable date window instead
        /// of a count. Null dates are forwarded as null, and this wrapper does not check that the
        /// start is earlier than the end.
        /// </summary>
        public List<HubPulseEvent> getHubEventsByDate(List<Guid> hubIDs, List<int> eventIDs, DateTime? startDate, DateTime? endDate)
        {
            string methodHeader =
                String.Format(LogStrings.DataServerAPIBaseFormat,
                    System.Reflection.MethodBase.GetCurrentMethod().ReflectedType != null
                        ? System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.FullName
                        : String.Empty,
                    System.Reflection.MethodBase.GetCurrentMethod().Name);

            logger.LogPulseEnter(methodHeader);
            logger.LogPulseServiceAPIEnter(methodHeader);

            try
            {
                var pulseAPI = new Pulse.PulseAPI(serviceOptions);
                // The nullable dates reach PulseAPI as DateTime? values, so any meaning given to a
                // missing bound is decided there.
                var result = pulseAPI.getHubEventsByDate(hubIDs, eventIDs, startDate, endDate);

                logger.LogPulseServiceAPIExit(methodHeader);
                logger.LogPulseExit(methodHeader);

                return result;
            }
            catch (DataServerException exception)
            {
                logger.LogPulseError(exception.Message, exception);
                logger.LogPulseServiceAPIExit(methodHeader);
                logger.LogPulseExit(methodHeader);

                var dataServerFault = new DataServerFault
                {
                    Message = exception.Message,
                    Status = exception.status,
                };

                throw new FaultException<DataServerFault>(dataServerFault);
            }
            catch (Exception exception)
            {
                // The message logged here is a fixed resource, so the real cause can be read only
                // from the exception object passed with it.
                logger.LogPulseError(DataServerResources.Properties.Resources.DataServerUnableToCompleteRequest, exception);
                logger.LogPulseServiceAPIExit(methodHeader);
                logger.LogPulseExit(methodHeader);

                var dataServerFault = new DataServerFault()
                {
                    Message =
                        String.Format("{0} {1}", DataServerResources.Properties.Resources.DataServerUnableToCompleteRequest,
                            DataServerResources.Properties.Resources.DataServerSeeLogFile),
                    Status = DataServerFaultStatus.UnhandledError,
                };

                throw new FaultException<DataServerFault>(dataServerFault);
            }
        }

        /// <summary>
        /// Takes no arguments and returns the hub list PulseAPI produces. Only entry, exit and any
        /// errors are logged.
        /// </summary>
        public List<HubData> getHubs()
        {
            string methodHeader =
                String.Format(LogStrings.DataServerAPIBaseFormat,
                    System.Reflection.MethodBase.GetCurrentMethod().ReflectedType != null
                        ? System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.FullName
                        : String.Empty,
                    System.Reflection.MethodBase.GetCurrentMethod().Name);

            logger.LogPulseEnter(methodHeader);
            logger.LogPulseServiceAPIEnter(methodHeader);

            try
            {
                var pulseAPI = new Pulse.PulseAPI(serviceOptions);
                // The list is returned directly, without copying or filtering in this layer.
                var result = pulseAPI.getHubs();

                logger.LogPulseServiceAPIExit(methodHeader);
                logger.LogPulseExit(methodHeader);

                return result;
            }
            catch (DataServerException exception)
            {
                logger.LogPulseError(exception.Message, exception);
                logger.LogPulseServiceAPIExit(methodHeader);
                logger.LogPulseExit(methodHeader);

                var dataServerFault = new DataServerFault
                {
                    Message = exception.Message,
                    Status = exception.status,
                };

                throw new FaultException<DataServerFault>(dataServerFault);
            }
            catch (Exception exception)
            {
                logger.LogPulseError(DataServerResources.Properties.Resources.DataServerUnableToCompleteRequest, exception);
                logger.LogPulseServiceAPIExit(methodHeader);
                logger.LogPulseExit(methodHeader);

                // This object initializer keeps the message on one wrapped line. It builds the
                // same two-part text as the other methods.
                var dataServerFault = new DataServerFault
                {
                    Message = String.Format("{0} {1}", DataServerResources.Properties.Resources.DataServerUnableToCompleteRequest,
                        DataServerResources.Properties.Resources.DataServerSeeLogFile),
                    Status = DataServerFaultStatus.UnhandledError,
                };

                throw new FaultException<DataServerFault>(dataServerFault);
            }
        }

        /// <summary>
        /// Asks for last-transaction data for a list of hub ids in one call. The ids are not logged
        /// and are forwarded unchecked.
        /// </summary>
        public List<PulseLastTransaction> getHubLastUpdateData(List<Guid> hubIDs)
        {
            string methodHeader =
                String.Format(LogStrings.DataServerAPIBaseFormat,
                    System.Reflection.MethodBase.GetCurrentMethod().ReflectedType != null
                        ? System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.FullName
                        : String.Empty,
                    System.Reflection.MethodBase.GetCurrentMethod().Name);

            logger.LogPulseEnter(methodHeader);
            logger.LogPulseServiceAPIEnter(methodHeader);

            try
            {
                var pulseAPI = new Pulse.PulseAPI(serviceOptions);
                var result = pulseAPI.getHubLastUpdateData(hubIDs);

                logger.LogPulseServiceAPIExit(methodHeader);
                logger.LogPulseExit(methodHeader);

                return result;
            }
            catch (DataServerException exception)
            {
                // An error during the last-update lookup is logged here with the exception, before
                // the exit pair, so the log order still reads error, API exit, outer exit.
                logger.LogPulseError(exception.Message, exception);
                logger.LogPulseServiceAPIExit(methodHeader);
                logger.LogPulseExit(methodHeader);

                var dataServerFault = new DataServerFault
                {
                    Message = exception.Message,
                    Status = exception.status,
                };

                throw new FaultException<DataServerFault>(dataServerFault);
            }
            catch (Exception exception)
            {
                logger.LogPulseError(DataServerResources.Properties.Resources.DataServerUnableToCompleteRequest, exception);
                logger.LogPulseServiceAPIExit(methodHeader);
                logger.LogPulseExit(methodHeader);

                var dataServerFault = new DataServerFault
                {
                    Message = String.Format("{0} {1}", DataServerResources.Properties.Resources.DataServerUnableToCompleteRequest,
                        DataServerResources.Properties.Resources.DataServerSeeLogFile),
                    Status = DataServerFaultStatus.UnhandledError,
                };

                throw new FaultException<DataServerFault>(dataServerFault);
            }
        }

        /// <summary>
        /// Stores the hub data described by machineData and returns nothing. As with
        /// addPulseEvents, a fault is the only failure report the caller receives.
        /// </summary>
        public void setMachineHubs(MachineData machineData)
        {
            string methodHeader =
                String.Format(LogStrings.DataServerAPIBaseFormat,
                    System.Reflection.MethodBase.GetCurrentMethod().ReflectedType != null
                        ? System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.FullName
                        : String.Empty,
                    System.Reflection.MethodBase.GetCurrentMethod().Name);

            logger.LogPulseEnter(methodHeader);
            logger.LogPulseServiceAPIEnter(methodHeader);

            try
            {
                var pulseAPI = new Pulse.PulseAPI(serviceOptions);
                // The MachineData object is passed through as received; a null argument is not
                // rejected here and would surface through one of the catches below.
                pulseAPI.setMachineHubs(machineData);

                logger.LogPulseServiceAPIExit(methodHeader);
                logger.LogPulseExit(methodHeader);
            }
            catch (DataServerException exception)
            {
                logger.LogPulseError(exception.Message, exception);
                logger.LogPulseServiceAPIExit(methodHeader);
                logger.LogPulseExit(methodHeader);

                var dataServerFault = new DataServerFault
                {
                    Message = exception.Message,
                    Status = exception.status,
                };

                // Because this method is void, the fault is the only difference the client can
                // observe between a failed call and a successful one.
                throw new FaultException<DataServerFault>(dataServerFault);
            }
            catch (Exception exception)
            {
                logger.LogPulseError(DataServerResources.Properties.Resources.DataServerUnableToCompleteRequest, exception);
                logger.LogPulseServiceAPIExit(methodHeader);
                logger.LogPulseExit(methodHeader);

                var dataServerFault = new DataServerFault
                {
                    Message = String.Format("{0} {1}", DataServerResources.Properties.Resources.DataServerUnableToCompleteRequest,
                        DataServerResources.Properties.Resources.DataServerSeeLogFile),
                    Status = DataServerFaultStatus.UnhandledError,
                };

                throw new FaultException<DataServerFault>(dataServerFault);
            }
        }

        /// <summary>
        /// Returns a list of the same MachineData type that setMachineHubs accepts, looked up by a
        /// list of machine ids in one call.
        /// </summary>
        public List<MachineData> getMachineHubs(List<Guid> machineIDs)
        {
            string methodHeader =
                String.Format(LogStrings.DataServerAPIBaseFormat,
                    System.Reflection.MethodBase.GetCurrentMethod().ReflectedType != null
                        ? System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.FullName
                        : String.Empty,
                    System.Reflection.MethodBase.GetCurrentMethod().Name);

            logger.LogPulseEnter(methodHeader);
            logger.LogPulseServiceAPIEnter(methodHeader);

            try
            {
                var pulseAPI = new Pulse.PulseAPI(serviceOptions);
                // The machine id list is forwarded unchecked, and the returned list is passed back
                // unchanged.
                var result = pulseAPI.getMachineHubs(machineIDs);

                logger.LogPulseServiceAPIExit(methodHeader);
                logger.LogPulseExit(methodHeader);

                return result;
            }
            catch (DataServerException exception)
            {
                logger.LogPulseError(exception.Message, exception);
                logger.LogPulseServiceAPIExit(methodHeader);
                logger.LogPulseExit(methodHeader);

                var dataServerFault = new DataServerFault
                {
                    Message = exception.Message,
                    Status = exception.status,
                };

                throw new FaultException<DataServerFault>(dataServerFault);
            }
            catch (Exception exception)
            {
                // This catch also covers any exception raised while building PulseAPI from
                // serviceOptions, not only failures in the lookup call.
                logger.LogPulseError(DataServerResources.Properties.Resources.DataServerUnableToCompleteRequest, exception);
                logger.LogPulseServiceAPIExit(methodHeader);
                logger.LogPulseExit(methodHeader);

                var dataServerFault = new DataServerFault
                {
                    Message = String.Format("{0} {1}", DataServerResources.Properties.Resources.DataServerUnableToCompleteRequest,
                        DataServerResources.Properties.Resources.DataServerSeeLogFile),
                    Status = DataServerFaultStatus.UnhandledError,
                };

                throw new FaultException<DataServerFault>(dataServerFault);
            }
        }

        /// <summary>
        /// Returns plain strings rather than GUIDs, and takes no parameters, so nothing beyond the
        /// header is logged on entry.
        /// </summary>
        public List<string> getAssignedHubs()
        {
            string methodHeader =
                String.Format(LogStrings.DataServerAPIBaseFormat,
                    System.Reflection.MethodBase.GetCurrentMethod().ReflectedType != null
                        ? System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.FullName
                        : String.Empty,
                    System.Reflection.MethodBase.GetCurrentMethod().Name);

            logger.LogPulseEnter(methodHeader);
            logger.LogPulseServiceAPIEnter(methodHeader);

            try
            {
                var pulseAPI = new Pulse.PulseAPI(serviceOptions);
                // The returned strings are passed back to the client without any conversion or
                // validation here.
                var result = pulseAPI.getAssignedHubs();

                logger.LogPulseServiceAPIExit(methodHeader);
                logger.LogPulseExit(methodHeader);

                return result;
            }
            catch (DataServerException exception)
            {
                logger.LogPulseError(exception.Message, exception);
                logger.LogPulseServiceAPIExit(methodHeader);
                logger.LogPulseExit(methodHeader);

                var dataServerFault = new DataServerFault
                {
                    Message = exception.Message,
                    Status = exception.status,
                };

                throw new FaultException<DataServerFault>(dataServerFault);
            }
            catch (Exception exception)
            {
                // Like every generic branch in this class, this keeps the detailed exception in
                // the log and sends the client only the fixed two-part message.
                logger.LogPulseError(DataServerResources.Properties.Resources.DataServerUnableToCompleteRequest, exception);
                logger.LogPulseServiceAPIExit(methodHeader);
                logger.LogPulseExit(methodHeader);

                var dataServerFault = new DataServerFault
                {
                    Message = String.Format("{0} {1}", DataServerResources.Properties.Resources.DataServerUnableToCompleteRequest,
                        DataServerResources.Properties.Resources.DataServerSeeLogFile),
                    Status = DataServerFaultStatus.UnhandledError,
                };

                // This is the last throw in the class. Every public Pulse method ends either in a
                // returned result or in a FaultException<DataServerFault>.
                throw new FaultException<DataServerFault>(dataServerFault);
            }
        }
    }
}
