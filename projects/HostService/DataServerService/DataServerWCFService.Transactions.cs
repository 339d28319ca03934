/*
 * Imports measured and theoretical part data into the database and answers queries about stored
 * transactions, turning every failure into a WCF fault for the client. addData, startTransaction,
 * addTransactionData and endTransaction all funnel into addDataWithStreamingMode, which differ
 * only in the StreamingMode they pass. That method detects the data format, translates or
 * deserializes the data, then adds or updates the stored part. If an import fails, it calls
 * cleanupTheoreticalData and the translator's own cleanup to remove theoretical records the failed
 * import may have left behind. The query methods pass straight through to measuredPartsLogic and
 * map exceptions to DataServerFault the same way.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Reflection;
using DataServerResources;
using DataServerResources.Properties;
using MeasuredPartsDomain;
using TheoreticalPartsDomain;
using DataServerDataContracts;
using DataServerCommon;
using Legacy;
using RenvatecDataImporter;

////////////////////////////////////////////////////////////////////////////////////
// public class DataServerWCFService
//
namespace DataServerService
{
    public partial class DataServerWCFService : IDataServerWCFService
    {
        #region Private Methods

        ////////////////////////////////////////////////////////////////////////////////
        // cleanupTheoreticalData
        // Cleans up theoretical data if necessary - called when a transcation is not
        // completed, or if part of a translation fails. If the theoretical part is not
        // a master part, it just deletes that part. If it is a master part, it checks to
        // see if other measured parts are referencing the part and deletes it if there
        // are none. Otherwise it leaves the data alone.
        private void cleanupTheoreticalData(object translator, long theoreticalID)
        {
            // Builds the log label from the declaring type's full name and this method's name; if
            // ReflectedType is null the type part is an empty string, so logging still works.
            // Every method in this class repeats this preamble.
            Type currentType = MethodInfo.GetCurrentMethod().ReflectedType;
            string methodName 
                = string.Format(LogStrings.DataServerAPIBaseFormat,
                (currentType != null) ? currentType.FullName : string.Empty,
                MethodInfo.GetCurrentMethod().Name);

            // The exit is logged on both the success path and the catch path. This keeps enter and
            // exit entries paired even when cleanup itself fails.
            logger.LogEnter(methodName);

            // Any exception here is logged and swallowed rather than rethrown. The callers are
            // inside catch blocks, so a cleanup failure must not replace the fault they are about
            // to raise.
            try
            {
                logger.LogParameters(string.Format("{0}: {1}",
                    Resources.DataServerTheoreticalPartId, theoreticalID));

                logger.LogInfo(LogStrings.DataServerTheoreticalDataRemoval);
                // A master theoretical part can be shared by several measured parts, so it is only
                // deleted when nothing references it. A part that is not a master is deleted
                // outright.
                bool isMaster = theoreticalPartsLogic.isMaster(theoreticalID);
                if (isMaster)
                {
                    logger.LogInfo(string.Format("{0} {1}",
                        LogStrings.DataServerMasterTheoreticalPartFound, theoreticalID));

                    // For example, a refCount of 0 leads to deletion, while a refCount of 2 leaves
                    // the master part and its data untouched for the two measured parts still
                    // using it.
                    int refCount = measuredPartsLogic.numReferencingParts(theoreticalID);
                    logger.LogInfo(string.Format("{0}: {1}", 
                        LogStrings.DataServerNumberOfReferencingPartsFound, refCount));
                    // When the count is nonzero, nothing is deleted and only the count above is
                    // logged.
                    if (refCount == 0)
                    {
                        logger.LogInfo(LogStrings.DataServerDeletingMasterTheoreticalPart);
                        theoreticalPartsLogic.deleteTheoreticalPart(theoreticalID);
                        logger.LogInfo(LogStrings.DataServerSuccessfullyDeletedMasterTheoreticalPart);
                    }
                }
                else
                {
                    // The non-master branch logs the same deletion messages as the master branch,
                    // even though the part is not a master.
                    logger.LogInfo(LogStrings.DataServerMasterTheoreticalPartNotFound);
                    logger.LogInfo(LogStrings.DataServerDeletingMasterTheoreticalPart);
                    theoreticalPartsLogic.deleteTheoreticalPart(theoreticalID);
                    logger.LogInfo(LogStrings.DataServerSuccessfullyDeletedMasterTheoreticalPart);
                }

                logger.LogExit(methodName);
            }
            catch (Exception ex)
            {
                // The error is logged with the exception, and execution returns normally to the
                // caller's catch block.
                logger.LogError(LogStrings.DataServerErrorCleaningUpTheoreticalData, ex);
                logger.LogExit(methodName);
            }
        }


        ////////////////////////////////////////////////////////////////////////////////
        // addDataWithStreamingMode
        // Adds data to the database with the given streaming mode. 
        private long addDataWithStreamingMode(DataInfo dataInfo, StreamingMode streamingMode)
        {
            // Shared worker behind addData, startTransaction, addTransactionData and
            // endTransaction. It returns the stored ID, or raises a
            // FaultException<DataServerFault>. The one exception is a DataServerException whose
            // message equals DataServerItemExists, which is rethrown as is.
            Type currentType = MethodInfo.GetCurrentMethod().ReflectedType;
            string methodName
                = string.Format(LogStrings.DataServerAPIBaseFormat,
                (currentType != null) ? currentType.FullName : string.Empty,
                MethodInfo.GetCurrentMethod().Name);

            logger.LogEnter(methodName);
            // The public wrappers also log enter and exit, so a single call produces nested
            // enter/exit pairs: one for the wrapper and one for this method.
            logger.LogServiceAPIEnter(methodName);

            // These locals are declared outside the try so the catch blocks can see how far the
            // import got. The catch blocks use that to decide what to clean up. newPart stays null
            // until a translation or deserialization has returned.
            MEASURED_PARTS newPart = null;
            // Set to true only for the span of the inspection-plan update. If updateInspectionPlan
            // throws, the flag is still true in the catch blocks. Both cleanups are then skipped,
            // because the measured part referencing that theoretical part has already been saved.
            bool newPartWithTheoretical = false;
            // Set to true for both native formats. When true, it blocks the cleanupTheoreticalData
            // call in the catch blocks.
            bool newNativePart = false;
            // Holds whichever translator was created, typed as object because the three translator
            // classes are handled separately. It stays null for native data, so the
            // translator-level cleanup never runs for those formats.
            object measuredTranslator = null;

            try
            {
                logger.LogParameters(string.Format("{0}: {1}",
                    Resources.DataServerDataInfo, dataInfo));
                logger.LogParameters(string.Format("{0}: {1}",
                    Resources.DataServerStreamingMode, streamingMode));

                // Determine the data format
                RenvatecDataFormatAnalyzer dataAnalyzer = new RenvatecDataFormatAnalyzer();
                // The format is detected from the DataInfo contents. Every later branch depends on
                // this value, and the StreamingMode is only honoured by some of them.
                DataFormat dataFormat = dataAnalyzer.getDataFormat(dataInfo);

                // The exception thrown here is caught by the DataServerException handler below.
                // With no part or translator yet, it reaches the client as a fault with status
                // DataServerInvalidParameter.
                if (dataFormat == DataFormat.Unknown)
                {
                    throw new DataServerException(
                        Resources.DataServerUnknownDataFormatFound,
                        DataServerFaultStatus.DataServerInvalidParameter);
                }

                // Different formats get processed differently
                if (dataFormat == DataFormat.PCDMIS)
                {
                    logger.LogInfo(LogStrings.DataServerImportPCDMIS);

                    // This is PCDMIS data
                    measuredTranslator = new RenvatecPcdmisTranslator(dataInfo, dataFormat.ToString());
                    ((RenvatecPcdmisTranslator)measuredTranslator).loadMeasuredData();
                    // PCDMIS data is always translated and added with StreamingMode.Full, whatever
                    // mode the caller passed. Inside a transaction, each call therefore stores a
                    // new part instead of updating one.
                    newPart = (MEASURED_PARTS)((RenvatecPcdmisTranslator)measuredTranslator).translate(serviceOptions, StreamingMode.Full);
                    // The part is added as new on every call with no update path. A failure here
                    // leaves newPart set, which is what enables theoretical cleanup in the catch
                    // blocks.
                    measuredPartsLogic.addMeasuredPart(newPart);

                    logger.LogServiceAPIExit(methodName);
                    logger.LogExit(methodName);
                    return newPart.ID;
                }
                else if (dataFormat == DataFormat.XStats11)
                {
                    logger.LogInfo(LogStrings.DataServerImportXStats11);

                    // This is XStats data
                    measuredTranslator = new RenvatecXStats11Translator(dataInfo, dataFormat.ToString());
                    ((RenvatecXStats11Translator)measuredTranslator).loadMeasuredData();
                    // As with PCDMIS, the caller's streamingMode is ignored and StreamingMode.Full
                    // is used. Every XStats call therefore stores a new part, and its ID is
                    // returned.
                    newPart = (MEASURED_PARTS)((RenvatecXStats11Translator)measuredTranslator).translate(serviceOptions, StreamingMode.Full);
                    measuredPartsLogic.addMeasuredPart(newPart);

                    logger.LogServiceAPIExit(methodName);
                    logger.LogExit(methodName);
                    return newPart.ID;
                }
                else if (dataFormat == DataFormat.CoreView)
                {
                    logger.LogInfo(LogStrings.DataServerImportCoreView);

                    // This is CoreView data
                    measuredTranslator = new RenvatecCoreViewTranslator(dataInfo, dataFormat.ToString(), eventBus);
                    ((RenvatecCoreViewTranslator)measuredTranslator).loadMeasuredData();
                    // CoreView is the only translator given the caller's streamingMode and the
                    // eventBus. For example, a Start/Add/Add/End sequence produces one insert
                    // followed by three updates of the same part.
                    newPart = (MEASURED_PARTS)((RenvatecCoreViewTranslator)measuredTranslator).translate(serviceOptions, streamingMode);

                    // If starting a transaction or this is a standard import, add the new part
                    // otherwise update the part that currently exists for this transaction
                    // so it is up-to-date
                    if (streamingMode == StreamingMode.Full || streamingMode == StreamingMode.Start)
                    {
                        // Cycle statistics are updated only after addMeasuredPart has stored the
                        // part. They are computed only for Full and Start, never on Add or End
                        // updates.
                        measuredPartsLogic.addMeasuredPart(newPart);
                        // After saving the part, update it's cycle statistics
                        ((RenvatecCoreViewTranslator)measuredTranslator).updateCycleStatistics(newPart, serviceOptions);
                    }
                    else
                    {
                        // Add and End rewrite the existing transaction's part with the freshly
                        // translated state. The ID returned below is the translated part's ID.
                        measuredPartsLogic.updateMeasuredPart(newPart);
                    }

                    // If this is not a streaming transaction, SPF is enabled, and the
                    // translation resulted in a new master theoretical guid
                    // being added, update the SPF plan.
                    if (streamingMode == StreamingMode.Full && serviceOptions.SPFEnabled
                        && ((RenvatecCoreViewTranslator)measuredTranslator).guidAdded())
                    {
                        // Even with SPF enabled and a new GUID added, a part with no theoretical
                        // ID skips the plan update.
                        if (newPart.THEORETICAL_PARTS_ID != null)
                        {
                            // Raised just before the plan update so that a failure inside it
                            // leaves this flag true and suppresses cleanup; see the field above.
                            newPartWithTheoretical = true;
                            LegacyHelper legacyHelper = new LegacyHelper(serviceOptions);
                            legacyHelper.updateInspectionPlan((long)newPart.THEORETICAL_PARTS_ID);
                            // Cleared after a successful plan update so later code sees the normal
                            // state. After this point, a failure here would allow cleanup again.
                            newPartWithTheoretical = false;
                        }
                    }

                    logger.LogServiceAPIExit(methodName);
                    logger.LogExit(methodName);
                    return newPart.ID;
                }
                else if (dataFormat == DataFormat.DataServerMeasuredPart)
                {
                    logger.LogInfo(LogStrings.DataServerImportNativeMeasured);

                    // This is Native measured data
                    // Setting this so we can cleanup theoretical data in case an exception occurs
                    newNativePart = true;

                    // Native measured data is deserialized from dataInfo.Data's string form rather
                    // than translated. No translator is created, so measuredTranslator stays null.
                    newPart = measuredPartsLogic.deserializeMeasuredPart(dataInfo.Data.ToString());
                    measuredPartsLogic.addMeasuredPart(newPart);

                    logger.LogServiceAPIExit(methodName);
                    logger.LogExit(methodName);
                    return newPart.ID;
                }
                else if (dataFormat == DataFormat.DataServerTheoreticalPart)
                {
                    logger.LogInfo(LogStrings.DataServerImportNativeTheoretical);

                    // This is Native theoretical data
                    // Setting this so we can cleanup theoretical data in case an exception occurs
                    newNativePart = true;
                    THEORETICAL_PARTS newTheoreticalPart
                        = this.theoreticalPartsLogic.deserializeTheoreticalPart(dataInfo.Data.ToString());
                    // The second argument comes from serviceOptions.saveTheoreticalEachTime.
                    // newPart is never set on this path, so the catch blocks do no theoretical
                    // cleanup for a failed native theoretical import.
                    this.theoreticalPartsLogic.addTheoreticalPart(newTheoreticalPart, serviceOptions.saveTheoreticalEachTime);

                    logger.LogServiceAPIExit(methodName);
                    logger.LogExit(methodName);
                    // Returns the theoretical part's ID, not a measured part ID, so callers of
                    // addData may get IDs from either table.
                    return newTheoreticalPart.ID;
                }
                else
                {
                    // Exit is logged here and again in the DataServerException handler that
                    // catches the exception below.
                    logger.LogInfo(Resources.DataServerUnsupportedDataFormat);
                    logger.LogServiceAPIExit(methodName);
                    logger.LogExit(methodName);

                    // This DataServerException is caught by the handler below and returned to the
                    // client as a fault with DataServerInvalidParameter status.
                    throw new DataServerException(Resources.DataServerUnsupportedDataFormat,
                        DataServerFaultStatus.DataServerInvalidParameter);
                }
            }
            // Set up specific custom error messages
            catch (DataServerException dse)
            {
                logger.LogError(dse.Message, dse);
                // The match is exact string equality against the resource text. A matching
                // exception skips path logging, cleanup and exit logging, and reaches the caller
                // as a DataServerException instead of a FaultException.
                if (dse.Message == Resources.DataServerItemExists)
                {
                    // Just rethrow since this could have valid import file settings
                    throw;
                }
                // The path is logged only when one was supplied and is not whitespace. Data passed
                // without a path leaves no file reference in the log.
                if (dataInfo != null && !string.IsNullOrWhiteSpace(dataInfo.Path))
                {
                    // Log the file path to help diagnose the issue
                    logger.LogError(string.Format(
                        LogStrings.DataServerImportFilePath, dataInfo.Path), null);
                }

                // If there is a part to work with and there's a problem, undo any changes related
                // to theoretical data objects.
                if (newPart != null)
                {
                    // A part with no theoretical ID has nothing to clean up at this level.
                    if (newPart.THEORETICAL_PARTS_ID != null)
                    {
                        // Cleanup runs only for translated imports (PCDMIS, XStats11 and CoreView)
                        // and only outside the inspection-plan update. For example, a CoreView
                        // part whose addMeasuredPart call threw, with THEORETICAL_PARTS_ID 42,
                        // leads to cleanupTheoreticalData(…, 42).
                        if (!newNativePart && !newPartWithTheoretical)
                        {
                            this.cleanupTheoreticalData(measuredTranslator, (long)newPart.THEORETICAL_PARTS_ID);
                        }
                    }
                }

                // This runs whenever a translator object was created and is a
                // RenvatecDataTranslator, even if translate threw before newPart was assigned. For
                // native imports measuredTranslator is null, so the is test is false.
                if (measuredTranslator is RenvatecDataTranslator && !newPartWithTheoretical)
                {
                    ((RenvatecDataTranslator)measuredTranslator).cleanupMasterTheoreticalFeaturesDimensions();
                }
                
                logger.LogServiceAPIExit(methodName);
                logger.LogExit(methodName);

                // The fault carries the original message and status, so clients can tell invalid
                // parameters apart from other DataServer errors.
                DataServerFault dsf = new DataServerFault();
                dsf.Message = dse.Message;
                dsf.Status = dse.status;
                throw new FaultException<DataServerFault>(dsf);
            }
            // Take care of any unknown errors
            catch (Exception ex)
            {
                // This handler repeats the DataServerException cleanup, but without the
                // DataServerItemExists exception. The client receives only a generic message,
                // while the details go to the log.
                logger.LogError(Resources.DataServerUnableToCompleteRequest, ex);
                if (dataInfo != null && !string.IsNullOrWhiteSpace(dataInfo.Path))
                {
                    // Log the file path to help diagnose the issue
                    logger.LogError(string.Format(
                        LogStrings.DataServerImportFilePath, dataInfo.Path), null);
                }

                // If there is a part to work with and there's a problem, undo any changes
                // related to theoretical data objects.
                if (newPart != null)
                {
                    if (newPart.THEORETICAL_PARTS_ID != null)
                    {
                        if (!newNativePart && !newPartWithTheoretical)
                        {
                            this.cleanupTheoreticalData(measuredTranslator, (long)newPart.THEORETICAL_PARTS_ID);
                        }
                    }
                }

                if (measuredTranslator is RenvatecDataTranslator && !newPartWithTheoretical)
                {
                    ((RenvatecDataTranslator)measuredTranslator).cleanupMasterTheoreticalFeaturesDimensions();
                }

                logger.LogServiceAPIExit(methodName);
                logger.LogExit(methodName);

                // The message combines the unable-to-complete text with a pointer to the log file,
                // and the status is always DataServerUnknownError.
                DataServerFault dsf = new DataServerFault();
                dsf.Message = string.Format("{0} {1}",
                    Resources.DataServerUnableToCompleteRequest,
                    Resources.DataServerSeeLogFile);
                dsf.Status = DataServerFaultStatus.DataServerUnknownError;
                throw new FaultException<DataServerFault>(dsf);
            }
        }

        #endregion

        #region Public Interface Methods

        ////////////////////////////////////////////////////////////////////////////////
        // addData
        // Adds the data to the database and returns the ID of the data after it's stored
        public long addData(DataInfo dataInfo)
        {
            // A plain, non-streaming import: the data is stored once and the new record's ID is
            // returned.
            Type currentType = MethodInfo.GetCurrentMethod().ReflectedType;
            string methodName
                = string.Format(LogStrings.DataServerAPIBaseFormat,
                (currentType != null) ? currentType.FullName : string.Empty,
                MethodInfo.GetCurrentMethod().Name);

            logger.LogEnter(methodName);
            logger.LogServiceAPIEnter(methodName);

            try
            {
                logger.LogParameters(string.Format("{0}: {1}",
                    Resources.DataServerDataInfo, dataInfo));

                // For CoreView data, StreamingMode.Full also allows the SPF inspection-plan
                // update, which no transaction mode triggers.
                long newID = addDataWithStreamingMode(dataInfo, StreamingMode.Full);

                logger.LogServiceAPIExit(methodName);
                logger.LogExit(methodName);

                return newID;
            }
            catch (Exception)
            {
                // Exceptions reaching here are already FaultExceptions built by the worker, or a
                // DataServerItemExists exception. The worker has done any cleanup, so this only
                // closes the log pair and rethrows with the stack intact.
                logger.LogServiceAPIExit(methodName);
                logger.LogExit(methodName);
                throw;
            }

        }


        ////////////////////////////////////////////////////////////////////////////////
        // addTransactionData
        // Adds data to the database for an existing transaction
        public void addTransactionData(DataInfo dataInfo)
        {
            Type currentType = MethodInfo.GetCurrentMethod().ReflectedType;
            string methodName
                = string.Format(LogStrings.DataServerAPIBaseFormat,
                (currentType != null) ? currentType.FullName : string.Empty,
                MethodInfo.GetCurrentMethod().Name);

            logger.LogEnter(methodName);
            logger.LogServiceAPIEnter(methodName);

            try
            {
                logger.LogParameters(string.Format("{0}: {1}",
                    Resources.DataServerDataInfo, dataInfo));

                // The returned ID is discarded. For CoreView the call updates the transaction's
                // existing part, while for PCDMIS and XStats11 it stores a further new part.
                addDataWithStreamingMode(dataInfo, StreamingMode.Add);

                logger.LogServiceAPIExit(methodName);
                logger.LogExit(methodName);
            }
            catch (Exception)
            {
                logger.LogServiceAPIExit(methodName);
                logger.LogExit(methodName);
                throw;
            }
        }


        ////////////////////////////////////////////////////////////////////////////////
        // startTransaction
        // Starts a trasacntion, and returns the tranaction ID
        public long startTransaction(DataInfo dataInfo)
        {
            Type currentType = MethodInfo.GetCurrentMethod().ReflectedType;
            string methodName
                = string.Format(LogStrings.DataServerAPIBaseFormat,
                (currentType != null) ? currentType.FullName : string.Empty,
                MethodInfo.GetCurrentMethod().Name);

            logger.LogEnter(methodName);
            logger.LogServiceAPIEnter(methodName);

            try
            {
                logger.LogParameters(string.Format("{0}: {1}",
                    Resources.DataServerDataInfo, dataInfo));

                // The returned ID is the measured part created for this transaction, or a native
                // part's ID if native data is sent. Add and End calls refer to the transaction
                // through the data they send, not through this ID.
                long newID = addDataWithStreamingMode(dataInfo, StreamingMode.Start);

                logger.LogServiceAPIExit(methodName);
                logger.LogExit(methodName);

                return newID;
            }
            catch (Exception)
            {
                logger.LogServiceAPIExit(methodName);
                logger.LogExit(methodName);
                throw;
            }
        }


        ////////////////////////////////////////////////////////////////////////////////
        // endTransaction
        // Ends the transaction - returns the ID of the final entry to the transaction
        public long endTransaction(DataInfo dataInfo)
        {
            Type currentType = MethodInfo.GetCurrentMethod().ReflectedType;
            string methodName
                = string.Format(LogStrings.DataServerAPIBaseFormat,
                (currentType != null) ? currentType.FullName : string.Empty,
                MethodInfo.GetCurrentMethod().Name);

            logger.LogEnter(methodName);
            logger.LogServiceAPIEnter(methodName);

            try
            {
                logger.LogParameters(string.Format("{0}: {1}",
                    Resources.DataServerDataInfo, dataInfo));

                // StreamingMode.End goes through the same update branch as Add for CoreView data.
                // Only the ID returned here distinguishes it to the caller.
                long newID = addDataWithStreamingMode(dataInfo, StreamingMode.End);

                logger.LogServiceAPIExit(methodName);
                logger.LogExit(methodName);

                return newID;
            }
            catch (Exception)
            {
                logger.LogServiceAPIExit(methodName);
                logger.LogExit(methodName);
                throw;
            }
        }

        
        ////////////////////////////////////////////////////////////////////////////////
        // getFeatureTrendList
        // Given a part feature name, get all the measured features from the
        // database for parts measured by the specified cell.  The number of transactions
        // will limit the trend results.  A value of 25 for the number of transactions
        // would indicate that you want to go back and gather feature measurements
        // for the last 25 parts done by the specified cell.
        public List<MEASURED_FEATURES> getFeatureTrendList(string featureName, int numTransactions, string cell)
        {
            Type currentType = MethodInfo.GetCurrentMethod().ReflectedType;
            string methodName
                = string.Format(LogStrings.DataServerAPIBaseFormat,
                (currentType != null) ? currentType.FullName : string.Empty,
                MethodInfo.GetCurrentMethod().Name);

            logger.LogEnter(methodName);
            logger.LogServiceAPIEnter(methodName);

            try
            {
                logger.LogParameters(string.Format("{0}: {1}",
                    Resources.DataServerFeatureName, featureName));
                logger.LogParameters(string.Format("{0}: {1}",
                    Resources.DataServerNumTransactions, numTransactions));
                logger.LogParameters(string.Format("{0}: {1}",
                    Resources.DataServerCellInformation, cell));

                // The trend query, including how numTransactions and cell limit the results, is
                // entirely in measuredPartsLogic. This method adds only logging and fault mapping.
                List<MEASURED_FEATURES> features
                    = measuredPartsLogic.getFeatureTrendList(featureName, numTransactions, cell);

                logger.LogServiceAPIExit(methodName);
                logger.LogExit(methodName);

                return features;
            }
            catch (DataServerException dse)
            {
                // A DataServerException keeps its own message and status in the fault. Unlike the
                // import path, there is no rethrow exception here.
                logger.LogError(dse.Message, dse);
                logger.LogServiceAPIExit(methodName);
                logger.LogExit(methodName);

                DataServerFault dsf = new DataServerFault();
                dsf.Message = dse.Message;
                dsf.Status = dse.status;
                throw new FaultException<DataServerFault>(dsf);
            }
            catch (Exception ex)
            {
                // Any other exception is logged in full, and the client gets the generic
                // unknown-error fault.
                logger.LogError(Resources.DataServerUnableToCompleteRequest, ex);
                logger.LogServiceAPIExit(methodName);
                logger.LogExit(methodName);

                DataServerFault dsf = new DataServerFault();
                dsf.Message = string.Format("{0} {1}",
                    Resources.DataServerUnableToCompleteRequest,
                    Resources.DataServerSeeLogFile);
                dsf.Status = DataServerFaultStatus.DataServerUnknownError;
                throw new FaultException<DataServerFault>(dsf);
            }
        }


        ////////////////////////////////////////////////////////////////////////////////
        // getTransactionInfo
        // Given a transaction criteria, returns the list of transaction IDs and time stamps
        // for the transactions that satisfy that criteria
        public List<TransactionInfo> getTransactionInfo(TransactionCriteria transactionCriteria)
        {
            Type currentType = MethodInfo.GetCurrentMethod().ReflectedType;
            string methodName
                = string.Format(LogStrings.DataServerAPIBaseFormat,
                (currentType != null) ? currentType.FullName : string.Empty,
                MethodInfo.GetCurrentMethod().Name);

            logger.LogEnter(methodName);
            logger.LogServiceAPIEnter(methodName);

            try
            {
                logger.LogParameters(string.Format("{0}: {1}",
                    Resources.DataServerTransactionCriteria, transactionCriteria));

                // The criteria object is logged and passed through unchanged. Filtering and the
                // contents of each TransactionInfo are decided by getTransactionList.
                List<TransactionInfo> transactions = measuredPartsLogic.getTransactionList(transactionCriteria);

                logger.LogServiceAPIExit(methodName);
                logger.LogExit(methodName);

                return transactions;
            }
            catch (DataServerException dse)
            {
                logger.LogError(dse.Message, dse);
                logger.LogServiceAPIExit(methodName);
                logger.LogExit(methodName);

                DataServerFault dsf = new DataServerFault();
                dsf.Message = dse.Message;
                dsf.Status = dse.status;
                throw new FaultException<DataServerFault>(dsf);
            }
            catch (Exception ex)
            {
                logger.LogError(Resources.DataServerUnableToCompleteRequest, ex);
                logger.LogServiceAPIExit(methodName);
                logger.LogExit(methodName);

                DataServerFault dsf = new DataServerFault();
                dsf.Message = string.Format("{0} {1}",
                    Resources.DataServerUnableToCompleteRequest,
                    Resources.DataServerSeeLogFile);
                dsf.Status = DataServerFaultStatus.DataServerUnknownError;
                throw new FaultException<DataServerFault>(dsf);
            }
        }


        ////////////////////////////////////////////////////////////////////////////////
        // getApplicationSources
        // Gets a list of applications with which the RENVATEC has been integrated
        public List<RENVATECSource> getApplicationSources()
        {
            Type currentType = MethodInfo.GetCurrentMethod().ReflectedType;
            string methodName
                = string.Format(LogStrings.DataServerAPIBaseFormat,
                (currentType != null) ? currentType.FullName : string.Empty,
                MethodInfo.GetCurrentMethod().Name);

            logger.LogEnter(methodName);
            logger.LogServiceAPIEnter(methodName);

            try
            {
                // This is the only query here with no parameters to log. The source list comes
                // straight from measuredPartsLogic.
                List<RENVATECSource> sources = measuredPartsLogic.getApplicationSources();

                logger.LogServiceAPIExit(methodName);
                logger.LogExit(methodName);

                return sources;
            }
            catch (DataServerException dse)
            {
                logger.LogError(dse.Message, dse);
                logger.LogServiceAPIExit(methodName);
                logger.LogExit(methodName);

                DataServerFault dsf = new DataServerFault();
                dsf.Message = dse.Message;
                dsf.Status = dse.status;
                throw new FaultException<DataServerFault>(dsf);
            }
            catch (Exception ex)
            {
                logger.LogError(Resources.DataServerUnableToCompleteRequest, ex);
                logger.LogServiceAPIExit(methodName);
                logger.LogExit(methodName);

                DataServerFault dsf = new DataServerFault();
                dsf.Message = string.Format("{0} {1}",
                    Resources.DataServerUnableToCompleteRequest,
                    Resources.DataServerSeeLogFile);
                dsf.Status = DataServerFaultStatus.DataServerUnknownError;
                throw new FaultException<DataServerFault>(dsf);
            }
        }


        ////////////////////////////////////////////////////////////////////////////////
        // getTransactionData
        // Gets a list of transactions with their reported measured part attribute values
        // corresponding to transactions given in the transactionID list and attributes
        // given in the partAttributes list. This allows a slimmed down result set so
        // all the measurements don't have to travel across the wire.
        public List<RENVATECTransaction> getTransactionData(List<long> transactionIDs,
            List<string> partAttributes)
        {
            Type currentType = MethodInfo.GetCurrentMethod().ReflectedType;
            string methodName
                = string.Format(LogStrings.DataServerAPIBaseFormat,
                (currentType != null) ? currentType.FullName : string.Empty,
                MethodInfo.GetCurrentMethod().Name);

            logger.LogEnter(methodName);
            logger.LogServiceAPIEnter(methodName);

            try
            {
                // Neither list is logged on entry, unlike the other queries. Which attributes come
                // back for each transaction is decided by measuredPartsLogic.getTransactionData.
                List<RENVATECTransaction> transactions = measuredPartsLogic.getTransactionData(
                    transactionIDs, partAttributes);

                logger.LogServiceAPIExit(methodName);
                logger.LogExit(methodName);

                return transactions;
            }
            catch (DataServerException dse)
            {
                logger.LogError(dse.Message, dse);
                logger.LogServiceAPIExit(methodName);
                logger.LogExit(methodName);

                DataServerFault dsf = new DataServerFault();
                dsf.Message = dse.Message;
                dsf.Status = dse.status;
                throw new FaultException<DataServerFault>(dsf);
            }
            catch (Exception ex)
            {
                logger.LogError(Resources.DataServerUnableToCompleteRequest, ex);
                logger.LogServiceAPIExit(methodName);
                logger.LogExit(methodName);

                DataServerFault dsf = new DataServerFault();
                dsf.Message = string.Format("{0} {1}",
                    Resources.DataServerUnableToCompleteRequest,
                    Resources.DataServerSeeLogFile);
                dsf.Status = DataServerFaultStatus.DataServerUnknownError;
                throw new FaultException<DataServerFault>(dsf);
            }
        }


        ////////////////////////////////////////////////////////////////////////////////
        // getLastTransaction
        // Returns the last transaction in the database given the specific cell name
        public TransactionInfo getLastTransaction(string cell)
        {
            Type currentType = MethodInfo.GetCurrentMethod().ReflectedType;
            string methodName
                = string.Format(LogStrings.DataServerAPIBaseFormat,
                (currentType != null) ? currentType.FullName : string.Empty,
                MethodInfo.GetCurrentMethod().Name);

            logger.LogEnter(methodName);
            logger.LogServiceAPIEnter(methodName);

            try
            {
                logger.LogParameters(string.Format("{0}: {1}",
                    Resources.DataServerCellInformation, cell));

                // The lookup by cell is delegated entirely. This method neither checks nor logs a
                // null result before returning it.
                TransactionInfo theTransaction = measuredPartsLogic.getLastTransaction(cell);

                logger.LogServiceAPIExit(methodName);
                logger.LogExit(methodName);

                return theTransaction;
            }
            catch (DataServerException dse)
            {
                logger.LogError(dse.Message, dse);
                logger.LogServiceAPIExit(methodName);
                logger.LogExit(methodName);

                DataServerFault dsf = new DataServerFault();
                dsf.Message = dse.Message;
                dsf.Status = dse.status;
                throw new FaultException<DataServerFault>(dsf);
            }
            catch (Exception ex)
            {
                logger.LogError(Resources.DataServerUnableToCompleteRequest, ex);
                logger.LogServiceAPIExit(methodName);
                logger.LogExit(methodName);

                DataServerFault dsf = new DataServerFault();
                dsf.Message = string.Format("{0} {1}",
                    Resources.DataServerUnableToCompleteRequest,
                    Resources.DataServerSeeLogFile);
                dsf.Status = DataServerFaultStatus.DataServerUnknownError;
                throw new FaultException<DataServerFault>(dsf);
            }
        }


        ////////////////////////////////////////////////////////////////////////////////
        // getPreviousTransaction
        // Given a specific transaction ID to start from, get the previous transaction
        // based on the timestamp with the same cell name.
        public TransactionInfo getPreviousTransaction(TransactionInfo info)
        {
            Type currentType = MethodInfo.GetCurrentMethod().ReflectedType;
            string methodName
                = string.Format(LogStrings.DataServerAPIBaseFormat,
                (currentType != null) ? currentType.FullName : string.Empty,
                MethodInfo.GetCurrentMethod().Name);

            logger.LogEnter(methodName);
            logger.LogServiceAPIEnter(methodName);

            try
            {
                logger.LogParameters(string.Format("{0}: {1}",
                    Resources.DataServerTransactionInfo, info));

                // The previous transaction is found by measuredPartsLogic from the given
                // TransactionInfo. The result is returned without checks, and failures follow the
                // same two-level fault mapping.
                TransactionInfo theTransaction = measuredPartsLogic.getPreviousTransaction(info);

                logger.LogServiceAPIExit(methodName);
                logger.LogExit(methodName);

                return theTransaction;
            }
            catch (DataServerException dse)
            {
                logger.LogError(dse.Message, dse);
                logger.LogServiceAPIExit(methodName);
                logger.LogExit(methodName);

                DataServerFault dsf = new DataServerFault();
                dsf.Message = dse.Message;
                dsf.Status = dse.status;
                throw new FaultException<DataServerFault>(dsf);
            }
            catch (Exception ex)
            {
                logger.LogError(Resources.DataServerUnableToCompleteRequest, ex);
                logger.LogServiceAPIExit(methodName);
                logger.LogExit(methodName);

                DataServerFault dsf = new DataServerFault();
                dsf.Message = string.Format("{0} {1}",
                    Resources.DataServerUnableToCompleteRequest,
                    Resources.DataServerSeeLogFile);
                dsf.Status = DataServerFaultStatus.DataServerUnknownError;
                throw new FaultException<DataServerFault>(dsf);
            }
        }

        ////////////////////////////////////////////////////////////////////////////////
        // getNextTransaction
        // Given a specific transaction ID to start from, get the next transaction
        // based on the timestamp with the same cell name.
        public TransactionInfo getNextTransaction(TransactionInfo info)
        {
            Type currentType = MethodInfo.GetCurrentMethod().ReflectedType;
            string methodName
                = string.Format(LogStrings.DataServerAPIBaseFormat,
                (currentType != null) ? currentType.FullName : string.Empty,
                MethodInfo.GetCurrentMethod().Name);

            logger.LogEnter(methodName);
            logger.LogServiceAPIEnter(methodName);

            try
            {
                logger.LogParameters(string.Format("{0}: {1}",
                    Resources.DataServerTransactionInfo, info));

                // This mirrors getPreviousTransaction in the other direction. Any
                // DataServerException keeps its status in the fault, and all other errors become
                // DataServerUnknownError.
                TransactionInfo theTransaction = measuredPartsLogic.getNextTransaction(info);

                logger.LogServiceAPIExit(methodName);
                logger.LogExit(methodName);

                return theTransaction;
            }
            catch (DataServerException dse)
            {
                logger.LogError(dse.Message, dse);
                logger.LogServiceAPIExit(methodName);
                logger.LogExit(methodName);

                DataServerFault dsf = new DataServerFault();
                dsf.Message = dse.Message;
                dsf.Status = dse.status;
                throw new FaultException<DataServerFault>(dsf);
            }
            catch (Exception ex)
            {
                logger.LogError(Resources.DataServerUnableToCompleteRequest, ex);
                logger.LogServiceAPIExit(methodName);
                logger.LogExit(methodName);

                DataServerFault dsf = new DataServerFault();
                dsf.Message = string.Format("{0} {1}",
                    Resources.DataServerUnableToCompleteRequest,
                    Resources.DataServerSeeLogFile);
                dsf.Status = DataServerFaultStatus.DataServerUnknownError;
                throw new FaultException<DataServerFault>(dsf);
            }
        }

        #endregion
    }
}
