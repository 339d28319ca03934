/*
 * Wraps reads and writes of measured parts, their sources and their binary images in one pattern.
 * Each public method logs entry, opens a fresh MeasuredPartsContext and MeasuredPartsRepository
 * from the connection string and backend configuration chosen in the constructor, logs the SQL the
 * context recorded, logs exit, and then returns or rethrows. Before a part is added or updated it
 * is changed in place. Its master theoretical part ID is looked up, and each measured feature and
 * dimension is tied by name to the matching item of its theoretical part, which is loaded through
 * TheoreticalPartsBusinessLogic. Its source is replaced by a reference to an existing source row
 * when one matches. Each of these lookups opens its own context, so one add or update reaches the
 * database through several separate contexts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DataServerCommon;
using DataServerResources.Properties;
using TheoreticalPartsDomain;
using Telerik.OpenAccess;

namespace MeasuredPartsDomain
{


    /// <summary>
    /// Core management object for the MeasuredParts Server API.
    /// </summary>
    public class MeasuredPartsBusinessLogicCore
    {
        /// <summary>
        /// Object for logging results to context with the tracing method.
        /// </summary>
        protected readonly DataServerLogger logger;

        /// <summary>
        /// Database configuration settings.
        /// </summary>
        public readonly BackendConfiguration databaseConfiguration;

        /// <summary>
        /// Represents the connection to the database. Must be set in the constructor.
        /// </summary>
        public readonly string databaseConnection;

        /// <summary>
        /// Initializes a new instance of the <see cref="MeasuredPartsBusinessLogicCore" /> class.
        /// </summary>
        /// <param name="databaseValue">The database value.</param>
        public MeasuredPartsBusinessLogicCore(string databaseValue)
        {
            // The log label is built from the declaring type's full name and the method name
            // through the shared format. ReflectedType can be null, and then the type part of the
            // label is left empty. Every method in the class repeats this preamble.
            Type methodBaseType = MethodBase.GetCurrentMethod().ReflectedType;
            string logMethodBase = string.Format(LogStrings.DataServerAPIBaseFormat, methodBaseType != null ? methodBaseType.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);
            try
            {
                // The logger is created inside the try, so the catch checks it for null before
                // logging exit; every other method relies on it having been set here.
                logger = new DataServerLogger();
                logger.LogEnter(logMethodBase);
                // The same string does two jobs: it picks the backend below, and it is passed as
                // the connection argument to every context this class opens and to
                // TheoreticalPartsBusinessLogic.
                databaseConnection = databaseValue;
                databaseConfiguration = new BackendConfiguration();
                // Only the exact, case-sensitive value "Oracle" selects the Oracle backend and
                // provider. Any other value, including null or "oracle", falls through to MsSql
                // with the SqlClient provider.
                if (databaseConnection == "Oracle")
                {
                    databaseConfiguration.Backend = "Oracle";
                    databaseConfiguration.ProviderName = "Oracle.DataAccess.Client";
                }
                else
                {
                    databaseConfiguration.Backend = "MsSql";
                    databaseConfiguration.ProviderName = "System.Data.SqlClient";
                }

                logger.LogExit(logMethodBase);
            }
            catch (Exception)
            {
                if (logger != null)
                    logger.LogExit(logMethodBase);
                // A bare throw keeps the original stack trace; the instance is not constructed
                // when this path runs.
                throw;
            }
        }
        
        /// <summary>
        /// Retrieve all MeasuredParts in the server instance.
        /// </summary>
        /// <returns></returns>
        public List<MEASURED_PARTS> getMeasuredParts()
        {
            Type methodBaseType = MethodBase.GetCurrentMethod().ReflectedType;
            string logMethodBase = String.Format(LogStrings.DataServerAPIBaseFormat, methodBaseType == null ? String.Empty : methodBaseType.FullName, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(logMethodBase);

            try
            {
                // Each call opens its own context and repository and disposes both on leaving, so
                // no context is shared between calls of this class.
                using (MeasuredPartsContext ctx = new MeasuredPartsContext(databaseConnection, databaseConfiguration, new MeasuredPartsContextMetadataSource()))
                {
                    using (MeasuredPartsRepository rep = new MeasuredPartsRepository(ctx))
                    {
                        // The whole result of the repository's all property is returned as one
                        // list; this method applies no paging or filtering of its own.
                        List<MEASURED_PARTS> listOfMeasuredParts = rep.all;
                        // The context's Log text is written after the query so the SQL it issued
                        // is recorded; on success paths this always comes before LogExit.
                        logger.LogSQL(ctx.Log.ToString());
                        logger.LogExit(logMethodBase);
                        return listOfMeasuredParts;
                    }
                }
            }
            catch (Exception)
            {
                // Every failure, including one from the repository, is rethrown unchanged after
                // exit is logged.
                logger.LogExit(logMethodBase);
                throw;
            }
        }
        
        /// <summary>
        /// Retrieve a MeasuredParts with the given ID.
        /// </summary>
        /// <param name="id">Unique id of a MEASURED_PARTS object.</param>
        /// <returns></returns>
        public MEASURED_PARTS getMeasuredPart(long id)
        {
            Type methodBaseType = MethodBase.GetCurrentMethod().ReflectedType;
            string logMethodBase = String.Format(LogStrings.DataServerAPIBaseFormat, methodBaseType == null ? String.Empty : methodBaseType.FullName, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(logMethodBase);

            try
            {
                // IDs below 1 are rejected before any database work. For id 0 the message is the
                // invalid-ID text, then the input-parameter text, then 0, then the is-invalid
                // text, joined by the format string.
                if (id < 1)
                {
                    logger.LogExit(logMethodBase);
                    throw new DataServerException(String.Format("{0}. {1} {2} {3}.", Resources.DataServerInvalidID, Resources.DataServerInputParameter, id, Resources.DataServerIsInvalid), DataServerDataContracts.DataServerFaultStatus.DialogMessage);
                }

                using (MeasuredPartsContext ctx = new MeasuredPartsContext(databaseConnection, databaseConfiguration, new MeasuredPartsContextMetadataSource()))
                {
                    using (MeasuredPartsRepository rep = new MeasuredPartsRepository(ctx))
                    {
                        // No not-found check is made here; whatever find returns for an unknown ID
                        // is passed straight back to the caller.
                        MEASURED_PARTS returnMeasuredPart = rep.find(id);
                        logger.LogSQL(ctx.Log.ToString());
                        logger.LogExit(logMethodBase);
                        return returnMeasuredPart;
                    }
                }
            }
            catch (Exception)
            {
                logger.LogExit(logMethodBase);
                throw;
            }
        }
        
        /// <summary>
        /// Update a MeasuredPart in the server instance. The MeasuredPart must have a valid ID.
        /// </summary>
        /// <param name="measuredPart">The MEASURED_PARTS object with modified properties to assign over a specific database instance.</param>
        /// <returns></returns>
        public void updateMeasuredPart(MEASURED_PARTS measuredPart)
        {
            Type methodBaseType = MethodBase.GetCurrentMethod().ReflectedType;
            string logMethodBase = String.Format(LogStrings.DataServerAPIBaseFormat, methodBaseType == null ? String.Empty : methodBaseType.FullName, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(logMethodBase);

            // A null part is rejected before the try, so this path logs exit only once.
            if (measuredPart == null)
            {
                logger.LogExit(logMethodBase);
                throw new DataServerException(Resources.DataServerInvalidPart, DataServerDataContracts.DataServerFaultStatus.DialogMessage);
            }

            try
            {
                // IDs are resolved before the context is opened, and they are written onto the
                // incoming object. Unlike add, update requires THEORETICAL_PARTS_ID, because a
                // part without it fails inside setFeatureAndDimensionTheoreticalID. If the update
                // fails later, the IDs written here stay on the caller's object.
                setFeatureAndDimensionTheoreticalID(measuredPart);
                // MASTER_THEO_PARTS_ID is not in the data contract, so a part sent back over WCF
                // comes without it; it is set again as on add.
                setMasterTheoreticalPartID(measuredPart);

                using (MeasuredPartsContext ctx = new MeasuredPartsContext(databaseConnection, databaseConfiguration, new MeasuredPartsContextMetadataSource()))
                {
                    using (MeasuredPartsRepository rep = new MeasuredPartsRepository(ctx))
                    {
                        // The lookup only confirms that a row with this ID exists. It is the
                        // caller's object, not the loaded one, that is passed to update and
                        // carries the new values and the resolved IDs.
                        MEASURED_PARTS updatedPart = rep.find(measuredPart.ID);
                        if (updatedPart != null)
                        {
                            rep.update(measuredPart);
                            logger.LogSQL(ctx.Log.ToString());
                            logger.LogExit(logMethodBase);
                            return;
                        }
                        logger.LogExit(logMethodBase);
                        // Reached when find returns null. It is reported as DataNotFound rather
                        // than DialogMessage, so callers can tell a missing part from bad input.
                        throw new DataServerException(Resources.DataServerPartNotFound, DataServerDataContracts.DataServerFaultStatus.DataNotFound);
                    }
                }
            }
            catch (Exception)
            {
                logger.LogExit(logMethodBase);
                throw;
            }
        }
        
        /// <summary>
        /// Helper method to set the theoretical feature id for any associated measured features.
        /// </summary>
        /// <param name="measuredPart"></param>
        /// <param name="theoreticalPartFromDatabase"></param>
        private void processTheoreticalFeatureIDForMeasured(MEASURED_PARTS measuredPart, THEORETICAL_PARTS theoreticalPartFromDatabase)
        {
            Type methodBaseType = MethodBase.GetCurrentMethod().ReflectedType;
            string logMethodBase = String.Format(LogStrings.DataServerAPIBaseFormat, methodBaseType == null ? String.Empty : methodBaseType.FullName, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(logMethodBase);

            try
            {
                // If either collection is null the step does nothing. A part with no measured
                // features passes even when its theoretical part has features, and the reverse is
                // also true.
                if (measuredPart.MEASURED_FEATURES != null && theoreticalPartFromDatabase.THEORETICAL_FEATURES != null)
                {
                    foreach (MEASURED_FEATURES measFeature in measuredPart.MEASURED_FEATURES)
                    {
                        string measFeatureName = measFeature.NAME;
                        var isFoundinTheo = false;

                        // The search is linear for each measured feature, so its cost is the
                        // measured count times the theoretical count. The first theoretical
                        // feature with an equal name wins, so duplicate theoretical names resolve
                        // to the earliest one.
                        foreach (THEORETICAL_FEATURES featureDef in theoreticalPartFromDatabase.THEORETICAL_FEATURES)
                        {
                            string theoreticalFeatureName = featureDef.NAME;

                            // String == compares ordinally and is case-sensitive, so "Bore" does
                            // not match "BORE". Two null names compare equal, so a measured
                            // feature with no name matches a theoretical feature with no name.
                            if (measFeatureName == theoreticalFeatureName)
                            {
                                measFeature.THEORETICAL_FEATURES_ID = featureDef.ID;
                                isFoundinTheo = true;
                                break;
                            }
                        }
                        // One unmatched feature stops the whole part with a plain Exception rather
                        // than a DataServerException, and features already visited keep the IDs
                        // set on them. Example: measured names A and B against theoretical A (ID
                        // 7) and C (ID 9) set A to 7 and then throw for B.
                        if (!isFoundinTheo)
                        {
                            throw new Exception(String.Format("Unable to locate theoretical ID for measured feature {0}.", measFeatureName));
                        }
                    }
                }
                logger.LogExit(logMethodBase);
            }
            catch (Exception)
            {
                logger.LogExit(logMethodBase);
                throw;
            }
        }

        /// <summary>
        /// Helper method to set the theoretical dimension id for any associated measured dimensions.
        /// </summary>
        /// <param name="measuredPart"></param>
        /// <param name="theoreticalPartFromDatabase"></param>
        private void processTheoreticalDimensionIDForMeasured(MEASURED_PARTS measuredPart, THEORETICAL_PARTS theoreticalPartFromDatabase)
        {
            Type methodBaseType = MethodBase.GetCurrentMethod().ReflectedType;
            string logMethodBase = String.Format(LogStrings.DataServerAPIBaseFormat, methodBaseType == null ? String.Empty : methodBaseType.FullName, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(logMethodBase);

            try
            {
                // Same rule as for features: a null collection on either side skips the step
                // entirely.
                if (measuredPart.MEASURED_DIMENSIONS != null && theoreticalPartFromDatabase.THEORETICAL_DIMENSIONS != null)
                {
                    foreach (MEASURED_DIMENSIONS measDim in measuredPart.MEASURED_DIMENSIONS)
                    {
                        string measDimName = measDim.NAME;
                        var isFoundinTheo = false;

                        foreach (THEORETICAL_DIMENSIONS dimDef in theoreticalPartFromDatabase.THEORETICAL_DIMENSIONS)
                        {
                            string theoreticalDimName = dimDef.NAME;

                            // Equals is called on the measured name, so a measured dimension whose
                            // NAME is null throws NullReferenceException here instead of being
                            // reported as unmatched. Otherwise the comparison is ordinal and
                            // case-sensitive, like the feature match.
                            if (measDimName.Equals(theoreticalDimName))
                            {
                                measDim.THEORETICAL_DIMENSIONS_ID = dimDef.ID;
                                isFoundinTheo = true;
                                break;
                            }
                        }
                        if (!isFoundinTheo)
                        {
                            // As with features, one unmatched dimension fails the part with a
                            // plain Exception, and dimensions before it keep their assigned IDs.
                            throw new Exception(String.Format("Unable to locate theoretical ID for measured dimension {0}.", measDimName));
                        }
                    }
                }
                logger.LogExit(logMethodBase);
            }
            catch (Exception)
            {
                logger.LogExit(logMethodBase);
                throw;
            }
        }

        /// <summary>
        /// Helper method to set the theoretical feature and dimension ids.
        /// </summary>
        /// <param name="measuredPart"></param>
        private void setFeatureAndDimensionTheoreticalID(MEASURED_PARTS measuredPart)
        {
            Type methodBaseType = MethodBase.GetCurrentMethod().ReflectedType;
            string logMethodBase = String.Format(LogStrings.DataServerAPIBaseFormat, methodBaseType == null ? String.Empty : methodBaseType.FullName, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(logMethodBase);
            try
            {
                // Without a theoretical part ID there is nothing to match names against, so a
                // missing ID fails at once with DialogMessage.
                if (!(measuredPart.THEORETICAL_PARTS_ID.HasValue))
                {
                    logger.LogExit(logMethodBase);
                    throw new DataServerException(Resources.DataServerInvalidTheoreticalPartID, DataServerDataContracts.DataServerFaultStatus.DialogMessage);
                }

                // A separate business-logic object over the same connection string loads the
                // theoretical part, with its own logging and context. The features and dimensions
                // of that part supply the names and IDs used by both helpers.
                var theoreticalPartsBL = new TheoreticalPartsBusinessLogic(this.databaseConnection);
                var theoreticalPartId = measuredPart.THEORETICAL_PARTS_ID.Value;
                var theoreticalPartFromDatabase = theoreticalPartsBL.getTheoreticalPart(theoreticalPartId);

                // An ID that points at no theoretical part gets its own message, separate from the
                // one for a missing ID.
                if (theoreticalPartFromDatabase == null)
                {
                    logger.LogExit(logMethodBase);
                    throw new DataServerException(Resources.DataServerMissingTheoreticalPart, DataServerDataContracts.DataServerFaultStatus.DialogMessage);
                }

                // Set the theoretical ids for all measured features.
                processTheoreticalFeatureIDForMeasured(measuredPart, theoreticalPartFromDatabase);

                // Set the theoretical ids for all measured dimensions.
                processTheoreticalDimensionIDForMeasured(measuredPart, theoreticalPartFromDatabase);

                logger.LogExit(logMethodBase);
            }
            catch (Exception)
            {
                logger.LogExit(logMethodBase);
                throw;
            }
        }

        /// <summary>
        /// Adds a MeasuredPart in the server instance. The MeasuredPart must not already exist.
        /// </summary>
        /// <param name="measuredPart">The MEASURED_PARTS object to persist over a specific database instance.</param>
        /// <returns></returns>
        public void addMeasuredPart(MEASURED_PARTS measuredPart)
        {
            Type methodBaseType = MethodBase.GetCurrentMethod().ReflectedType;
            string logMethodBase = String.Format(LogStrings.DataServerAPIBaseFormat, methodBaseType == null ? String.Empty : methodBaseType.FullName, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(logMethodBase);

            // The null check runs before the try and before any lookup, so a null part never
            // reaches the resolution steps below.
            if (measuredPart == null)
            {
                logger.LogExit(logMethodBase);
                throw new DataServerException(Resources.DataServerInvalidPart, DataServerDataContracts.DataServerFaultStatus.DialogMessage);
            }

            // On add, a theoretical part is optional. Without THEORETICAL_PARTS_ID, no master,
            // feature or dimension ID is resolved and the part is stored as given. The master ID
            // is resolved first, so an unknown master stops the add before any feature or
            // dimension name is checked.
            if (measuredPart.THEORETICAL_PARTS_ID.HasValue)
            {
                setMasterTheoreticalPartID(measuredPart);
                setFeatureAndDimensionTheoreticalID(measuredPart);
            }
            // The source is settled before the existence check. By the time the part is stored, it
            // either points at an existing source through SOURCE_ID or carries a new source object
            // holding only the name and version.
            processSource(measuredPart);

            try
            {
                using (MeasuredPartsContext ctx = new MeasuredPartsContext(databaseConnection, databaseConfiguration, new MeasuredPartsContextMetadataSource()))
                {
                    using (MeasuredPartsRepository rep = new MeasuredPartsRepository(ctx))
                    {
                        // Existence is judged only by the incoming ID; a match is reported as
                        // DataAlreadyExists and nothing is written.
                        MEASURED_PARTS persistentPart = rep.find(measuredPart.ID);
                        if (persistentPart == null)
                        {
                            rep.add(measuredPart);
                            logger.LogSQL(ctx.Log.ToString());
                            logger.LogExit(logMethodBase);
                            return;
                        }
                        logger.LogExit(logMethodBase);
                        throw new DataServerException(Resources.DataServerItemExists, DataServerDataContracts.DataServerFaultStatus.DataAlreadyExists);
                    }
                }
            }
            catch (Exception)
            {
                logger.LogExit(logMethodBase);
                throw;
            }
        }

        /// <summary>
        /// Identifies the number of MEASURED_PARTS with the given THEO_PARTS_ID value.
        /// </summary>
        /// <param name="id">The ID (THEORETICAL_PARTS_ID) value to search for.</param>
        /// <returns></returns>
        public int numReferencingParts(long id)
        {
            Type methodBaseType = MethodBase.GetCurrentMethod().ReflectedType;
            string logMethodBase = String.Format(LogStrings.DataServerAPIBaseFormat, methodBaseType == null ? String.Empty : methodBaseType.FullName, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(logMethodBase);

            try
            {
                using (MeasuredPartsContext ctx = new MeasuredPartsContext(databaseConnection, databaseConfiguration, new MeasuredPartsContextMetadataSource()))
                {
                    using (MeasuredPartsRepository rep = new MeasuredPartsRepository(ctx))
                    {
                        // The ID is not range-checked here, unlike in getMeasuredPart and
                        // deleteMeasuredPart; the count comes straight from the repository.
                        int refCount = rep.numReferencingParts(id);
                        logger.LogSQL(ctx.Log.ToString());
                        logger.LogExit(logMethodBase);
                        return refCount;
                    }
                }
            }
            catch (Exception)
            {
                logger.LogExit(logMethodBase);
                throw;
            }
        }

        /// <summary>
        /// Delete a MeasuredPart in the server instance.
        /// </summary>
        /// <param name="id">The unique id of a MeasuredPart object.</param>
        /// <returns></returns>
        public void deleteMeasuredPart(long id)
        {
            Type methodBaseType = MethodBase.GetCurrentMethod().ReflectedType;
            string logMethodBase = String.Format(LogStrings.DataServerAPIBaseFormat, methodBaseType == null ? String.Empty : methodBaseType.FullName, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(logMethodBase);

            try
            {
                // Same guard as getMeasuredPart: zero and negative IDs never reach the database.
                if (id < 1)
                {
                    logger.LogExit(logMethodBase);
                    throw new DataServerException(String.Format("{0}. {1} {2} {3}.", Resources.DataServerInvalidID, Resources.DataServerInputParameter, id, Resources.DataServerIsInvalid), DataServerDataContracts.DataServerFaultStatus.DialogMessage);
                }
                using (MeasuredPartsContext ctx = new MeasuredPartsContext(databaseConnection, databaseConfiguration, new MeasuredPartsContextMetadataSource()))
                {
                    using (MeasuredPartsRepository rep = new MeasuredPartsRepository(ctx))
                    {
                        // The part is loaded first so that delete receives an entity found by this
                        // same repository. For an unknown ID, the SQL of the lookup is still
                        // logged before DataNotFound is thrown.
                        MEASURED_PARTS measuredPart = rep.find(id);
                        if (measuredPart != null)
                        {
                            rep.delete(measuredPart);
                            logger.LogSQL(ctx.Log.ToString());
                            logger.LogExit(logMethodBase);
                            return;
                        }
                        logger.LogSQL(ctx.Log.ToString());
                        logger.LogExit(logMethodBase);
                        throw new DataServerException(Resources.DataServerPartNotFound, DataServerDataContracts.DataServerFaultStatus.DataNotFound);
                    }
                }
            }
            catch (Exception)
            {
                logger.LogExit(logMethodBase);
                throw;
            }
        }
        
        /// <summary>
        /// Retrieve a feature trend list of all features that have the same theoretical name.
        /// </summary>
        /// <param name="featureName">The feature name which to search for features</param>
        /// <param name="numTransactions">The number of transactions that should be returned.</param>
        /// <param name="cell">Filters by Cell Name</param>
        /// <returns></returns>
        public List<MEASURED_FEATURES> getFeatureTrendList(string featureName, int numTransactions, string cell)
        {
            Type methodBaseType = MethodBase.GetCurrentMethod().ReflectedType;
            string logMethodBase = String.Format(LogStrings.DataServerAPIBaseFormat, methodBaseType == null ? String.Empty : methodBaseType.FullName, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(logMethodBase);
            try
            {
                // Both guards run before a context is opened: numTransactions must be at least 1,
                // and featureName must be non-null and non-empty. A name made only of spaces
                // passes this check, unlike the source-name check in getSource.
                if (numTransactions < 1)
                {
                    logger.LogExit(logMethodBase);
                    throw new DataServerException(Resources.DataServerInvalidNumTransactions, DataServerDataContracts.DataServerFaultStatus.DialogMessage);
                }
                if (string.IsNullOrEmpty(featureName))
                {
                    logger.LogExit(logMethodBase);
                    throw new DataServerException(Resources.DataServerInvalidFeatureName, DataServerDataContracts.DataServerFaultStatus.DialogMessage);
                }

                using (MeasuredPartsContext ctx = new MeasuredPartsContext(databaseConnection, databaseConfiguration, new MeasuredPartsContextMetadataSource()))
                {
                    using (MeasuredPartsRepository rep = new MeasuredPartsRepository(ctx))
                    {
                        // cell is passed on unchecked, so a null or empty value reaches the
                        // repository as it is.
                        List<MEASURED_FEATURES> featureList = rep.getFeatureTrendList(featureName, numTransactions, cell);
                        logger.LogSQL(ctx.Log.ToString());
                        logger.LogExit(logMethodBase);
                        return featureList;
                    }
                }
            }
            catch (Exception)
            {
                logger.LogExit(logMethodBase);
                throw;
            }
        }

        /// <summary>
        /// Obtains the source for a source name and version.
        /// </summary>
        /// <param name="name">The name of the Source to search for.</param>
        /// <param name="version">The version of the Source to search for.</param>
        public SOURCES getSource(String name, String version)
        {
            Type methodBaseType = MethodBase.GetCurrentMethod().ReflectedType;
            string logMethodBase = String.Format(LogStrings.DataServerAPIBaseFormat, methodBaseType == null ? String.Empty : methodBaseType.FullName, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(logMethodBase);

            try
            {
                // Null names and names made only of whitespace get the same fault, because
                // Trim().Any() is false both for "" and for "   ". version is not checked and may
                // be null.
                if (name == null)
                {
                    logger.LogExit(logMethodBase);
                    throw new DataServerException(Resources.DataServerInvalidSourceName, DataServerDataContracts.DataServerFaultStatus.DialogMessage);
                }
                if (!name.Trim().Any())
                {
                    logger.LogExit(logMethodBase);
                    throw new DataServerException(Resources.DataServerInvalidSourceName, DataServerDataContracts.DataServerFaultStatus.DialogMessage);
                }

                using (MeasuredPartsContext ctx = new MeasuredPartsContext(databaseConnection, databaseConfiguration, new MeasuredPartsContextMetadataSource()))
                {
                    using (MeasuredPartsRepository rep = new MeasuredPartsRepository(ctx))
                    {
                        // Null is a normal result here; processSource reads it as meaning no
                        // matching source exists.
                        SOURCES source = rep.getSource(name, version);
                        logger.LogSQL(ctx.Log.ToString());
                        logger.LogExit(logMethodBase);
                        return source;
                    }
                }
            }
            catch (Exception)
            {
                logger.LogExit(logMethodBase);
                throw;
            }
        }

        /// <summary>
        /// Obtains the theoreticalPartId for the theoretical part ID stored on the measured part.
        /// </summary>
        /// <param name="measuredPart">The MEASURED_PARTS object with modified properties to be used for retrieval of the theoreticalPArtId.</param>
        /// <returns>The id of the theoretical part associated with the measured part being processed</returns>
        private long getMasterTheoreticalPartID(MEASURED_PARTS measuredPart)
        {
            Type methodBaseType = MethodBase.GetCurrentMethod().ReflectedType;
            string logMethodBase = String.Format(LogStrings.DataServerAPIBaseFormat, methodBaseType == null ? String.Empty : methodBaseType.FullName, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(logMethodBase);

            try
            {
                // Same precondition as in setFeatureAndDimensionTheoreticalID. Update reaches this
                // point only after that check, and add only when the value is present, so this
                // guard applies mainly to direct callers of the public setMasterTheoreticalPartID.
                if (!(measuredPart.THEORETICAL_PARTS_ID.HasValue))
                {
                    logger.LogExit(logMethodBase);
                    throw new DataServerException(Resources.DataServerInvalidTheoreticalPartID, DataServerDataContracts.DataServerFaultStatus.DialogMessage);
                }
                long masterTheoreticalPartID;
                using (MeasuredPartsContext ctx = new MeasuredPartsContext(databaseConnection, databaseConfiguration, new MeasuredPartsContextMetadataSource()))
                {
                    using (MeasuredPartsRepository rep = new MeasuredPartsRepository(ctx))
                    {
                        // The repository maps the theoretical part ID to its master. A null result
                        // means no master was found; it becomes a DialogMessage fault after the
                        // SQL of the lookup is logged.
                        long? masterTheoPartID = rep.getMasterTheoreticalPartID(measuredPart.THEORETICAL_PARTS_ID.Value);
                        if (!(masterTheoPartID.HasValue))
                        {
                            logger.LogSQL(ctx.Log.ToString());
                            logger.LogExit(logMethodBase);
                            throw new DataServerException(Resources.DataServerMissingMasterTheoreticalPart, DataServerDataContracts.DataServerFaultStatus.DialogMessage);
                        }
                        // The value is copied into a local declared outside the using blocks, so
                        // it can be returned after both are disposed.
                        masterTheoreticalPartID = masterTheoPartID.Value;
                        logger.LogSQL(ctx.Log.ToString());
                    }
                }
                logger.LogExit(logMethodBase);
                return masterTheoreticalPartID;
            }
            catch (Exception)
            {
                logger.LogExit(logMethodBase);
                throw;
            }
        }

        /// <summary>
        /// If the MEASURED_PARTS contains a source, verifies that there is not already a source in the database that
        /// has these same properties.  Sets the SOURCE_ID for the MEASURED_PARTS that points to the proper SOURCE in the database
        /// for the part provided.  If a source does not exist in the database to match the server-provided source, a new source
        /// is assigned so that the database will build a new entry for it.
        /// </summary>
        /// <param name="measuredPart">The MEASURED_PARTS object to persist over a specific database instance.</param>
        public void processSource(MEASURED_PARTS measuredPart)
        {
            Type methodBaseType = MethodBase.GetCurrentMethod().ReflectedType;
            string logMethodBase = String.Format(LogStrings.DataServerAPIBaseFormat, methodBaseType == null ? String.Empty : methodBaseType.FullName, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(logMethodBase);

            try
            {
                // A part without a source object is left untouched, SOURCE_ID included.
                if (measuredPart.SOURCES == null)
                {
                    logger.LogExit(logMethodBase);
                    return;
                }

                // Name and version are read before SOURCES is replaced or cleared below. A null or
                // blank MEASUREMENT_SOURCE makes getSource throw, so a source object without a
                // name fails the add.
                String sourceName = measuredPart.SOURCES.MEASUREMENT_SOURCE;
                String sourceVersion = measuredPart.SOURCES.VERSION;

                SOURCES source = getSource(sourceName, sourceVersion);
                if (source == null)
                {
                    // No match: the incoming source is replaced by a new object holding only the
                    // name and version, so any ID or other values on the caller's source object
                    // are dropped.
                    measuredPart.SOURCES = new SOURCES
                    {
                        MEASUREMENT_SOURCE = sourceName,
                        VERSION = sourceVersion
                    };
                }
                else
                {
                    // Match: the part refers to the existing row through SOURCE_ID, and the source
                    // object is cleared so that the part keeps only that key.
                    measuredPart.SOURCE_ID = source.ID;
                    measuredPart.SOURCES = null;
                }
                logger.LogExit(logMethodBase);
            }
            catch (Exception)
            {
                logger.LogExit(logMethodBase);
                throw;
            }
        }

        /// <summary>
        /// Sets the master theoretical part id for the theoretical part ID stored on the measured part.
        /// </summary>
        /// <param name="measuredPart">The MEASURED_PARTS object with modified properties to be used for retrieval of the theoreticalPArtId.</param>
        /// <returns></returns>
        public void setMasterTheoreticalPartID(MEASURED_PARTS measuredPart)
        {
            Type methodBaseType = MethodBase.GetCurrentMethod().ReflectedType;
            string logMethodBase = String.Format(LogStrings.DataServerAPIBaseFormat, methodBaseType == null ? String.Empty : methodBaseType.FullName, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(logMethodBase);

            try
            {
                // The lookup opens its own context, and its result overwrites any
                // MASTER_THEO_PARTS_ID the part already carried.
                long theoPartID = getMasterTheoreticalPartID(measuredPart);
                measuredPart.MASTER_THEO_PARTS_ID = theoPartID;
                logger.LogExit(logMethodBase);
            }
            catch (Exception)
            {
                logger.LogExit(logMethodBase);
                throw;
            }
        }

        /// <summary>
        /// Adds associated binary images to a measured part over a specific database instance.
        /// </summary>
        /// <param name="measuredPartID">The unique id of the MEASURED_PARTS object to associate the binary with.</param>
        /// <param name="binary">The byte array representation of the binary image.</param>
        /// <param name="binaryName">The name of the binary image. Must be unique per measured part.</param>
        /// <param name="binaryType">The type of the binary.</param>
        /// <returns></returns>
        public void addMeasuredBinary(long measuredPartID, byte[] binary, string binaryName, string binaryType)
        {
            Type methodBaseType = MethodBase.GetCurrentMethod().ReflectedType;
            string logMethodBase = String.Format(LogStrings.DataServerAPIBaseFormat, methodBaseType == null ? String.Empty : methodBaseType.FullName, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(logMethodBase);

            try
            {

                // For the image only null is rejected, so an empty byte array is accepted. The
                // name must be non-empty, and binaryType is not checked at all.
                if (binary == null || String.IsNullOrEmpty(binaryName))
                {
                    logger.LogExit(logMethodBase);
                    throw new DataServerException(Resources.DataServerInvalidMeasuredBinary, DataServerDataContracts.DataServerFaultStatus.DialogMessage);
                }

                using (MeasuredPartsContext ctx = new MeasuredPartsContext(databaseConnection, databaseConfiguration, new MeasuredPartsContextMetadataSource()))
                {
                    using (MeasuredPartsRepository rep = new MeasuredPartsRepository(ctx))
                    {
                        // Two checks run in order: the part must exist, and then no binary with
                        // this name may already belong to it. A duplicate name is reported as
                        // DataAlreadyExists, and a missing part drops out of the if to the
                        // DataNotFound throw below.
                        if (rep.measuredPartExists(measuredPartID))
                        {
                            if (rep.measuredBinaryExists(measuredPartID, binaryName))
                            {
                                logger.LogExit(logMethodBase);
                                throw new DataServerException(Resources.DataServerMeasuredBinaryAlreadyExists, DataServerDataContracts.DataServerFaultStatus.DataAlreadyExists);
                            }
                            // The binary is linked to its part by MEASURED_PARTS_ID alone, not
                            // through a loaded part object.
                            MEASURED_BINARIES measBinaries = new MEASURED_BINARIES();
                            measBinaries.NAME = binaryName;
                            measBinaries.BINARY_TYPE = binaryType;
                            measBinaries.BINARY_IMAGE = binary;
                            measBinaries.MEASURED_PARTS_ID = measuredPartID;
                            rep.add(measBinaries);

                            logger.LogExit(logMethodBase);
                            return;
                        }
                    }
                    // Reached only when measuredPartExists returned false.
                    logger.LogExit(logMethodBase);
                    throw new DataServerException(Resources.DataServerPartNotFound, DataServerDataContracts.DataServerFaultStatus.DataNotFound);
                }
            }
            catch (Exception exc)
            {
                logger.LogExit(logMethodBase);
                // Only this method also writes the exception message to the error log before
                // rethrowing; every other method in the class only logs exit in its catch.
                logger.LogError(exc.Message, null);
                throw;
            }
        }
    }
}
