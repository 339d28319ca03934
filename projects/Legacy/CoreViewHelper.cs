/*
 * Exposes the legacy data-server API as one facade: nearly every public method builds a log tag,
 * creates a Legacy*Processor from serviceOptions and its arguments, calls processRequest, and
 * casts the object it returns to the expected type. The methods report failures in different ways.
 * Some fill a ref StatusInformation and rethrow, some fill it and return null, some return a
 * status object, and some only log the exit and rethrow. Whole-cycle CoreView XML is translated
 * into a MEASURED_PARTS record and added as a new measured part. If that fails after a theoretical
 * part ID was assigned, the theoretical data is cleaned up. Streamed Add and End steps go through
 * importCoreViewStep, which updates a stored part instead. The eventBus given to the constructor
 * publishes error events for comments and connection checks and is passed to the delete processor.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using DataServerCommon;
using DataServerDataContracts;
using DataServerResources.Properties;
using Legacy.CoreView;
using Legacy.CoreView.ResultFile;
using Legacy.DataProcessor;
using WAIASEventBusFoundation;
using Telerik.OpenAccess;
using MeasuredPartsDomain;
using RenvatecDataTranslator = RenvatecDataImporter.RenvatecDataTranslator;
using RenvatecCoreViewTranslator = RenvatecDataImporter.RenvatecCoreViewTranslator;

namespace Legacy
{
    /// <summary>
    /// logger, serviceOptions and eventManager are not declared in this class, so they are
    /// inherited through LegacyHelper, whose constructor receives the options first.
    /// </summary>
    public class CoreViewHelper : LegacyHelper
    {
        /// <summary>
        /// Bus instance supplied by the caller. It is used for error events in getComments,
        /// addComment and checkDataServerConnection, and deleteMeasurementCycle passes it to its
        /// processor.
        /// </summary>
        private readonly RenvatecEventManager.EventBus eventBus;
        /// <summary>
        /// Runs after base(options), so the inherited logger and serviceOptions are whatever the
        /// base constructor left.
        /// </summary>
        public CoreViewHelper(DataServerCommon.ServiceOptions options, RenvatecEventManager.EventBus eventBusManager)
            : base(options)
        {
            // The log tag joins the reflected type's full name and the current method's name
            // through LogStrings.DataServerAPIBaseFormat, using an empty string when ReflectedType
            // is null. Every method below builds the same kind of tag and passes it to both
            // LogEnter and LogExit so the entries can be paired.
            var dataserverLegacyHelperMethod = MethodBase.GetCurrentMethod().ReflectedType;
                    var dataserverLegacyHelperLogEnter = string.Format(LogStrings.DataServerAPIBaseFormat, dataserverLegacyHelperMethod != null ? dataserverLegacyHelperMethod.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

                    try
                    {
                        logger.LogEnter(dataserverLegacyHelperLogEnter);
                        // The inherited eventManager gets its own new EventBus. This is a separate
                        // object from eventBus, which keeps the instance passed in.
                        eventManager = new RenvatecEventManager.EventBus();
                        eventBus = eventBusManager;
                        logger.LogExit(dataserverLegacyHelperLogEnter);
                    }
                    catch (Exception)
                    {
                        // Checks for a null logger before writing the exit entry, so this handler
                        // does not throw a second exception of its own. The original exception is
                        // then rethrown unchanged.
                        if (logger != null)
                        logger.LogExit(dataserverLegacyHelperLogEnter);
                        throw;
                    }
        }

        /// <summary>
        /// Free-text search over one cell within a start/end time window. Part name and bundle
        /// setup are passed as null; freeTextSearchByBundle is the same call with those two filled.
        /// </summary>
        public List<MeasurementCycle> freeTextSearch(string cell, string searchText, DateTimeOffset startDateTime, DateTimeOffset endDateTime, ref StatusInformation status)
        {
            var dataserverLegacyHelperMethod = MethodBase.GetCurrentMethod().ReflectedType;

            // LogEnter is called on the same line that builds the tag. Both the success path and
            // the catch path log the exit with this tag.
            var dataserverLegacyHelperLogEnter = string.Format(LogStrings.DataServerAPIBaseFormat, dataserverLegacyHelperMethod != null ? dataserverLegacyHelperMethod.FullName : string.Empty, MethodBase.GetCurrentMethod().Name); logger.LogEnter(dataserverLegacyHelperLogEnter);

            try
            {
                // processRequest returns object. If the processor yields anything other than
                // List<MeasurementCycle>, the cast throws InvalidCastException, which the catch
                // then records in status.
                var measuredCycle = (List<MeasurementCycle>)new LegacyFreeTextSearchProcessor(serviceOptions, cell, searchText, startDateTime, endDateTime, null, null).processRequest();

                // errorStatus 0 marks success; callers read it through the ref parameter.
                status.errorStatus = 0; logger.LogExit(dataserverLegacyHelperLogEnter);
                return measuredCycle;
            }
            catch (Exception e)
            {
                // status is filled before rethrowing, so a caller that catches the exception can
                // still read errorStatus 1, an error code and the message.
                status.errorStatus = 1;
                // The error code is the exception object's hash code as an invariant-culture
                // decimal string. It differs from one exception instance to the next and is not a
                // fixed error number.
                status.errorCode = e.GetHashCode().ToString(CultureInfo.InvariantCulture);
                status.detailedErrorInformation = e.Message;

                logger.LogError(@"Error in freeTextSearch", e);
                logger.LogExit(dataserverLegacyHelperLogEnter);
                throw;
            }
        }

        /// <summary>
        /// Same flow as freeTextSearch, but partName and bundleSetup are passed to the processor to
        /// narrow the results.
        /// </summary>
        public List<MeasurementCycle> freeTextSearchByBundle(string cell, string searchText, DateTimeOffset startDateTime, DateTimeOffset endDateTime, string partName, string bundleSetup, ref StatusInformation status)
        {
            var dataserverLegacyHelperMethod = MethodBase.GetCurrentMethod().ReflectedType;

            var dataserverLegacyHelperLogEnter = string.Format(LogStrings.DataServerAPIBaseFormat, dataserverLegacyHelperMethod != null ? dataserverLegacyHelperMethod.FullName : string.Empty, MethodBase.GetCurrentMethod().Name); logger.LogEnter(dataserverLegacyHelperLogEnter);

            try
            {
                var measuredCycle = (List<MeasurementCycle>)new LegacyFreeTextSearchProcessor(serviceOptions, cell, searchText, startDateTime, endDateTime, partName, bundleSetup).processRequest();

                status.errorStatus = 0; logger.LogExit(dataserverLegacyHelperLogEnter);
                return measuredCycle;
            }
            catch (Exception e)
            {
                status.errorStatus = 1;
                status.errorCode = e.GetHashCode().ToString(CultureInfo.InvariantCulture);
                status.detailedErrorInformation = e.Message;

                logger.LogError(@"Error in freeTextSearchByBundle", e);
                logger.LogExit(dataserverLegacyHelperLogEnter);
                throw;
            }
        }
        
        /// <summary>
        /// Unlike the search methods, this one does not rethrow: on failure it fills status and
        /// returns null, so callers must check for null or errorStatus.
        /// </summary>
        public List<Comment> getComments(CycleInfo cycleInfo, ref StatusInformation status)
        {
            var dataserverLegacyHelperMethod = MethodBase.GetCurrentMethod().ReflectedType;
            var dataserverLegacyHelperLogEnter = string.Format(LogStrings.DataServerAPIBaseFormat, dataserverLegacyHelperMethod != null ? dataserverLegacyHelperMethod.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(dataserverLegacyHelperLogEnter);

            try
            {
                logger.LogExit(dataserverLegacyHelperLogEnter);
                // The processor result is cast to List<Comment> and returned as is.
                var comments = (List<Comment>) new LegacyGetCommentsProcessor(serviceOptions, cycleInfo).processRequest();
                status.errorStatus = 0; logger.LogExit(dataserverLegacyHelperLogEnter);
                return comments;
            }
            catch (Exception e)
            {
                logger.LogError(Resources.ErrorGettingComments, e);
                status.errorStatus = 1;
                status.errorCode = e.GetHashCode().ToString(CultureInfo.InvariantCulture);
                status.detailedErrorInformation = e.Message;
                // An error event goes on the bus only when the message is not
                // Resources.InvalidInputParameter. Bad input is still logged and reported in
                // status, but it does not raise a bus error.
                if (!e.Message.Equals(Resources.InvalidInputParameter))
                {
                    eventBus.eventBusSendErrorMessage(LogStrings.EventBusGetCommentError, GenericEventMessageErrorMessageSeverityType.Error);
                }
                logger.LogExit(dataserverLegacyHelperLogEnter);
                // null is the failure signal for this method.
                return null;
            }
        }

        /// <summary>
        /// Reports through the return value instead of a ref parameter. Success returns a new
        /// StatusInformation with that type's default field values; failure returns one with
        /// errorStatus 1 and the exception details.
        /// </summary>
        public StatusInformation addComment(CycleInfo cycleInfo, string comment)
        {
            var dataserverLegacyHelperMethod = MethodBase.GetCurrentMethod().ReflectedType;

            var dataserverLegacyHelperLogEnter = string.Format(LogStrings.DataServerAPIBaseFormat, dataserverLegacyHelperMethod != null ? dataserverLegacyHelperMethod.FullName : string.Empty, MethodBase.GetCurrentMethod().Name); logger.LogEnter(dataserverLegacyHelperLogEnter);

            try
            {
                var retVal = (List<Comment>)new LegacyAddCommentProcessor(serviceOptions, cycleInfo, comment).processRequest();
                logger.LogExit(dataserverLegacyHelperLogEnter);
                // The status object is new and created here; the processor's output does not
                // change it.
                return new StatusInformation();
            }
            catch (Exception e)
            {
                logger.LogError(Resources.ErrorAddingComment, e);
                var status = new StatusInformation();
                status.errorStatus = 1;
                status.errorCode = e.GetHashCode().ToString(CultureInfo.InvariantCulture);
                status.detailedErrorInformation = e.Message;
                // Same InvalidInputParameter filter as getComments, but publishing
                // EventBusAddCommentError.
                if (!e.Message.Equals(Resources.InvalidInputParameter))
                {
                    eventBus.eventBusSendErrorMessage(LogStrings.EventBusAddCommentError, GenericEventMessageErrorMessageSeverityType.Error);
                }
                logger.LogExit(dataserverLegacyHelperLogEnter);
                return status;
            }
        }

        /// <summary>
        /// Asks LegacyGetCycleLastProcessor for a cycle for the given cell string. Both "not found"
        /// and "failed" return null and are told apart only through status.
        /// </summary>
        public CycleInfo getCycleLast(string cellInformation, ref StatusInformation status)
        {
            var dataserverLegacyHelperMethod = MethodBase.GetCurrentMethod().ReflectedType;

            var dataserverLegacyHelperLogEnter = string.Format(LogStrings.DataServerAPIBaseFormat, dataserverLegacyHelperMethod != null ? dataserverLegacyHelperMethod.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(dataserverLegacyHelperLogEnter);
            try
            {
                // The cast to CycleInfo accepts null, so an empty result reaches the check below
                // instead of throwing.
                var cycle = (CycleInfo)new LegacyGetCycleLastProcessor(serviceOptions, cellInformation).processRequest();

                // A null result is not treated as an exception. It sets errorStatus 1 with the
                // same fixed text in errorCode and detailedErrorInformation, and null is still
                // returned.
                if (cycle == null)
                {
                    status.errorStatus = 1;
                    status.errorCode = @"Unable to find transaction";
                    status.detailedErrorInformation = @"Unable to find transaction";
                }
                else
                {
                    status.errorStatus = 0;
                }

                logger.LogExit(dataserverLegacyHelperLogEnter);
                return cycle;
            }
            catch (Exception e)
            {
                // A thrown exception also ends with status filled and null returned. In this case
                // errorCode holds a hash-code number instead of the fixed "Unable to find
                // transaction" text, which is how callers tell the two cases apart.
                logger.LogError(Resources.DataServerErrorLocatingLastCycle, e);

                status.errorStatus = 1;
                status.errorCode = e.GetHashCode().ToString(CultureInfo.InvariantCulture);
                status.detailedErrorInformation = e.Message;
                logger.LogExit(dataserverLegacyHelperLogEnter);
                return null;
            }
        }

        /// <summary>
        /// Wraps the reference cycle in a PriorPostHelper with isPrior true and hands it to
        /// LegacyCycleAdjacentProcessor. getCyclePostTo is the same with isPrior false.
        /// </summary>
        public CycleInfo getCyclePriorTo(CycleInfo cycleInfo, ref StatusInformation status)
        {
            var dataserverLegacyHelperMethod = MethodBase.GetCurrentMethod().ReflectedType;

            var dataserverLegacyHelperLogEnter = string.Format(LogStrings.DataServerAPIBaseFormat, dataserverLegacyHelperMethod != null ? dataserverLegacyHelperMethod.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(dataserverLegacyHelperLogEnter);

            var adjacentInfo = new PriorPostHelper { cycleInfo = cycleInfo, isPrior = true };
            // The processor is built before the try, so an exception from its constructor goes
            // straight to the caller and is not turned into a status.
            var legacyCycleAdjacentProcessor = new LegacyCycleAdjacentProcessor(serviceOptions, adjacentInfo);
            try
            {
                var cycle = (CycleInfo)legacyCycleAdjacentProcessor.processRequest();

                // Not found is reported with the "prior" text, so the direction can be read from
                // errorCode.
                if (cycle == null)
                {
                    status.errorStatus = 1;
                    status.errorCode = @"Unable to find prior transaction";
                    status.detailedErrorInformation = @"Unable to find prior transaction";
                }
                else
                {
                    status.errorStatus = 0;
                }

                logger.LogExit(dataserverLegacyHelperLogEnter);
                return cycle;
            }
            catch (Exception e)
            {
                // Failures are logged, copied into status and answered with null, the same as a
                // cycle that was not found.
                logger.LogError(Resources.DataServerErrorGettingPreviousCycle, e);

                status.errorStatus = 1;
                status.errorCode = e.GetHashCode().ToString(CultureInfo.InvariantCulture);
                status.detailedErrorInformation = e.Message;

                return null;
            }
        }

        /// <summary>
        /// Mirror of getCyclePriorTo: isPrior false asks the adjacent-cycle processor for the other
        /// direction.
        /// </summary>
        public CycleInfo getCyclePostTo(CycleInfo cycleInfo, ref StatusInformation status)
        {
            var dataserverLegacyHelperMethod = MethodBase.GetCurrentMethod().ReflectedType;

            var dataserverLegacyHelperLogEnter = string.Format(LogStrings.DataServerAPIBaseFormat, dataserverLegacyHelperMethod != null ? dataserverLegacyHelperMethod.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(dataserverLegacyHelperLogEnter);

            var adjacentInfo = new PriorPostHelper { cycleInfo = cycleInfo, isPrior = false };
            var legacyCycleAdjacentProcessor = new LegacyCycleAdjacentProcessor(serviceOptions, adjacentInfo);
            try
            {
                var cycle = (CycleInfo)legacyCycleAdjacentProcessor.processRequest();

                // The "next" wording separates this not-found case from the prior-cycle one.
                if (cycle == null)
                {
                    status.errorStatus = 1;
                    status.errorCode = @"Unable to find next transaction";
                    status.detailedErrorInformation = @"Unable to find next transaction";
                }
                else
                {
                    status.errorStatus = 0;
                }

                logger.LogExit(dataserverLegacyHelperLogEnter);
                return cycle;
            }
            catch (Exception e)
            {
                logger.LogError(Resources.DataServerErrorGettingPostCycle, e);

                status.errorStatus = 1;
                status.errorCode = e.GetHashCode().ToString(CultureInfo.InvariantCulture);
                status.detailedErrorInformation = e.Message;

                return null;
            }
        }

        /// <summary>
        /// Loads the same ResultFile as getFeaturesObject but returns it as the string produced by
        /// ResultFile.Serialize.
        /// </summary>
        public string getFeatures(CycleInfo cycleInfo, ref StatusInformation status)
        {
            var dataserverLegacyHelperMethod = MethodBase.GetCurrentMethod().ReflectedType;

            var dataserverLegacyHelperLogEnter = string.Format(LogStrings.DataServerAPIBaseFormat, dataserverLegacyHelperMethod != null ? dataserverLegacyHelperMethod.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(dataserverLegacyHelperLogEnter);
 
            try
            {
                var resultFile = (Legacy.CoreView.ResultFile.ResultFile) new LegacyGetFeaturesObjectProcessor(serviceOptions, cycleInfo).processRequest();

                logger.LogExit(dataserverLegacyHelperLogEnter);

                // If the processor returned null, Serialize throws NullReferenceException. The
                // catch records that in status and rethrows it.
                return resultFile.Serialize();
            }
            catch (Exception ex)
            {
                logger.LogError(@"Error getting Features XML.", ex);

                // status is filled before the rethrow so callers that catch the exception still
                // get the details.
                status.errorStatus = 1;
                status.errorCode = ex.GetHashCode().ToString(CultureInfo.InvariantCulture);
                status.detailedErrorInformation = ex.Message;

                logger.LogExit(dataserverLegacyHelperLogEnter);

                throw;
            }
        }

        /// <summary>
        /// Same processor call as getFeatures, but the ResultFile object is returned without
        /// serializing. Failures fill status and are rethrown.
        /// </summary>
        public Legacy.CoreView.ResultFile.ResultFile getFeaturesObject(CycleInfo cycleInfo, ref StatusInformation status)
        {
            var dataserverLegacyHelperMethod = MethodBase.GetCurrentMethod().ReflectedType;

            var dataserverLegacyHelperLogEnter = string.Format(LogStrings.DataServerAPIBaseFormat, dataserverLegacyHelperMethod != null ? dataserverLegacyHelperMethod.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(dataserverLegacyHelperLogEnter);

            try
            {
                var resultFile = (Legacy.CoreView.ResultFile.ResultFile) new LegacyGetFeaturesObjectProcessor(serviceOptions, cycleInfo).processRequest();

                logger.LogExit(dataserverLegacyHelperLogEnter);

                return resultFile;
            }
            catch (Exception ex)
            {
                logger.LogError(@"Error getting Features Object.", ex);

                status.errorStatus = 1;
                status.errorCode = ex.GetHashCode().ToString(CultureInfo.InvariantCulture);
                status.detailedErrorInformation = ex.Message;

                logger.LogExit(dataserverLegacyHelperLogEnter);

                throw;
            }
        }

        /// <summary>
        /// Takes no status parameter, so any failure reaches the caller only as an exception.
        /// </summary>
        public VersionInfo getVersion()
        {
            var dataserverLegacyHelperMethod = MethodBase.GetCurrentMethod().ReflectedType;

            var dataserverLegacyHelperLogEnter = string.Format(LogStrings.DataServerAPIBaseFormat, dataserverLegacyHelperMethod != null ? dataserverLegacyHelperMethod.FullName : string.Empty, MethodBase.GetCurrentMethod().Name); logger.LogEnter(dataserverLegacyHelperLogEnter);
            try
            {
                var returnValue = (VersionInfo)new LegacyGetVersionProcessor(serviceOptions).processRequest();

                logger.LogExit(dataserverLegacyHelperLogEnter);

                return returnValue;
            }
            catch (Exception)
            {
                logger.LogExit(dataserverLegacyHelperLogEnter);
                throw;
            }
        }

        /// <summary>
        /// Gets statistics for one cycle in the given StatisticsMode. The object built first is
        /// replaced by the processor's result.
        /// </summary>
        public CycleStatistics getStatistics(CycleInfo cycleInfo, StatisticsMode mode, ref StatusInformation status)
        {
            var dataserverLegacyHelperMethod = MethodBase.GetCurrentMethod().ReflectedType;

            var dataserverLegacyHelperLogEnter = string.Format(LogStrings.DataServerAPIBaseFormat, dataserverLegacyHelperMethod != null ? dataserverLegacyHelperMethod.FullName : string.Empty, MethodBase.GetCurrentMethod().Name); logger.LogEnter(dataserverLegacyHelperLogEnter);
            try
            {
                var cycleStatistics = new CycleStatistics();
                
                cycleStatistics = (CycleStatistics)new LegacyGetStatisticsProcessor(serviceOptions, cycleInfo, mode).processRequest();

                // status is written only on success. On failure it is left as the caller passed it
                // and the exception propagates, unlike the search methods, which fill it before
                // rethrowing.
                status.errorStatus = 0;

                logger.LogExit(dataserverLegacyHelperLogEnter);

                return cycleStatistics;
            }
            catch (Exception)
            {
                logger.LogExit(dataserverLegacyHelperLogEnter);
                throw;
            }
        }

        /// <summary>
        /// Utility function to cleanup old theoretical part and its references. Should only be called if another part failed to insert.
        /// </summary>
        /// <param name="theoreticalID"></param>
        private void cleanupTheoreticalData(long theoreticalID)
        {
            // Uses the same tag pattern as the public methods, with shorter local names.
            var m = MethodBase.GetCurrentMethod().ReflectedType;
            var enterMsg = string.Format(LogStrings.DataServerAPIBaseFormat, m != null ? m.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);
            this.logger.LogEnter(enterMsg);
            try
            {
                logger.LogInfo(LogStrings.DataServerTheoreticalDataRemoval);

                //Theoretical Data Cleanup
                var theoreticalPartsBusinessLogic = new TheoreticalPartsDomain.TheoreticalPartsBusinessLogic(serviceOptions.databaseConnection);
                
                // isMaster picks the branch. A master theoretical part is deleted only when no
                // measured part references it; otherwise it is deleted without that check. For
                // example, a master with 2 referencing parts is kept, and a master with 0 is
                // deleted.
                var partFound = theoreticalPartsBusinessLogic.isMaster(theoreticalID);
                if (partFound)
                {
                    logger.LogInfo(string.Format(@"{0} {1}", LogStrings.DataServerMasterTheoreticalPartFound, theoreticalID));

                    var measuredPartsBusinessLogic = new MeasuredPartsDomain.MeasuredPartsBusinessLogic(serviceOptions.databaseConnection);
                    // Counts measured parts that still point at this theoretical ID; the count is
                    // logged before the decision.
                    var referencingParts = measuredPartsBusinessLogic.numReferencingParts(theoreticalID);
                    logger.LogInfo(string.Format(@"{0}: {1}", LogStrings.DataServerNumberOfReferencingPartsFound, referencingParts));
                    // Any nonzero count, even 1, keeps the master part so the parts that reference
                    // it stay valid.
                    if (referencingParts == 0)
                    {
                        logger.LogInfo(LogStrings.DataServerDeletingMasterTheoreticalPart);
                        theoreticalPartsBusinessLogic.deleteTheoreticalPart(theoreticalID);
                        logger.LogInfo(LogStrings.DataServerSuccessfullyDeletedMasterTheoreticalPart);
                    }
                }
                else
                {
                    // In the non-master branch there is no reference count, so the part is deleted
                    // straight away.
                    logger.LogInfo(LogStrings.DataServerMasterTheoreticalPartNotFound);
                    logger.LogInfo(LogStrings.DataServerDeletingMasterTheoreticalPart);
                    theoreticalPartsBusinessLogic.deleteTheoreticalPart(theoreticalID);
                    logger.LogInfo(LogStrings.DataServerSuccessfullyDeletedMasterTheoreticalPart);
                }

                this.logger.LogExit(enterMsg);
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a cleanup failure does not replace the
                // exception that insertXmlAfterMeasurement is about to rethrow.
                this.logger.LogError(LogStrings.DataServerErrorCleaningUpTheoreticalData, ex);
                this.logger.LogExit(enterMsg);
            }
        }
        
        /// <summary>
        /// Imports one complete-cycle CoreView XML document as a new measured part. On failure it
        /// may clean up the theoretical data that translation stored, then rethrows.
        /// </summary>
        public StatusInformation insertXmlAfterMeasurement(string completeCycleXml)
        {
            var m = MethodBase.GetCurrentMethod().ReflectedType;

            var enterMsg = string.Format(LogStrings.DataServerAPIBaseFormat, m != null ? m.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            this.logger.LogEnter(enterMsg);

            // Declared outside the try so the catch can see how far translation got: still null
            // means translate never returned a part.
            MEASURED_PARTS measuredParts = null;

            try
            {
                // The translator takes a DataInfo, so the raw XML is wrapped with a fixed file
                // name, XML extension and path "NONE".
                var dataItem = new DataInfo { Data = completeCycleXml, Name = "LegacyAPI.xml", Extension = "XML", Path = "NONE" };

                logger.LogInfo(LogStrings.DataServerImportCoreView);
                // The data format passed is the name of DataFormat.CoreView.
                var renvatecCoreViewTranslator = new RenvatecCoreViewTranslator(dataItem, DataFormat.CoreView.ToString(), null);
                // loadMeasuredData runs before translate, in the same order as importCoreViewStep.
                renvatecCoreViewTranslator.loadMeasuredData();
                // default(StreamingMode) is the enum's zero value. The streamed methods below pass
                // Add or End explicitly.
                measuredParts = (MEASURED_PARTS)renvatecCoreViewTranslator.translate(serviceOptions, default(StreamingMode));
                
                var measuredPartsBusinessLogic = new MeasuredPartsDomain.MeasuredPartsBusinessLogic(serviceOptions.databaseConnection);
                // addMeasuredPart stores a new record, whereas importCoreViewStep updates an
                // existing one with updateMeasuredPart.
                measuredPartsBusinessLogic.addMeasuredPart(measuredParts);

                var inserted = new StatusInformation();

                //Return if inserted value is null SUCCESS!!!!\
                logger.LogExit(enterMsg);
                // Success is reported by returning null, so a non-null status is never returned
                // from this method.
                return null;
            }
            catch (Exception ex)
            {
                //Clean up theoretical data stored if there was a failure on saving measured part.
                if (measuredParts != null && measuredParts.THEORETICAL_PARTS_ID != null)
                {
                    // Runs only when translation produced a part with a theoretical ID, meaning
                    // the failure came from storing. If translate itself threw, measuredParts is
                    // still null and nothing is cleaned up. The cast unwraps the nullable ID.
                    cleanupTheoreticalData((long)measuredParts.THEORETICAL_PARTS_ID);
                }
                logger.LogExit(enterMsg);
                // throw; keeps the original exception and stack trace after cleanup.
                throw;
            }
        }

        /// <summary>
        /// Adds the content of a streamed CoreView XML to the stored cycle it names (by its
        /// Measurement Component time and cell), the way the service's streamed import does.
        /// </summary>
        private void importCoreViewStep(string xml, StreamingMode streamingMode)
        {
            // Same wrapping and translation order as insertXmlAfterMeasurement, except the caller
            // chooses the StreamingMode and the result goes to updateMeasuredPart. There is no
            // logging or cleanup here; exceptions go to addFeature or sendEnd.
            var dataItem = new DataInfo { Data = xml, Name = "LegacyAPI.xml", Extension = "XML", Path = "NONE" };
            var renvatecCoreViewTranslator = new RenvatecCoreViewTranslator(dataItem, DataFormat.CoreView.ToString(), null);
            renvatecCoreViewTranslator.loadMeasuredData();
            var measuredParts = (MEASURED_PARTS)renvatecCoreViewTranslator.translate(serviceOptions, streamingMode);
            new MeasuredPartsDomain.MeasuredPartsBusinessLogic(serviceOptions.databaseConnection).updateMeasuredPart(measuredParts);
        }

        /// <summary>
        /// Streams one feature-adding step through importCoreViewStep with StreamingMode.Add.
        /// Returns null on success; on failure it logs the exit and rethrows.
        /// </summary>
        public StatusInformation addFeature(string addFeatureXml)
        {
            var t = MethodBase.GetCurrentMethod().ReflectedType;

            var dataserverLegacyHelperLogEnter = string.Format(LogStrings.DataServerAPIBaseFormat, t != null ? t.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(dataserverLegacyHelperLogEnter);
            try
            {
                importCoreViewStep(addFeatureXml, StreamingMode.Add);
                logger.LogExit(dataserverLegacyHelperLogEnter);
                return null;
            }
            catch (Exception)
            {
                logger.LogExit(dataserverLegacyHelperLogEnter);
                throw;
            }
        }

        /// <summary>
        /// Same as addFeature but translates with StreamingMode.End.
        /// </summary>
        public StatusInformation sendEnd(string sendEndXml)
        {
            var m = MethodBase.GetCurrentMethod().ReflectedType;

            var dataserverLegacyHelperLogEnter = string.Format(LogStrings.DataServerAPIBaseFormat, m != null ? m.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(dataserverLegacyHelperLogEnter);
            try
            {
                importCoreViewStep(sendEndXml, StreamingMode.End);
                logger.LogExit(dataserverLegacyHelperLogEnter);
                return null;
            }
            catch (Exception)
            {
                logger.LogExit(dataserverLegacyHelperLogEnter);
                throw;
            }
        }

        /// <summary>
        /// Sends the binary with its model and version to LegacySendCtnProcessor and returns the
        /// StatusInformation that processor produces.
        /// </summary>
        public StatusInformation sendCtn(byte[] binary, string model, string version)
        {
            var m = MethodBase.GetCurrentMethod().ReflectedType;
            var dataserverLegacyHelperLogEnter = string.Format(LogStrings.DataServerAPIBaseFormat, m != null ? m.FullName : string.Empty, MethodBase.GetCurrentMethod().Name); logger.LogEnter(dataserverLegacyHelperLogEnter);
            try
            {
                var processAvgCt = (StatusInformation)new LegacySendCtnProcessor(serviceOptions, binary, model, version).processRequest();
                logger.LogExit(dataserverLegacyHelperLogEnter);
                return processAvgCt;
            }
            catch (Exception)
            {
                logger.LogExit(dataserverLegacyHelperLogEnter);
                throw;
            }
        }

        /// <summary>
        /// The delete processor is the only one in this class constructed with eventBus. It parses
        /// the header XML itself and returns the resulting status.
        /// </summary>
        public StatusInformation deleteMeasurementCycle(string deleteHeaderXml)
        {
            var m = MethodBase.GetCurrentMethod().ReflectedType;

            var dataserverLegacyHelperLogEnter = string.Format(LogStrings.DataServerAPIBaseFormat, m != null ? m.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(dataserverLegacyHelperLogEnter);
            try
            {
                var deleteMeasurementCycle = (StatusInformation)new LegacyDeleteMeasurementCycleProcessor(serviceOptions, eventBus, deleteHeaderXml).processRequest();
                logger.LogExit(dataserverLegacyHelperLogEnter);
                return deleteMeasurementCycle;
            }
            catch (Exception)
            {
                logger.LogExit(dataserverLegacyHelperLogEnter);
                throw;
            }
        }

        /// <summary>
        /// Returns the bytes LegacyGetCtnProcessor finds for model and version. The result is
        /// passed through without checks, and failures propagate as exceptions.
        /// </summary>
        public byte[] getCtn(string model, string version, ref StatusInformation status)
        {
            var m = MethodBase.GetCurrentMethod().ReflectedType;
            var dataserverLegacyHelperLogEnter = string.Format(LogStrings.DataServerAPIBaseFormat, m != null ? m.FullName : string.Empty, MethodBase.GetCurrentMethod().Name); logger.LogEnter(dataserverLegacyHelperLogEnter);
            try
            {
                var file = (byte[])new LegacyGetCtnProcessor(serviceOptions, model, version).processRequest();
                logger.LogExit(dataserverLegacyHelperLogEnter);
                return file;
            }
            catch (Exception)
            {
                logger.LogExit(dataserverLegacyHelperLogEnter);
                throw;
            }
        }

        /// <summary>
        /// The result is unboxed to bool. A null result would throw NullReferenceException during
        /// unboxing, and that would propagate after the exit is logged.
        /// </summary>
        public bool checkCtn(string model, string version, ref StatusInformation status)
        {
            var m = MethodBase.GetCurrentMethod().ReflectedType;
            var dataserverLegacyHelperLogEnter = string.Format(LogStrings.DataServerAPIBaseFormat, m != null ? m.FullName : string.Empty, MethodBase.GetCurrentMethod().Name); logger.LogEnter(dataserverLegacyHelperLogEnter);
            try
            {
                var status1 = (bool)new LegacyCheckCtnProcessor(serviceOptions, model, version).processRequest();
                logger.LogExit(dataserverLegacyHelperLogEnter);
                return status1;
            }
            catch (Exception)
            {
                logger.LogExit(dataserverLegacyHelperLogEnter);
                throw;
            }
        }

        /// <summary>
        /// Lists the CtnInfo entries for one model as returned by LegacyListCtnsProcessor.
        /// </summary>
        public List<CtnInfo> listCtns(string model, ref StatusInformation status)
        {
            var m = MethodBase.GetCurrentMethod().ReflectedType;
            var dataserverLegacyHelperLogEnter = string.Format(LogStrings.DataServerAPIBaseFormat, m != null ? m.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(dataserverLegacyHelperLogEnter);
            try
            {
                var listing = (List<CtnInfo>)new LegacyListCtnsProcessor(serviceOptions, model).processRequest();
                logger.LogExit(dataserverLegacyHelperLogEnter);
                return listing;
            }
            catch (Exception)
            {
                logger.LogExit(dataserverLegacyHelperLogEnter);
                throw;
            }
        }

        /// <summary>
        /// Stores the binary against a cycle with a description and DataType, and returns the
        /// processor's status unchanged.
        /// </summary>
        public StatusInformation sendExternalData(byte[] binary, CycleInfo cycleInfo, string description, DataType dataType)
        {
            var m = MethodBase.GetCurrentMethod().ReflectedType;
            var dataserverLegacyHelperLogEnter = string.Format(LogStrings.DataServerAPIBaseFormat, m != null ? m.FullName : string.Empty, MethodBase.GetCurrentMethod().Name); logger.LogEnter(dataserverLegacyHelperLogEnter);
            try
            {
                var externalDataStatus = (StatusInformation)new LegacySendExternalDataProcessor(serviceOptions, binary, cycleInfo, description, dataType).processRequest();
                logger.LogExit(dataserverLegacyHelperLogEnter);
                return externalDataStatus;
            }
            catch (Exception)
            {
                logger.LogExit(dataserverLegacyHelperLogEnter);
                throw;
            }
        }

        /// <summary>
        /// The processor returns an ExternalData bundle. Its status and dataType are copied out
        /// through the ref parameters and its binary is returned.
        /// </summary>
        public byte[] getExternalData(CycleInfo cycleInfo, string description, ref StatusInformation status, ref DataType dataType)
        {
            var m = MethodBase.GetCurrentMethod().ReflectedType;
            var dataserverLegacyHelperLogEnter = string.Format(LogStrings.DataServerAPIBaseFormat, m != null ? m.FullName : string.Empty, MethodBase.GetCurrentMethod().Name); logger.LogEnter(dataserverLegacyHelperLogEnter);
            try
            {
                var externalDataRawObject = (ExternalData)new LegacyGetExternalDataProcessor(serviceOptions, cycleInfo, description).processRequest();
                // Replaces the caller's status reference with the processor's object instead of
                // copying fields into it.
                status = externalDataRawObject.status;
                dataType = externalDataRawObject.dataType;
                logger.LogExit(dataserverLegacyHelperLogEnter);
                return externalDataRawObject.binary;
            }
            catch (Exception)
            {
                logger.LogExit(dataserverLegacyHelperLogEnter);
                throw;
            }
        }

        /// <summary>
        /// numCycles is used both ways: it goes in as the requested count and comes back as
        /// historicalObject.numCycle. Part name and bundle setup are passed as null.
        /// </summary>
        public CycleStatistics getHistoricalStatistics(string cellInformation, HistoricalStatisticsMode mode, ref int numCycles, ref StatusInformation status)
        {
            var m = MethodBase.GetCurrentMethod().ReflectedType;
            var dataserverLegacyHelperLogEnter = string.Format(LogStrings.DataServerAPIBaseFormat, m != null ? m.FullName : string.Empty, MethodBase.GetCurrentMethod().Name); logger.LogEnter(dataserverLegacyHelperLogEnter);

            try
            {
                var historicalObject = (HistoricalStatisticsHelper)new LegacyGetHistoricalStatisticsProcessor(serviceOptions, cellInformation, mode, numCycles, null, null).processRequest();

                // status and numCycles are taken from the helper only on success; the catch fills
                // the caller's status instead.
                status = historicalObject.status;
                numCycles = historicalObject.numCycle;

                logger.LogExit(dataserverLegacyHelperLogEnter);
                return historicalObject.cycleStatistics;
            }
            catch (Exception e)
            {
                // Same fill-then-rethrow pattern as freeTextSearch.
                status.errorStatus = 1;
                status.errorCode = e.GetHashCode().ToString(CultureInfo.InvariantCulture);
                status.detailedErrorInformation = e.Message;

                logger.LogError(@"Error in getHistoricalStatistics", e);
                logger.LogExit(dataserverLegacyHelperLogEnter);
                throw;
            }
        }

        /// <summary>
        /// Same as getHistoricalStatistics, but partName and bundleSetup go to the processor to
        /// restrict the cycles used.
        /// </summary>
        public CycleStatistics getHistoricalStatisticsByBundle(string cellInformation, HistoricalStatisticsMode mode, ref int numCycles, string partName, string bundleSetup, ref StatusInformation status)
        {
            var m = MethodBase.GetCurrentMethod().ReflectedType;
            var dataserverLegacyHelperLogEnter = string.Format(LogStrings.DataServerAPIBaseFormat, m != null ? m.FullName : string.Empty, MethodBase.GetCurrentMethod().Name); logger.LogEnter(dataserverLegacyHelperLogEnter);

            try
            {
                var historicalObject = (HistoricalStatisticsHelper)new LegacyGetHistoricalStatisticsProcessor(serviceOptions, cellInformation, mode, numCycles, partName, bundleSetup).processRequest();

                status = historicalObject.status;
                numCycles = historicalObject.numCycle;

                logger.LogExit(dataserverLegacyHelperLogEnter);
                return historicalObject.cycleStatistics;
            }
            catch (Exception e)
            {
                status.errorStatus = 1;
                status.errorCode = e.GetHashCode().ToString(CultureInfo.InvariantCulture);
                status.detailedErrorInformation = e.Message;

                logger.LogError(@"Error in getHistoricalStatisticsByBundle", e);
                logger.LogExit(dataserverLegacyHelperLogEnter);
                throw;
            }
        }

        /// <summary>
        /// Like getFeatures but for a single named feature. Note that
        /// LegacyGetFeatureObjectProcessor takes featureName before cycleInfo, the reverse of this
        /// method's parameter order.
        /// </summary>
        public string getFeature(CycleInfo cycleInfo, ref StatusInformation status, string featureName)
        {
            var dataserverLegacyHelperMethod = MethodBase.GetCurrentMethod().ReflectedType;

            var dataserverLegacyHelperLogEnter = string.Format(LogStrings.DataServerAPIBaseFormat, dataserverLegacyHelperMethod != null ? dataserverLegacyHelperMethod.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(dataserverLegacyHelperLogEnter);

            try
            {
                var resultFileObject = (Legacy.CoreView.ResultFile.ResultFile)new LegacyGetFeatureObjectProcessor(serviceOptions, featureName, cycleInfo).processRequest() ;
                logger.LogExit(dataserverLegacyHelperLogEnter);

                // A null ResultFile makes Serialize throw, and the catch records that in status
                // before rethrowing.
                return resultFileObject.Serialize();
            }
            catch (Exception ex)
            {
                logger.LogError(@"Error getting Feature Object.", ex);

                status.errorStatus = 1;
                status.errorCode = ex.GetHashCode().ToString(CultureInfo.InvariantCulture);
                status.detailedErrorInformation = ex.Message;

                logger.LogExit(dataserverLegacyHelperLogEnter);

                throw;
            }
        }

        /// <summary>
        /// Returns the single-feature ResultFile without serializing; the error handling matches
        /// getFeature.
        /// </summary>
        public Legacy.CoreView.ResultFile.ResultFile getFeatureObject(CycleInfo cycleInfo, ref StatusInformation status, string featureName)
        {
            var dataserverLegacyHelperMethod = MethodBase.GetCurrentMethod().ReflectedType;

            var dataserverLegacyHelperLogEnter = string.Format(LogStrings.DataServerAPIBaseFormat, dataserverLegacyHelperMethod != null ? dataserverLegacyHelperMethod.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(dataserverLegacyHelperLogEnter);

            try
            {
                var resultFileObject = (Legacy.CoreView.ResultFile.ResultFile)new LegacyGetFeatureObjectProcessor(serviceOptions, featureName, cycleInfo).processRequest();
                logger.LogExit(dataserverLegacyHelperLogEnter);

                return resultFileObject;
            }
            catch (Exception ex)
            {
                logger.LogError(@"Error getting Feature Object.", ex);

                status.errorStatus = 1;
                status.errorCode = ex.GetHashCode().ToString(CultureInfo.InvariantCulture);
                status.detailedErrorInformation = ex.Message;
                logger.LogExit(dataserverLegacyHelperLogEnter);

                throw;
            }
        }

        /// <summary>
        /// Ranks statistics over numberOfCycles cycles and returns up to the number the processor
        /// gives back, with bundleSetup passed as null. Here featureName is the last parameter, but
        /// in the ByBundle variant it comes before bundleSetup.
        /// </summary>
        public List<RankedStatistic> getRankedStatistics(string cellName, string partName, StatisticsMode mode, StatisticFocus statisticFocus, int numberOfCycles, int numberOfStatistics, ref StatusInformation status, string featureName)
        {
            var dataserverLegacyHelperMethod = MethodBase.GetCurrentMethod().ReflectedType;

            var dataserverLegacyHelperLogEnter = string.Format(LogStrings.DataServerAPIBaseFormat, dataserverLegacyHelperMethod != null ? dataserverLegacyHelperMethod.FullName : string.Empty, MethodBase.GetCurrentMethod().Name); logger.LogEnter(dataserverLegacyHelperLogEnter);

            try
            {
                var rankedStatisticsHelperObject = (RankedStatisticsHelper)new LegacyGetRankedStatisticsProcessor(serviceOptions, cellName, partName, mode, statisticFocus, numberOfCycles, numberOfStatistics, featureName, null).processRequest();
               
                // On success, status is replaced by the helper's own status object. On failure
                // status is not touched and the exception propagates.
                status = rankedStatisticsHelperObject.status;
                logger.LogExit(dataserverLegacyHelperLogEnter);

                return rankedStatisticsHelperObject.rankedStatistics;
            }
            catch (Exception)
            {
                logger.LogExit(dataserverLegacyHelperLogEnter);
                throw;
            }
        }

        /// <summary>
        /// Same as getRankedStatistics, with bundleSetup passed through instead of null.
        /// </summary>
        public List<RankedStatistic> getRankedStatisticsByBundle(string cellName, string partName, StatisticsMode mode, StatisticFocus statisticFocus, int numberOfCycles, int numberOfStatistics, string featureName, string bundleSetup, ref StatusInformation status)
        {
            var dataserverLegacyHelperMethod = MethodBase.GetCurrentMethod().ReflectedType;

            var dataserverLegacyHelperLogEnter = string.Format(LogStrings.DataServerAPIBaseFormat, dataserverLegacyHelperMethod != null ? dataserverLegacyHelperMethod.FullName : string.Empty, MethodBase.GetCurrentMethod().Name); logger.LogEnter(dataserverLegacyHelperLogEnter);

            try
            {
                var rankedStatisticsHelperObject = (RankedStatisticsHelper)new LegacyGetRankedStatisticsProcessor(serviceOptions, cellName, partName, mode, statisticFocus, numberOfCycles, numberOfStatistics, featureName, bundleSetup).processRequest();
               
                status = rankedStatisticsHelperObject.status;
                logger.LogExit(dataserverLegacyHelperLogEnter);
                return rankedStatisticsHelperObject.rankedStatistics;
            }
            catch (Exception)
            {
                logger.LogExit(dataserverLegacyHelperLogEnter);
                throw;
            }

        }

        /// <summary>
        /// numCycle goes in as the requested count and comes back as the helper's numCycle. Part
        /// name and bundle setup are passed as null.
        /// </summary>
        public List<TrendData> getMeasurementTrend(TrendRequest trendRequest, string cellInformation, ref int numCycle,
                                                   ref StatusInformation status)
        {
            var m = MethodBase.GetCurrentMethod().ReflectedType;
            var dataserverLegacyHelperLogEnter = string.Format(LogStrings.DataServerAPIBaseFormat, m != null ? m.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(dataserverLegacyHelperLogEnter);

            try
            {
                var resultFileObject =
                    (MeasurementTrendHelper)
                    new LegacyGetMeasurementTrendProcessor(serviceOptions, trendRequest, cellInformation, numCycle, null, null).
                        processRequest();

                // status is replaced by the helper's object instead of being set to 0 here.
                status = resultFileObject.status;
                numCycle = resultFileObject.numCycle;

                logger.LogExit(dataserverLegacyHelperLogEnter);
                return resultFileObject.trendData;
            }
            catch (Exception e)
            {
                // The caller's status is filled before rethrowing, matching the
                // historical-statistics methods.
                status.errorStatus = 1;
                status.errorCode = e.GetHashCode().ToString(CultureInfo.InvariantCulture);
                status.detailedErrorInformation = e.Message;
                logger.LogError(@"Error in getMeasurementTrend", e);

                logger.LogExit(dataserverLegacyHelperLogEnter);
                throw;
            }
        }

        /// <summary>
        /// Same as getMeasurementTrend, with partName and bundleSetup narrowing the data.
        /// </summary>
        public List<TrendData> getMeasurementTrendByBundle(TrendRequest trendRequest, string cellInformation, ref int numCycle, string partName, string bundleSetup, ref StatusInformation status)
        {
            var m = MethodBase.GetCurrentMethod().ReflectedType;
            var dataserverLegacyHelperLogEnter = string.Format(LogStrings.DataServerAPIBaseFormat, m != null ? m.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(dataserverLegacyHelperLogEnter);

            try
            {
                var resultFileObject =
                    (MeasurementTrendHelper)
                    new LegacyGetMeasurementTrendProcessor(serviceOptions, trendRequest, cellInformation, numCycle, partName, bundleSetup).
                        processRequest();

                status = resultFileObject.status;
                numCycle = resultFileObject.numCycle;

                logger.LogExit(dataserverLegacyHelperLogEnter);
                return resultFileObject.trendData;
            }
            catch (Exception e)
            {
                status.errorStatus = 1;
                status.errorCode = e.GetHashCode().ToString(CultureInfo.InvariantCulture);
                status.detailedErrorInformation = e.Message;
                logger.LogError(@"Error in getMeasurementTrendByBundle", e);

                logger.LogExit(dataserverLegacyHelperLogEnter);
                throw;
            }
        }

        /// <summary>
        /// numCycle and topNum are both in/out: they are sent as requests and overwritten with the
        /// helper's values. Failures return null with status filled and are not rethrown, unlike
        /// the trend methods.
        /// </summary>
        public List<TopStatistic> getTopStatistics(string cell, StatisticsMode mode, CycleStatus statusType, ref int numCycle, ref int topNum, ref StatusInformation status)
        {
            var m = MethodBase.GetCurrentMethod().ReflectedType;
            var dataserverLegacyHelperLogEnter = string.Format(LogStrings.DataServerAPIBaseFormat, m != null ? m.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(dataserverLegacyHelperLogEnter);

            try
            {
                var topStatisticsHelperObject =
                    (TopStatisticsHelper)
                    new LegacyGetTopStatisticsProcessor(serviceOptions, cell, mode, statusType, numCycle, topNum, null, null).
                        processRequest();

                // errorStatus 0 is set here instead of being copied from the helper, unlike the
                // ranked-statistics and trend methods.
                status.errorStatus = 0;

                numCycle = topStatisticsHelperObject.numCycle;
                topNum = topStatisticsHelperObject.topNum;

                logger.LogExit(dataserverLegacyHelperLogEnter);
                return topStatisticsHelperObject.statistics;

            }
            catch (Exception e)
            {
                status.errorStatus = 1;
                status.errorCode = e.GetHashCode().ToString(CultureInfo.InvariantCulture);
                status.detailedErrorInformation = e.Message;
                logger.LogError(@"Error in getTopStatistics", e);

                logger.LogExit(dataserverLegacyHelperLogEnter);
                // null plus errorStatus 1 is the failure signal here, as in getComments.
                return null;
            }
        }

        /// <summary>
        /// Same as getTopStatistics, with partName and bundleSetup passed to the processor.
        /// </summary>
        public List<TopStatistic> getTopStatisticsByBundle(string cell, StatisticsMode mode, CycleStatus statusType, ref int numCycle, ref int topNum, string partName, string bundleSetup, ref StatusInformation status)
        {
            var m = MethodBase.GetCurrentMethod().ReflectedType;
            var dataserverLegacyHelperLogEnter = string.Format(LogStrings.DataServerAPIBaseFormat, m != null ? m.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(dataserverLegacyHelperLogEnter);

            try
            {
                var topStatisticsHelperObject =
                    (TopStatisticsHelper)
                    new LegacyGetTopStatisticsProcessor(serviceOptions, cell, mode, statusType, numCycle, topNum, partName, bundleSetup).
                        processRequest();

                status.errorStatus = 0;

                numCycle = topStatisticsHelperObject.numCycle;
                topNum = topStatisticsHelperObject.topNum;

                logger.LogExit(dataserverLegacyHelperLogEnter);
                return topStatisticsHelperObject.statistics;

            }
            catch (Exception e)
            {
                status.errorStatus = 1;
                status.errorCode = e.GetHashCode().ToString(CultureInfo.InvariantCulture);
                status.detailedErrorInformation = e.Message;
                logger.LogError(@"Error in getTopStatisticsByBundle", e);

                logger.LogExit(dataserverLegacyHelperLogEnter);
                return null;
            }
        }

        /// <summary>
        /// Checks the data-server connection through LegacyCheckDataServerConnectionProcessor and
        /// always returns a status instead of throwing.
        /// </summary>
        public StatusInformation checkDataServerConnection()
        {
            var dataserverLegacyHelperMethod = MethodBase.GetCurrentMethod().ReflectedType;
            var dataserverLegacyHelperLogEnter = string.Format(LogStrings.DataServerAPIBaseFormat, dataserverLegacyHelperMethod != null ? dataserverLegacyHelperMethod.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(dataserverLegacyHelperLogEnter);
            // Created before the try so the catch can fill and return it when the processor
            // throws. On success it is replaced by the processor's result.
            var status = new StatusInformation();
            try
            {
                status = (StatusInformation)new LegacyCheckDataServerConnectionProcessor(serviceOptions).processRequest();

                logger.LogExit(dataserverLegacyHelperLogEnter);
                return status;
            }
            catch (Exception e)
            {
                logger.LogError(Resources.ErrorAddingComment, e);

                status.errorStatus = 1;
                status.errorCode = e.GetHashCode().ToString(CultureInfo.InvariantCulture);
                status.detailedErrorInformation = e.Message;
                // Every failure here publishes a bus error; there is no InvalidInputParameter
                // filter as in the comment methods.
                eventBus.eventBusSendErrorMessage(LogStrings.EventBusAddCommentError, GenericEventMessageErrorMessageSeverityType.Error);
                logger.LogExit(dataserverLegacyHelperLogEnter);
                return status;
            }
        }
    }
}
