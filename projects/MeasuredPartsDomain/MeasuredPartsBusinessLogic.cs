/*
 * Exposes read-side queries over measured parts, transactions, sources and stored binaries, plus
 * conversion of XML or entity rows into transfer objects, all against the database passed to the
 * constructor. Each public method follows the same shape: build a qualified method name, log
 * entry, run any input checks, then open a new MeasuredPartsContext and wrap it in a repository,
 * delegate the query, and log exit before returning. Contexts and repositories live only for one
 * call, so no query state carries over between methods. The logger, connection and configuration
 * fields come from the base class. Every catch block logs exit and rethrows the original exception
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using DataServerCommon;
using DataServerDataContracts;
using DataServerResources.Properties;

namespace MeasuredPartsDomain
{
    /// <summary>
    /// MeasuredPartsBusinessLogic extends MeasuredPartsBusinessLogicCore with the custom business logic
    /// for measured parts.
    /// </summary>
    public class MeasuredPartsBusinessLogic : MeasuredPartsBusinessLogicCore
    {
        #region Constructors

        /// <summary>
        /// The constructor for the MeasuredPartsBusinessLogic class.
        /// </summary>
        /// <param name="databaseValue">Required database to operate against.</param>
        public MeasuredPartsBusinessLogic(string databaseValue)
            : base(databaseValue)
        {
        }

        #endregion

        /// <summary>
        /// Maps one MEASURED_PARTS row onto a TransactionInfo: ID, creation time and serial number
        /// copy across directly, LOCATION becomes Cell, and Operator is taken from the part's
        /// attributes.
        /// </summary>
        private TransactionInfo convertToTransactionInfo(MEASURED_PARTS measuredPart)
        {
            // The logged name joins the reflected type's full name and the method name through a
            // shared format string; if the reflected type is null an empty string stands in for
            // the type part.
            Type type = MethodBase.GetCurrentMethod().ReflectedType;
            string methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                (type != null ? type.FullName : String.Empty),
                MethodBase.GetCurrentMethod().Name);
            // Entry and exit logging are paired: every path out of the method, including a
            // rethrown exception, calls LogExit first.
            logger.LogEnter(methodName);
            try
            {
                TransactionInfo trans = new TransactionInfo();
                trans.ID = measuredPart.ID;
                trans.DateTime = measuredPart.DATE_CREATED;
                trans.SerialNumber = measuredPart.SERIAL_NUMBER;
                trans.Cell = measuredPart.LOCATION; 
                // A part with no attribute collection yields a TransactionInfo whose Operator
                // keeps its default value.
                if (measuredPart.MEASURED_PART_ATTRIBUTES != null)
                {
                    foreach (MEASURED_PART_ATTRIBUTES attribute in measuredPart.MEASURED_PART_ATTRIBUTES)
                    {
                        // The name test upper-cases before comparing, so "Operator", "operator"
                        // and "OPERATOR" all match. If several attributes match, the loop keeps
                        // overwriting, so the last one's VALUE wins.
                        if (attribute.PART_ATTRIBUTE_NAME.ToUpper().Equals("OPERATOR"))
                        {
                            trans.Operator = attribute.VALUE;
                        }
                    }
                }

                logger.LogExit(methodName);
                return trans;
            }
            catch (Exception ex)
            {
                logger.LogExit(methodName);
                // A bare throw rethrows the same exception with its original stack trace, so
                // callers see the fault from the point where it first occurred.
                throw;
            }
        }
        /// <summary>
        /// Validates and normalises the search criteria, then returns the repository's transaction
        /// list for them.
        /// </summary>
        public List<TransactionInfo> getTransactionList(TransactionCriteria transactionParams)
        {
            Type type = MethodBase.GetCurrentMethod().ReflectedType;
            string methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                (type != null ? type.FullName : String.Empty),
                MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodName);

            try
            {
                // Zero or a negative count is rejected before any database work is done.
                if (transactionParams.NumberOfTransactions < 1)
                {
                    logger.LogExit(methodName);
                    throw new DataServerException(Resources.DataServerInvalidNumTransactions, default(DataServerFaultStatus));
                }

                // A year before 1800 is treated as an unset date, which covers the default
                // DateTime value (year 1). An unset start becomes 1 January 1800 and an unset end
                // becomes the current local time, so leaving both unset searches everything up to
                // now. The adjusted values are written into transactionParams, which is the object
                // later handed to the repository.
                DateTime startDT = transactionParams.StartDate;
                if (startDT.Year < 1800)
                {
                    transactionParams.StartDate = new DateTime(1800, 1, 1);
                }
                if (transactionParams.EndDate.Year < 1800)
                {
                    transactionParams.EndDate = DateTime.Now;
                }
                // Compare returns a positive value only when the start is later than the end.
                // Equal start and end dates pass, and so does a start one day before the end; a
                // start one day after the end throws.
                int compareResult = DateTime.Compare(transactionParams.StartDate, transactionParams.EndDate);
                if (compareResult > 0)
                {
                    logger.LogExit(methodName);

                    throw new DataServerException(Resources.DataServerEndDateBeforeStartDate, default(DataServerFaultStatus));
                }

                List<TransactionInfo> transList;
                // The repository is disposed first as the inner using, then the context, whichever
                // way the block exits.
                using (MeasuredPartsContext ctx = new MeasuredPartsContext(databaseConnection, databaseConfiguration,
                    new MeasuredPartsContextMetadataSource()))
                {
                    using (MeasuredPartsRepository dataLayer = new MeasuredPartsRepository(ctx))
                    {
                        transList = dataLayer.getTransactionList(transactionParams);
                        // The SQL log is read from the context while it is still open, after the
                        // query has run, so it includes the statements issued for this call.
                        logger.LogSQL(ctx.Log.ToString());
                    }
                }
                logger.LogExit(methodName);
                return transList;
            }
            catch (Exception ex)
            {
                logger.LogExit(methodName);
                throw;
            }
        }
        /// <summary>
        /// Fetches transaction records for the given IDs, limited to the named part attributes.
        /// </summary>
        public List<RENVATECTransaction> getTransactionData(List<Int64> transactionIDs, List<string> partAttributes)
        {
            Type type = MethodBase.GetCurrentMethod().ReflectedType;
            string methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                (type != null ? type.FullName : String.Empty),
                MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodName);
            try
            {
                // An empty attribute list is rejected, but a null list passes through to the
                // repository unchanged. This exception carries only a message, and its exit is
                // logged by the catch block.
                if(partAttributes != null && partAttributes.Count == 0)
                {
                    throw new DataServerException ( "Missing attribute list.");
                }

                List<RENVATECTransaction> trans;
                // Two stacked using statements share one body; disposal runs in reverse order,
                // repository before context.
                using (MeasuredPartsContext ctx = new MeasuredPartsContext(databaseConnection, 
                databaseConfiguration, new MeasuredPartsContextMetadataSource()))
                using (MeasuredPartsRepository dataLayer = new MeasuredPartsRepository(ctx))
                {
                    trans = dataLayer.getTransactionData(transactionIDs, partAttributes);
                    logger.LogSQL(ctx.Log.ToString());
                }
                logger.LogExit(methodName);
                return trans;

            }
            catch (Exception ex)
            {
                logger.LogExit(methodName);
                throw;
            }
        }

        /// <summary>
        /// Returns each measurement source and its version as a RENVATECSource.
        /// </summary>
        public List<RENVATECSource> getApplicationSources ()
        {
            Type type = MethodBase.GetCurrentMethod().ReflectedType;
            string methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                (type != null ? type.FullName : String.Empty),
                MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodName);
            
            try
            {
                List<RENVATECSource> source = new List<RENVATECSource>();
                using (MeasuredPartsContext ctx = new MeasuredPartsContext(databaseConnection, 
                databaseConfiguration, new MeasuredPartsContextMetadataSource()))
                {
                    using (MeasuredPartsRepository dataLayer = new MeasuredPartsRepository(ctx))
                    {
                        
                        List<SOURCES> dbSource = dataLayer.getApplicationSources ( );
                        // A null result from the repository produces an empty list rather than
                        // null, so callers can always iterate the return value.
                        if (dbSource != null)
                        {
                            foreach (SOURCES dbsource in dbSource)
                            {
                                // MEASUREMENT_SOURCE becomes Name and VERSION carries over as
                                // Version, one output entry per database row, in the order the
                                // repository returns them.
                                source.Add(new RENVATECSource { Name = dbsource.MEASUREMENT_SOURCE, Version = dbsource.VERSION });
                            }
                        }
                        logger.LogSQL(ctx.Log.ToString());
                        
                    }
                }

                logger.LogExit(methodName);
                return source;
                    
            }
            catch (Exception ex)
            {
                logger.LogExit(methodName);
                throw;
            } 
        } 
        /// <summary>
        /// Builds a MEASURED_PARTS object from its data-contract XML text.
        /// </summary>
        public MEASURED_PARTS deserializeMeasuredPart(string xmlString)
        {
            Type type = MethodBase.GetCurrentMethod().ReflectedType;
            string methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                (type != null ? type.FullName : String.Empty),
                MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodName);
            try
            {
                // The string is encoded as UTF-8 bytes so the text reader can parse it from a
                // stream.
                MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(xmlString));
                // The quotas object is created with its default limits, so input exceeding them
                // makes reading throw, and the catch block logs exit and rethrows.
                XmlDictionaryReader reader = XmlDictionaryReader.CreateTextReader(stream, new XmlDictionaryReaderQuotas());
                DataContractSerializer ser = new DataContractSerializer(typeof(MEASURED_PARTS));

                // Passing true for verifyObjectName requires the root element's name and namespace
                // to match the MEASURED_PARTS data contract; any other root makes ReadObject throw
                // instead of returning a partial object.
                MEASURED_PARTS mp = (MEASURED_PARTS)ser.ReadObject(reader, true);
                reader.Close();
                logger.LogExit(methodName);
                return mp;
            }
            catch (Exception ex)
            {
                logger.LogExit(methodName);
                throw;
            }
        }

        /// <summary>
        /// Retrieve the last transaction for the submitting cell
        /// </summary>
        public TransactionInfo getLastTransaction(string cell)
        {
            Type type = MethodBase.GetCurrentMethod().ReflectedType;
            string methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                (type != null ? type.FullName : String.Empty),
                MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodName);

            try
            {
                using (MeasuredPartsContext ctx = new MeasuredPartsContext(databaseConnection, 
                databaseConfiguration, new MeasuredPartsContextMetadataSource()))
                {
                    using (MeasuredPartsRepository dataLayer = new MeasuredPartsRepository(ctx))
                    {
                        // Returns the repository result as it stands: null when the cell has no
                        // transaction, otherwise the found TransactionInfo.
                        TransactionInfo previousTransaction = dataLayer.getLastTransactionForCell(cell);
                        if (previousTransaction == null)
                        {
                            logger.LogExit(methodName);
                            return null;
                        }
                        else
                        {
                            logger.LogExit(methodName);
                            return previousTransaction;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.LogExit(methodName);
                throw;
            }
        }

        /// <summary>
        /// Gets the previous transaction.
        /// </summary>
        /// <param name="info">The information.</param>
        public TransactionInfo getPreviousTransaction(TransactionInfo info)
        {
            Type type = MethodBase.GetCurrentMethod().ReflectedType;
            string methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                (type != null ? type.FullName : String.Empty),
                MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodName);

            try
            {
                // Only the ID of the supplied transaction is checked here, and zero or negative
                // IDs are refused before any query runs.
                if (info.ID < 1)
                {
                    throw new DataServerException(Resources.DataServerInvalidInputParameter, default(DataServerFaultStatus));
                }

                TransactionInfo transaction;
                using (MeasuredPartsContext ctx = new MeasuredPartsContext(databaseConnection, databaseConfiguration,
                    new MeasuredPartsContextMetadataSource()))
                {
                    using (MeasuredPartsRepository dataLayer = new MeasuredPartsRepository(ctx))
                    {
                        // Passing true asks the shared repository method for the neighbouring
                        // transaction on the previous side; getNextTransaction calls the same
                        // method with false, and that flag is the only difference between the two.
                        transaction = dataLayer.getTransactionAdjacent(info, true);
                        logger.LogSQL(ctx.Log.ToString());
                    }
                }
                logger.LogExit(methodName);
                return transaction;
            }
            catch (Exception ex)
            {
                logger.LogExit(methodName);
                throw;
            }
        }

        /// <summary>
        /// Gets the next transaction.
        /// </summary>
        /// <param name="info">The information.</param>
        public TransactionInfo getNextTransaction(TransactionInfo info)
        {
            Type type = MethodBase.GetCurrentMethod().ReflectedType;
            string methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                (type != null ? type.FullName : String.Empty),
                MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodName);
           
            try
            {
                // Same ID check as getPreviousTransaction, so both directions reject zero or
                // negative IDs identically.
                if (info.ID < 1)
                {
                    throw new DataServerException(Resources.DataServerInvalidInputParameter, default(DataServerFaultStatus));
                }

                TransactionInfo transaction;
                using (MeasuredPartsContext ctx = new MeasuredPartsContext(databaseConnection, databaseConfiguration,
                    new MeasuredPartsContextMetadataSource()))
                {
                    using (MeasuredPartsRepository dataLayer = new MeasuredPartsRepository(ctx))
                    {
                        // The result may be whatever the repository yields when no later
                        // transaction exists; it is returned unchanged.
                        transaction = dataLayer.getTransactionAdjacent(info, false);
                        logger.LogSQL(ctx.Log.ToString());
                    }
                }
                logger.LogExit(methodName);
                return transaction;
            }
            catch (Exception ex)
            {
                logger.LogExit(methodName);
                throw;
            }
        }

        /// <summary>
        /// Reports whether a transaction with this exact timestamp and serial number is already
        /// stored.
        /// </summary>
        public bool transactionExists(DateTime dateTime, string serialNumber)
        {
            Type type = MethodBase.GetCurrentMethod().ReflectedType;
            string methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                (type != null ? type.FullName : String.Empty),
                MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodName);

            try
            {
                using (MeasuredPartsContext ctx = new MeasuredPartsContext(databaseConnection, databaseConfiguration,
                    new MeasuredPartsContextMetadataSource()))
                {
                    using (MeasuredPartsRepository dataLayer = new MeasuredPartsRepository(ctx))
                    {
                        bool exists = dataLayer.transactionExists(dateTime, serialNumber);

                        // Exit is logged inside the using blocks, before they dispose the
                        // repository and context; the return value is already captured, so
                        // disposal cannot change it.
                        logger.LogExit(methodName);
                        return exists;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.LogExit(methodName);
                throw;
            }
        }

        /// <summary>
        /// Returns the bytes of a named binary attached to a measured part.
        /// </summary>
        public byte[] getMeasuredBinary(Int64 measuredPartID, string binaryName, ref string binaryType)
        {
            Type type = MethodBase.GetCurrentMethod().ReflectedType;
            string methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                (type != null ? type.FullName : String.Empty),
                MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodName);
            
            try
            {
                using (MeasuredPartsContext ctx = new MeasuredPartsContext(databaseConnection, databaseConfiguration,
                    new MeasuredPartsContextMetadataSource()))
                {
                    using (MeasuredPartsRepository dataLayer = new MeasuredPartsRepository(ctx))
                    {
                        // binaryType is passed by reference, so whatever the repository assigns to
                        // it reaches the caller's variable once this method returns.
                        byte[] binaryData = dataLayer.getMeasuredBinary(measuredPartID, binaryName, ref binaryType);

                        logger.LogExit(methodName);
                        return binaryData;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.LogExit(methodName);
                throw;
            }
        }

        /// <summary>
        /// Asks the repository whether binary data of the given type exists for the supplied parts
        /// ID; the answer is returned as is.
        /// </summary>
        public bool binaryDataExists(Int64 theoreticalPartsID, string binaryType)
        {
            Type type = MethodBase.GetCurrentMethod().ReflectedType;
            string methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                (type != null ? type.FullName : String.Empty),
                MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodName);

            try
            {
                using (MeasuredPartsContext ctx = new MeasuredPartsContext(databaseConnection, databaseConfiguration,
                    new MeasuredPartsContextMetadataSource()))
                {
                    using (MeasuredPartsRepository dataLayer = new MeasuredPartsRepository(ctx))
                    {
                        bool exists = dataLayer.binaryDataTypeExists(theoreticalPartsID, binaryType);

                        logger.LogExit(methodName);
                        return exists;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.LogExit(methodName);
                throw;
            }
        }

        /// <summary>
        /// Fetches a single binary's bytes directly by its own ID rather than by part and name.
        /// </summary>
        public byte[] getMeasuredBinaryByID(Int64 measuredBinaryID)
        {
            Type type = MethodBase.GetCurrentMethod().ReflectedType;
            string methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                (type != null ? type.FullName : String.Empty),
                MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodName);
            
            try
            {
                using (MeasuredPartsContext ctx = new MeasuredPartsContext(databaseConnection, databaseConfiguration,
                    new MeasuredPartsContextMetadataSource()))
                {
                    using (MeasuredPartsRepository dataLayer = new MeasuredPartsRepository(ctx))
                    {
                        byte[] binaryData = dataLayer.getMeasuredBinaryByID(measuredBinaryID);

                        logger.LogExit(methodName);
                        return binaryData;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.LogExit(methodName);
                throw;
            }
        }
        /// <summary>
        /// Gets the vod meta data.
        /// </summary>
        /// <param name="vodCriteria">The vod criteria.</param>
        public VodMetaData getVodMetaData(VodCriteria vodCriteria, Int64 theoreticalPartsID)
        {
            Type type = MethodBase.GetCurrentMethod().ReflectedType;
            string methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                (type != null ? type.FullName : String.Empty),
                MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodName);
            try
            {
                using (MeasuredPartsContext ctx = new MeasuredPartsContext(databaseConnection, databaseConfiguration,
                    new MeasuredPartsContextMetadataSource()))
                {
                    using (MeasuredPartsRepository dataLayer = new MeasuredPartsRepository(ctx))
                    {
                        // Both the criteria and the parts ID are forwarded unchanged, and the
                        // repository's result is returned without further checks.
                        VodMetaData metaData = dataLayer.getVodMetaData(vodCriteria, theoreticalPartsID);
                        logger.LogExit(methodName);
                        return metaData;
                    }
                }

            }
            catch (Exception ex)
            {
                logger.LogExit(methodName);
                throw;
            }
        }

        /// <summary>
        /// Returns the raw data rows recorded for one measured feature.
        /// </summary>
        public List<MEASURED_RAW_DATA> getMeasuredRawData(long measuredFeatureID)
        {
            Type type = MethodBase.GetCurrentMethod().ReflectedType;
            string methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                (type != null ? type.FullName : String.Empty),
                MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(methodName);

            try
            {
                using (MeasuredPartsContext ctx = new MeasuredPartsContext(databaseConnection, databaseConfiguration,
                    new MeasuredPartsContextMetadataSource()))
                {
                    // This method works through MeasuredPartsRepositoryCore rather than
                    // MeasuredPartsRepository, unlike the other queries here, but it still uses
                    // the same context setup and disposal order.
                    using (MeasuredPartsRepositoryCore dataLayer = new MeasuredPartsRepositoryCore(ctx))
                    {
                        List<MEASURED_RAW_DATA> rawData = dataLayer.getMeasuredRawData(measuredFeatureID);
                        logger.LogExit(methodName);
                        return rawData;
                    }
                }
            }
            catch (Exception e)
            {
                logger.LogExit(methodName);
                throw;
            }
        }
    }
}
