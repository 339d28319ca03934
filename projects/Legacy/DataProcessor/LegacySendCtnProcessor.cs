/*
 * Records a CTN binary against a theoretical part found by model and version, and refuses a second
 * one for that part. The constructor only captures the model, version and bytes. processRequest
 * then resolves the part ID and calls duplicateCtnDataCheck. If no CTN exists yet, it inserts a
 * THEORETICAL_BINARIES row of type "CTN" and, when SPF is enabled, asks the helper for an SPF part
 * and an inspection plan. An existing CTN makes processRequest throw rather than return a status.
 */
using System;
using System.Linq;

using TheoreticalPartsDomain;
using Legacy.CoreView;
using DataServerCommon;
using System.Reflection;
using DataServerResources.Properties;

namespace Legacy.DataProcessor
{
    /// <summary>
    /// This class sends the ctn data input by the shopfloor and adds it to the database.
    /// </summary>
    public class LegacySendCtnProcessor : LegacyDataProcessor
    {
        /// Attributes used to create the ctn entry added to the database.
        private string model;
        /// <summary>
        /// Used with model to resolve the theoretical part ID; unlike model, it is not written onto
        /// the stored binary row.
        /// </summary>
        private string version;
        /// <summary>
        /// Only the array reference is kept, so the bytes saved are whatever the array holds when
        /// processRequest runs.
        /// </summary>
        private byte[] ctnBinary;
        
        /// <summary>
        /// Constructor
        /// </summary>
        public LegacySendCtnProcessor(DataServerCommon.ServiceOptions options, byte[] binaryObject, string ctnModel, string ctnVersion) :
            base(options)
        {
            Type reflectorType = MethodBase.GetCurrentMethod().ReflectedType;
            // The reflected type name and method name form the context string written on entry and
            // exit logging.
            string ctxMsg = string.Format(LogStrings.DataServerAPIBaseFormat, reflectorType != null ? reflectorType.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            try
            {
                logger.LogEnter(ctxMsg);

                model = ctnModel;
                version = ctnVersion;
                ctnBinary = binaryObject;

                logger.LogExit(ctxMsg);
            }
            catch (System.Exception)
            {
                if (logger != null)
                {
                    logger.LogExit(ctxMsg);
                }
                // Exit is logged before rethrowing, so a failed construction still shows an exit
                // in the log.
                throw;

            }
        }

        /// <summary>
        /// processRequest()
        /// </summary>
        public override Object processRequest()
        {
            Type reflectorType = MethodBase.GetCurrentMethod().ReflectedType;
            string ctxMsg = string.Format(LogStrings.DataServerAPIBaseFormat, reflectorType != null ? reflectorType.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            try
            {
                logger.LogEnter(ctxMsg);
                // The part lookup uses serviceOptions.databaseConnection, while the contexts below
                // use the inherited databaseConnection field.
                TheoreticalPartsBusinessLogic theoreticalPartsBusinessLogic = new TheoreticalPartsBusinessLogic(serviceOptions.databaseConnection);

                long theoreticalPartsID = theoreticalPartsBusinessLogic.getTheoreticalPartsID(model, version);
                // duplicateCtnDataCheck opens its own context, so this one is used only for the
                // insert.
                using (TheoreticalPartsContext context = new TheoreticalPartsContext(databaseConnection,
                                                                        databaseConfiguration,
                                                                        new TheoreticalPartsDomain.TheoreticalPartsContextMetadataSource()))
                {
                    //Logic to send the binary to database
                    if (!duplicateCtnDataCheck(theoreticalPartsID))
                    {
                        // NAME takes the model string, and BINARY_TYPE is the fixed "CTN" marker
                        // that duplicateCtnDataCheck filters on.
                        THEORETICAL_BINARIES ctnEntry = new THEORETICAL_BINARIES
                        {
                            NAME = this.model,
                            BINARY_TYPE = "CTN",
                            BINARY_IMAGE = this.ctnBinary,
                            THEORETICAL_PARTS_ID = theoreticalPartsID
                        };
                        context.Add(ctnEntry);
                        context.SaveChanges();
                        // SPF records are requested only after SaveChanges returns, and both
                        // helper calls receive the same theoretical part ID.
                        if (serviceOptions.SPFEnabled)
                        {
                            legacyHelper.createSpfPart(theoreticalPartsID);
                            legacyHelper.createInspectionPlan(theoreticalPartsID);
                        }
                    }
                    else
                    {
                        // A duplicate is reported by exception; the catch below logs exit and
                        // rethrows it, so the caller gets no StatusInformation.
                        throw new System.Exception(LogStrings.CtnAlreadyInDb);
                    }
                }

                logger.LogExit(ctxMsg);

                // A default StatusInformation signals success.
                return new StatusInformation();
            }
            catch (Exception)
            {
               
                logger.LogExit(ctxMsg);
                throw;
            }
        }

        
        /// <summary>
        /// To check for the presence of duplicate ctn data
        /// </summary>
        /// <param name="id">
        /// id is the id of the theoretical parts.
        /// </param>
        public bool duplicateCtnDataCheck(long id)
        {

            try
            {

                using (var context = new TheoreticalPartsDomain.TheoreticalPartsContext(databaseConnection,
                                                                                    databaseConfiguration,
                                                                                    new TheoreticalPartsDomain.TheoreticalPartsContextMetadataSource()))
                {

                    // Matches on part ID and type only, so any CTN row already linked to the part
                    // counts as a duplicate.
                    var ctnQuery = from ctn in context.THEORETICAL_BINARIES
                                   where ctn.THEORETICAL_PARTS_ID == id
                                         && ctn.BINARY_TYPE == "CTN"
                                   select new { ctn };

                    // Any() asks only whether a matching row exists; no rows are materialised.
                    return ctnQuery.Any();

                }

            }
            catch (Exception)
            {
                // The error is logged and rethrown, so processRequest's catch also logs its exit.
                logger.LogError(LogStrings.CtnDataError, null);
                throw;
            }


        }

    }

}
