/*
 * Exposes historical, ranked, trend and top statistics queries, a connection check and two Pulse
 * operations as service methods, each forwarding its arguments to a new LegacyAPI or PulseAPI and
 * passing back what it returns. Every method builds a log name from its reflected type and method
 * name, writes enter lines, logs its inputs, makes the call and writes the matching exit lines,
 * using the class's shared logger, serviceOptions and eventBus fields. A DataServerException
 * always becomes a typed DataServerFault carrying its own message and status. In most methods any
 * other exception becomes an ERROR_INTERNAL fault. The trend and top statistics methods instead
 * fill status, may send an event bus error, and return null.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Reflection;
using Legacy;
using Legacy.CoreView;
using DataServerResources.Properties;
using DataServerCommon;
using System.Globalization;
using DataServerDataContracts.Pulse;
using Pulse;

namespace DataServerService
{
    public partial class DataServerWCFService : IDataServerWCFService
    {
        /// <summary>
        /// Each service method follows one shape. It builds a log name, logs enter, logs the
        /// parameters, calls a fresh LegacyAPI, then logs exit. On the success path and in every
        /// catch, both exit logs run before the method leaves, so enter and exit lines always pair
        /// up in the log. numCycles and status are out parameters, so values the legacy layer writes back
        /// reach the client.
        /// </summary>
        public CycleStatistics getHistoricalStatistics(string cellInformation,
                                                      HistoricalStatisticsMode mode,
                                                      out int numCycles,
                                                      out StatusInformation status)
        {
            // ReflectedType can be null for a method with no declaring type, so the log name falls
            // back to an empty type name instead of failing inside the logger before the try
            // block.
            Type type = MethodBase.GetCurrentMethod().ReflectedType;
            // The log name combines the shared format string, the declaring type's full name and
            // this method's name, and the same string goes to every enter and exit call below, so
            // the lines of one request can be matched.
            string logName = string.Format(LogStrings.DataServerAPIBaseFormat, (type != null) ? type.FullName : string.Empty , MethodBase.GetCurrentMethod().Name);

            // These calls sit outside the try block, so an exception thrown by the logger here is
            // not turned into a DataServerFault.
            logger.LogEnter(logName);
            // Enter is written in two levels, general then service API, and each exit path writes
            // them back in reverse order, service API then general, so the two levels nest.
            logger.LogServiceAPIEnter(logName);
            // numCycles is read by a parameter log inside the try before the legacy call sets it,
            // and C# forbids reading an out parameter before it is assigned, so this zero is what
            // lets that log line compile.
            numCycles = 0;
            
            // The parameter logs and the legacy call all sit inside this try, so a failure in any
            // of them goes through the fault mapping below.
            try
            {
                // Each input is logged as a resource label and its value joined by a colon and a
                // space; an enum such as mode is written by its ToString, which gives its name.
                logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerCellInformation, cellInformation));
                logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerMode, mode));
                // This always records the zero set before the try, not the count that the legacy
                // layer returns.
                logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerNumberCycles, numCycles));
                //Call APIs here...

                LegacyAPI legacyAPI = new LegacyAPI(this.serviceOptions, this.eventBus);

                // A new LegacyAPI is built from the service options and event bus on every
                // request, so no legacy object is shared between calls; numCycles and status are
                // passed straight through, so the legacy layer's values become this method's out
                // values.
                CycleStatistics result = legacyAPI.getHistoricalStatistics(cellInformation, mode, out numCycles, out status);

                // These exit lines cover the success path only; each catch below writes its own
                // pair, as there is no finally block.
                logger.LogServiceAPIExit(logName);
                logger.LogExit(logName);
                // The legacy result is returned directly, with no check or change here.
                return result;
            }
            catch (DataServerException e)
            {
                // This clause has to stay ahead of the general Exception clause, because C#
                // rejects a catch for a derived type placed after a catch for its base type. The
                // exception's own message is used as the log text.
                logger.LogError(e.Message, e);
                logger.LogServiceAPIExit(logName);
                logger.LogExit(logName);
                // The fault detail is the DataServerFault contract, which WCF delivers to the
                // client inside a FaultException of that type.
                var faultException = new DataServerDataContracts.DataServerFault();
                faultException.Message = e.Message;
                // The status carried by the DataServerException is copied unchanged, so the client
                // receives the same status value the legacy layer raised.
                faultException.Status = e.status;
                // A new FaultException is thrown instead of the caught exception, so only the
                // message and status reach the client, while the full exception was passed to the
                // log above.
                throw new FaultException<DataServerDataContracts.DataServerFault>(faultException);
            }
            catch (Exception e)
            {
                // Any other exception is logged under a fixed resource message with the exception
                // attached, so its details stay in the server log.
                logger.LogError(Resources.DataServerUnableToCompleteRequest, e);
                logger.LogServiceAPIExit(logName);
                logger.LogExit(logName);
                // The client's message here is built only from resource strings and never includes
                // the exception's own text.
                var faultException = new DataServerDataContracts.DataServerFault();
                // The two resource strings are joined with one space.
                faultException.Message = String.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest, Resources.DataServerSeeLogFile);
                // ERROR_INTERNAL is used for every failure that is not a DataServerException, so
                // clients can tell it from the statuses that DataServerException carries.
                faultException.Status = DataServerDataContracts.DataServerFaultStatus.ERROR_INTERNAL;
                // Both catch branches end in a throw rather than a return, which is why status
                // needs no value before the try in this method.
                throw new FaultException<DataServerDataContracts.DataServerFault>(faultException);
            }
        }//end getHistoricalStatistics

        /// <summary>
        /// This is the same as getHistoricalStatistics, with partName and bundleSetup added to
        /// narrow the data. It uses the same fault mapping.
        /// </summary>
        public CycleStatistics getHistoricalStatisticsByBundle(string cellInformation,
                                                                HistoricalStatisticsMode mode,
                                                                out int numCycles,
                                                                string partName,
                                                                string bundleSetup,
                                                                out StatusInformation status)
        {
            // The log name and enter lines follow the same pattern as getHistoricalStatistics, so
            // the log entries of the two differ only in the method name.
            Type type = MethodBase.GetCurrentMethod().ReflectedType;
            string logName = string.Format(LogStrings.DataServerAPIBaseFormat, (type != null) ? type.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(logName);
            logger.LogServiceAPIEnter(logName);
            // As in getHistoricalStatistics, this zero lets the parameter log read numCycles
            // before the legacy call assigns it, so the logged value is always 0.
            numCycles = 0;

            try
            {
                logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerCellInformation, cellInformation));
                logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerMode, mode));
                logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerNumberCycles, numCycles));
                // partName and bundleSetup are logged after the three shared inputs, in the order
                // they appear in the signature.
                logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerPartName, partName));
                logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerBundleSetup, bundleSetup));
                //Call APIs here...
                LegacyAPI legacyAPI = new LegacyAPI(this.serviceOptions, this.eventBus);
                // partName and bundleSetup are forwarded between the out numCycles and the out
                // status, keeping this method's own parameter order.
                CycleStatistics result = legacyAPI.getHistoricalStatisticsByBundle(cellInformation, mode, out numCycles, partName, bundleSetup, out status);

                logger.LogServiceAPIExit(logName);
                logger.LogExit(logName);
                return result;
            }
            catch (DataServerException e)
            {
                // This branch matches the one in getHistoricalStatistics: the legacy message and
                // status are forwarded in the fault.
                logger.LogError(e.Message, e);
                logger.LogServiceAPIExit(logName);
                logger.LogExit(logName);
                var faultException = new DataServerDataContracts.DataServerFault();
                faultException.Message = e.Message;
                faultException.Status = e.status;
                throw new FaultException<DataServerDataContracts.DataServerFault>(faultException);
            }
            catch (Exception e)
            {
                // Other failures get the same fixed resource message and ERROR_INTERNAL status as
                // the non-bundle form.
                logger.LogError(Resources.DataServerUnableToCompleteRequest, e);
                logger.LogServiceAPIExit(logName);
                logger.LogExit(logName);
                var faultException = new DataServerDataContracts.DataServerFault();
                faultException.Message = String.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest, Resources.DataServerSeeLogFile);
                faultException.Status = DataServerDataContracts.DataServerFaultStatus.ERROR_INTERNAL;
                throw new FaultException<DataServerDataContracts.DataServerFault>(faultException);
            }
        }//end getHistoricalStatisticsByBundle

        /// <summary>
        /// Here status is out but the counts are plain values, so only status comes back changed.
        /// featureName is last in this signature and before status in the ByBundle form, so callers
        /// must not assume the same argument order for both.
        /// </summary>
        public List<RankedStatistic> getRankedStatistics(string cellName,
                                                        string partName,
                                                        StatisticsMode mode,
                                                        StatisticFocus statisticFocus,
                                                        int numberOfCycles,
                                                        int numberOfStatistics,
                                                        out StatusInformation status,
                                                        string featureName)
        {
            // status is the only out parameter here and gets no value before the try; that
            // compiles because every path either assigns it through the legacy call or throws.
            Type type = MethodBase.GetCurrentMethod().ReflectedType;
            string logName = string.Format(LogStrings.DataServerAPIBaseFormat, (type != null) ? type.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(logName);
            logger.LogServiceAPIEnter(logName);

            // Unlike the historical methods, nothing is defaulted before this try, since no out
            // value is read by the parameter logs.
            try
            {
                logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerCellInformation, cellName));
                logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerPartName, partName));
                logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerMode, mode));
                logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerStatisticFocus, statisticFocus));
                // numberOfCycles is an input here, so this logs the caller's value rather than a
                // zero default.
                logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerNumberCycles, numberOfCycles));
                logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerNumberStatistics, numberOfStatistics));
                // status is not logged, as it has no value before the call, so featureName is the
                // last input written to the log.
                logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerFeatureName, featureName));

                //Call APIs here...
                LegacyAPI legacyAPI = new LegacyAPI(this.serviceOptions, this.eventBus);
                // The legacy call takes the arguments in the same order as this method, with
                // featureName after the out status.
                List<RankedStatistic> result = legacyAPI.getRankedStatistics(cellName, partName, mode, statisticFocus, numberOfCycles, numberOfStatistics, out status, featureName);

                logger.LogServiceAPIExit(logName);
                logger.LogExit(logName);
                return result;
            }
            catch (DataServerException e)
            {
                // The DataServerException mapping is the same as in the historical methods,
                // forwarding message and status.
                logger.LogError(e.Message, e);
                logger.LogServiceAPIExit(logName);
                logger.LogExit(logName);
                var faultException = new DataServerDataContracts.DataServerFault();
                faultException.Message = e.Message;
                faultException.Status = e.status;
                throw new FaultException<DataServerDataContracts.DataServerFault>(faultException);
            }
            catch (Exception e)
            {
                // Other failures are logged with the fixed resource message and turned into an
                // ERROR_INTERNAL fault.
                logger.LogError(Resources.DataServerUnableToCompleteRequest, e);
                logger.LogServiceAPIExit(logName);
                logger.LogExit(logName);
                var faultException = new DataServerDataContracts.DataServerFault();
                faultException.Message = String.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest, Resources.DataServerSeeLogFile);
                faultException.Status = DataServerDataContracts.DataServerFaultStatus.ERROR_INTERNAL;
                throw new FaultException<DataServerDataContracts.DataServerFault>(faultException);
            }
        }//end getRankedStatistics

        /// <summary>
        /// The ByBundle form adds bundleSetup and places featureName ahead of it, with status as
        /// the last parameter; logging and fault mapping match getRankedStatistics.
        /// </summary>
        public List<RankedStatistic> getRankedStatisticsByBundle(string cellName,
                                                                string partName,
                                                                StatisticsMode mode,
                                                                StatisticFocus statisticFocus,
                                                                int numberOfCycles,
                                                                int numberOfStatistics,
                                                                string featureName,
                                                                string bundleSetup,
                                                                out StatusInformation status)
        {
            Type type = MethodBase.GetCurrentMethod().ReflectedType;
            string logName = string.Format(LogStrings.DataServerAPIBaseFormat, (type != null) ? type.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(logName);
            logger.LogServiceAPIEnter(logName);

            // As in getRankedStatistics, no out value is read by the logs, so nothing needs a
            // default before this try.
            try
            {
                logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerCellInformation, cellName));
                logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerPartName, partName));
                logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerMode, mode));
                logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerStatisticFocus, statisticFocus));
                logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerNumberCycles, numberOfCycles));
                logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerNumberStatistics, numberOfStatistics));
                logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerFeatureName, featureName));
                // bundleSetup is logged after featureName, matching the order of the signature.
                logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerBundleSetup, bundleSetup));

                //Call APIs here...
                LegacyAPI legacyAPI = new LegacyAPI(this.serviceOptions, this.eventBus);
                // featureName and bundleSetup are both strings, so swapping them in this call
                // would still compile and send each value into the other's place.
                List<RankedStatistic> result = legacyAPI.getRankedStatisticsByBundle(cellName, partName, mode, statisticFocus, numberOfCycles, numberOfStatistics, featureName, bundleSetup, out status);

                logger.LogServiceAPIExit(logName);
                logger.LogExit(logName);
                return result;
            }
            catch (DataServerException e)
            {
                // The same DataServerException mapping as the other statistics methods, with the
                // legacy message and status forwarded.
                logger.LogError(e.Message, e);
                logger.LogServiceAPIExit(logName);
                logger.LogExit(logName);
                var faultException = new DataServerDataContracts.DataServerFault();
                faultException.Message = e.Message;
                faultException.Status = e.status;
                throw new FaultException<DataServerDataContracts.DataServerFault>(faultException);
            }
            catch (Exception e)
            {
                // Other failures again reach the client only as the fixed resource message with
                // ERROR_INTERNAL.
                logger.LogError(Resources.DataServerUnableToCompleteRequest, e);
                logger.LogServiceAPIExit(logName);
                logger.LogExit(logName);
                var faultException = new DataServerDataContracts.DataServerFault();
                faultException.Message = String.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest, Resources.DataServerSeeLogFile);
                faultException.Status = DataServerDataContracts.DataServerFaultStatus.ERROR_INTERNAL;
                throw new FaultException<DataServerDataContracts.DataServerFault>(faultException);
            }
        }//end getRankedStatisticsByBundle

        /// <summary>
        /// Trend requests report general failures through status and return null. Only
        /// DataServerException becomes a fault.
        /// </summary>
        public List<TrendData> getMeasurementTrend(TrendRequest trendRequest,
                                                  string cellInformation,
                                                  out int numCycle,
                                                  out StatusInformation status)
        {
            // The trend methods share this log name pattern, but a failure that is not a
            // DataServerException ends in a normal return instead of a fault.
            Type type = MethodBase.GetCurrentMethod().ReflectedType;
            string logName = string.Format(LogStrings.DataServerAPIBaseFormat, (type != null) ? type.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(logName);
            logger.LogServiceAPIEnter(logName);
            // Both out parameters get defaults before the try because the general catch returns
            // normally and C# requires every out parameter to be assigned on such a return; the
            // new StatusInformation also gives that catch an object to fill.
            numCycle = 0; status = new StatusInformation();

            try
            {
                // This logs trendRequest through its ToString. Unless TrendRequest overrides it,
                // the log shows only the type name.
                logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerTrendRequest, trendRequest));
                logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerCellInformation, cellInformation));
                // numCycle is logged as its zero default, since its real value only arrives from
                // the legacy call.
                logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerNumberCycles, numCycle));
                //Call APIs here...
                LegacyAPI legacyAPI = new LegacyAPI(this.serviceOptions, this.eventBus);
                // Out arguments are passed by reference, so whatever the legacy layer writes to
                // numCycle or status stays visible here even if it throws afterwards, and the
                // catch below fills whatever status then refers to.
                List<TrendData> result = legacyAPI.getMeasurementTrend(trendRequest, cellInformation, out numCycle, out status);

                logger.LogServiceAPIExit(logName);
                logger.LogExit(logName);
                return result;
            }
            catch (DataServerException e)
            {
                // A DataServerException still becomes a fault here, so the trend methods return
                // null only for other exceptions.
                logger.LogError(e.Message, e);
                logger.LogServiceAPIExit(logName);
                logger.LogExit(logName);
                var faultException = new DataServerDataContracts.DataServerFault();
                faultException.Message = e.Message;
                faultException.Status = e.status;
                throw new FaultException<DataServerDataContracts.DataServerFault>(faultException);
            }
            catch (Exception e)
            {
                // This branch logs a trend-specific LogStrings message, where the faulting methods
                // log a resource string.
                logger.LogError(LogStrings.GetMeasurementTrendError, e);
                // Filling status only reaches the client because status is an out parameter. Clients
                // of the trend and top statistics calls read errorStatus 1 and a null result
                // instead of catching a fault.
                status.errorStatus = 1;
                // The hash code only tells apart exception instances within this process. It is
                // not a stable error number across calls or runs, so clients should not key
                // behaviour on errorCode.
                status.errorCode = e.GetHashCode().ToString(CultureInfo.InvariantCulture);
                // Unlike the faulting methods, the client here receives the raw exception message,
                // carried in status.
                status.detailedErrorInformation = e.Message;

                // The "no data found" case is matched by exact message text, so it still fills
                // status and returns null but sends no event bus error. Changing the wording of
                // LogStrings.GetTopStatisticsNoDataFound, or of the message the legacy layer
                // throws, silently turns every empty result into an event bus error. This trend
                // method reuses the top statistics string, not a trend-specific one.
                if (e.Message != LogStrings.GetTopStatisticsNoDataFound)
                {
                    // The event bus message is a fixed LogStrings text sent with error severity;
                    // it does not include the exception message.
                    this.eventBus.eventBusSendErrorMessage(LogStrings.GetMeasurementTrendEventBusError,
                                                        WAIASEventBusFoundation.GenericEventMessageErrorMessageSeverityType.ERROR_SEVERITY);
                }

                // The exit lines come after the status and event bus steps, so the enter and exit
                // pair closes only after the error has been reported.
                logger.LogServiceAPIExit(logName);
                logger.LogExit(logName);
                // null goes back together with the filled status; numCycle stays 0 unless the
                // legacy layer set it before failing.
                return null;
            }
        }//end getMeasurementTrend

        /// <summary>
        /// The ByBundle trend form follows getMeasurementTrend step for step, adding partName and
        /// bundleSetup, and uses the same trend log and event bus messages.
        /// </summary>
        public List<TrendData> getMeasurementTrendByBundle(TrendRequest trendRequest,
                                                          string cellInformation,
                                                          out int numCycle,
                                                          string partName,
                                                          string bundleSetup,
                                                          out StatusInformation status)
        {
            Type type = MethodBase.GetCurrentMethod().ReflectedType;
            string logName = string.Format(LogStrings.DataServerAPIBaseFormat, (type != null) ? type.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(logName);
            logger.LogServiceAPIEnter(logName);
            // The defaults are set for the same reason as in getMeasurementTrend: the general
            // catch returns normally and fills status.
            numCycle = 0; status = new StatusInformation();

            try
            {
                logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerTrendRequest, trendRequest));
                logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerCellInformation, cellInformation));
                // As in the non-bundle form, this logs the zero default and not the count returned
                // by the legacy layer.
                logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerNumberCycles, numCycle));
                logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerPartName, partName));
                logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerBundleSetup, bundleSetup));
                //Call APIs here...
                LegacyAPI legacyAPI = new LegacyAPI(this.serviceOptions, this.eventBus);
                // partName and bundleSetup are forwarded between numCycle and status, in this
                // method's parameter order.
                List<TrendData> result = legacyAPI.getMeasurementTrendByBundle(trendRequest, cellInformation, out numCycle, partName, bundleSetup, out status);

                logger.LogServiceAPIExit(logName);
                logger.LogExit(logName);
                return result;
            }
            catch (DataServerException e)
            {
                // The DataServerException path still throws a fault, exactly as in
                // getMeasurementTrend.
                logger.LogError(e.Message, e);
                logger.LogServiceAPIExit(logName);
                logger.LogExit(logName);
                var faultException = new DataServerDataContracts.DataServerFault();
                faultException.Message = e.Message;
                faultException.Status = e.status;
                throw new FaultException<DataServerDataContracts.DataServerFault>(faultException);
            }
            catch (Exception e)
            {
                // The same trend error text as the non-bundle form is logged, so the two cannot be
                // told apart by this message alone.
                logger.LogError(LogStrings.GetMeasurementTrendError, e);
                status.errorStatus = 1;
                status.errorCode = e.GetHashCode().ToString(CultureInfo.InvariantCulture);
                status.detailedErrorInformation = e.Message;

                // The no-data test compares against the same top statistics string that
                // getMeasurementTrend uses.
                if (e.Message != LogStrings.GetTopStatisticsNoDataFound)
                {
                    this.eventBus.eventBusSendErrorMessage(LogStrings.GetMeasurementTrendEventBusError,
                                                          WAIASEventBusFoundation.GenericEventMessageErrorMessageSeverityType.ERROR_SEVERITY);
                }

                logger.LogServiceAPIExit(logName);
                logger.LogExit(logName);
                // As in getMeasurementTrend, null is returned with status filled.
                return null;
            }
        }//end getMeasurementTrendByBundle

        /// <summary>
        /// numCycle and topNum are both out, so the legacy layer reports how many cycles and top
        /// entries were actually used, and the client sees those values.
        /// </summary>
        public List<TopStatistic> getTopStatistics(string cell,
                                                  StatisticsMode mode,
                                                  CycleStatus statusType,
                                                  out int numCycle,
                                                  out int topNum,
                                                  out StatusInformation status)
        {
            // Top statistics use the same log name pattern and the same status-and-null handling
            // for general failures as the trend methods.
            Type type = MethodBase.GetCurrentMethod().ReflectedType;
            string logName = string.Format(LogStrings.DataServerAPIBaseFormat, (type != null) ? type.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(logName);
            logger.LogServiceAPIEnter(logName);
            // All three out parameters are defaulted because the general catch returns normally,
            // and the two counts must also be set because the parameter logs below read them.
            numCycle = 0; topNum = 0; status = new StatusInformation();

            try
            {
                logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerCellInformation, cell));
                logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerMode, mode));
                logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerStatusType, statusType));
                // Both counts are logged before the call, so these two lines always show 0.
                logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerNumberCycles, numCycle));
                logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerTopNum, topNum));

                //Call APIs here...
                LegacyAPI legacyAPI = new LegacyAPI(this.serviceOptions, this.eventBus);
                // The legacy layer fills numCycle, topNum and status through the out arguments,
                // which replaces the defaults on the success path.
                List<TopStatistic> result = legacyAPI.getTopStatistics(cell, mode, statusType, out numCycle, out topNum, out status);

                logger.LogServiceAPIExit(logName);
                logger.LogExit(logName);
                return result;
            }
            catch (DataServerException e)
            {
                // A DataServerException is mapped to a fault with the legacy message and status,
                // as in the other methods.
                logger.LogError(e.Message, e);
                logger.LogServiceAPIExit(logName);
                logger.LogExit(logName);
                var faultException = new DataServerDataContracts.DataServerFault();
                faultException.Message = e.Message;
                faultException.Status = e.status;
                throw new FaultException<DataServerDataContracts.DataServerFault>(faultException);
            }
            catch (Exception e)
            {
                // Top statistics failures log their own LogStrings error text, not the trend one.
                logger.LogError(LogStrings.GetTopStatisticsError, e);
                status.errorStatus = 1;
                status.errorCode = e.GetHashCode().ToString(CultureInfo.InvariantCulture);
                // The raw exception message is handed to the client in status, as in the trend
                // methods.
                status.detailedErrorInformation = e.Message;

                // The same exact-text test as in the trend methods. An empty result is reported in
                // status but is not raised on the event bus as an error.
                if (e.Message != LogStrings.GetTopStatisticsNoDataFound)
                {
                    // This sends the top statistics event bus text with error severity, not the
                    // trend one.
                    this.eventBus.eventBusSendErrorMessage(LogStrings.GetTopStatisticsEventBusError,
                                                        WAIASEventBusFoundation.GenericEventMessageErrorMessageSeverityType.ERROR_SEVERITY);
                }

                logger.LogServiceAPIExit(logName);
                logger.LogExit(logName);
                // null goes back with status filled; numCycle and topNum keep whatever the legacy
                // layer last wrote, or 0.
                return null;
            }
        }//end getTopStatistics

        /// <summary>
        /// The ByBundle form adds partName and bundleSetup after the two out counts and keeps
        /// getTopStatistics' logging, status handling and event bus message.
        /// </summary>
        public List<TopStatistic> getTopStatisticsByBundle(string cell,
                                                          StatisticsMode mode,
                                                          CycleStatus statusType,
                                                          out int numCycle,
                                                          out int topNum,
                                                          string partName,
                                                          string bundleSetup,
                                                          out StatusInformation status)
        {
            Type type = MethodBase.GetCurrentMethod().ReflectedType;
            string logName = string.Format(LogStrings.DataServerAPIBaseFormat, (type != null) ? type.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(logName);
            logger.LogServiceAPIEnter(logName);
            // Defaults are set for the same reasons as in getTopStatistics: the counts are logged
            // and the general catch returns normally.
            numCycle = 0; topNum = 0; status = new StatusInformation();

            try
            {
                logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerCellInformation, cell));
                logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerMode, mode));
                logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerStatusType, statusType));
                logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerNumberCycles, numCycle));
                logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerTopNum, topNum));
                logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerPartName, partName));
                // bundleSetup is the last input logged, after partName.
                logger.LogParameters(string.Format("{0}: {1}", Resources.DataServerBundleSetup, bundleSetup));

                //Call APIs here...
                LegacyAPI legacyAPI = new LegacyAPI(this.serviceOptions, this.eventBus);
                // partName and bundleSetup are forwarded after the two out counts and before
                // status, as in this signature.
                List<TopStatistic> result = legacyAPI.getTopStatisticsByBundle(cell, mode, statusType, out numCycle, out topNum, partName, bundleSetup, out status);

                logger.LogServiceAPIExit(logName);
                logger.LogExit(logName);
                return result;

            }
            catch (DataServerException e)
            {
                // The DataServerException mapping is the same as in getTopStatistics.
                logger.LogError(e.Message, e);
                logger.LogServiceAPIExit(logName);
                logger.LogExit(logName);
                var faultException = new DataServerDataContracts.DataServerFault();
                faultException.Message = e.Message;
                faultException.Status = e.status;
                throw new FaultException<DataServerDataContracts.DataServerFault>(faultException);
            }
            catch (Exception e)
            {
                // The same top statistics error text is logged for the bundle form as for the
                // plain one.
                logger.LogError(LogStrings.GetTopStatisticsError, e);
                status.errorStatus = 1;
                status.errorCode = e.GetHashCode().ToString(CultureInfo.InvariantCulture);
                status.detailedErrorInformation = e.Message;

                // The same exact-text no-data test as getTopStatistics decides whether an event
                // bus error is sent.
                if (e.Message != LogStrings.GetTopStatisticsNoDataFound)
                {
                    this.eventBus.eventBusSendErrorMessage(LogStrings.GetTopStatisticsEventBusError,
                                                            WAIASEventBusFoundation.GenericEventMessageErrorMessageSeverityType.ERROR_SEVERITY);
                }

                logger.LogServiceAPIExit(logName);
                logger.LogExit(logName);
                // null goes back with status filled, as in getTopStatistics.
                return null;
            }
        }//end getTopStatisticsByBundle

        /// <summary>
        /// This checks reachability through the legacy layer. Failures come back as faults, not as
        /// a status value.
        /// </summary>
        public StatusInformation checkDataServerConnection()
        {
            //additional functionality to confirm that data server WCF webservice is actually up
            Type type = MethodBase.GetCurrentMethod().ReflectedType;
            // The connection check builds its log name the same way; it has no out parameters, so
            // nothing needs a default before the try.
            string logName = string.Format(LogStrings.DataServerAPIBaseFormat, (type != null) ? type.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(logName);
            logger.LogServiceAPIEnter(logName);

            try
            {
                // No parameters are logged because this method takes none.
                StatusInformation result = new LegacyAPI(this.serviceOptions, this.eventBus).checkDataServerConnection();
                // Reaching these exit lines means the legacy call returned without throwing, and
                // its StatusInformation is passed to the client unchanged.
                logger.LogServiceAPIExit(logName);
                logger.LogExit(logName);
                return result;
            }
            catch (DataServerException e)
            {
                // A DataServerException from the check becomes a fault carrying the legacy message
                // and status.
                logger.LogError(e.Message, e);
                logger.LogServiceAPIExit(logName);
                logger.LogExit(logName);
                var faultException = new DataServerDataContracts.DataServerFault();
                faultException.Message = e.Message;
                faultException.Status = e.status;
                throw new FaultException<DataServerDataContracts.DataServerFault>(faultException);
            }
            catch (Exception e)
            {
                // Any other failure of the check reaches the client as the ERROR_INTERNAL fault
                // with the fixed resource message.
                logger.LogError(Resources.DataServerUnableToCompleteRequest, e);
                logger.LogServiceAPIExit(logName);
                logger.LogExit(logName);
                var faultException = new DataServerDataContracts.DataServerFault();
                faultException.Message = String.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest, Resources.DataServerSeeLogFile);
                faultException.Status = DataServerDataContracts.DataServerFaultStatus.ERROR_INTERNAL;
                throw new FaultException<DataServerDataContracts.DataServerFault>(faultException);
            }
        }//end checkDataServerConnection

        //Pulse ==========================================================================================
        public void loadHubs(List<HubData> hubData)
        {
            // Pulse methods build the same log name but write through the logger's LogPulse
            // methods instead of the general ones.
            Type type = MethodBase.GetCurrentMethod().ReflectedType;
            string logName = string.Format(LogStrings.DataServerAPIBaseFormat, (type != null) ? type.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            // Enter is logged before the try, so the two exit calls in each branch keep the Pulse
            // log paired.
            logger.LogPulseEnter(logName);
            logger.LogPulseServiceAPIEnter(logName);

            try
            {
                // hubData is passed on without any check here. Any null or empty list is left for
                // PulseAPI to handle.
                PulseAPI pulseAPI = new PulseAPI(this.serviceOptions);
                // PulseAPI is built from the service options only, without the event bus, and
                // loadHubs returns nothing, so success is shown only by the absence of an
                // exception.
                pulseAPI.loadHubs(hubData);
                // The Pulse exits are written service API first, then general, in reverse order of
                // the two enter calls.
                logger.LogPulseServiceAPIExit(logName);
                logger.LogPulseExit(logName);
            }
            catch (DataServerException e)
            {
                // Pulse failures are logged through LogPulseError but mapped to the same two
                // faults as the other service methods.
                logger.LogPulseError(e.Message, e);
                logger.LogPulseServiceAPIExit(logName);
                logger.LogPulseExit(logName);
                var faultException = new DataServerDataContracts.DataServerFault();
                faultException.Message = e.Message;
                faultException.Status = e.status;
                throw new FaultException<DataServerDataContracts.DataServerFault>(faultException);
            }
            catch (Exception e)
            {
                // A failure that is not a DataServerException becomes the fixed ERROR_INTERNAL
                // fault, and its details stay in the Pulse log.
                logger.LogPulseError(Resources.DataServerUnableToCompleteRequest, e);
                logger.LogPulseServiceAPIExit(logName);
                logger.LogPulseExit(logName);
                var faultException = new DataServerDataContracts.DataServerFault();
                faultException.Message = String.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest, Resources.DataServerSeeLogFile);
                faultException.Status = DataServerDataContracts.DataServerFaultStatus.ERROR_INTERNAL;
                throw new FaultException<DataServerDataContracts.DataServerFault>(faultException);
            }
        }//end loadHubs

        /// <summary>
        /// This stores one sensor reading. Failures follow the same two-level fault mapping as the
        /// legacy methods.
        /// </summary>
        public void addPulseMeasurement(PulseMeasurement pulseMeasurement)
        {
            // The log name and Pulse enter lines follow the same pattern as loadHubs.
            Type type = MethodBase.GetCurrentMethod().ReflectedType;
            string logName = string.Format(LogStrings.DataServerAPIBaseFormat, (type != null) ? type.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            logger.LogPulseEnter(logName);
            logger.LogPulseServiceAPIEnter(logName);

            try
            {
                // pulseMeasurement is dereferenced here, inside the try. A null argument therefore
                // raises a NullReferenceException, which reaches the client as the generic
                // ERROR_INTERNAL fault rather than a specific error.
                logger.LogPulseParameters(string.Format("{0}: {1}", Resources.DataServerGUID, pulseMeasurement.sensorGuid));
                // No format provider is passed, so string.Format writes the measurement time and
                // value using the current culture.
                logger.LogPulseParameters(string.Format("{0}: {1}", Resources.DataServerMeasurementTime, pulseMeasurement.measurementTime));
                logger.LogPulseParameters(string.Format("{0}: {1}", Resources.DataServerMeasuredValue, pulseMeasurement.measuredValue));

                // A new PulseAPI is built for each call, as in loadHubs.
                PulseAPI pulseAPI = new PulseAPI(this.serviceOptions);
                // The whole measurement object is passed on, not only the three fields logged
                // above.
                pulseAPI.addPulseMeasurement(pulseMeasurement);
                logger.LogPulseServiceAPIExit(logName);
                // The method returns nothing, so success is shown only by reaching these exit
                // lines without an exception.
                logger.LogPulseExit(logName);
            }
            catch (DataServerException e)
            {
                // A DataServerException is turned into a fault carrying its message and status, as
                // in loadHubs.
                logger.LogPulseError(e.Message, e);
                logger.LogPulseServiceAPIExit(logName);
                logger.LogPulseExit(logName);
                var faultException = new DataServerDataContracts.DataServerFault();
                faultException.Message = e.Message;
                faultException.Status = e.status;
                throw new FaultException<DataServerDataContracts.DataServerFault>(faultException);
            }
            catch (Exception e)
            {
                // Any other failure is logged with the exception attached and reported to the
                // client as ERROR_INTERNAL.
                logger.LogPulseError(Resources.DataServerUnableToCompleteRequest, e);
                logger.LogPulseServiceAPIExit(logName);
                logger.LogPulseExit(logName);
                var faultException = new DataServerDataContracts.DataServerFault();
                faultException.Message = String.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest, Resources.DataServerSeeLogFile);
                faultException.Status = DataServerDataContracts.DataServerFaultStatus.ERROR_INTERNAL;
                throw new FaultException<DataServerDataContracts.DataServerFault>(faultException);
            }
        }//end addPulseMeasurement
    }//end class DataServerWCFService
}//end namespace DataServerService
